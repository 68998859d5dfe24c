// Stand-in for the engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): not the engine. It keeps the scene as plain lists so that the scripts run
// under Host's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int count;
        internal readonly int id = ++count;
        internal bool destroyed;
        string ownName = "";

        public virtual string name { get { return ownName; } set { ownName = value; } }

        static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static implicit operator bool(Object o) { return Alive(o); }
        public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || (!Alive(a) && !Alive(b)); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        /// <summary>
        /// Unity's ToString gives the name followed by the type in parentheses; this stub gives the
        /// name alone.
        /// </summary>
        public override string ToString() { return name; }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Host.Clone(original, position, rotation);
        }

        public static void Destroy(Object obj) { Host.doomed.Add(obj); }

        public static Object FindObjectOfType(Type type)
        {
            return Host.Active<Component>().FirstOrDefault(type.IsInstanceOfType);
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            AddComponent(typeof(Transform));
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool active { get { return activeSelf; } set { activeSelf = value; } }
        public bool activeInHierarchy
        {
            get { var p = transform.parent; return activeSelf && !destroyed && (ReferenceEquals(p, null) || p.gameObject.activeInHierarchy); }
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(need.type) == null) AddComponent(need.type);
            return Attach(type);
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal Component Attach(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        /// <summary>
        /// The name must match whole here, so a name with slashes is never read as a path, unlike
        /// Unity, whose GameObject.Find follows a slash-separated path down the hierarchy.
        /// </summary>
        public static GameObject Find(string name) { return Host.Live().FirstOrDefault(g => g.name == name); }
        /// <summary>
        /// A tag that is not defined gives null here, and an empty array below, unlike Unity, which
        /// throws for an undefined tag.
        /// </summary>
        public static GameObject FindWithTag(string tag) { return Host.Live().FirstOrDefault(g => g.tag == tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.Live().Where(g => g.tag == tag).ToArray(); }

        public void SendMessage(string name) { Host.Send(this, name, false, null, SendMessageOptions.RequireReceiver, false); }
        public void SendMessage(string name, object value) { Host.Send(this, name, true, value, SendMessageOptions.RequireReceiver, false); }
        public void SendMessage(string name, object value, SendMessageOptions options) { Host.Send(this, name, true, value, options, false); }
        public void BroadcastMessage(string name) { Host.Send(this, name, false, null, SendMessageOptions.RequireReceiver, true); }
        public void BroadcastMessage(string name, object value) { Host.Send(this, name, true, value, SendMessageOptions.RequireReceiver, true); }
        public void BroadcastMessage(string name, SendMessageOptions options) { Host.Send(this, name, false, null, options, true); }

        public Animation animation { get { return GetComponent<Animation>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
        public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } }
        public bool active { get { return gameObject.active; } set { gameObject.active = value; } }

        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        public void SendMessage(string name) { gameObject.SendMessage(name); }
        public void SendMessage(string name, object value) { gameObject.SendMessage(name, value); }
        public void SendMessage(string name, object value, SendMessageOptions options) { gameObject.SendMessage(name, value, options); }
        public void BroadcastMessage(string name) { gameObject.BroadcastMessage(name); }
        public void BroadcastMessage(string name, object value) { gameObject.BroadcastMessage(name, value); }
        public void BroadcastMessage(string name, SendMessageOptions options) { gameObject.BroadcastMessage(name, options); }

        public Animation animation { get { return gameObject.animation; } }
        public AudioSource audio { get { return gameObject.audio; } }
        public Collider collider { get { return gameObject.collider; } }
        public Camera camera { get { return gameObject.camera; } }
        public GUITexture guiTexture { get { return gameObject.guiTexture; } }
        public ParticleEmitter particleEmitter { get { return gameObject.particleEmitter; } }

        // What Instantiate copies into a clone: the fields of the component's own class (but for the
        // readonly records it keeps for itself), references into the copied hierarchy pointed at the
        // copy's parts.
        internal virtual void CopyFrom(Component source, Func<object, object> remap)
        {
            for (var t = GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(Host.Declared))
                    if (!f.IsInitOnly) f.SetValue(this, remap(f.GetValue(source)));
            if (this is Behaviour b) b.enabled = ((Behaviour)source).enabled;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class Transform : Component
    {
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Quaternion localRotation { get { return localRot; } set { localRot = value; } }

        public Vector3 position
        {
            get { return ReferenceEquals(parentTransform, null) ? localPos : parentTransform.position + parentTransform.rotation * localPos; }
            set { localPos = ReferenceEquals(parentTransform, null) ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
        }

        public Quaternion rotation
        {
            get { return ReferenceEquals(parentTransform, null) ? localRot : parentTransform.rotation * localRot; }
            set { localRot = ReferenceEquals(parentTransform, null) ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        // Setting the parent keeps the world position and rotation, as in the engine.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                if (!ReferenceEquals(parentTransform, null)) parentTransform.children.Remove(this);
                parentTransform = value;
                if (!ReferenceEquals(value, null)) value.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        /// <summary>
        /// Only direct children are searched, by exact name, unlike Unity's Transform.Find, which
        /// also follows slash-separated paths to deeper descendants.
        /// </summary>
        public Transform Find(string name) { return children.FirstOrDefault(c => c.name == name); }
        public Transform root { get { return ReferenceEquals(parentTransform, null) ? this : parentTransform.root; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public void Translate(float x, float y, float z) { Translate(x, y, z, Space.Self); }
        public void Translate(float x, float y, float z, Space relativeTo)
        {
            var v = new Vector3(x, y, z);
            position += relativeTo == Space.Self ? rotation * v : v;
        }

        public void Rotate(float x, float y, float z) { localRot = localRot * Quaternion.Euler(x, y, z); }
        public void LookAt(Transform target) { LookAt(target.position); }
        public void LookAt(Vector3 point)
        {
            if ((point - position).magnitude > 0f) rotation = Quaternion.LookRotation(point - position, Vector3.up);
        }
        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

        internal override void CopyFrom(Component source, Func<object, object> remap)
        {
            var t = (Transform)source;
            localPos = t.localPos;
            localRot = t.localRot;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
}
