// The host: does what Unity's player does for the game. It starts on the Menu scene and reads one
// command a line from standard input (README.md lists them).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Builds the Menu scene and runs its first frame, then takes one command per line until input
    /// ends or Application.Quit has set Engine.quit. The flag is checked before the next line is
    /// read, so lines after a quit are never run.
    /// </summary>
    static void Main()
    {
        Host.Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Host.Run(line);
    }
}

public static class Host
{
    public static void Start()
    {
        // Invariant culture makes float.Parse, and the numbers that Show prints, use a dot
        // whatever the machine's locale, so "run 0.5" means half a second everywhere.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.Reset();
        Scenes.Register();
        Engine.Load("Menu");
        // Load only builds the menu and calls OnEnable; this first frame is what calls Start and
        // then Update on its scripts.
        Engine.Frame();
    }

    /// <summary>One command; an exception is printed and the run goes on, as Unity logs it.</summary>
    public static void Run(string line)
    {
        // A blank line gives an empty array, so FirstOrDefault is null and nothing happens. A
        // missing argument, such as a bare "pref", throws IndexOutOfRangeException, which the
        // catch below prints.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (w.FirstOrDefault())
            {
                case null:
                    break;
                case "load":
                    Application.LoadLevel(w[1]);
                    // LoadLevel only records the level, and this frame loads it at its end, so the
                    // new scene's Start waits for the next command that runs a frame.
                    Engine.Frame();
                    break;
                case "pref":
                    PlayerPrefs.SetInt(w[1], int.Parse(w[2]));
                    break;
                case "click":
                    GameObject button = GameObject.Find(w[1]) ?? throw new ArgumentException("no active object " + w[1]);
                    // Find sees only active objects, so a button on a hidden panel is reported as
                    // absent. The words after the method name are joined back with single spaces,
                    // so "Buy Dog" arrives as one argument; with no extra words, null is passed.
                    button.SendMessage(w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null);
                    break;
                case "key":
                    // The key counts as down for this one frame only; Frame clears it at its end.
                    Engine.Press(Enum.Parse<KeyCode>(w[1]));
                    Engine.Frame();
                    break;
                case "joystick":
                    // Takes the first EasyJoystick of any loaded object, active or not, and throws
                    // InvalidOperationException when the scene has none. No frame runs, so scripts
                    // see the new axis on the next one.
                    Engine.Objects.Select(o => o.GetComponent<EasyJoystick>()).First(j => j != null).JoystickAxis = new Vector2(float.Parse(w[1]), float.Parse(w[2]));
                    break;
                case "enter":
                    Engine.Trigger(Named(w[1]), Named("Cart").GetComponent<Collider>());
                    break;
                case "run":
                    // Whole frames of 0.02 s, rounded: "run 1" runs 50 frames and "run 0.001" runs
                    // none.
                    Engine.Run(float.Parse(w[1]));
                    break;
                case "show":
                    foreach (string name in w.Skip(1))
                        Console.WriteLine(Show(Named(name)));
                    break;
                case "prefs":
                    // The store is sorted with ordinal comparison, so the keys always print in the
                    // same order.
                    Console.WriteLine("prefs: " + string.Join(", ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
                    break;
                default:
                    throw new ArgumentException("unknown command " + w[0]);
            }
        }
        catch (Exception e)
        {
            // Exceptions from scripts that the engine calls are printed inside Engine.Call and
            // never reach here. This catches the host's own, such as an unknown name or a
            // SendMessage with no receiver.
            Console.WriteLine(e.GetType().Name + ": " + e.Message);
        }
    }

    /// <summary>An object of the loaded scenes by name, active or not.</summary>
    public static GameObject Named(string name) =>
        Engine.Objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object " + name);

    /// <summary>Whether the object is active, and what its components hold.</summary>
    static string Show(GameObject o)
    {
        List<string> parts = new List<string> { o.activeInHierarchy ? "active" : "inactive" };
        foreach (Component c in o.components)
        {
            // Collider is not a Behaviour, so a disabled collider is reported by the check further
            // down.
            if (c is Behaviour b && !b.enabled)
                parts.Add(c.GetType().Name + " off");
            if (c is Text text)
                parts.Add("text \"" + text.text + "\"" + (text.color.Equals(Color.white) ? "" : " " + text.color));
            // The alpha is read at the current engine time, so a fade in progress shows its value
            // part way. A tap passes when any component's raycast filter refuses the point (0, 0).
            if (c is Image image)
                parts.Add("sprite " + (image.sprite?.name ?? "none") + ", alpha " + image.alpha.ToString("0.##")
                    + (o.components.OfType<ICanvasRaycastFilter>().Any(f => !f.IsRaycastLocationValid(new Vector2(0, 0), null)) ? ", a tap passes" : ", a tap is caught"));
            if (c is AudioSource audio)
                parts.Add("volume " + audio.volume.ToString("0.##"));
            // A clip whose length has run out no longer counts as playing, so only a clip still
            // running is listed.
            if (c is Animation animation && animation.IsPlaying(animation.playing))
                parts.Add("playing \"" + animation.playing + "\"");
            if (c is Animator animator)
                parts.Add("left hand IK goal " + animator.GetIKPosition(AvatarIKGoal.LeftHand) + " weight " + animator.GetIKPositionWeight(AvatarIKGoal.LeftHand).ToString("0.##")
                    + ", layer 1 weight " + animator.GetLayerWeight(1).ToString("0.##"));
            if (c is Collider collider && !collider.enabled)
                parts.Add("collider off");
        }
        // Position and rotation are printed only when they differ from the origin and identity.
        if (!o.transform.position.Equals(new Vector3(0, 0, 0)) || !o.transform.rotation.Equals(Quaternion.identity))
            parts.Add("position " + o.transform.position + " rotation " + o.transform.rotation);
        return o.name + ": " + string.Join("; ", parts);
    }
}
