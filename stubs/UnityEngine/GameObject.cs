// Stand-in for the Unity engine (UnityEngine): GameObject, with find by name or path, activation
// (Awake on first activation), components and SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Each GameObject owns its component list, with its Transform added first, and joins the
    /// host's roots when it is created.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool keptOnLoad;
        /// <summary>
        /// Any string is accepted, unlike Unity, which throws for a tag that is not defined.
        /// </summary>
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            var t = new Transform();
            t.gameObject = this;
            components.Add(t);
            EngineHost.roots.Add(this);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return activeSelfValue; }
        }

        public bool active
        {
            get { return activeSelfValue; }
        }

        public bool activeInHierarchy
        {
            get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelfValue = value;
            if (value && !EngineHost.loading)
                AwakeTree();
        }

        internal void AwakeTree()
        {
            if (!activeInHierarchy)
                return;
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
                mb.CallAwake();
            foreach (Transform child in transform.children.ToList())
                child.gameObject.AwakeTree();
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            c.gameObject = this;
            foreach (var f in SerializedFields(typeof(T)).Where(f => f.GetValue(c) == null))
            {
                Type type = f.FieldType;
                if (type.IsArray)
                    f.SetValue(c, Array.CreateInstance(type.GetElementType(), 0));
                else if (type == typeof(string))
                    f.SetValue(c, "");
                else if (type.IsDefined(typeof(SerializableAttribute), false) && !type.IsSubclassOf(typeof(Object)) && type.GetConstructor(Type.EmptyTypes) != null)
                    f.SetValue(c, Activator.CreateInstance(type));
            }
            components.Add(c);
            if (c is MonoBehaviour mb && !EngineHost.loading && activeInHierarchy)
                mb.CallAwake();
            return c;
        }

        /// <summary>
        /// Nothing is logged when no component has the method, unlike Unity, which by default logs
        /// an error when nothing receives the message.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
                EngineHost.Call(mb, methodName, value);
        }

        /// <summary>
        /// An active object by name anywhere in the scene, or by a path "A/B/C" below an active A.
        /// </summary>
        public static GameObject Find(string name)
        {
            return EngineHost.Find(name, false);
        }
    }
}
