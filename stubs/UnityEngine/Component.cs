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

        public Component()
        {
            owner = Runtime.constructing;
        }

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

        public Component GetComponent(Type type)
        {
            return owner.GetComponent(type);
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return owner.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return owner.GetComponentsInChildren<T>(includeInactive);
        }

        public T GetComponentInParent<T>(bool includeInactive = false)
        {
            return owner.GetComponentInParent<T>(includeInactive);
        }

        public void BroadcastMessage(string methodName, object parameter = null)
        {
            owner.BroadcastMessage(methodName, parameter);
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
        public static void print(object message)
        {
            Debug.Log(message);
        }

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

        public void StopCoroutine(Coroutine routine)
        {
            Runtime.StopCoroutines(co => co == routine);
        }

        public void StopCoroutine(string methodName)
        {
            Runtime.StopCoroutines(co => co.owner == this && co.methodName == methodName);
        }

        public void StopAllCoroutines()
        {
            Runtime.StopCoroutines(co => co.owner == this);
        }

        public void Invoke(string methodName, float time)
        {
            Runtime.timers.Add(new Runtime.Timer { owner = this, methodName = methodName, due = Time.timeExact + time, repeat = -1 });
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Runtime.timers.Add(new Runtime.Timer { owner = this, methodName = methodName, due = Time.timeExact + time, repeat = repeatRate });
        }

        public void CancelInvoke()
        {
            Runtime.timers.ForEach(t => t.cancelled |= t.owner == this);
        }

        public void CancelInvoke(string methodName)
        {
            Runtime.timers.ForEach(t => t.cancelled |= t.owner == this && t.methodName == methodName);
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
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            Runtime.others.Add(so);
            return so;
        }
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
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
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal int yieldFrame;
        internal double waitUntil;
        internal Coroutine waitCoroutine;
        internal AsyncOperation waitOperation;
    }

    public class AsyncOperation : YieldInstruction
    {
        internal float progressValue;
        internal bool done;

        public bool allowSceneActivation = true;

        public float progress
        {
            get { return progressValue; }
        }

        public bool isDone
        {
            get { return done; }
        }

        internal void Finish()
        {
            progressValue = 1f;
            done = true;
        }
    }
}
