// Stand-in for the Unity engine (UnityEngine.GameObject), not Unity itself.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        private bool active = true;

        public string tag { get; set; } = "Untagged";

        public Transform transform { get; }

        /// <summary>A new object joins the loaded scene, with a Transform.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            Engine.scene.Add(this);
        }

        public GameObject gameObject => this;

        public Rigidbody rigidbody => GetComponent<Rigidbody>();

        public bool activeSelf => active;

        /// <summary>Active, and so are all its parents: a hidden dialog hides its buttons.</summary>
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
        }

        public Component AddComponent(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        /// <summary>The first active object of that name in the scene, or null.</summary>
        public static GameObject Find(string name)
        {
            return Engine.scene.Find(o => o.name == name && o.activeInHierarchy);
        }
    }
}
