// Stand-in for Unity's engine API: a plain replacement that lets the game's scripts run here.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// An object in the scene: a Transform, other components, a name, tag, layer and active flag.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        readonly Transform ownTransform;
        bool selfActive = true;
        internal bool isPrefab;
        internal bool dontDestroy;
        internal string scene;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
        }

        /// <summary>
        /// A prefab is an inactive template outside every scene, as Resources.Load returns it.
        /// </summary>
        internal GameObject(string name, bool prefab)
        {
            this.name = name;
            ownTransform = new Transform();
            ownTransform.owner = this;
            components.Add(ownTransform);
            if (prefab)
            {
                isPrefab = true;
                selfActive = false;
            }
            else
            {
                scene = SceneManagement.SceneManager.SceneForNewObjects;
                Host.objects.Add(this);
            }
        }

        /// <summary>
        /// Any string is accepted here, unlike Unity, which throws a UnityException when the tag is
        /// not defined in its tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public int layer { get; set; }

        public Transform transform
        {
            get { return ownTransform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return selfActive; }
        }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = ownTransform; t != null; t = t.parent)
                {
                    if (!t.gameObject.selfActive)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>The old form: reads activeInHierarchy, writes through SetActive.</summary>
        public bool active
        {
            get { return activeInHierarchy; }
            set { SetActive(value); }
        }

        /// <summary>
        /// Activating wakes the components that have not woken yet; deactivating ends the coroutines
        /// of the behaviours below.
        /// </summary>
        public void SetActive(bool value)
        {
            if (value == selfActive)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            selfActive = value;
            if (!wasActive && activeInHierarchy)
            {
                Host.Wake(this);
            }
            else if (wasActive && !value)
            {
                Host.StopCoroutinesBelow(this);
            }
        }

        internal void SetActiveQuietly(bool value)
        {
            selfActive = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponentInternal(typeof(T), true);
        }

        public Component AddComponent(Type componentType)
        {
            return AddComponentInternal(componentType, true);
        }

        /// <summary>
        /// With wake, the components that [RequireComponent] names come first and Awake runs at once
        /// when the object is active.
        /// </summary>
        internal Component AddComponentInternal(Type type, bool wake)
        {
            if (wake)
            {
                foreach (CustomAttributeData attribute in type.GetCustomAttributesData())
                {
                    if (attribute.AttributeType.Name != "RequireComponent")
                    {
                        continue;
                    }
                    foreach (CustomAttributeTypedArgument argument in attribute.ConstructorArguments)
                    {
                        Type required = argument.Value as Type;
                        if (required != null && GetComponent(required) == null)
                        {
                            AddComponentInternal(required, true);
                        }
                    }
                }
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.owner = this;
            components.Add(c);
            if (wake && c is MonoBehaviour && activeInHierarchy)
            {
                Host.Awake((MonoBehaviour)c);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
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

        /// <summary>By the component's class name, as Unity matches it.</summary>
        public Component GetComponent(string type)
        {
            foreach (Component c in components)
            {
                for (Type t = c.GetType(); t != null; t = t.BaseType)
                {
                    if (t.Name == type)
                    {
                        return c;
                    }
                }
            }
            return null;
        }

        /// <summary>This object first, then its children depth first; active objects only.</summary>
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                return default(T);
            }
            T found = GetComponent<T>();
            if (found != null)
            {
                return found;
            }
            foreach (Transform child in ownTransform.children)
            {
                found = child.gameObject.GetComponentInChildren<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        /// <summary>This object and all below it that are active, depth first.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            CollectInChildren(found);
            return found.ToArray();
        }

        void CollectInChildren<T>(List<T> found)
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (Component c in components)
            {
                if (c is T)
                {
                    found.Add((T)(object)c);
                }
            }
            foreach (Transform child in ownTransform.children)
            {
                child.gameObject.CollectInChildren(found);
            }
        }

        /// <summary>This object first, then its parents; active objects only.</summary>
        public T GetComponentInParent<T>()
        {
            if (!activeInHierarchy)
            {
                return default(T);
            }
            for (Transform t = ownTransform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        /// <summary>
        /// An active object by name; "a/b" walks down from an object named a, "/a/b" from a root.
        /// </summary>
        public static GameObject Find(string name)
        {
            if (name.IndexOf('/') < 0)
            {
                foreach (GameObject g in Host.objects)
                {
                    if (g.name == name && g.activeInHierarchy)
                    {
                        return g;
                    }
                }
                return null;
            }
            bool fromRoot = name.StartsWith("/");
            string path = fromRoot ? name.Substring(1) : name;
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            string rest = slash < 0 ? "" : path.Substring(slash + 1);
            foreach (GameObject g in Host.objects)
            {
                if (g.name != first || !g.activeInHierarchy || (fromRoot && g.transform.parent != null))
                {
                    continue;
                }
                Transform t = rest.Length == 0 ? g.transform : g.transform.Find(rest);
                if (t != null && t.gameObject.activeInHierarchy)
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws a
        /// UnityException.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject g in Host.objects)
            {
                if (g.tag == tag && g.activeInHierarchy)
                {
                    return g;
                }
            }
            return null;
        }

        /// <summary>
        /// A tag that is not defined gives an empty array here, while Unity throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject g in Host.objects)
            {
                if (g.tag == tag && g.activeInHierarchy)
                {
                    found.Add(g);
                }
            }
            return found.ToArray();
        }
    }
}
