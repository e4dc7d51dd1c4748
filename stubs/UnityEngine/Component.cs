// Stand-in for UnityEngine (the Unity host is not available here): Component and Behaviour.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject => owner;
        public Transform transform => owner?.transform;
        public override string name { get => owner != null ? owner.name : base.name; set { if (owner != null) owner.name = value; else base.name = value; } }

        public Component GetComponent(Type type) => owner.GetComponent(type);
        public T GetComponent<T>() => owner.GetComponent<T>();
        public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => owner.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => owner.GetComponentsInChildren<T>(includeInactive);

        public void SendMessage(string methodName) => owner.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => owner.SendMessage(methodName, value);
        public void SendMessage(string methodName, SendMessageOptions options) => owner.SendMessage(methodName, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => owner.SendMessage(methodName, value, options);
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) => owner.BroadcastMessage(methodName, parameter, options);

        // Unity 4 shortcut properties
        public Animation animation => owner.animation;
        public Collider collider => owner.collider;
        public Renderer renderer => owner.renderer;
        public AudioSource audio => owner.audio;
        public Camera camera => owner.camera;
        public Rigidbody rigidbody => owner.rigidbody;
        public Light light => owner.light;
        public ParticleSystem particleSystem => owner.particleSystem;
        public ParticleEmitter particleEmitter => owner.particleEmitter;
        public GUITexture guiTexture => owner.guiTexture;

        // per-frame stand-in work of built-in components (animation clock, agent movement)
        internal virtual bool HasFrameWork => false;
        internal virtual void FrameWork() { }
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;

        public bool enabled
        {
            get => enabledFlag;
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                Engine.EnabledChanged(this);
            }
        }

        public bool isActiveAndEnabled => enabledFlag && gameObject.activeInHierarchy;
    }
}
