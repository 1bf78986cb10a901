// Stand-in for Unity's GameObject: components, tags, layers, SetActive with OnEnable/OnDisable,
// SendMessage and tag lookup.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool _activeSelf = true;
        internal bool keep;
        internal bool isAsset;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name = "GameObject") : this(name, true) { }

        internal GameObject(string name, bool register)
        {
            this.name = name;
            Attach(new Transform());
            if (register) Host.Register(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return _activeSelf; } }

        public bool activeInHierarchy
        {
            get { return _activeSelf && !isAsset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal void Attach(Component c)
        {
            c._gameObject = this;
            components.Add(c);
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            bool was = activeInHierarchy;
            if (was) Host.Deactivate(this);
            _activeSelf = value;
            if (!was && activeInHierarchy) Host.Activate(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (c is MonoBehaviour mb) Host.behaviours.Add(mb);
            if (activeInHierarchy && !Host.building) Host.Wake(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t && !c.destroyed) return t;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in components) if (c is T t && !c.destroyed) list.Add(t);
            return list.ToArray();
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
            {
                // A method that no component has is skipped silently here, whereas Unity's
                // SendMessage, with its default RequireReceiver option, logs an error when nothing
                // receives it.
                if (c is MonoBehaviour mb && !mb.IsDead) Host.Send(mb, methodName, value);
            }
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // An undefined tag here just finds nothing and gives null, whereas Unity throws for a
            // tag missing from its tag list.
            foreach (GameObject go in Host.All())
            {
                if (go.tag == tag && go.activeInHierarchy) return go;
            }
            return null;
        }
    }
}
