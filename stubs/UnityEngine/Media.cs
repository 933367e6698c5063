// Stand-in for Unity's animation, sound, particles, art assets and input: state only, nothing is
// drawn or heard. Input holds what the host fed for the current frame.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Named bools and a speed; no clips play.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public float speed = 1;
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationState this[string name] =>
            states.TryGetValue(name, out AnimationState s) ? s : states[name] = new AnimationState();
    }

    public enum AudioRolloffMode { Logarithmic, Linear }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, mute;
        public AudioRolloffMode rolloffMode;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    /// <summary>Blank placeholder art and sound: a name only.</summary>
    public class AudioClip : Object { public AudioClip(string name) { this.name = name; } }
    public class Sprite : Object { public Sprite(string name) { this.name = name; } }
    public class Texture2D : Object { }
    public class Material : Object { public Vector2 mainTextureOffset; }

    public enum KeyCode { None, Space, Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position, deltaPosition;
    }

    public static class Input
    {
        /// <summary>Stand-in only: what the host feeds for the next frame.</summary>
        public static readonly List<Touch> touches = new List<Touch>();
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly HashSet<int> mouseDown = new HashSet<int>();
        public static Vector3 mousePosition;

        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetKey(KeyCode key) => keysDown.Contains(key);
        public static bool GetMouseButtonDown(int button) => mouseDown.Contains(button);
        public static bool GetMouseButton(int button) => mouseDown.Contains(button);

        /// <summary>Presses last one frame; touches stay until the host changes them.</summary>
        internal static void EndFrame()
        {
            keysDown.Clear();
            mouseDown.Clear();
        }

        internal static void Clear()
        {
            EndFrame();
            touches.Clear();
        }
    }
}
