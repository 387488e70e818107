// Stand-in for Unity's object model (Object, Component, Behaviour, MonoBehaviour and the
// inspector attributes). It is not Unity: a plain replacement written from the callers in src/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideAndDontSave = 61 }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    /// <summary>
    /// The header text is dropped here, while Unity's HeaderAttribute keeps it in a public header
    /// field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    /// <summary>Base of everything the engine owns; a destroyed object compares equal to null.</summary>
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] internal bool destroyQueued;
        string objectName = "";
        public HideFlags hideFlags;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        /// <summary>
        /// Only the short type name is written here, where Unity writes the full one, as in "Main
        /// Camera (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if (obj) Engine.QueueDestroy(obj, t); }
        public static void DestroyImmediate(Object obj) { if (obj) Engine.DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // For a child object, the whole root is marked persistent here, while Unity keeps only
            // root objects and gives a warning for any other.
            if (go) go.transform.root.gameObject.persistent = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null, null, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Cloner.Clone(original, parent, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Cloner.Clone(original, null, position, rotation); }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.SceneObjects(true))
            {
                if (typeof(T) == typeof(GameObject)) return go as T;
                T c = go.GetComponent<T>();
                if (c != null) return c;
            }
            return null;
        }
        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Engine.SceneObjects(true))
            {
                Component c = go.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var list = new List<T>();
            foreach (GameObject go in Engine.SceneObjects(true)) list.AddRange(go.GetComponents<T>());
            return list.ToArray();
        }
    }

    /// <summary>A part attached to a GameObject.</summary>
    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public bool CompareTag(string tag) { return owner.CompareTag(tag); }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return owner.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return owner.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }

        /// <summary>Called on a fresh clone after the fields were copied.</summary>
        internal virtual void OnCloned() { }
    }

    /// <summary>A component that can be enabled and disabled.</summary>
    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour mb && owner != null) Engine.RefreshEnabled(mb);
            }
        }
        public bool isActiveAndEnabled { get { return isEnabled && owner != null && owner.activeInHierarchy; } }
    }

    /// <summary>Base of every game script: lifecycle messages, coroutines and Invoke.</summary>
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started, onEnableCalled;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = Messages.Find(GetType(), methodName);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started"); return null; }
            object r = m.Invoke(this, m.GetParameters().Length == 1 ? new object[] { null } : null);
            return r is IEnumerator e ? Engine.StartCoroutine(this, e) : null;
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Done = true; }

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }

        public static void print(object message) { Debug.Log(message); }
    }

    /// <summary>Finds and calls message methods (Awake, Update, OnTriggerEnter2D...) by name, private ones too.</summary>
    internal static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();

        public static MethodInfo Find(Type type, string name)
        {
            lock (cache)
            {
                if (cache.TryGetValue((type, name), out MethodInfo found)) return found;
                MethodInfo m = null;
                for (Type t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (candidate.Name == name && candidate.GetParameters().Length <= 1 && !candidate.IsGenericMethodDefinition) { m = candidate; break; }
                }
                cache[(type, name)] = m;
                return m;
            }
        }

        /// <summary>Calls the method if the object has it; an exception is logged and the caller goes on.</summary>
        public static bool Call(Component target, string name, object arg = null)
        {
            MethodInfo m = Find(target.GetType(), name);
            if (m == null) return false;
            try
            {
                ParameterInfo[] ps = m.GetParameters();
                object r = m.Invoke(target, ps.Length == 0 ? null : new[] { arg });
                if (r is IEnumerator e && target is MonoBehaviour mb) Engine.StartCoroutine(mb, e);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); }
            catch (ArgumentException ex) { Debug.LogException(ex); }
            return true;
        }
    }
}
