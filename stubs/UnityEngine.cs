// Stand-in for the Unity engine (UnityEngine): not Unity's code, only the members that the game's
// scripts call, doing the engine's work in a small way, and Engine, the player loop that example/
// drives (scene loads, frames, Invoke, coroutines, keys, triggers).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
    /// <summary>
    /// What Unity's player does around the scripts: loads a scene from its builder, runs frames of
    /// 1/50 s, passes on keys and triggers.
    /// </summary>
    public static class Engine
    {
        public const float frameTime = 0.02f;
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static bool quit;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        internal static double time;
        internal static string pendingLevel;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal class Invocation { public MonoBehaviour target; public string method; public double due; public float repeat; }

        /// <summary>Every object of the loaded scenes, active or not.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>A fresh start of the player: no objects, no saved values, time at zero.</summary>
        public static void Reset()
        {
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            PlayerPrefs.DeleteAll();
            Input.pressed.Clear();
            time = 0;
            Time.timeScale = 1;
            pendingLevel = null;
            quit = false;
            Advertisement.initialized = false;
        }

        /// <summary>
        /// Drops every object not kept by DontDestroyOnLoad, builds the scene with no callbacks, then
        /// calls OnEnable on what is active.
        /// </summary>
        public static void Load(string level)
        {
            pendingLevel = null;
            objects.RemoveAll(o => !Kept(o));
            invokes.RemoveAll(i => !objects.Contains(i.target.gameObject));
            coroutines.RemoveAll(c => !objects.Contains(c.owner.gameObject));
            int first = objects.Count;
            scenes[level]();
            Application.loadedLevelName = level;
            foreach (GameObject o in objects.Skip(first).Where(o => o.transform.parent == null).ToList())
                Enable(o);
        }

        static bool Kept(GameObject o) => o.kept || (o.transform.parent != null && Kept(o.transform.parent.gameObject));

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / frameTime); i > 0 && !quit; i--)
                Frame();
        }

        /// <summary>The key is down and up in the next frame.</summary>
        public static void Press(KeyCode key) => Input.pressed.Add(key);

        /// <summary>Physics: only an active object with an enabled collider fires its trigger.</summary>
        public static void Trigger(GameObject target, Collider other)
        {
            Collider collider = target.GetComponent<Collider>();
            if (target.activeInHierarchy && collider != null && collider.enabled)
                foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList())
                    Call(b, "OnTriggerEnter", other);
        }

        public static void Frame()
        {
            var running = coroutines.ToList();
            time += frameTime * Time.timeScale;
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            if (Time.timeScale > 0)
                Each("FixedUpdate");
            Each("Update");
            foreach (GameObject o in objects.ToList())
                if (o.activeInHierarchy && o.GetComponent<Animator>()?.enabled == true)
                    foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
                        Call(b, "OnAnimatorIK", 0);
            for (Invocation due; (due = invokes.Where(i => i.due <= time).OrderBy(i => i.due).FirstOrDefault()) != null;)
            {
                if (due.repeat > 0)
                    due.due += due.repeat;
                else
                    invokes.Remove(due);
                Call(due.target, due.method);
            }
            foreach (var c in running)
                if (coroutines.Contains(c) && !c.routine.MoveNext())
                    coroutines.Remove(c);
            Input.pressed.Clear();
            if (pendingLevel != null)
                Load(pendingLevel);
        }

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void Each(string method)
        {
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.isActiveAndEnabled)
                    Call(b, method);
        }

        /// <summary>OnEnable on every enabled behaviour of the object and its children that is now active.</summary>
        internal static void Enable(GameObject o)
        {
            foreach (Behaviour b in o.components.OfType<Behaviour>().ToList())
                if (b.isActiveAndEnabled)
                    Call(b, "OnEnable");
            foreach (Transform child in o.transform.children.ToList())
                if (child.gameObject.activeInHierarchy)
                    Enable(child.gameObject);
        }

        /// <summary>
        /// Calls a method by name, as Unity calls its messages; false when the script has none. An
        /// exception in the script is logged and the frame goes on, as in Unity.
        /// </summary>
        internal static bool Call(object target, string name, params object[] args)
        {
            (Type, string) key = (target.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo m))
                methods[key] = m = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null)
                return false;
            try
            {
                m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " " + e.InnerException.StackTrace?.Split('\n')[0].Trim());
            }
            return true;
        }
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// Only a GameObject is accepted here; a component throws InvalidCastException, unlike
        /// Unity, which keeps that component's GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;
        /// <summary>
        /// Any string can be set here, unlike Unity, which throws when the tag is not defined in
        /// the project.
        /// </summary>
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy)
                Engine.Enable(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake or OnEnable is called when a component is added, unlike Unity on an active
            // object; nothing in this stub ever calls Awake.
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        /// <summary>Calls the method on every script of the object that has it.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
                received |= Engine.Call(b, methodName, value);
            // Throws here, unlike Unity, which logs an error when a message has no receiver and
            // goes on.
            if (!received)
                throw new MissingMethodException("SendMessage " + methodName + " has no receiver on " + name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                bool was = isActiveAndEnabled;
                on = value;
                // Disabling calls no OnDisable here, and neither does SetActive(false), unlike
                // Unity, which calls OnDisable in both cases.
                if (!was && isActiveAndEnabled)
                    Engine.Call(this, "OnEnable");
            }
        }

        public bool isActiveAndEnabled => on && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

        /// <summary>On scaled time: a zero timeScale holds it.</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Engine.time + time, repeat = repeatRate });

        /// <summary>Runs to the first yield now, then one step a frame.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // Whatever is yielded, the routine waits exactly one frame, and it keeps running when
            // its object is deactivated. Unity honours WaitForSeconds and stops the coroutines of
            // a deactivated object.
            if (routine.MoveNext())
                Engine.coroutines.Add((this, routine));
        }
    }

    public class Transform : Component
    {
        Vector3 world;
        internal readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// A plain field: here children do not turn with their parent, unlike Unity.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent { get; private set; }

        /// <summary>World position; children move with it.</summary>
        public Vector3 position
        {
            get => world;
            set => Move(value - world);
        }

        void Move(Vector3 by)
        {
            world = world + by;
            foreach (Transform child in children)
                child.Move(by);
        }

        /// <summary>Keeps the world position, as Unity does by default.</summary>
        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        public void LookAt(Transform target)
        {
            Vector3 to = target.position - world;
            if (to.x != 0 || to.y != 0 || to.z != 0)
                rotation = Quaternion.LookRotation(to);
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        /// <summary>The rotation whose forward (z) axis points along forward, with y up.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            Vector3 f = Normalized(forward);
            Vector3 r = Normalized(new Vector3(f.z, 0, -f.x));
            Vector3 u = new Vector3(f.y * r.z - f.z * r.y, f.z * r.x - f.x * r.z, f.x * r.y - f.y * r.x);
            float trace = r.x + u.y + f.z;
            if (trace > 0)
            {
                float s = MathF.Sqrt(trace + 1) * 2;
                return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
            }
            if (r.x > u.y && r.x > f.z)
            {
                float s = MathF.Sqrt(1 + r.x - u.y - f.z) * 2;
                return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
            }
            if (u.y > f.z)
            {
                float s = MathF.Sqrt(1 + u.y - r.x - f.z) * 2;
                return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
            }
            float t = MathF.Sqrt(1 + f.z - r.x - u.y) * 2;
            return new Quaternion((f.x + r.z) / t, (f.y + u.z) / t, t / 4, (r.y - u.x) / t);
        }

        static Vector3 Normalized(Vector3 v)
        {
            float length = MathF.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
            return length == 0 ? new Vector3(1, 0, 0) : new Vector3(v.x / length, v.y / length, v.z / length);
        }

        public override string ToString() => FormattableString.Invariant($"({x:0.###}, {y:0.###}, {z:0.###}, {w:0.###})");
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1);
        public static Color red => new Color(1, 0, 0);
        public override string ToString() => FormattableString.Invariant($"RGBA({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})");
    }

    /// <summary>Saved values, in memory for the run.</summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// The values live in memory and Engine.Reset clears them, unlike Unity, which keeps them
        /// on disk between runs.
        /// </summary>
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time => (float)Engine.time;
        /// <summary>
        /// Always 0.02 s times timeScale, unlike Unity, where it is the real duration of the last
        /// frame.
        /// </summary>
        public static float deltaTime => Engine.frameTime * timeScale;
    }

    public enum KeyCode { Escape = 27, D = 100 }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        /// <summary>
        /// Reports a key as up in the same frame as down, unlike Unity, which reports it in the
        /// frame the key is released.
        /// </summary>
        public static bool GetKeyUp(KeyCode key) => pressed.Contains(key);
    }

    public static class Mathf
    {
        public static float Floor(float f) => MathF.Floor(f);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        /// <summary>
        /// Only stored; unlike in Unity, setting it does not keep the screen awake.
        /// </summary>
        public static int sleepTimeout;
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadLevel(string name) => Engine.pendingLevel = name;

        /// <summary>
        /// Prints the address instead of opening it as Unity does.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Engine.quit = true;
        }
    }

    /// <summary>Legacy animation: a clip plays for its length.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, float> clips = new Dictionary<string, float>();
        internal string playing;
        double end;

        public void AddClip(string clipName, float length) => clips[clipName] = length;

        public bool Play(string animation)
        {
            if (!clips.TryGetValue(animation, out float length))
                return false;
            if (!IsPlaying(animation))
            {
                playing = animation;
                end = Engine.time + length;
            }
            return true;
        }

        public bool IsPlaying(string name) => playing == name && Engine.time < end;
    }

    public enum AvatarIKGoal { LeftHand }

    /// <summary>Keeps its parameters, IK goals and layer weights.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<AvatarIKGoal, (Vector3 position, float weight)> goals = new Dictionary<AvatarIKGoal, (Vector3, float)>();
        readonly Dictionary<int, float> layers = new Dictionary<int, float>();

        public float GetFloat(string name) => floats.GetValueOrDefault(name);
        public void SetFloat(string name, float value) => floats[name] = value;
        public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) => goals[goal] = (goalPosition, GetIKPositionWeight(goal));
        public void SetIKPositionWeight(AvatarIKGoal goal, float value) => goals[goal] = (GetIKPosition(goal), value);
        public Vector3 GetIKPosition(AvatarIKGoal goal) => goals.GetValueOrDefault(goal).position;
        public float GetIKPositionWeight(AvatarIKGoal goal) => goals.GetValueOrDefault(goal).weight;
        public void SetLayerWeight(int layerIndex, float weight) => layers[layerIndex] = weight;
        public float GetLayerWeight(int layerIndex) => layers.GetValueOrDefault(layerIndex);
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        /// <summary>
        /// Prints instead of playing a sound.
        /// </summary>
        public void PlayOneShot(AudioClip clip) => Console.WriteLine(gameObject.name + " plays " + clip.name);
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class Camera : Behaviour
    {
    }

    public class Canvas : Behaviour
    {
    }

    /// <summary>Art is a blank placeholder: a sprite is a named object.</summary>
    public class Sprite : Object
    {
    }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera);
    }
}

// Only the namespace is used; a namespace with no type in it is not compiled into the assembly.
namespace UnityEngine.SceneManagement
{
    static class SceneManager
    {
    }
}
