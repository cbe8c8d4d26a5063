// Stand-in for the Unity engine (not Unity itself): the frame loop, messages, coroutines and scene
// loading. The host builds each scene (Build) and calls one frame at a time (Frame).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 0.02f;
        /// <summary>The host's scene builder, called with the name of the scene to build.</summary>
        public static Action<string> Build;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static double now;
        static int frames, loadAt;
        static string pending;
        static List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double at;
        }

        public static IEnumerable<GameObject> Live() { return objects.Where(g => g.inScene && g.activeInHierarchy).ToList(); }

        static List<MonoBehaviour> Behaviours() { return Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList(); }

        static bool Runs(MonoBehaviour b) { return b && b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy; }

        /// <summary>Runs one frame: physics, Awake, Start, Update, coroutines, OnGUI, then a pending load.</summary>
        public static void Frame()
        {
            frames++;
            GUI.drawnTexture = null;
            // Each frame is a fixed 0.02 s times timeScale, unlike Unity, whose deltaTime follows
            // real frame time.
            Time.deltaTime = Step * Time.timeScale;
            now += Time.deltaTime;
            Time.time = (float)now;
            Physics.Simulate();
            List<MonoBehaviour> live = Behaviours();
            // Awake runs at the next frame rather than when the component is added, as Unity does.
            // Fields the host sets after AddComponent are therefore already in place before Awake.
            foreach (MonoBehaviour b in live)
                if (!b.awoken && b && b.gameObject.activeInHierarchy) { b.awoken = true; Send(b, "Awake"); }
            foreach (MonoBehaviour b in live)
                if (!b.started && Runs(b)) { b.started = true; Send(b, "Start"); }
            foreach (MonoBehaviour b in live)
                if (b.started && Runs(b)) Send(b, "Update");
            foreach (Routine r in routines.ToArray())
            {
                if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (now >= r.at - 1e-6 && !Next(r)) routines.Remove(r);
            }
            // OnGUI runs once a frame here, whereas Unity may call it several times per frame for
            // layout and repaint events.
            foreach (MonoBehaviour b in Behaviours())
                if (Runs(b)) Send(b, "OnGUI");
            Input.keys.Clear();
            if (Application.isLoadingLevel && frames >= loadAt) Load(pending);
        }

        /// <summary>Presses a key for the next frame.</summary>
        public static void Press(KeyCode key) { Input.keys.Add(key); }

        /// <summary>Destroys every scene object not kept by DontDestroyOnLoad and builds the named scene.</summary>
        public static void Load(string scene)
        {
            foreach (GameObject g in objects.ToArray())
                if (g.transform.parent == null && !g.kept) Object.Destroy(g);
            Application.isLoadingLevel = false;
            Application.loadedLevelName = scene;
            Build(scene);
        }

        internal static void LoadLater(string scene)
        {
            pending = scene;
            loadAt = frames + 1;
            Application.isLoadingLevel = true;
        }

        internal static void Run(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            if (Next(r)) routines.Add(r);
        }

        static bool Next(Routine r)
        {
            try
            {
                if (!r.body.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return false;
            }
            var wait = r.body.Current as WaitForSeconds;
            r.at = now + (wait == null ? 0 : wait.seconds);
            return true;
        }

        /// <summary>Calls a message by reflection on the enabled behaviours of an active object.</summary>
        internal static void SendTo(GameObject g, string message, object argument)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
                if (Runs(b)) Send(b, message, argument);
        }

        internal static void Send(MonoBehaviour b, string message, params object[] arguments)
        {
            var key = (b.GetType(), message);
            if (!methods.TryGetValue(key, out MethodInfo m))
                methods[key] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try
            {
                m.Invoke(b, m.GetParameters().Length == 0 ? null : arguments);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public enum KeyCode { Escape }
    public enum TouchPhase { Began, Ended }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>Keys the host presses for one frame; there is no touch screen.</summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
        public static int touchCount { get { return 0; } }
        public static Touch[] touches { get { return new Touch[0]; } }
    }

    public static class Application
    {
        public static bool isLoadingLevel;
        public static string loadedLevelName;
        public static event Action quitting;

        public static void LoadLevel(string name) { Engine.LoadLater(name); }
        /// <summary>
        /// Only prints the URL, whereas Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }

        public static void Quit()
        {
            Console.WriteLine("Quit");
            // Quit prints and raises quitting but leaves the process running, unlike Unity, which
            // closes the player. Program stops reading input once it sees the flag.
            if (quitting != null) quitting();
        }
    }

    /// <summary>Kept in one plain file beside the program, a line per key: key, type, value.</summary>
    public static class PlayerPrefs
    {
        static readonly string file = System.IO.Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values()
        {
            if (values != null) return values;
            values = new Dictionary<string, object>();
            if (!System.IO.File.Exists(file)) return values;
            foreach (string[] f in System.IO.File.ReadAllLines(file).Select(l => l.Split('\t')))
                values[f[0]] = f[1] == "int" ? int.Parse(f[2]) : f[1] == "float" ? float.Parse(f[2], CultureInfo.InvariantCulture) : (object)f[2];
            return values;
        }

        static void Save()
        {
            System.IO.File.WriteAllLines(file, values.Select(v => v.Key + "\t" + (v.Value is int ? "int" : v.Value is float ? "float" : "string")
                + "\t" + Convert.ToString(v.Value, CultureInfo.InvariantCulture)));
        }

        static T Get<T>(string key, T otherwise) { return Values().TryGetValue(key, out object v) && v is T t ? t : otherwise; }
        /// <summary>
        /// Every Set rewrites the whole file at once, whereas Unity writes PlayerPrefs to disk on
        /// Save or on quit.
        /// </summary>
        static void Set(string key, object value) { Values()[key] = value; Save(); }

        public static int GetInt(string key) { return Get(key, 0); }
        public static float GetFloat(string key) { return Get(key, 0f); }
        public static string GetString(string key) { return Get(key, ""); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static void DeleteAll() { Values().Clear(); Save(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Handheld
    {
        /// <summary>
        /// Prints a line instead of vibrating.
        /// </summary>
        public static void Vibrate() { Console.WriteLine("Vibrate"); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }
}
