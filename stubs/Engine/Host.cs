// Stand-in for the engine's player loop, messaging, coroutines and Instantiate: not the engine. The
// host (the example, the tests) builds a scene in code, sets the input for a frame and calls Frame();
// everything the scripts print or show is recorded here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        internal const double Epsilon = 1e-5;

        public struct Shown
        {
            public Rect rect;
            public string text;
        }

        // Host side: the step each frame advances time by, and the input for the next frame only.
        public static float step;
        public static readonly List<Touch> touches = new List<Touch>();
        public static readonly HashSet<string> keys = new HashSet<string>(), keysUp = new HashSet<string>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector2? click;
        public static string typed;

        // Host side: what the last frame showed, what was printed, what scripts threw, the level asked for.
        public static readonly List<Shown> screen = new List<Shown>();
        public static readonly List<string> log = new List<string>();
        public static readonly List<Exception> exceptions = new List<Exception>();
        public static string levelRequested;
        public static Action<string> output = Console.WriteLine;

        internal static double now;
        static long frame;
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly List<Coroutine> running = new List<Coroutine>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static Host() { Reset(); }

        // Empties the scene and every record, and sets time, screen, level and random seed back.
        public static void Reset()
        {
            GameObject.all.Clear();
            doomed.Clear();
            running.Clear();
            touching.Clear();
            PlayerPrefs.values.Clear();
            screen.Clear();
            log.Clear();
            exceptions.Clear();
            ClearInput();
            levelRequested = null;
            Application.loadedLevelName = "";
            // The screen is fixed at 800 by 480 pixels and the random seed at 0, so each run
            // repeats; the engine takes the real screen size and starts Random from a seed that
            // varies.
            Screen.width = 800;
            Screen.height = 480;
            Random.seed = 0;
            now = 0;
            frame = 0;
            step = 0.02f;
        }

        static void ClearInput()
        {
            touches.Clear();
            keys.Clear();
            keysUp.Clear();
            axes.Clear();
            click = null;
            typed = null;
        }

        // The centre of the first text of the last frame that equals text, in GUI coordinates.
        public static Vector2 CentreOf(string text) { return screen.First(s => s.text == text).rect.center; }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        // One frame: Awake, Main and Start for behaviours that became active, then FixedUpdate, trigger
        // callbacks, NavMeshAgent moves, Update, coroutines, OnGUI and the frame's destroys.
        public static void Frame()
        {
            frame++;
            var fresh = Behaviours().Where(b => !b.awoken).ToList();
            foreach (var b in fresh) { b.awoken = true; Call(b, "Awake"); }
            foreach (var b in fresh) Call(b, "Main");
            foreach (var b in Behaviours().Where(b => b.awoken && !b.started && b.enabled).ToList()) { b.started = true; Call(b, "Start"); }
            // FixedUpdate runs exactly once per frame here, and OnGUI below runs once too; the
            // engine runs FixedUpdate zero or more times a frame by its fixed timestep and calls
            // OnGUI once per GUI event, with at least a layout and a repaint pass.
            CallAll("FixedUpdate");
            Triggers();
            foreach (var agent in Active<NavMeshAgent>().ToList()) if (agent.enabled) agent.Move(step);
            CallAll("Update");
            foreach (var c in running.ToList())
            {
                if (c.done || !c.owner || !c.owner.gameObject.activeInHierarchy) c.done = true;
                else if (c.frame < frame && now >= c.until - Epsilon && (c.request == null || c.request.isDone)) Step(c);
            }
            running.RemoveAll(c => c.done);
            screen.Clear();
            CallAll("OnGUI");
            foreach (var o in doomed.ToList()) Remove(o);
            doomed.Clear();
            ClearInput();
            now += step;
        }

        internal static IEnumerable<GameObject> Live() { return GameObject.all.Where(g => g.activeInHierarchy).ToList(); }
        internal static IEnumerable<T> Active<T>() where T : Component { return Live().SelectMany(g => g.components.OfType<T>()); }
        static IEnumerable<MonoBehaviour> Behaviours() { return Active<MonoBehaviour>(); }

        static void CallAll(string name)
        {
            foreach (var b in Behaviours().Where(b => b.started).ToList())
                if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, name);
        }

        static void Call(MonoBehaviour b, string name, object argument = null)
        {
            var m = Method(b.GetType(), name);
            if (m != null) Invoke(b, m, argument != null, argument);
        }

        // A method of that name, public or not, declared by the script's class or a class it builds on.
        static MethodInfo Method(Type type, string name)
        {
            MethodInfo m;
            if (!methods.TryGetValue((type, name), out m))
            {
                for (var t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(Declared).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[(type, name)] = m;
            }
            return m;
        }

        static void Invoke(MonoBehaviour b, MethodInfo m, bool hasValue, object value)
        {
            var parameters = m.GetParameters();
            if (parameters.Length == 1 && !hasValue)
            {
                Debug.LogError("Failed to call function " + m.Name + " of class " + b.GetType().Name + ": calling function " + m.Name + " with no parameters but the function requires 1.");
                return;
            }
            try
            {
                object[] args = parameters.Length == 0 ? null : new[] { Convert(value, parameters[0].ParameterType) };
                var routine = m.Invoke(b, args) as IEnumerator;
                if (routine != null) b.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        static object Convert(object value, Type type)
        {
            return value == null || type.IsInstanceOfType(value) ? value : System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        internal static void Report(Exception e)
        {
            exceptions.Add(e);
            Print(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        internal static void Print(string line)
        {
            log.Add(line);
            output(line);
        }

        internal static void Send(GameObject target, string name, bool hasValue, object value, SendMessageOptions options, bool children)
        {
            bool received = false;
            foreach (var g in children ? Tree(target) : new[] { target })
                if (g.activeInHierarchy)
                    foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                    {
                        var m = Method(b.GetType(), name);
                        if (m == null) continue;
                        received = true;
                        Invoke(b, m, hasValue, value);
                    }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError((children ? "BroadcastMessage " : "SendMessage ") + name + " has no receiver!");
        }

        static IEnumerable<GameObject> Tree(GameObject root)
        {
            return new[] { root }.Concat(root.transform.children.ToList().SelectMany(t => Tree(t.gameObject)));
        }

        // Runs the routine to its first yield at once; Frame() resumes it when what it waits for is over.
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { routine = routine, owner = owner };
            Step(c);
            if (!c.done) running.Add(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            try { c.done = !c.routine.MoveNext(); }
            catch (Exception e) { Report(e); c.done = true; }
            if (c.done) return;
            var wait = c.routine.Current as WaitForSeconds;
            c.frame = frame;
            // Only WaitForSeconds and WWW are waited on; any other yielded value, a nested
            // Coroutine included, resumes on the next frame, whereas the engine waits for a
            // yielded Coroutine to finish.
            c.until = wait == null ? 0 : now + wait.seconds;
            c.request = c.routine.Current as WWW;
        }

        // Colliders that overlap, where one of them is a trigger, get OnTriggerEnter on the first frame,
        // OnTriggerStay on each frame after and OnTriggerExit when they part, on both objects' scripts.
        static void Triggers()
        {
            var colliders = Active<Collider>().Where(c => c.enabled).ToList();
            var pairs = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Overlap is a sphere test on each collider's radius around its object's
                    // position, and no Rigidbody is needed; the engine tests the colliders' real
                    // shapes and sends trigger messages only when a Rigidbody or
                    // CharacterController is on one of the two.
                    if ((a.isTrigger || b.isTrigger) && Vector3.Distance(a.transform.position, b.transform.position) <= a.radius + b.radius)
                        pairs.Add(a.id < b.id ? (a, b) : (b, a));
                }
            foreach (var p in pairs) Touch(p, touching.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var p in touching.Where(p => !pairs.Contains(p) && p.Item1 && p.Item2).ToList()) Touch(p, "OnTriggerExit");
            touching = pairs;
        }

        static void Touch((Collider, Collider) pair, string callback)
        {
            foreach (var (self, other) in new[] { pair, (pair.Item2, pair.Item1) })
                foreach (var b in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                    if (b.started && b.enabled && self.gameObject.activeInHierarchy) Call(b, callback, other);
        }

        // Removes an object and its children, or a component, from the scene; its coroutines stop.
        static void Remove(Object o)
        {
            if (o.destroyed) return;
            var g = o as GameObject;
            if (g == null)
            {
                var c = (Component)o;
                // Destroying a Transform is ignored without a word here; the engine logs an error
                // instead.
                if (c is Transform) return;
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            foreach (var child in Tree(g).ToList())
            {
                child.destroyed = true;
                foreach (var c in child.components) c.destroyed = true;
                GameObject.all.Remove(child);
            }
            if (!ReferenceEquals(g.transform.parent, null)) g.transform.parent.children.Remove(g.transform);
        }

        // Copies the original's whole object with its children and components, names it
        // "<name>(Clone)", makes it active and points references into the copied hierarchy at the copy.
        internal static T Clone<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = CloneTree(source, map);
            Func<object, object> remap = v => Remap(v, map);
            foreach (var pair in map)
                if (pair.Key is Component) ((Component)pair.Value).CopyFrom((Component)pair.Key, remap);
            copy.name = source.name + "(Clone)";
            // The copy is made active even when the original is inactive, unlike the engine's
            // Instantiate, which keeps the original's active state.
            copy.active = true;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var c in source.components.Skip(1)) map[c] = copy.Attach(c.GetType());
            foreach (var child in source.transform.children)
            {
                var childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.parent = copy.transform;
            }
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object mapped;
            var o = value as Object;
            if (!ReferenceEquals(o, null)) return map.TryGetValue(o, out mapped) ? mapped : o;
            var array = value as Array;
            if (array == null || !typeof(Object).IsAssignableFrom(array.GetType().GetElementType())) return value;
            var copy = (Array)array.Clone();
            for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
            return copy;
        }
    }
}
