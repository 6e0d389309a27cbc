// Stand-in for Unity's UI package (UnityEngine.UI): not Unity's code, only the members that the
// game's scripts call. Art is a blank placeholder.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        float from = 1, to = 1, duration;
        double start;

        /// <summary>Moves the alpha to the target over the duration, on scaled time, which the game's callers ask for (ignoreTimeScale false).</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            from = this.alpha;
            to = alpha;
            this.duration = duration;
            start = Engine.time;
        }

        internal float alpha => duration <= 0 ? to : Mathf.Lerp(from, to, (float)((Engine.time - start) / duration));
    }

    public class Slider : Behaviour
    {
    }
}
