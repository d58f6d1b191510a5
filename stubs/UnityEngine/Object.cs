// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour), written from the game's calls. Destroyed objects compare equal to null,
// as in Unity; the frame loop and scene loading live in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] private string objectName = string.Empty;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object obj, float t = 0f) { Engine.Destroy(obj, t); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null && go.transform.parent == null) go.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.objects)
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                    if (c is T t && !c.destroyed) return t;
            }
            return null;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject src = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject clone = Engine.Clone(src, map);
            clone.transform.position = src.transform.position;
            Engine.Wake(clone);
            return (T)map[original];
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T result = Instantiate(original);
            GameObject go = result as GameObject ?? (result as Component).gameObject;
            // Awake has already run on the clone before the given position and rotation are
            // applied, whereas Unity's Awake already sees them.
            go.transform.position = position;
            go.transform.rotation = rotation;
            return result;
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal List<Component> components = new List<Component>();
        [NonSerialized] internal bool activeSelfValue = true;
        [NonSerialized] internal bool kept;
        [NonSerialized] internal bool isPrefab;

        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return activeSelfValue; } }

        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (value == activeSelfValue) return;
            bool was = activeInHierarchy;
            activeSelfValue = value;
            // Activation only wakes the object and deactivation only stops coroutines; Unity also
            // sends OnEnable and OnDisable, which this stub never does.
            if (!was && activeInHierarchy) Engine.Wake(this);
            if (was && !activeInHierarchy) Engine.StopCoroutines(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (Engine.building != null) Engine.building.Add(c);
            else if (!isPrefab && activeInHierarchy) Engine.WakeComponent(c);
            return c;
        }

        internal Component Find(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsAssignableFrom(c.GetType())) return c;
            return null;
        }

        internal Component FindInChildren(Type type)
        {
            if (!activeInHierarchy && !isPrefab) return null;
            Component c = Find(type);
            if (c != null) return c;
            foreach (Transform child in transform.children)
            {
                c = child.gameObject.FindInChildren(type);
                if (c != null) return c;
            }
            return null;
        }

        public T GetComponent<T>()
        {
            Component c = Find(typeof(T));
            if (c == null && Engine.IsBlankable(typeof(T))) c = AddComponent(typeof(T));
            return (T)(object)c;
        }

        public T GetComponentInChildren<T>()
        {
            Component c = FindInChildren(typeof(T));
            if (c == null && Engine.IsBlankable(typeof(T)))
            {
                GameObject owner = this;
                if (typeof(T) == typeof(UI.Text)) owner = Engine.NewChild(this, "Text");
                c = owner.AddComponent(typeof(T));
            }
            return (T)(object)c;
        }

        public static GameObject Find(string name)
        {
            // Only an exact name matches; Unity's GameObject.Find also accepts a slash-separated
            // path through the hierarchy.
            return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        public void SendMessage(string methodName) { Engine.SendMessage(this, methodName, new object[0]); }
        public void SendMessage(string methodName, object value) { Engine.SendMessage(this, methodName, new[] { value }); }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        [NonSerialized] internal bool awoken;

        public GameObject gameObject { get { return go; } internal set { go = value; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
    }

    public class Transform : Component
    {
        [NonSerialized] internal Transform parentValue;
        [NonSerialized] internal List<Transform> children = new List<Transform>();
        [NonSerialized] internal Vector3 local;
        [NonSerialized] internal Quaternion rotationValue = Quaternion.identity;

        public Vector3 localScale { get; set; } = Vector3.one;
        public Vector3 localPosition { get { return local; } set { local = value; } }
        public Quaternion rotation { get { return rotationValue; } set { rotationValue = value; } }
        public Transform parent { get { return parentValue; } }

        public Vector3 position
        {
            // Parent offsets are only added, ignoring the parent's rotation and scale, which Unity
            // applies. The rotation is also stored as given, without combining it with the
            // parent's.
            get { return parentValue == null ? local : parentValue.position + local; }
            set { local = parentValue == null ? value : value - parentValue.position; }
        }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            if (parentValue != null) parentValue.children.Remove(this);
            else gameObject.kept = false;
            parentValue = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays) position = world;
            if (p != null && p.gameObject.isPrefab && !gameObject.isPrefab) Engine.MakePrefab(gameObject);
        }

        public void Rotate(Vector3 eulers)
        {
            // Euler angles are added here, whereas Unity's Rotate composes the turn in local space
            // with quaternions. The results can differ once more than one axis is involved.
            rotationValue = Quaternion.Euler(rotationValue.eulerAngles + eulers);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }
        public static void print(object message) { Debug.Log(message); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
}
