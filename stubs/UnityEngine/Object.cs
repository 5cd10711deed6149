// Stand-in for Unity's engine API: a plain replacement that lets the game's scripts run here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of everything the engine holds. A destroyed object compares equal to null and is false
    /// in a condition, as in Unity.
    /// </summary>
    public class Object
    {
        static int lastId;
        internal readonly int id = ++lastId;
        internal bool destroyed;
        string objectName = "";

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static implicit operator bool(Object exists)
        {
            return !IsNull(exists);
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = IsNull(x);
            bool yNull = IsNull(y);
            if (xNull || yNull)
            {
                return xNull && yNull;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        /// <summary>
        /// Takes effect at the end of the frame: a GameObject goes with its children, a component is
        /// removed from its GameObject.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (IsNull(obj) || Host.pendingDestroy.Contains(obj))
            {
                return;
            }
            Host.pendingDestroy.Add(obj);
        }

        /// <summary>
        /// Keeps the object's GameObject through scene loads (it should be a root, as in Unity).
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            // Any object is marked here, child or root, with no check, while Unity warns and does
            // not keep an object that is not a root GameObject or a component on one.
            GameObject g = target as GameObject;
            if (g == null && target is Component)
            {
                g = ((Component)target).gameObject;
            }
            if (g != null)
            {
                g.dontDestroy = true;
                g.scene = "DontDestroyOnLoad";
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            List<Object> found = FindAll(typeof(T), true);
            return found.Count > 0 ? (T)found[0] : null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return (T[])FindObjectsOfType(typeof(T));
        }

        /// <summary>
        /// GameObjects and components on active objects; the array is of the asked type, so it can be
        /// cast to, for example, GameObject[].
        /// </summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = FindAll(type, false);
            Object[] result = (Object[])Array.CreateInstance(type, found.Count);
            found.CopyTo(result);
            return result;
        }

        static List<Object> FindAll(Type type, bool firstOnly)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject g in Host.objects)
            {
                if (!g.activeInHierarchy)
                {
                    continue;
                }
                if (type.IsInstanceOfType(g))
                {
                    found.Add(g);
                }
                foreach (Component c in g.components)
                {
                    if (type.IsInstanceOfType(c))
                    {
                        found.Add(c);
                    }
                }
                if (firstOnly && found.Count > 0)
                {
                    break;
                }
            }
            return found;
        }

        public static Object Instantiate(Object original)
        {
            return Clone(original, false, Vector3.zero, Quaternion.identity);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Clone(original, true, position, rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Clone(original, true, position, rotation);
        }

        /// <summary>
        /// A GameObject (or a component's GameObject) is copied with its children and components;
        /// fields are copied shallowly, references into the copied hierarchy point at the copies.
        /// The copy of a Resources prefab is active.
        /// </summary>
        static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
        {
            if (IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject;
            if (source == null && original is Component)
            {
                source = ((Component)original).gameObject;
            }
            if (source == null)
            {
                // An asset that is neither a GameObject nor a component is a shallow memberwise
                // copy here, so its reference fields are shared with the original, while Unity
                // builds the copy through its serializer.
                Object asset = (Object)original.MemberwiseClone();
                asset.name = original.name + "(Clone)";
                return asset;
            }

            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = place ? position : source.transform.position;
            copy.transform.localRotation = place ? rotation : source.transform.rotation;
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields((Component)pair.Key, (Component)pair.Value, map);
                }
            }
            copy.SetActiveQuietly(source.isPrefab || source.activeSelf);
            Host.Wake(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, false);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.SetActiveQuietly(source.activeSelf);
            copy.transform.Attach(parent);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (!(c is Transform))
                {
                    map[c] = copy.AddComponentInternal(c.GetType(), false);
                }
            }
            foreach (Transform child in source.transform.children)
            {
                CopyTree(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        /// <summary>
        /// Engine components copy all their state; a game script copies what Unity serializes (public
        /// fields and [SerializeField] ones); the rest keeps its initial value.
        /// </summary>
        static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
        {
            for (Type t = source.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour)
                && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false))
                    {
                        continue;
                    }
                    if (!engineType && !f.IsPublic && !f.IsDefined(typeof(SerializeField), true))
                    {
                        continue;
                    }
                    // A public field of a type Unity does not serialize, such as a Dictionary, is
                    // still copied here, the copy sharing the source's instance, while in Unity it
                    // keeps its initial value.
                    f.SetValue(copy, CopyValue(f.GetValue(source), map));
                }
            }
            if (source is Behaviour)
            {
                ((Behaviour)copy).enabled = ((Behaviour)source).enabled;
            }
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            Object mapped;
            if (!ReferenceEquals(o, null) && map.TryGetValue(o, out mapped))
            {
                return mapped;
            }
            Array array = value as Array;
            if (array != null)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    Object element = copy.GetValue(i) as Object;
                    if (!ReferenceEquals(element, null) && map.TryGetValue(element, out mapped))
                    {
                        copy.SetValue(mapped, i);
                    }
                }
                return copy;
            }
            if (value is IList && value.GetType().IsGenericType)
            {
                // A generic list becomes a new list holding the same elements, with no remapping
                // of references into the copied hierarchy, which Unity remaps in lists as it does
                // in arrays.
                return Activator.CreateInstance(value.GetType(), value);
            }
            // Any other reference, such as an instance of a [Serializable] class, is shared with
            // the source here, while Unity gives the copy its own instance.
            return value;
        }
    }
}
