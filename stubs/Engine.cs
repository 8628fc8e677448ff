// Stand-in for the Unity engine, not Unity itself: the objects, components, life cycle, coroutines,
// instantiation and scene loading that the game's scripts rely on, so that they run under .NET.
// The host (example/) registers scenes and prefabs here and drives the frames through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        /// <summary>
        /// Only a GameObject can be cloned here, and a component fails the cast; Unity clones the
        /// component's GameObject and returns the copy's component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => (T)(Object)Engine.Clone((GameObject)(Object)original);
        /// <summary>
        /// Only a GameObject is destroyed here, and Destroy on a component does nothing; Unity
        /// removes that component.
        /// </summary>
        public static void Destroy(Object obj) { if (obj is GameObject g && g) Engine.doomed.Add(g); }
        internal Object Copy() => (Object)MemberwiseClone();

        static bool Gone(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Gone(o);
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool isPrefab;
        /// <summary>
        /// Any tag is accepted here, unlike Unity, which throws for a tag that is not defined.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            Attach(types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            Engine.roots.Add(this);
            foreach (var t in types.Where(t => t != typeof(RectTransform))) AddComponent(t);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent ? transform.parent.gameObject.activeInHierarchy : !isPrefab && !destroyed);
        public bool CompareTag(string t) => tag == t;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type t) => components.FirstOrDefault(t.IsInstanceOfType);
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type t)
        {
            var c = Attach((Component)Activator.CreateInstance(t));
            if (c is MonoBehaviour b && activeInHierarchy && !Engine.building) Engine.Wake(b);
            return c;
        }

        Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy && !Engine.building) Engine.Walk(this, value);
        }

        public void SendMessage(string methodName, object value)
        {
            // Nothing is reported when no component has the method; Unity's default logs an error.
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) Engine.Call(b, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        /// <summary>
        /// Returns nothing here, while Unity returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine, null);
        public void StartCoroutine(string methodName) => Engine.Run(this, (IEnumerator)Engine.Call(this, methodName), methodName);
        public void StopCoroutine(IEnumerator routine) => Engine.routines.RemoveAll(r => r.owner == this && r.body == routine);
        public void StopCoroutine(string methodName) => Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName);
        public void StopAllCoroutines() => Engine.routines.RemoveAll(r => r.owner == this);
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator body;
        public string name;
        public int frame;
        public float until;
    }

    /// <summary>The host's side of the engine: scenes, prefabs, frames and the mouse.</summary>
    public static class Engine
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string scene { get; private set; }
        public static bool quit { get; internal set; }
        public static int width = 1280, height = 720;
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static string next;
        internal static bool building;
        static int frame;
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>Ends every object and starts again from time 0 with the same random seed.</summary>
        public static void Reset()
        {
            foreach (var g in roots.ToList()) Kill(g);
            routines.Clear();
            doomed.Clear();
            next = null;
            quit = false;
            frame = 0;
            Time.time = 0;
            Time.timeScale = 1;
            Input.held = Input.down = false;
            Random.rng = new System.Random(0);
        }

        /// <summary>Ends the scene's objects, builds the scene registered under that name, then wakes it.</summary>
        public static void Load(string name)
        {
            foreach (var g in roots.ToList()) Kill(g);
            scene = name;
            building = true;
            scenes[name]();
            building = false;
            foreach (var g in roots.ToList()) if (g.activeSelf) Walk(g, true);
        }

        /// <summary>Keeps a built object out of the scene, for Instantiate or, under a name, Resources.Load.</summary>
        public static void Prefab(GameObject g, string resourceName = null)
        {
            roots.Remove(g);
            g.isPrefab = true;
            if (resourceName != null) prefabs[resourceName] = g;
        }

        public static void Press(float x)
        {
            Input.held = Input.down = true;
            Input.mousePosition = new Vector3(x, height / 2f, 0);
        }

        public static void Release() => Input.held = false;

        /// <summary>The scene's objects, depth first; with activeOnly, those active in the hierarchy.</summary>
        public static List<GameObject> Objects(bool activeOnly) => roots.SelectMany(g => Tree(g, activeOnly)).ToList();

        static IEnumerable<GameObject> Tree(GameObject g, bool activeOnly) => activeOnly && !g.activeSelf
            ? Enumerable.Empty<GameObject>()
            : new[] { g }.Concat(g.transform.children.SelectMany(c => Tree(c.gameObject, activeOnly)));

        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            var active = Objects(true);
            var behaviours = active.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
            foreach (var b in behaviours) if (b.live && !b.started) { b.started = true; Call(b, "Start"); }
            // Bodies move once per frame by that frame's time, between Start and Update, not on
            // Unity's fixed physics step.
            foreach (var body in active.SelectMany(g => g.components.OfType<Rigidbody2D>()).ToList()) body.Simulate();
            foreach (var b in behaviours) if (b.live && b.started) Call(b, "Update");
            foreach (var r in routines.ToList()) if (routines.Contains(r) && frame >= r.frame && Time.time >= r.until) Step(r);
            Input.down = false;
            foreach (var g in doomed.ToList()) Kill(g);
            doomed.Clear();
            routines.RemoveAll(r => r.owner.destroyed);
            if (next != null) { var n = next; next = null; Load(n); }
        }

        /// <summary>Calls the method of that name, private too, with those arguments; null where there is none.</summary>
        public static object Call(MonoBehaviour b, string name, params object[] args)
        {
            var key = (b.GetType(), name, args.Length);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
            try { return m?.Invoke(b, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            if (!b.live && b.enabled && b.gameObject.activeInHierarchy) { b.live = true; Call(b, "OnEnable"); }
        }

        internal static void Walk(GameObject g, bool on)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
            {
                if (on) Wake(b);
                else if (b.live) { b.live = false; b.StopAllCoroutines(); Call(b, "OnDisable"); }
            }
            foreach (var c in g.transform.children.ToList()) if (c.gameObject.activeSelf) Walk(c.gameObject, on);
        }

        static void Kill(GameObject g)
        {
            // Scripts get OnDisable but never OnDestroy, which Unity calls on each destroyed
            // script.
            if (g.destroyed) return;
            if (g.activeInHierarchy) Walk(g, false);
            foreach (var c in g.transform.children.ToList()) Kill(c.gameObject);
            if (g.transform.parent) g.transform.parent.children.Remove(g.transform); else roots.Remove(g);
            foreach (var c in g.components) c.destroyed = true;
            g.destroyed = true;
        }

        internal static void Run(MonoBehaviour owner, IEnumerator body, string name)
        {
            var r = new Routine { owner = owner, body = body, name = name };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            if (!r.body.MoveNext()) { routines.Remove(r); return; }
            r.frame = frame + 1;
            r.until = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }

        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<object, object>();
            var root = Copy(original, map);
            foreach (var o in map.Values) Remap(o, map);
            root.transform.parentT = null;
            root.isPrefab = false;
            root.name += "(Clone)";
            roots.Add(root);
            if (!building && root.activeInHierarchy) Walk(root, true);
            return root;
        }

        static GameObject Copy(GameObject g, Dictionary<object, object> map)
        {
            var copy = (GameObject)g.Copy();
            map[g] = copy;
            foreach (var c in g.components)
            {
                var k = map[c] = c.Copy();
                // Every field is copied here, private ones included, while Unity's Instantiate
                // copies only serialized fields.
                if (k is MonoBehaviour b) b.awoken = b.live = b.started = false;
            }
            foreach (var t in g.transform.children) Copy(t.gameObject, map);
            return copy;
        }

        // Fields that point inside the original, alone or in a list or array, point at the copies.
        static void Remap(object o, Dictionary<object, object> map)
        {
            for (var t = o.GetType(); t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(o);
                    var type = v?.GetType();
                    if (v is Object && map.TryGetValue(v, out var m)) f.SetValue(o, m);
                    else if (v is IList && typeof(Object).IsAssignableFrom(type.IsArray ? type.GetElementType() : type.GetGenericArguments().FirstOrDefault()))
                    {
                        // Lists of anything but Objects stay shared between copy and original,
                        // while Unity gives the copy its own list.
                        var list = v is Array a ? (IList)a.Clone() : (IList)Activator.CreateInstance(type, v);
                        for (int i = 0; i < list.Count; i++) if (list[i] != null && map.TryGetValue(list[i], out var e)) list[i] = e;
                        f.SetValue(o, list);
                    }
                }
        }
    }
}
