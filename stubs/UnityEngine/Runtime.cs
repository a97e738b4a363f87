// Stand-in for the Unity engine: the frame loop, the messages, coroutines, Invoke timers and the host's side (EngineHost); it is not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The engine's state: live objects, coroutines, timers, destroys and the scene to load.
    /// </summary>
    internal static class Runtime
    {
        internal class Timer
        {
            internal MonoBehaviour owner;
            internal string methodName;
            internal double due;
            internal float repeat;
            internal bool cancelled;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static readonly List<KeyValuePair<GameObject, double>> destroys = new List<KeyValuePair<GameObject, double>>();
        internal static readonly Dictionary<string, Action> layouts = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        internal static int suspended;
        internal static string sceneName = "";
        internal static string pendingScene;
        internal static AsyncOperation pendingOperation;
        static double fixedTime;
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        internal static void Clear()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                go.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            coroutines.Clear();
            timers.Clear();
            destroys.Clear();
            layouts.Clear();
            registered.Clear();
            suspended = 0;
            sceneName = "";
            pendingScene = null;
            pendingOperation = null;
            fixedTime = 0;
        }

        /// <summary>
        /// The method of that name with no parameter or one, whatever its access, on the type or a base.
        /// </summary>
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (!methods.TryGetValue(type, out Dictionary<string, MethodInfo> known))
            {
                methods[type] = known = new Dictionary<string, MethodInfo>();
            }
            if (!known.TryGetValue(name, out MethodInfo found))
            {
                for (Type t = type; t != null && found == null; t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == name && m.GetParameters().Length <= 1 && !m.ContainsGenericParameters)
                        {
                            found = m;
                            break;
                        }
                    }
                }
                known[name] = found;
            }
            return found;
        }

        /// <summary>
        /// Calls the method; an exception is logged as Unity logs it and the caller goes on.
        /// </summary>
        internal static object Call(object target, MethodInfo method, object arg)
        {
            try
            {
                return method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (ArgumentException e)
            {
                Debug.LogException(e);
            }
            return null;
        }

        internal static object Send(Component c, string message, object arg = null)
        {
            MethodInfo m = FindMethod(c.GetType(), message);
            return m == null ? null : Call(c, m, arg);
        }

        internal static object CallMethod(MonoBehaviour target, string methodName, object arg)
        {
            MethodInfo m = FindMethod(target.GetType(), methodName);
            if (m == null)
            {
                Debug.LogError("Trying to call method " + target.GetType().Name + "." + methodName + " which does not exist.");
                return null;
            }
            return Call(target, m, arg);
        }

        /// <summary>
        /// root and everything under it, depth first: each object before its children, children in order.
        /// </summary>
        internal static List<GameObject> Subtree(GameObject root)
        {
            List<GameObject> list = new List<GameObject> { root };
            foreach (Transform child in root.transform.children)
            {
                list.AddRange(Subtree(child.gameObject));
            }
            return list;
        }

        /// <summary>
        /// Brings one component in line with its object's state: Awake on first activation, then OnEnable or OnDisable.
        /// </summary>
        internal static void Sync(Component c)
        {
            if (c.destroyed)
            {
                return;
            }
            GameObject go = c.gameObject;
            if (!go.activeInHierarchy)
            {
                if (c.enabledState)
                {
                    c.enabledState = false;
                    Send(c, "OnDisable");
                }
                return;
            }
            if (suspended > 0)
            {
                return;
            }
            if (!c.awoken)
            {
                c.awoken = true;
                Send(c, "Awake");
                if (c.destroyed || !go.activeInHierarchy)
                {
                    return;
                }
            }
            bool wanted = !(c is Behaviour b) || b.enabledValue;
            if (wanted && !c.enabledState)
            {
                c.enabledState = true;
                Send(c, "OnEnable");
            }
            else if (!wanted && c.enabledState)
            {
                c.enabledState = false;
                Send(c, "OnDisable");
            }
        }

        internal static void SyncTree(GameObject root)
        {
            foreach (GameObject go in Subtree(root))
            {
                foreach (Component c in go.components.ToArray())
                {
                    Sync(c);
                }
            }
            if (!root.activeInHierarchy)
            {
                StopCoroutines(co => !co.owner.gameObject.activeInHierarchy);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null)
            {
                return null;
            }
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { owner = owner, root = routine, methodName = methodName };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(Predicate<Coroutine> which)
        {
            foreach (Coroutine co in coroutines)
            {
                co.done |= which(co);
            }
        }

        /// <summary>
        /// Runs the coroutine to its next wait; a nested IEnumerator runs inside it.
        /// </summary>
        static void Step(Coroutine co)
        {
            co.waitUntil = 0;
            while (!co.done)
            {
                IEnumerator top = co.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    co.done = true;
                    return;
                }
                if (!moved)
                {
                    co.stack.Pop();
                    co.done = co.stack.Count == 0;
                    continue;
                }
                if (co.done)
                {
                    return;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    co.stack.Push(nested);
                    continue;
                }
                co.yieldFrame = Time.frameCount;
                if (current is WaitForSeconds wait)
                {
                    co.waitUntil = Time.timeExact + wait.seconds;
                }
                return;
            }
        }

        static bool Ready(Coroutine co)
        {
            return Time.frameCount > co.yieldFrame && Time.timeExact >= co.waitUntil - 1e-6;
        }

        /// <summary>
        /// One frame; the host's input events (clicks, changed values, contacts) run once the pending
        /// Starts and the fixed steps have run, before the Updates, as the event system and physics do.
        /// </summary>
        internal static void Frame(Action events = null)
        {
            Time.Advance();
            for (int pass = 0; pass < 10; pass++)
            {
                bool any = false;
                foreach (Component c in Live())
                {
                    any |= RunStart(c);
                }
                if (!any)
                {
                    break;
                }
            }
            fixedTime += Time.deltaTime;
            while (fixedTime >= Time.fixedDeltaTime - 1e-6)
            {
                fixedTime -= Time.fixedDeltaTime;
                Each("FixedUpdate");
            }
            // An exception in a listener is logged, as the event system logs it, and the frame goes on.
            try
            {
                events?.Invoke();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            Each("Update");
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!co.done && (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy))
                {
                    co.done = true;
                }
                if (!co.done && Ready(co))
                {
                    Step(co);
                }
            }
            coroutines.RemoveAll(co => co.done);
            foreach (Timer t in timers.ToArray())
            {
                t.cancelled |= t.owner.destroyed;
                if (!t.cancelled && Time.timeExact >= t.due - 1e-6)
                {
                    t.due += t.repeat;
                    CallMethod(t.owner, t.methodName, null);
                }
            }
            timers.RemoveAll(t => t.cancelled);
            Each("LateUpdate");
            for (int pass = 0; pass < 10; pass++)
            {
                Predicate<KeyValuePair<GameObject, double>> isDue = d => d.Value <= Time.timeExact + 1e-6 || d.Key.destroyed;
                List<KeyValuePair<GameObject, double>> due = destroys.FindAll(isDue);
                if (due.Count == 0)
                {
                    break;
                }
                destroys.RemoveAll(isDue);
                due.ForEach(d => DestroyNow(d.Key));
            }
            if (pendingScene != null)
            {
                LoadNow();
            }
            Input.EndFrame();
        }

        /// <summary>
        /// Start, once, for an enabled component of an active object; an IEnumerator Start runs as a coroutine.
        /// </summary>
        internal static bool RunStart(Component c)
        {
            if (!c.enabledState || c.started || c.destroyed || !c.gameObject.activeInHierarchy)
            {
                return false;
            }
            c.started = true;
            if (Send(c, "Start") is IEnumerator routine && c is MonoBehaviour mb)
            {
                StartCoroutine(mb, routine, null);
            }
            return true;
        }

        static List<Component> Live()
        {
            List<Component> list = new List<Component>();
            foreach (GameObject go in objects.ToArray())
            {
                if (go.activeInHierarchy)
                {
                    list.AddRange(go.components);
                }
            }
            return list;
        }

        static void Each(string message)
        {
            foreach (Component c in Live())
            {
                if (c.enabledState && c.started && !c.destroyed && c.gameObject.activeInHierarchy)
                {
                    MethodInfo m = FindMethod(c.GetType(), message);
                    if (m != null)
                    {
                        Call(c, m, null);
                    }
                }
            }
        }

        /// <summary>
        /// Destroys now: OnDisable and OnDestroy, then the object and its children are gone.
        /// </summary>
        internal static void DestroyNow(GameObject go)
        {
            if (go.destroyed)
            {
                return;
            }
            List<GameObject> tree = Subtree(go);
            List<Component> all = new List<Component>();
            tree.ForEach(g => all.AddRange(g.components));
            foreach (Component c in all)
            {
                if (c.enabledState)
                {
                    c.enabledState = false;
                    Send(c, "OnDisable");
                }
            }
            foreach (Component c in all)
            {
                if (c.awoken)
                {
                    Send(c, "OnDestroy");
                }
            }
            go.transform.parentTransform?.children.Remove(go.transform);
            foreach (GameObject g in tree)
            {
                g.destroyed = true;
                objects.Remove(g);
            }
            all.ForEach(c => c.destroyed = true);
        }

        internal static void LoadNow()
        {
            string name = pendingScene;
            AsyncOperation operation = pendingOperation;
            pendingScene = null;
            pendingOperation = null;
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parentTransform == null && !go.asset && !go.keep)
                {
                    DestroyNow(go);
                }
            }
            sceneName = name;
            layouts[name]();
            if (operation != null)
            {
                operation.isDone = true;
            }
            EngineHost.RaiseSceneLoaded(name);
        }

        /// <summary>
        /// Sends the enter messages of a contact to every component of go (disabled ones too, as Unity does).
        /// </summary>
        internal static void SendContact(GameObject go, string message, object arg)
        {
            if (!go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                if (!c.destroyed)
                {
                    Send(c, message, arg);
                }
            }
        }
    }

    /// <summary>
    /// The host's side of the engine: frames, input, scenes, prefabs, contacts, prefs and reset.
    /// </summary>
    public static class EngineHost
    {
        static Resolution[] resolutions;

        public static event Action<string> SceneLoaded;

        internal static void RaiseSceneLoaded(string name)
        {
            SceneLoaded?.Invoke(name);
        }

        public static void Reset()
        {
            Runtime.Clear();
            SceneLoaded = null;
            resolutions = null;
            QuitRequested = false;
            Time.Reset();
            Input.Reset();
            PlayerPrefs.Reset();
            Screen.Reset();
            Resources.Reset();
            EventSystems.EventSystem.Reset();
            Random.Reset();
        }

        public static void RegisterScene(string name, Action layout)
        {
            Runtime.layouts[name] = layout;
        }

        /// <summary>
        /// Marks go as an asset: outside every scene, no messages, not found, kept through loads.
        /// </summary>
        public static GameObject Prefab(GameObject go)
        {
            go.transform.SetParent(null, false);
            go.asset = true;
            Runtime.SyncTree(go);
            return go;
        }

        public static void RegisterPrefab(string resourcesPath, GameObject prefab)
        {
            Runtime.registered[resourcesPath] = Prefab(prefab);
        }

        /// <summary>
        /// Resources.Load(resourcesPath) returns asset (a sprite, a clip...) when it is of the type asked for.
        /// </summary>
        public static void RegisterAsset(string resourcesPath, Object asset)
        {
            Runtime.registered[resourcesPath] = asset;
        }

        public static string ResourcesPath
        {
            get { return System.IO.Path.Combine(AppContext.BaseDirectory, "Resources"); }
        }

        public static string PrefsPath
        {
            get { return PlayerPrefs.path; }
            set
            {
                PlayerPrefs.path = value;
                PlayerPrefs.Load();
            }
        }

        public static void SavePrefs()
        {
            PlayerPrefs.Save();
        }

        public static void Frame(Action events = null)
        {
            Runtime.Frame(events);
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / 0.02);
            for (int i = 0; i < frames; i++)
            {
                Runtime.Frame();
            }
        }

        public static void PressKey(KeyCode key)
        {
            Input.pressed.Add(key);
        }

        public static void HoldKey(KeyCode key, bool held)
        {
            if (held)
            {
                Input.held.Add(key);
            }
            else
            {
                Input.held.Remove(key);
            }
        }

        public static void PressMouse(int button)
        {
            Input.pressed.Add(KeyCode.Mouse0 + button);
        }

        public static void SetAxis(string name, float value)
        {
            Input.axes[name] = value;
        }

        public static Vector3 MousePosition
        {
            get { return Input.mousePositionValue; }
            set { Input.mousePositionValue = value; }
        }

        /// <summary>
        /// a and b touch: both get the enter message, 2D or 3D after their colliders, a trigger when either is one.
        /// </summary>
        public static void Contact(GameObject a, GameObject b)
        {
            Collider a3 = a.GetComponent<Collider>(), b3 = b.GetComponent<Collider>();
            Collider2D a2 = a.GetComponent<Collider2D>(), b2 = b.GetComponent<Collider2D>();
            if (a3 == null && b3 == null && (a2 != null || b2 != null))
            {
                if ((a2 != null && a2.isTrigger) || (b2 != null && b2.isTrigger))
                {
                    Runtime.SendContact(a, "OnTriggerEnter2D", b2);
                    Runtime.SendContact(b, "OnTriggerEnter2D", a2);
                }
                else
                {
                    Runtime.SendContact(a, "OnCollisionEnter2D", new Collision2D(b));
                    Runtime.SendContact(b, "OnCollisionEnter2D", new Collision2D(a));
                }
            }
            else if ((a3 != null && a3.isTrigger) || (b3 != null && b3.isTrigger))
            {
                Runtime.SendContact(a, "OnTriggerEnter", b3);
                Runtime.SendContact(b, "OnTriggerEnter", a3);
            }
            else
            {
                Runtime.SendContact(a, "OnCollisionEnter", new Collision(b, b3));
                Runtime.SendContact(b, "OnCollisionEnter", new Collision(a, a3));
            }
        }

        public static bool QuitRequested { get; internal set; }

        public static Resolution[] Resolutions
        {
            get
            {
                return resolutions ?? new[]
                {
                    new Resolution { width = 800, height = 600 },
                    new Resolution { width = 1024, height = 768 },
                    new Resolution { width = 1280, height = 720 },
                    new Resolution { width = 1920, height = 1080 }
                };
            }
            set { resolutions = value; }
        }
    }
}
