// Stand-in for the game engine (Unity's scripting API): objects, their components and hierarchy.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed, kept;

        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        /// <summary>
        /// Copies a GameObject with its children and components; fields that point into the copied
        /// hierarchy point to the copies, and each copied Renderer gets its own materials.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            var copies = new Dictionary<Object, Object>();
            var copy = Copy((GameObject)original, null, copies);
            foreach (var c in copies.Values.OfType<Component>())
            {
                for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object v && copies.TryGetValue(v, out var to))
                            f.SetValue(c, to);
                if (c is Renderer r)
                    r.materials = r.materials.Select(m => new Material { color = m.color }).ToArray();
            }
            // Awake runs on every copied script, including those on inactive objects; Unity waits
            // until an object is first active before calling Awake.
            foreach (var b in copies.Values.OfType<MonoBehaviour>())
                b.Call("Awake");
            return copy;
        }

        static GameObject Copy(GameObject o, Transform parent, Dictionary<Object, Object> copies)
        {
            var c = new GameObject(o.name) { tag = o.tag, activeSelf = o.activeSelf };
            copies[o] = c;
            copies[o.transform] = c.transform;
            c.transform.Attach(parent);
            c.transform.localPosition = o.transform.localPosition;
            c.transform.angle = o.transform.angle;
            foreach (var k in o.components.Where(k => k is not Transform))
            {
                var n = (Component)k.MemberwiseClone();
                copies[k] = n;
                c.components.Add(n);
            }
            foreach (var child in o.transform.children)
                Copy(child.gameObject, c.transform, copies);
            return c;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object o) => Engine.doomed.Add(o);

        /// <summary>
        /// Marks only the Object passed: for a component, the scene load, which checks GameObjects,
        /// still destroys its GameObject, which Unity would keep.
        /// </summary>
        public static void DontDestroyOnLoad(Object o) => o.kept = true;

        internal virtual void Kill() => destroyed = true;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>For the host, which builds the scenes; runs Awake.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            (c as MonoBehaviour)?.Call("Awake");
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Only sets the flag: no Awake, OnEnable or OnDisable runs here, unlike Unity's SetActive.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        /// <summary>Calls the method of that name, whatever its access, on each MonoBehaviour.</summary>
        public void SendMessage(string methodName) => Send(methodName);

        internal void Send(string methodName, params object[] args)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                b.Call(methodName, args);
        }

        /// <summary>
        /// Matches the whole name only; Unity also takes a path with slashes, which finds nothing
        /// here.
        /// </summary>
        public static GameObject Find(string name) => Engine.Active.FirstOrDefault(o => o.name == name);

        public static GameObject FindWithTag(string tag) => Engine.Active.FirstOrDefault(o => o.tag == tag);

        internal override void Kill()
        {
            base.Kill();
            Engine.objects.Remove(this);
            foreach (var c in components)
                c.destroyed = true;
            foreach (var child in transform.children.ToList())
                child.gameObject.Kill();
            transform.parent?.children.Remove(transform);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal override void Kill()
        {
            base.Kill();
            gameObject.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal void Call(string method, params object[] args)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
        }

        /// <summary>Runs to the first yield now; resumes after a WaitForSeconds of game time, or next frame.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // Coroutines keep running after their GameObject is deactivated, unlike Unity, which
            // stops them; only destroying the owner stops the resumes.
            if (routine.MoveNext())
                Engine.Later(this, (routine.Current as WaitForSeconds)?.seconds ?? 0, () => StartCoroutine(routine));
        }

        public void Invoke(string methodName, float time) => Engine.Later(this, time, () => Call(methodName));
    }

    /// <summary>Position and a rotation about z only; children move and turn with their parent.</summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        internal float angle;
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();

        float worldAngle => angle + (up?.worldAngle ?? 0);

        internal void Attach(Transform p)
        {
            up?.children.Remove(this);
            up = p;
            p?.children.Add(this);
        }

        /// <summary>Setting it keeps the world position and rotation.</summary>
        public Transform parent
        {
            get => up;
            set
            {
                var p = position;
                var a = worldAngle;
                Attach(value);
                position = p;
                angle = a - (up?.worldAngle ?? 0);
            }
        }

        public Vector3 position
        {
            get => up == null ? localPosition : up.position + up.TransformDirection(localPosition);
            set => localPosition = up == null ? value : (value - up.position).TurnedZ(-up.worldAngle);
        }

        public Vector3 TransformDirection(Vector3 direction) => direction.TurnedZ(worldAngle);

        public void Translate(Vector3 translation) => position += TransformDirection(translation);

        /// <summary>Adds euler.z degrees; x and y are ignored.</summary>
        public void Rotate(Vector3 eulers) => angle += eulers.z;

        /// <summary>
        /// Only direct children by exact name; Unity's Transform.Find also follows a path such as
        /// a/b.
        /// </summary>
        public Transform Find(string childName) => children.FirstOrDefault(c => c.gameObject.name == childName);
    }
}
