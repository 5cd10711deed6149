// Stand-in for Unity's engine API: a plain replacement that lets the game's scripts run here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// A prefab loads as a fresh inactive template with the components that Resources/NAME.txt
    /// (beside the build output) lists, one class name a line ("Child/Class" for a named child,
    /// "Child/" for a bare one; "Class.field = Part" fills an Inspector slot); other assets as blank
    /// placeholders.
    /// </summary>
    public static class Resources
    {
        // Art is one asset a path, as in Unity: loading it again gives the same object.
        private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (systemTypeInstance != typeof(Object) && systemTypeInstance != typeof(GameObject))
            {
                string key = systemTypeInstance.FullName + ":" + path;
                Object asset;
                if (!assets.TryGetValue(key, out asset))
                {
                    asset = (Object)Activator.CreateInstance(systemTypeInstance, true);
                    asset.name = path;
                    assets[key] = asset;
                }
                return asset;
            }
            GameObject template = new GameObject(Path.GetFileName(path), true);
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    string className = line.Trim();
                    string part = null;
                    int equals = className.IndexOf('=');
                    if (equals >= 0)
                    {
                        part = className.Substring(equals + 1).Trim();
                        className = className.Substring(0, equals).Trim();
                    }
                    GameObject owner = template;
                    int slash = className.IndexOf('/');
                    if (slash >= 0)
                    {
                        // "Child/Class": the class goes on a child of that name, made on first mention.
                        string childName = className.Substring(0, slash);
                        className = className.Substring(slash + 1);
                        Transform child = template.transform.Find(childName);
                        if (child == null)
                        {
                            GameObject made = new GameObject(childName, true);
                            made.SetActiveQuietly(true);
                            made.transform.Attach(template.transform);
                            child = made.transform;
                        }
                        owner = child.gameObject;
                    }
                    if (className.Length == 0)
                    {
                        continue;
                    }
                    if (part != null)
                    {
                        Wire(template, owner, className, part);
                        continue;
                    }
                    Type type = ComponentType(className);
                    if (type == null)
                    {
                        Console.Error.WriteLine("Resources/" + path + ".txt: no component class " + className);
                        continue;
                    }
                    owner.AddComponentInternal(type, false);
                }
            }
            return template;
        }

        /// <summary>
        /// "Class.field = Part": the field of owner's Class gets the part ("." the prefab itself, else
        /// its named child), or that part's component of the field's type; an art slot gets a blank
        /// placeholder named Part.
        /// </summary>
        static void Wire(GameObject template, GameObject owner, string slot, string part)
        {
            int dot = slot.LastIndexOf('.');
            Component component = owner.GetComponent(ComponentType(slot.Substring(0, dot)));
            FieldInfo field = component.GetType().GetField(slot.Substring(dot + 1));
            Type type = field.FieldType;
            object value;
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject target = part == "." ? template : template.transform.Find(part).gameObject;
                value = type == typeof(GameObject) ? target : (object)target.GetComponent(type);
            }
            else
            {
                value = Load(part, type);
            }
            field.SetValue(component, value);
        }

        static Type ComponentType(string className)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType(className, false);
                if (type == null && assembly == typeof(Object).Assembly)
                {
                    type = assembly.GetType("UnityEngine." + className, false);
                }
                if (type != null && typeof(Component).IsAssignableFrom(type))
                {
                    return type;
                }
            }
            return null;
        }
    }
}
