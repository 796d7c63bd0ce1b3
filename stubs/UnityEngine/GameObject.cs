// Stand-in for UnityEngine.GameObject: components, activation and the messages that go with it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> All = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;

        public Transform transform { get; private set; }
        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which rejects a tag that is not
        /// defined in the project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any int is kept as the layer here, unlike Unity, which logs an error for a layer outside
        /// 0 to 31.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy => !destroyed && activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public GameObject gameObject => this;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (var type in components) AddComponent(type);
        }

        internal GameObject(string name, bool active)
        {
            this.name = name;
            activeSelfValue = active;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            All.Add(this);
        }

        /// <summary>The active object at a path of names from a root object, as "UIManager/HomePage/_btaStartGame".</summary>
        public static GameObject Find(string name)
        {
            var parts = name.Trim('/').Split(new[] { '/' }, 2);
            // A name with no slash matches only root objects here, unlike Unity, where it finds an
            // active object with that name at any depth. Because a leading slash is trimmed, "/A"
            // and "A" search alike.
            var root = All.FirstOrDefault(g => g.transform.parent == null && g.name == parts[0] && g.activeInHierarchy);
            var found = root == null || parts.Length == 1 ? root : root.transform.Find(parts[1])?.gameObject;
            return found != null && found.activeInHierarchy ? found : null;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(required.m_Type0) == null) AddComponent(required.m_Type0);
            var c = AddComponentUnfilled(type);
            SceneContent.Fill(c);
            if (activeInHierarchy) EngineLoop.Wake(c);
            return c;
        }

        internal Component AddComponentUnfilled(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == transform.GetType()) return transform;
                var rt = (Transform)Activator.CreateInstance(type, true);
                rt.gameObject = this;
                transform.MoveTo(rt);
                components[components.IndexOf(transform)] = rt;
                transform = rt;
                return rt;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        internal void RemoveComponent(Component c)
        {
            if (c is Behaviour b && b.enabledValue && activeInHierarchy) EngineLoop.Send(c, "OnDisable");
            if (c is Behaviour bw && bw.awoken) EngineLoop.Send(c, "OnDestroy");
            c.destroyed = true;
            components.Remove(c);
            EngineLoop.Forget(c);
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }

        private static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            found.AddRange(go.components.OfType<T>());
            foreach (var child in go.transform.Children) Collect(child.gameObject, includeInactive, found);
        }

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.components.OfType<T>().FirstOrDefault();
                if (c != null && t.gameObject.activeInHierarchy) return c;
            }
            return default;
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            Activate(value);
        }

        internal void Activate(bool value)
        {
            bool before = activeInHierarchy;
            activeSelfValue = value;
            if (before == activeInHierarchy) return;
            if (value) EngineLoop.OnActivated(this);
            else EngineLoop.OnDeactivated(this);
        }

        internal void DestroyNow()
        {
            if (destroyed) return;
            foreach (var child in transform.Children.ToList()) child.gameObject.DestroyNow();
            if (activeInHierarchy) EngineLoop.OnDeactivated(this, false);
            foreach (var c in components.ToList())
            {
                if (c is Behaviour b && b.awoken) EngineLoop.Send(c, "OnDestroy");
                c.destroyed = true;
                EngineLoop.Forget(c);
            }
            destroyed = true;
            transform.DetachFromParent();
            All.Remove(this);
        }
    }
}
