// Stand-in for UnityEngine (the Unity host is not available here): GameObject with components, activation and lookups.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool selfActive = true;
        internal bool isAsset;            // prefab template: outside the scene, never awake
        internal bool dontDestroyOnLoad;
        internal int wireDepth;           // placeholder nesting made by Engine.Wire
        int layerValue;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.Register(this);
        }

        public Transform transform { get; }
        /// <summary>
        /// Any string is accepted here, unlike Unity, which throws a UnityException when the tag is
        /// not defined in the project's tag list.
        /// </summary>
        public GameObject gameObject => this;
        public string tag { get; set; } = "Untagged";
        public bool isStatic { get; set; }
        public int layer
        {
            get => layerValue;
            set
            {
                if (value < 0 || value > 31) Debug.LogError("A game object can only be in one layer. The layer needs to be in the range [0...31]");
                else layerValue = value;
            }
        }

        public bool activeSelf => selfActive;
        public bool activeInHierarchy
        {
            get
            {
                var p = transform.parentTransform;
                return selfActive && (p == null ? !isAsset : p.gameObject.activeInHierarchy);
            }
        }
        // activeSelf along the parent chain, ignoring whether the root is a prefab template
        internal bool ActiveIgnoringAsset
        {
            get
            {
                var p = transform.parentTransform;
                return selfActive && (p == null || p.gameObject.ActiveIgnoringAsset);
            }
        }

        public void SetActive(bool value)
        {
            if (selfActive == value || destroyed) return;
            bool was = activeInHierarchy;
            selfActive = value;
            Engine.ActiveMaybeChanged(this, was);
        }

        internal void Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
            Engine.ComponentAdded(c);
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract || componentType == typeof(Transform))
            {
                Debug.LogError("AddComponent: cannot add '" + componentType + "' to '" + name + "'");
                return null;
            }
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (t != null && !t.IsAbstract && GetComponent(t) == null) AddComponent(t);
            var c = (Component)Activator.CreateInstance(componentType, true);
            Attach(c);
            return c;
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in components) if (c is T t && !c.destroyed) list.Add(t);
            return list.ToArray();
        }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            if (includeInactive || ActiveIgnoringAsset)
            {
                var c = GetComponent(type);
                if (c != null) return c;
            }
            foreach (var child in transform.children)
            {
                var c = child.gameObject.GetComponentInChildren(type, includeInactive);
                if (c != null) return c;
            }
            return null;
        }
        public T GetComponentInChildren<T>() => (T)(object)GetComponentInChildren(typeof(T), false);

        void CollectInChildren(Type type, bool includeInactive, List<Component> into)
        {
            if (includeInactive || ActiveIgnoringAsset)
                foreach (var c in components) if (type.IsInstanceOfType(c) && !c.destroyed) into.Add(c);
            foreach (var child in transform.children) child.gameObject.CollectInChildren(type, includeInactive, into);
        }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<Component>();
            CollectInChildren(typeof(T), includeInactive, list);
            return list.ConvertAll(c => (T)(object)c).ToArray();
        }

        // Unity 4 shortcut properties
        public Animation animation => GetComponent<Animation>();
        public Collider collider => GetComponent<Collider>();
        public Renderer renderer => GetComponent<Renderer>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Camera camera => GetComponent<Camera>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Light light => GetComponent<Light>();
        public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
        public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();
        public GUITexture guiTexture => GetComponent<GUITexture>();

        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool rooted = name[0] == '/';
            string path = rooted ? name.Substring(1) : name;
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            foreach (var go in Engine.SceneObjects())
            {
                if (go.name != first || !go.activeInHierarchy) continue;
                if (rooted && go.transform.parentTransform != null) continue;
                if (slash < 0) return go;
                var t = go.transform.Find(path.Substring(slash + 1));
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        /// <summary>
        /// A tag that is not defined simply gives an empty array in this stub, unlike Unity, which
        /// throws a UnityException for an undefined tag.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var list = new List<GameObject>();
            foreach (var go in Engine.SceneObjects()) if (go.tag == tag && go.activeInHierarchy) list.Add(go);
            return list.ToArray();
        }

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Messages.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            if (!Broadcast(methodName, parameter) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }
        bool Broadcast(string methodName, object parameter)
        {
            bool any = Messages.Send(this, methodName, parameter);
            foreach (Transform child in transform) any |= child.gameObject.Broadcast(methodName, parameter);
            return any;
        }

        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            bool any = false;
            for (var t = transform; t != null; t = t.parentTransform) any |= Messages.Send(t.gameObject, methodName, value);
            if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }
}
