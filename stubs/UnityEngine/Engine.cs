// Stand-in for the game engine (Unity's scripting API): the frame loop that the host drives, and the
// engine's static services.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>The world and its frames, for the host that plays the engine's part.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly List<(MonoBehaviour owner, double due, Action run)> timers = new List<(MonoBehaviour, double, Action)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static double time;
        internal static string sceneToLoad;

        /// <summary>Builds the named scene; set by the host.</summary>
        public static Action<string> sceneLoader;

        /// <summary>Objects active in the hierarchy, in the order they were made.</summary>
        public static IEnumerable<GameObject> Active => objects.Where(o => o.activeInHierarchy).ToList();

        internal static IEnumerable<Collider> Colliders() => Active.SelectMany(o => o.components.OfType<Collider>());

        static List<MonoBehaviour> Running() =>
            Active.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

        /// <summary>A fresh engine: no objects, timers, saved prefs, resources or scene to load.</summary>
        public static void Reset()
        {
            foreach (var o in objects.ToList())
                o.Kill();
            doomed.Clear();
            timers.Clear();
            touching.Clear();
            time = 0;
            sceneToLoad = null;
            PlayerPrefs.store.Clear();
            Resources.assets.Clear();
            Input.mouseDown = false;
        }

        internal static void Later(MonoBehaviour owner, float seconds, Action run) =>
            timers.Add((owner, time + Math.Max(seconds, Time.deltaTime), run));

        /// <summary>One frame: Start, Update, due coroutines and invokes, collisions, destruction, then
        /// a pending scene load.</summary>
        public static void Frame()
        {
            time += Time.deltaTime;
            // Objects that a Start activates start in the same frame.
            List<MonoBehaviour> fresh;
            while ((fresh = Running().Where(b => !b.started).ToList()).Count > 0)
                foreach (var b in fresh)
                {
                    b.started = true;
                    b.Call("Start");
                }
            foreach (var b in Running())
                if (b.started && b.enabled)
                    b.Call("Update");
            foreach (var t in timers.Where(t => t.due <= time + 1e-4).ToList())
            {
                timers.Remove(t);
                if (t.owner)
                    t.run();
            }
            Collide();
            foreach (var o in doomed.ToList())
                o.Kill();
            doomed.Clear();
            if (sceneToLoad != null)
            {
                var scene = sceneToLoad;
                sceneToLoad = null;
                foreach (var o in objects.Where(o => !o.kept && o.transform.parent == null).ToList())
                    o.Kill();
                sceneLoader(scene);
            }
        }

        /// <summary>OnCollisionEnter to every MonoBehaviour of both objects when two colliders begin to
        /// overlap and one of the objects has a non-kinematic Rigidbody.</summary>
        static void Collide()
        {
            var all = Colliders().ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject || !a.Overlaps(b))
                        continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b)) && (Moving(a) || Moving(b)))
                    {
                        a.gameObject.Send("OnCollisionEnter", new Collision { gameObject = b.gameObject });
                        b.gameObject.Send("OnCollisionEnter", new Collision { gameObject = a.gameObject });
                    }
                }
            touching = now;
        }

        static bool Moving(Collider c) => c.GetComponent<Rigidbody>() is Rigidbody r && !r.isKinematic;
    }

    public static class Input
    {
        /// <summary>Set by the host.</summary>
        public static Vector3 mousePosition;
        public static bool mouseDown;

        /// <summary>True in the one frame of a tap.</summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
    }

    public static class Screen
    {
        public static int width => 800;
        public static int height => 1280;
    }

    public static class Time
    {
        public static float deltaTime => 1f / 60;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        /// <summary>Draws nothing: there is no renderer.</summary>
        public static void DrawRay(Vector3 start, Vector3 direction, Color color) { }
    }

    /// <summary>Kept in memory.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> store = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => store.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => store[key] = value;
        public static string GetString(string key, string defaultValue = "") => store.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => store[key] = value;
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>For the host: makes the object an asset under that name, out of the scene.</summary>
        public static void Register(string name, Object asset)
        {
            if (asset is GameObject go)
                foreach (var o in Tree(go))
                    Engine.objects.Remove(o);
            assets[name] = asset;
        }

        static IEnumerable<GameObject> Tree(GameObject go) =>
            go.transform.children.SelectMany(c => Tree(c.gameObject)).Append(go);

        public static Object Load(string path) => assets.TryGetValue(path, out var a) ? a : null;
    }

    public static class Application
    {
        /// <summary>At the end of the frame every object not kept by DontDestroyOnLoad is destroyed,
        /// then the host's scene loader builds the named scene.</summary>
        public static void LoadLevel(string name) => Engine.sceneToLoad = name;
    }
}
