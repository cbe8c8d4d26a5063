// Stand-in for the Unity engine (not Unity itself): rendering, sound, animation, particles and the
// screen. Nothing is drawn or heard; each keeps its state so a run can read it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Sprite : Object { }

    public sealed class Material
    {
        public Color color;
        public Vector2 mainTextureOffset;
        public void SetTextureOffset(string name, Vector2 offset) { mainTextureOffset = offset; }
    }

    public sealed class Renderer : Behaviour
    {
        Material own;
        public Material material { get { return own ?? (own = new Material()); } }
    }

    public sealed class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying;
        /// <summary>
        /// In this stub isPlaying stays true after Play, unlike Unity, where it turns false when
        /// the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public sealed class Animator : Behaviour { }

    public sealed class Animation : Behaviour
    {
        string playing;
        public void Play(string animation) { playing = animation; }
        /// <summary>
        /// IsPlaying stays true for the last name played until the next Play, unlike Unity, where
        /// it ends with the clip.
        /// </summary>
        public bool IsPlaying(string name) { return playing == name; }
    }

    public struct Keyframe
    {
        public float time, value;
    }

    public sealed class AnimationCurve
    {
        readonly List<Keyframe> list = new List<Keyframe>();
        public Keyframe[] keys { get { return list.ToArray(); } }
        public int AddKey(float time, float value) { list.Add(new Keyframe { time = time, value = value }); return list.Count - 1; }
    }

    public sealed class ParticleSystem : Component
    {
        public bool enableEmission;
        SizeBySpeedModule module;
        public SizeBySpeedModule sizeBySpeed { get { return module ?? (module = new SizeBySpeedModule()); } }

        public sealed class SizeBySpeedModule
        {
            public bool enabled;
            public Vector2 range;
            public MinMaxCurve size;
        }

        public struct MinMaxCurve
        {
            public float curveMultiplier;
            public AnimationCurve curve;
            public MinMaxCurve(float multiplier, AnimationCurve curve) { curveMultiplier = multiplier; this.curve = curve; }
        }
    }

    public sealed class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
                return g == null ? null : g.GetComponent<Camera>();
            }
        }
    }

    public sealed class Canvas : Behaviour { }

    public sealed class RectTransform
    {
        public Vector2 sizeDelta;
    }

    public enum HorizontalWrapMode { Wrap, Overflow }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is a fixed 1280 by 720, not the device's real size.
        /// </summary>
        public static int width = 1280, height = 720;
        public static int sleepTimeout;
    }

    /// <summary>Keeps what was drawn this frame.</summary>
    public static class GUI
    {
        public static Texture drawnTexture;
        public static Rect drawnRect;

        public static void DrawTexture(Rect position, Texture image)
        {
            drawnRect = position;
            drawnTexture = image;
        }
    }
}
