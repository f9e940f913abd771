// Stand-in for Unity's GameObject (Unity is not rebuilt).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (value == activeSelf)
                return;
            bool was = activeInHierarchy;
            activeSelf = value;
            // Unlike Unity, no OnDisable is sent. Deactivation only marks behaviours, so a later
            // activation sends OnEnable again.
            if (!value)
                Deactivate();
            else if (!was && !Engine.building)
                Activate();
        }

        // Awake once, then OnEnable, for each enabled behaviour that has just become active.
        internal void Activate()
        {
            if (!activeInHierarchy)
                return;
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
                mb.Wake();
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Activate();
        }

        void Deactivate()
        {
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>())
                mb.live = false;
            foreach (Transform child in transform.children)
                child.gameObject.Deactivate();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            // While Engine.building, Awake waits for Engine.Build. Unity wakes inside
            // AddComponent.
            if (c is MonoBehaviour mb && !Engine.building && activeInHierarchy)
                mb.Wake();
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>
        /// Inactive children are searched too, unlike Unity's default, which skips them.
        /// </summary>
        public T GetComponentInChildren<T>() where T : Component
        {
            T c = GetComponent<T>();
            for (int i = 0; c == null && i < transform.childCount; i++)
                c = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
            return c;
        }
    }
}
