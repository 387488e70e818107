// Stand-in for Unity's GameObject: components, activation, tags, lookups and SendMessage.
// It is not Unity: a plain replacement written from the callers in src/.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>An object in the scene that holds a Transform and other components.</summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool isPrefab, persistent;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name) : this(name, new Type[0]) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Transform t = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            t.owner = this;
            this.components.Add(t);
            Engine.Register(this);
            foreach (Type c in components) if (c != typeof(RectTransform) && c != typeof(Transform)) AddComponent(c);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return activeSelfValue; } }
        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !activeSelfValue) return false;
                Transform p = transform.parent;
                return p == null ? !isPrefab : p.gameObject.activeInHierarchy;
            }
        }
        /// <summary>True for a prefab and everything under it: such objects are never updated or found.</summary>
        internal bool InPrefab { get { return transform.root.gameObject.isPrefab; } }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            activeSelfValue = value;
            Engine.RefreshActivation(this);
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.owner = this;
            components.Add(c);
            if (c is MonoBehaviour mb) Engine.RefreshEnabled(mb);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray(); }

        IEnumerable<GameObject> Below(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy && !InPrefab) yield break;
            yield return this;
            foreach (Transform child in transform.children.ToArray())
                foreach (GameObject go in child.gameObject.Below(includeInactive)) yield return go;
        }
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            foreach (GameObject go in Below(includeInactive))
            {
                Component c = go.GetComponent(typeof(T));
                if (c != null) return (T)(object)c;
            }
            return default(T);
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return Below(includeInactive).SelectMany(go => go.GetComponents<T>()).ToArray(); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            return Below(includeInactive).SelectMany(go => go.components.Where(c => !c.destroyed && type.IsInstanceOfType(c))).ToArray();
        }
        /// <summary>
        /// Unlike Unity, whose GetComponentInParent without an includeInactive argument skips
        /// inactive objects, this stub climbs through every parent whether active or not, so it can
        /// return a component on a deactivated object.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                Component c = t.gameObject.GetComponent(typeof(T));
                if (c != null) return (T)(object)c;
            }
            return default(T);
        }

        /// <summary>Calls the named method, private ones too, on every script of this object.</summary>
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour && !c.destroyed) received |= Messages.Call(c, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            foreach (GameObject go in Engine.SceneObjects(false))
            {
                if (go.name != path[path.Length - 1]) continue;
                Transform t = go.transform;
                bool match = true;
                for (int i = path.Length - 2; i >= 0 && match; i--)
                {
                    t = t.parent;
                    match = t != null && (path[i] == "" ? t.parent == null : t.name == path[i]);
                }
                if (match) return go;
            }
            return null;
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        /// <summary>
        /// A tag no object carries gives null here and an empty array in the next method, as this
        /// stub keeps no list of defined tags; Unity throws a UnityException when the tag is not
        /// defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return Engine.SceneObjects(false).FirstOrDefault(go => go.tag == tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.SceneObjects(false).Where(go => go.tag == tag).ToArray(); }
    }
}
