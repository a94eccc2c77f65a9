// Stand-in for Unity's GameObject: a named, activatable holder of components whose transform is
// always a RectTransform. Activation changes drive the components' lifecycle messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        private static readonly List<GameObject> all = new List<GameObject>();
        private readonly List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new RectTransform();
            Attach(transform);
            all.Add(this);
        }

        public Transform transform { get; }

        public GameObject gameObject => this;

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        // The most recently created active object of that name, else null.
        public static GameObject Find(string name)
        {
            for (int i = all.Count - 1; i >= 0; i--)
            {
                if (all[i].name == name && all[i].activeInHierarchy)
                {
                    return all[i];
                }
            }
            return null;
        }

        public void SetActive(bool value)
        {
            if (active != value)
            {
                active = value;
                Refresh();
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component
        {
            T c = (T)Activator.CreateInstance(typeof(T), true);
            Attach(c);
            if (c is MonoBehaviour mb)
            {
                EngineLoop.behaviours.Add(mb);
                mb.Sync();
            }
            return c;
        }

        private void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        // Brings the behaviours of this object and its children in line with their active state.
        internal void Refresh()
        {
            foreach (Component c in components.ToArray())
            {
                (c as MonoBehaviour)?.Sync();
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Refresh();
            }
        }
    }
}
