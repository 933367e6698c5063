// Stand-in for the Unity player loop: frames, scaled time, coroutines, invokes, destroys and scene
// loads. Engine is stand-in only: the host registers scenes and advances frames through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const int FramesPerSecond = 30;
        /// <summary>Where Debug.Log and the stand-ins print.</summary>
        public static TextWriter output = Console.Out;
        public static bool quitRequested;
        public static string loadedScene;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object target, double at)> destroys = new List<(Object, double)>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static string pendingScene;
        static bool building;
        internal static int frame;
        internal static double time, levelLoadTime;

        internal class Invocation { public MonoBehaviour owner; public string method; public double at; public float rate; }

        public static void Print(string line) => output.WriteLine(line);

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        /// <summary>Every object of the loaded scene, in the order it was made.</summary>
        public static IEnumerable<GameObject> Objects => objects.Where(o => !o.destroyed).ToList();

        /// <summary>Drops the scene and every queue; clock, time scale and input start afresh.</summary>
        public static void Reset()
        {
            Unload();
            pendingScene = loadedScene = null;
            frame = 0;
            time = levelLoadTime = 0;
            Time.timeScale = 1;
            quitRequested = false;
            Input.Clear();
        }

        internal static void RequestLoad(string name) => pendingScene = name;

        /// <summary>Builds the named scene now, then wakes its active objects.</summary>
        public static void LoadScene(string name)
        {
            Unload();
            building = true;
            // A name that was never registered throws KeyNotFoundException here, whereas Unity
            // logs an error and loads nothing.
            try { scenes[name](); }
            finally { building = false; }
            loadedScene = name;
            levelLoadTime = time;
            Print("Scene loaded: " + name);
            foreach (GameObject o in objects.ToList()) if (o.transform.parent is null) Refresh(o);
        }

        static void Unload()
        {
            foreach (GameObject o in objects) { o.destroyed = true; o.components.ForEach(c => c.destroyed = true); }
            objects.Clear();
            destroys.Clear();
            invokes.Clear();
            coroutines.Clear();
            Physics.contacts.Clear();
        }

        /// <summary>One frame: Start, physics, Update, coroutines and invokes, destroys, scene load.</summary>
        public static void Frame()
        {
            frame++;
            time += Time.deltaTime;
            List<MonoBehaviour> scripts = Live();
            foreach (MonoBehaviour mb in scripts)
                if (!mb.started && IsLive(mb)) { mb.started = true; Call(mb, "Start", null); }
            // Physics steps once per frame with that frame's deltaTime, unlike Unity, which runs
            // it on a fixed timestep that may fire several times or not at all in one frame.
            if (Time.deltaTime > 0) Physics.Step();
            foreach (MonoBehaviour mb in Live())
                if (mb.started && IsLive(mb)) Call(mb, "Update", null);
            foreach (Coroutine c in coroutines.ToList())
                if (coroutines.Contains(c) && c.wakeFrame <= frame && c.wakeTime <= time + 1e-6) Step(c);
            foreach (Invocation i in invokes.ToList())
            {
                if (i.at > time + 1e-6 || !invokes.Contains(i) || i.owner == null || !i.owner.gameObject.activeInHierarchy) continue;
                i.at += i.rate;
                Call(i.owner, i.method, null);
            }
            foreach (var d in destroys.ToList())
                if (d.at <= time + 1e-6) { destroys.Remove(d); DestroyNow(d.target); }
            Input.EndFrame();
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadScene(name);
            }
        }

        /// <summary>Lets the given seconds of unscaled frames pass.</summary>
        public static void Run(float seconds)
        {
            int n = (int)Math.Round(seconds * FramesPerSecond);
            for (int i = 0; i < n && !quitRequested; i++) Frame();
        }

        static List<MonoBehaviour> Live() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static bool IsLive(MonoBehaviour mb) => !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;

        /// <summary>
        /// Brings the scripts of an object and its children in line with their activity: Awake the
        /// first time active, OnEnable and OnDisable as they change; deactivation ends coroutines.
        /// </summary>
        internal static void Refresh(GameObject root)
        {
            if (building || root.destroyed) return;
            foreach (Component c in root.components.ToList())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                bool activeNow = root.activeInHierarchy;
                if (activeNow && !mb.awoken) { mb.awoken = true; Call(mb, "Awake", null); }
                bool shouldLive = IsLive(mb);
                if (shouldLive && !mb.live) { mb.live = true; Call(mb, "OnEnable", null); }
                else if (!shouldLive && mb.live) { mb.live = false; Call(mb, "OnDisable", null); }
                if (!root.activeInHierarchy) coroutines.RemoveAll(r => r.owner == mb);
            }
            foreach (Transform child in root.transform.children.ToList()) Refresh(child.gameObject);
        }

        static void DestroyNow(Object target)
        {
            if (target.destroyed) return;
            if (target is GameObject go)
            {
                go.active = false;
                Refresh(go);
                go.transform.parent?.children.Remove(go.transform);
                MarkDestroyed(go);
            }
            else if (target is Component c)
            {
                c.gameObject.components.Remove(c);
                if (c is MonoBehaviour mb && mb.live) { mb.live = false; Call(mb, "OnDisable", null); }
                c.destroyed = true;
                coroutines.RemoveAll(r => r.owner == c);
                invokes.RemoveAll(i => i.owner == c);
            }
            else target.destroyed = true;
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components) c.destroyed = true;
            coroutines.RemoveAll(r => r.owner.gameObject == go);
            invokes.RemoveAll(i => i.owner.gameObject == go);
            foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Report(e); more = false; }
            if (!more) { coroutines.Remove(c); return; }
            c.wakeFrame = frame + 1;
            // Any yielded value other than WaitForSeconds resumes on the next frame, unlike Unity,
            // which waits for a yielded coroutine or IEnumerator to finish.
            c.wakeTime = c.routine.Current is WaitForSeconds w ? time + w.seconds : 0;
        }

        /// <summary>Calls a script method by name, public or private; an exception is printed.</summary>
        public static void Call(MonoBehaviour target, string name, object arg)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[(type, name)] = m;
            }
            if (m == null) return;
            try { m.Invoke(target, m.GetParameters().Length == 1 ? new[] { arg } : null); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        /// <summary>Prints an exception as Unity's console would; play goes on.</summary>
        public static void Report(Exception e)
        {
            string at = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim() ?? "";
            Print(e.GetType().Name + ": " + e.Message + (at.Length > 0 ? "\n  " + at : ""));
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// deltaTime is a fixed share of timeScale rather than Unity's measured frame time, so at
        /// timeScale 1 each frame is 1/30 s.
        /// </summary>
        public static float deltaTime => timeScale / Engine.FramesPerSecond;
        public static float time => (float)Engine.time;
        public static float timeSinceLevelLoad => (float)(Engine.time - Engine.levelLoadTime);
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print(message?.ToString() ?? "Null");
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application
    {
        /// <summary>
        /// Always LinuxPlayer, unlike Unity, which reports the platform it runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        /// <summary>
        /// Only prints the address; nothing is opened.
        /// </summary>
        public static void OpenURL(string url) => Engine.Print("OpenURL: " + url);
        public static void Quit() { Engine.Print("Application.Quit"); Engine.quitRequested = true; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720, unlike Unity, which reports the real screen size.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, int> ints = new SortedDictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void Save() => Engine.Print("PlayerPrefs saved");
        public static void DeleteAll() => ints.Clear();
        /// <summary>Stand-in only: every stored key with its value.</summary>
        public static IEnumerable<KeyValuePair<string, int>> All => ints.ToList();
    }

    public class AsyncOperation { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene is built at the end of the frame, from the setup the host registered.</summary>
        public static void LoadScene(string sceneName) => Engine.RequestLoad(sceneName);
        /// <summary>
        /// Returns an empty operation and builds the scene at the end of the frame, unlike Unity,
        /// which loads over several frames and reports progress.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            Engine.RequestLoad(sceneName);
            return new AsyncOperation();
        }
    }
}
