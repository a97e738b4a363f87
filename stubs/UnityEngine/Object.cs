// Stand-in for the Unity engine: UnityEngine.Object (names, Destroy, Find, Instantiate) and HideFlags; it is not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public enum HideFlags
    {
        /// <summary>
        /// Only None is defined here; Unity's HideFlags has further members.
        /// </summary>
        None = 0
    }

    /// <summary>
    /// The base of every engine object: a destroyed one compares equal to null and is false.
    /// </summary>
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public HideFlags hideFlags;

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName()
        {
            return objectName;
        }

        internal virtual void SetName(string value)
        {
            objectName = value;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other) || (other == null && destroyed);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        static bool IsNull(Object o)
        {
            return (object)o == null || o.destroyed;
        }

        public static bool operator ==(Object x, Object y)
        {
            if (IsNull(x) || IsNull(y))
            {
                return IsNull(x) && IsNull(y);
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        /// <summary>
        /// Takes only a GameObject, where Unity's Destroy also takes a component or any other
        /// Object.
        /// </summary>
        public static void Destroy(GameObject obj, float t = 0f)
        {
            if (IsNull(obj))
            {
                return;
            }
            if (obj.IsAsset)
            {
                Debug.LogError("Destroying assets is not permitted to avoid data loss.");
                return;
            }
            Runtime.destroys.Add(new KeyValuePair<GameObject, double>(obj, Time.timeExact + t));
        }

        /// <summary>
        /// Takes only a GameObject, where Unity's DontDestroyOnLoad takes any Object, a component
        /// standing for its root object.
        /// </summary>
        public static void DontDestroyOnLoad(GameObject target)
        {
            if (IsNull(target))
            {
                return;
            }
            if (target.transform.parentTransform != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            target.keep = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] all = FindObjectsOfType<T>();
            return all.Length > 0 ? all[0] : null;
        }

        /// <summary>
        /// The components of type T on the active objects.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in Runtime.objects.ToArray())
            {
                if (go.activeInHierarchy)
                {
                    found.AddRange(go.GetComponents<T>());
                }
            }
            return found.ToArray();
        }

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            return Clone(original, parent, null);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            return Clone(original, null, new KeyValuePair<Vector3, Quaternion>(position, rotation));
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            return Clone(original, parent, new KeyValuePair<Vector3, Quaternion>(position, rotation));
        }

        /// <summary>
        /// Copies a hierarchy with its fields; references into the original point at the copies.
        /// </summary>
        static GameObject Clone(GameObject original, Transform parent, KeyValuePair<Vector3, Quaternion>? placement)
        {
            if (IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            Runtime.suspended++;
            GameObject copy;
            try
            {
                copy = CloneObject(original, map);
                foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
                {
                    if (pair.Key is Component && !(pair.Key is Transform))
                    {
                        CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map);
                    }
                }
                Transform t = copy.transform;
                if (placement.HasValue)
                {
                    t.SetParent(parent, false);
                    t.position = placement.Value.Key;
                    t.rotation = placement.Value.Value;
                }
                else if (parent != null)
                {
                    t.SetParent(parent, false);
                }
                else
                {
                    t.position = original.transform.position;
                    t.rotation = original.transform.rotation;
                }
                copy.name = original.name + "(Clone)";
            }
            finally
            {
                Runtime.suspended--;
            }
            Runtime.SyncTree(copy);
            return copy;
        }

        static GameObject CloneObject(GameObject source, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(source.name);
            if (source.transform is RectTransform)
            {
                go.AddComponent<RectTransform>();
            }
            go.activeSelfValue = source.activeSelf;
            go.tag = source.tag;
            map[source] = go;
            map[source.transform] = go.transform;
            source.transform.CopyLocalTo(go.transform);
            CopyFields(source.transform, go.transform, source.transform.GetType(), map);
            foreach (Component c in source.components)
            {
                if (!(c is Transform))
                {
                    map[c] = go.AddComponentWithout(c.GetType());
                }
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CloneObject(child.gameObject, map);
                childCopy.transform.parentTransform = go.transform;
                go.transform.children.Add(childCopy.transform);
            }
            return go;
        }

        static readonly HashSet<Type> engineBases = new HashSet<Type>
        {
            typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform), typeof(ScriptableObject), typeof(object)
        };

        /// <summary>
        /// Copies every instance field, private and unserialized ones included, where Unity's
        /// Instantiate copies only serialized fields.
        /// </summary>
        internal static void CopyFields(object from, object to, Type type, Dictionary<object, object> map)
        {
            for (Type t = type; t != null && !engineBases.Contains(t); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    f.SetValue(to, MapValue(f.GetValue(from), map));
                }
            }
            if (from is Behaviour b)
            {
                ((Behaviour)to).enabledValue = b.enabledValue;
            }
        }

        static object MapValue(object value, Dictionary<object, object> map)
        {
            if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum)
            {
                return value;
            }
            if (map.TryGetValue(value, out object mapped))
            {
                return mapped;
            }
            Type type = value.GetType();
            if (value is Object || type.IsValueType)
            {
                return value;
            }
            // Delegates are carried over, with their targets moved to the copies; Unity does not
            // serialize plain delegates, so its Instantiate does not copy them.
            if (value is Delegate d)
            {
                Delegate result = null;
                foreach (Delegate call in d.GetInvocationList())
                {
                    object target = call.Target;
                    object newTarget = target is Object ? MapValue(target, map) : target;
                    result = Delegate.Combine(result, newTarget == target ? call : Delegate.CreateDelegate(call.GetType(), newTarget, call.Method));
                }
                return result;
            }
            if (value is Array array)
            {
                Array newArray = Array.CreateInstance(type.GetElementType(), array.Length);
                map[value] = newArray;
                for (int i = 0; i < array.Length; i++)
                {
                    newArray.SetValue(MapValue(array.GetValue(i), map), i);
                }
                return newArray;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                map[value] = list;
                foreach (object item in (IList)value)
                {
                    list.Add(MapValue(item, map));
                }
                return list;
            }
            // Other System types, such as dictionaries, stay shared by reference with the
            // original; Unity does not serialize them, so its copy does not get them.
            if (type.Namespace != null && type.Namespace.StartsWith("System"))
            {
                return value;
            }
            object copy = RuntimeHelpers.GetUninitializedObject(type);
            map[value] = copy;
            CopyFields(value, copy, type, map);
            return copy;
        }
    }
}
