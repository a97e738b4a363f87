// Stand-in for the Unity engine: GameObject (components, activation, tags, Find); it is not the engine.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool asset;
        internal bool keep;
        string tagValue = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            Runtime.objects.Add(this);
            AddComponentWithout(typeof(Transform));
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public string tag
        {
            get { return tagValue; }
            // Any string is accepted as a tag here, unlike Unity, which throws when the tag is not
            // defined in the project's tag list.
            set { tagValue = value; }
        }

        public bool CompareTag(string tag)
        {
            return tagValue == tag;
        }

        public bool activeSelf
        {
            get { return activeSelfValue; }
        }

        /// <summary>
        /// Active itself and through its parents, and in the scene (an asset never is).
        /// </summary>
        public bool activeInHierarchy
        {
            get { return !destroyed && ActiveInTree && !transform.root.gameObject.asset; }
        }

        internal bool ActiveInTree
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parentTransform)
                {
                    if (!t.gameObject.activeSelfValue)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        internal bool IsAsset
        {
            get { return transform.root.gameObject.asset; }
        }

        public void SetActive(bool value)
        {
            // A destroyed object silently ignores SetActive in this stub, unlike Unity, which
            // throws a MissingReferenceException when a destroyed GameObject is used.
            if (activeSelfValue == value || destroyed)
            {
                return;
            }
            activeSelfValue = value;
            Runtime.SyncTree(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent require in componentType.GetCustomAttributes<RequireComponent>(true))
            {
                if (GetComponent(require.m_Type0) == null)
                {
                    AddComponent(require.m_Type0);
                }
            }
            Component c = AddComponentWithout(componentType);
            Runtime.Sync(c);
            return c;
        }

        /// <summary>
        /// Adds the component without its requirements and without messages.
        /// </summary>
        internal Component AddComponentWithout(Type componentType)
        {
            if (componentType == typeof(RectTransform) && components.Count > 0)
            {
                return transform is RectTransform rect ? rect : transform.BecomeRect();
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.owner = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        internal T[] GetComponents<T>()
        {
            return components.FindAll(c => c is T).ConvertAll(c => (T)(object)c).ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }

        /// <summary>
        /// The T components of this object and its children, depth first, on active objects only.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            foreach (GameObject go in Runtime.Subtree(this))
            {
                if (go.ActiveInTree)
                {
                    found.AddRange(go.GetComponents<T>());
                }
            }
            return found.ToArray();
        }

        /// <summary>
        /// The first active object of that name; "A/B" names B under A, "/A" a root A.
        /// </summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            foreach (GameObject go in Runtime.objects)
            {
                if (go.activeInHierarchy && Matches(go.transform, path))
                {
                    return go;
                }
            }
            return null;
        }

        static bool Matches(Transform t, string[] path)
        {
            for (int i = path.Length - 1; i >= 0; i--)
            {
                if (i == 0 && path[0].Length == 0 && path.Length > 1)
                {
                    return t == null;
                }
                if (t == null || t.gameObject.name != path[i])
                {
                    return false;
                }
                t = t.parentTransform;
            }
            return true;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined simply gives null in this stub, unlike Unity, which throws
            // for a tag that is not defined.
            return Runtime.objects.Find(go => go.activeInHierarchy && go.CompareTag(tag));
        }
    }
}
