// Stand-in for the Unity engine: Component, Behaviour, MonoBehaviour, ScriptableObject and the yield instructions; it is not the engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;
        internal bool awoken;
        internal bool started;
        internal bool enabledState;

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public string tag
        {
            get { return owner.tag; }
            set { owner.tag = value; }
        }

        internal override string GetName()
        {
            return owner.name;
        }

        internal override void SetName(string value)
        {
            owner.name = value;
        }

        public bool CompareTag(string tag)
        {
            return owner.CompareTag(tag);
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        /// <summary>
        /// The first T on this object or up its parents, on active objects only.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parentTransform)
            {
                if (t.gameObject.ActiveInTree)
                {
                    T found = t.gameObject.GetComponent<T>();
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return default(T);
        }

        /// <summary>
        /// Calls the method on every MonoBehaviour of this object and its children that are active.
        /// </summary>
        public void BroadcastMessage(string methodName)
        {
            foreach (GameObject go in Runtime.Subtree(owner).FindAll(go => go.activeInHierarchy))
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour && !c.destroyed)
                    {
                        Runtime.Send(c, methodName);
                    }
                }
            }
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledValue = true;

        /// <summary>
        /// A disabled behaviour gets no Update; changing it sends OnEnable or OnDisable.
        /// </summary>
        public bool enabled
        {
            get { return enabledValue; }
            set
            {
                if (enabledValue != value)
                {
                    enabledValue = value;
                    Runtime.Sync(this);
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { return enabledValue && owner.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Runtime.StartCoroutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            IEnumerator routine = Runtime.CallMethod(this, methodName, value) as IEnumerator;
            return routine == null ? null : Runtime.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Runtime.StopCoroutines(co => co.owner == this && co.root == routine);
        }

        public void StopCoroutine(string methodName)
        {
            Runtime.StopCoroutines(co => co.owner == this && co.methodName == methodName);
        }

        public void StopAllCoroutines()
        {
            Runtime.StopCoroutines(co => co.owner == this);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Runtime.timers.Add(new Runtime.Timer { owner = this, methodName = methodName, due = Time.timeExact + time, repeat = repeatRate });
        }

        public void CancelInvoke()
        {
            Runtime.timers.ForEach(t => t.cancelled |= t.owner == this);
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            return (ScriptableObject)Activator.CreateInstance(type, true);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// A running coroutine: a stack of enumerators, the innermost on top, and what it waits for.
    /// </summary>
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal int yieldFrame;
        internal double waitUntil;
    }

    /// <summary>
    /// A scene load: done, with progress 1, once the scene has loaded at the end of the frame.
    /// </summary>
    public class AsyncOperation
    {
        public bool isDone { get; internal set; }

        public float progress
        {
            get { return isDone ? 1f : 0f; }
        }
    }
}
