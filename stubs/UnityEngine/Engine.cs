// Stand-in for the Unity engine's player loop and services (not the engine): frames, invokes,
// coroutines, scene loading, time, logging, saved preferences and input.
// Engine holds the only parts that are not Unity's API: the scene table, one frame, the input
// setters and the layer-name table.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static readonly string[] Layers = new string[32];
        public static bool MouseButton;
        public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();

        internal class Routine { public MonoBehaviour mb; public IEnumerator body; public double due; public int frame; }
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal static readonly List<(MonoBehaviour mb, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
        internal static double time;
        internal static string scene = "", pendingScene;
        static int frame;
        static bool building;
        const double Eps = 1e-5;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Runs one frame of 0.02 s.</summary>
        public static void Frame()
        {
            frame++;
            // Each frame is exactly 0.02 s times timeScale and runs FixedUpdate and one physics
            // step once, or not at all at timeScale 0. Unity measures real frame time and can run
            // zero or several fixed steps per frame.
            Time.deltaTime = 0.02f * Time.timeScale;
            time += Time.deltaTime;
            foreach (var i in invokes.Where(i => i.due <= time + Eps).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(i);
                if (i.mb) Send(i.mb, i.method, null);
            }
            foreach (Routine r in routines.Where(r => r.frame < frame && r.due <= time + Eps).ToList()) Resume(r);
            if (Time.timeScale > 0)
            {
                Each("FixedUpdate");
                Physics2D.Step();
            }
            Each("Update");
            foreach (var d in destroys.Where(d => d.due <= time + Eps).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.obj);
            }
            if (pendingScene != null) Load();
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour mb in Live())
                if (!mb.started) { mb.started = true; Send(mb, "Start", null); }
            foreach (MonoBehaviour mb in Live()) if (mb.live) Send(mb, message, null);
        }
        static List<MonoBehaviour> Live()
        {
            return all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => m.live).ToList();
        }

        internal static bool Send(Component c, string name, object arg)
        {
            if (!(c is MonoBehaviour)) return false;
            var key = (c.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = c.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[key] = m;
            }
            if (m == null) return false;
            try
            {
                m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }

        internal static void Activate(GameObject g)
        {
            if (!g.activeInHierarchy) return;
            foreach (Component c in g.components.ToList()) if (g.activeInHierarchy) Activate(c);
            foreach (Transform t in g.transform.children.ToList()) Activate(t.gameObject);
        }
        internal static void Activate(Component c)
        {
            if (building) return;
            if (!c.awoken) { c.awoken = true; Send(c, "Awake", null); }
            if (c is Behaviour b && b.enabled && !c.live && c.gameObject.activeInHierarchy) { c.live = true; Send(c, "OnEnable", null); }
        }
        internal static void Deactivate(GameObject g)
        {
            foreach (Component c in g.components.ToList())
            {
                Disable(c);
                routines.RemoveAll(r => r.mb == c);
            }
            foreach (Transform t in g.transform.children.ToList()) if (t.gameObject.activeSelf) Deactivate(t.gameObject);
        }
        internal static void Disable(Component c)
        {
            if (c.live) { c.live = false; Send(c, "OnDisable", null); }
        }

        internal static void Resume(Routine r)
        {
            if (!r.mb) { routines.Remove(r); return; }
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { routines.Remove(r); return; }
            r.frame = frame;
            // A yielded WaitForSeconds resumes after that many scaled seconds. Any other yielded
            // value, a nested coroutine included, resumes on the next frame, while Unity waits for
            // a yielded nested coroutine to finish.
            r.due = time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
            if (!routines.Contains(r)) routines.Add(r);
        }

        static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject g)
            {
                g.transform.parentT?.children.Remove(g.transform);
                foreach (GameObject d in Tree(g).ToList())
                {
                    d.destroyed = true;
                    d.components.ForEach(c => c.destroyed = true);
                    all.Remove(d);
                }
            }
            else if (o is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }
        static IEnumerable<GameObject> Tree(GameObject g)
        {
            return new[] { g }.Concat(g.transform.children.SelectMany(t => Tree(t.gameObject)));
        }

        static void Load()
        {
            scene = pendingScene;
            pendingScene = null;
            foreach (GameObject g in all.Where(g => g.transform.parent == null && !g.persistent).ToList()) DestroyNow(g);
            int first = all.Count;
            building = true;
            try { Scenes[scene](); }
            finally { building = false; }
            foreach (GameObject g in all.Skip(first).ToList())
                foreach (Component c in g.components.ToList())
                    if (g.activeInHierarchy) Activate(c);
        }

        /// <summary>Copies a GameObject with its children and components, pointing references inside
        /// the copied hierarchy at the copies.</summary>
        internal static GameObject Copy(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            var made = new List<GameObject>();
            GameObject CopyTree(GameObject src)
            {
                var g = new GameObject(true) { name = src.name, layer = src.layer };
                g.activeSelf = src.activeSelf;
                map[src] = g;
                made.Add(g);
                foreach (Component c in src.components)
                {
                    var k = (Component)c.Clone();
                    k.awoken = k.started = k.live = false;
                    map[c] = k;
                    g.components.Add(k);
                    if (k is Transform t) g.tr = t;
                }
                foreach (Transform t in src.transform.children) CopyTree(t.gameObject);
                return g;
            }
            GameObject root = CopyTree(original);
            foreach (Component k in made.SelectMany(g => g.components)) Remap(k, map);
            root.tr.parentT = null;
            all.AddRange(made);
            return root;
        }
        static void Remap(Component k, Dictionary<Object, Object> map)
        {
            object Map(object v) { return v is Object o && map.TryGetValue(o, out Object n) ? n : v; }
            for (Type t = k.GetType(); t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(k);
                    if (v is Array a)
                    {
                        var b = (Array)a.Clone();
                        for (int i = 0; i < b.Length; i++) b.SetValue(Map(b.GetValue(i)), i);
                        f.SetValue(k, b);
                    }
                    else if (v is IList l && v.GetType().IsGenericType)
                    {
                        var n = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object e in l) n.Add(Map(e));
                        f.SetValue(k, n);
                    }
                    else f.SetValue(k, Map(v));
                }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        /// <summary>
        /// Fixed at 0.02 s here, while Unity's value measures the real duration of the last frame.
        /// </summary>
        public static float unscaledDeltaTime { get { return 0.02f; } }
        public static float fixedDeltaTime { get { return 0.02f; } }
        public static float timeScale = 1;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Application
    {
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
        public static string loadedLevelName { get { return Engine.scene; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
        public static void LogException(Exception e) { Console.WriteLine("EXCEPTION: " + e); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Preferences live only in this dictionary for the run and are never written to disk,
        /// unlike Unity, which keeps them between sessions.
        /// </summary>
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static void DeleteAll() { prefs.Clear(); }
    }

    public static class Input
    {
        /// <summary>
        /// Only button 0 can read as pressed here, while Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && Engine.MouseButton; }
        public static float GetAxis(string axisName) { return Engine.Axes.TryGetValue(axisName, out float v) ? v : 0; }
    }

    public static class Screen
    {
        /// <summary>
        /// Always 1280, unlike Unity, which returns the actual screen or window width.
        /// </summary>
        public static int width { get { return 1280; } }
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();
        public static int Range(int min, int max) { return rng.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180), Rad2Deg = (float)(180 / Math.PI);
        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
    }

    public static class LayerMask
    {
        public static int NameToLayer(string layerName) { return Array.IndexOf(Engine.Layers, layerName); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get { return Engine.scene; } }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
        public static Scene GetActiveScene() { return new Scene(); }
    }
}

namespace UnityEngine.EventSystems { }
namespace UnityEngine.Advertisements { }
namespace UnityEngine.SocialPlatforms { }
