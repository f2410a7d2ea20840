// Stand-in for Unity (not Unity): the frame loop through which a host program does Unity's part,
// and Time, Input, PlayerPrefs, Application and SceneManager as the scripts use them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    // The stand-in's own: what a host calls to run frames; not Unity's.
    public static class Engine
    {
        internal static bool inFrame;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // One frame of the given length: load a scene asked for, wake (also what an Awake shows), start, update, advance animations and sounds.
        public static void Frame(float seconds = 1 / 60f)
        {
            SceneManagement.SceneManager.LoadPending();
            inFrame = true;
            try
            {
                Time.deltaTime = seconds * Time.timeScale;
                Input.NextFrame(true);
                for (MonoBehaviour[] waking; (waking = Scripts<MonoBehaviour>(s => !s.awoken).ToArray()).Length > 0;)
                    foreach (MonoBehaviour script in waking) Wake(script);
                foreach (MonoBehaviour script in Scripts<MonoBehaviour>(s => s.awoken && !s.started))
                {
                    script.started = true;
                    Send(script, "Start");
                }
                foreach (MonoBehaviour script in Scripts<MonoBehaviour>(s => s.started)) Send(script, "Update");
                foreach (Animation animation in Scripts<Animation>(a => true)) animation.Advance(Time.deltaTime);
                foreach (AudioSource source in Scripts<AudioSource>(a => true)) source.Advance(seconds);
            }
            finally
            {
                inFrame = false;
                Input.NextFrame(false);
            }
        }

        // Runs frames of 1/60 s until the time has passed or the condition holds; tells whether it held.
        public static bool Run(float seconds, Func<bool> until = null)
        {
            for (int frames = (int)Math.Round(seconds * 60); frames > 0; frames--)
            {
                if (until != null && until()) return true;
                Frame();
            }
            return until != null && until();
        }

        // Clears the scene and the engine's state, for a host that starts again.
        public static void Reset()
        {
            foreach (GameObject g in GameObject.scene.ToArray()) g.Remove();
            Time.timeScale = 1;
            Application.quitted = false;
            SceneManagement.SceneManager.Reset();
            Advertisements.Advertisement.Reset();
        }

        static IEnumerable<T> Scripts<T>(Func<T, bool> which) where T : Component =>
            GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).Where(which).ToArray()
                .Where(c => !c.destroyed && c.gameObject.activeInHierarchy);

        internal static void Wake(MonoBehaviour script)
        {
            if (script.awoken) return;
            script.awoken = true;
            Send(script, "Awake");
        }

        static void Send(MonoBehaviour script, string name)
        {
            if (script.destroyed || !script.gameObject.activeInHierarchy) return;
            MethodInfo m = Method(script.GetType(), name);
            if (m != null && m.GetParameters().Length == 0) Invoke(script, m, null);
        }

        // A message method by name, private or not, the most derived class first.
        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return methods[(type, name)] = found;
        }

        internal static void Invoke(object target, MethodInfo m, object[] args)
        {
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

        // The stand-in's own: the host presses a key, seen by GetKeyDown in the next frame.
        public static void Press(KeyCode key) => pressed.Add(key);

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        internal static void NextFrame(bool starting)
        {
            down.Clear();
            if (!starting) return;
            down.UnionWith(pressed);
            pressed.Clear();
        }
    }

    public static class PlayerPrefs
    {
        const string file = "playerprefs.txt";
        static Dictionary<string, object> prefs;

        static Dictionary<string, object> Prefs
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, object>();
                if (File.Exists(file))
                {
                    foreach (string[] row in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(r => r.Length == 3))
                        prefs[row[0]] = row[1] == "int" ? int.Parse(row[2]) : (object)float.Parse(row[2], CultureInfo.InvariantCulture);
                }
                return prefs;
            }
        }

        public static int GetInt(string key) => Prefs.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => Prefs.TryGetValue(key, out object v) && v is float f ? f : 0;
        public static void SetInt(string key, int value) => Prefs[key] = value;
        public static void SetFloat(string key, float value) => Prefs[key] = value;
        public static void DeleteAll() => Prefs.Clear();

        public static void Save() => File.WriteAllLines(file, Prefs.Select(p =>
            p.Key + "\t" + (p.Value is int ? "int" : "float") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
    }

    public static class Application
    {
        // The stand-in's own: whether the application was quit.
        public static bool quitted { get; internal set; }
        // As Unity does at quit, PlayerPrefs are written to disk.
        public static void Quit() { PlayerPrefs.Save(); quitted = true; }
        public static int loadedLevel => SceneManagement.SceneManager.Index();
        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(SceneManagement.SceneManager.Name(index));
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static string active = "", pending;
        static readonly List<string> numbers = new List<string>();

        // The stand-in's own: the host's builder, called with a scene's name when it loads.
        public static Action<string> build;

        public static void LoadScene(string sceneName) => pending = sceneName;

        public static Scene GetActiveScene() => new Scene { name = active };

        internal static void LoadPending()
        {
            if (pending == null) return;
            foreach (GameObject g in GameObject.scene.ToArray()) g.Remove();
            active = pending;
            pending = null;
            if (!numbers.Contains(active)) numbers.Add(active);
            build?.Invoke(active);
        }

        internal static int Index() => numbers.IndexOf(active);
        internal static string Name(int index) => numbers[index];

        internal static void Reset()
        {
            active = "";
            pending = null;
        }
    }
}
