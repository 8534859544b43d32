// Stand-in for UnityEngine.GameObject (no engine here): components, activity in the hierarchy
// (Awake/OnEnable/OnDisable follow it), tags, lookups of active objects and SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool active)
        {
            this.name = name;
            activeSelfValue = active;
            Attach(new Transform());
            Runtime.Register(this);
        }

        public Transform transform { get; private set; }
        public GameObject gameObject => this;
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf => activeSelfValue;

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !activeSelfValue) return false;
                var parent = transform.parent;
                return parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            // On a destroyed object this returns silently, where Unity throws
            // MissingReferenceException.
            if (value == activeSelfValue || destroyed) return;
            bool was = activeInHierarchy;
            activeSelfValue = value;
            Runtime.ActivityChanged(this, was);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            if (c is Transform t)
            {
                if (transform != null) ReplaceTransform(t);
                else { transform = t; components.Add(t); }
            }
            else components.Add(c);
        }

        // A RectTransform takes the plain Transform's place, keeping its parent, children and pose.
        void ReplaceTransform(Transform t)
        {
            var old = transform;
            t.localPosition = old.localPosition;
            t.localRotation = old.localRotation;
            t.parentTransform = old.parentTransform;
            if (t.parentTransform != null) t.parentTransform.children[t.parentTransform.children.IndexOf(old)] = t;
            t.children.AddRange(old.children);
            foreach (var child in t.children) child.parentTransform = t;
            components[components.IndexOf(old)] = t;
            old.destroyed = true;
            transform = t;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(require.required) == null) AddComponent(require.required);
            if (type.IsInstanceOfType(transform)) return transform;
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (activeInHierarchy && c is Behaviour b) Runtime.Wake(b);
            return c;
        }

        internal Component GetComponent(Type type)
        {
            foreach (var c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (!c.destroyed && c is T t) return t;
            return default;
        }

        public T GetComponentInChildren<T>()
        {
            var own = GetComponent<T>();
            if (own != null) return own;
            foreach (var child in transform.children)
                if (child.gameObject.activeInHierarchy)
                {
                    var found = child.gameObject.GetComponentInChildren<T>();
                    if (found != null) return found;
                }
            return default;
        }

        public void SendMessage(string methodName) => Runtime.SendMessage(this, methodName, null, true);

        public static GameObject Find(string name)
        {
            // Only an exact name match is tried, while Unity also accepts a hierarchy path such as
            // "Parent/Child".
            foreach (var go in Runtime.Objects())
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);

        public static GameObject FindGameObjectWithTag(string tag)
        {
            var all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined gives an empty array in this stub, unlike Unity, which
            // throws a UnityException.
            var found = new List<GameObject>();
            foreach (var go in Runtime.Objects())
                if (go.tag == tag && go.activeInHierarchy) found.Add(go);
            return found.ToArray();
        }
    }
}
