// Stand-in for Unity's engine API: a plain replacement that lets the game's scripts run here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// The host's part (not Unity API): the build list of scenes, the builder that creates a
    /// scene's objects, the frame loop, input and the save folder.
    /// </summary>
    public static class Host
    {
        /// <summary>The build list of scene names, index 0 first.</summary>
        public static List<string> Scenes { get; set; } = new List<string>();

        /// <summary>Called with a scene's name when it loads, to create its objects.</summary>
        public static Action<string> SceneBuilder { get; set; }

        /// <summary>What Application.persistentDataPath returns.</summary>
        public static string DataPath { get; set; } = DefaultDataPath();

        /// <summary>Set by Application.Quit.</summary>
        public static bool Quit { get; set; }

        /// <summary>The last exception a script threw (it was logged and the frame went on).</summary>
        public static Exception LastException { get; private set; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frameCount;
        internal static double time;
        internal static double realtime;
        static double fixedTime;
        /// <summary>
        /// Every FixedUpdate step below uses this constant, which is Unity's default of 0.02 s. In
        /// Unity the step follows Time.fixedDeltaTime instead, which scripts can change.
        /// </summary>
        const float fixedDeltaTime = 0.02f;

        internal static string buildingScene;
        static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();

        static readonly HashSet<string> held = new HashSet<string>();
        static readonly HashSet<string> pressed = new HashSet<string>();
        static readonly HashSet<string> released = new HashSet<string>();

        static string DefaultDataPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GameData");
        }

        /// <summary>
        /// One frame: Start for new behaviours, FixedUpdate at its fixed rate, Update, triggers,
        /// coroutines, then destroys and scene loads.
        /// </summary>
        public static void Frame(float seconds = 1f / 60)
        {
            frameCount++;
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            realtime += seconds;
            Input.NextFrame(held, pressed, released);
            pressed.Clear();
            released.Clear();

            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject g in objects)
            {
                foreach (Component c in g.components)
                {
                    if (c is MonoBehaviour)
                    {
                        behaviours.Add((MonoBehaviour)c);
                    }
                }
            }
            foreach (MonoBehaviour b in behaviours)
            {
                if (b.destroyed || !b.gameObject.activeInHierarchy)
                {
                    continue;
                }
                Awake(b);
                if (!b.started && b.enabled)
                {
                    b.started = true;
                    IEnumerator routine = Call(b, Messages(b).Start, null) as IEnumerator;
                    if (routine != null && !b.destroyed)
                    {
                        b.StartCoroutine(routine);
                    }
                }
            }

            float frameDeltaTime = Time.deltaTime;
            fixedTime += frameDeltaTime;
            // This loop runs as many FixedUpdate steps as the frame's scaled time holds, with no
            // cap. Unity limits the steps per frame by Time.maximumDeltaTime. For example,
            // Frame(1f) with a timeScale of 1 runs 50 steps here.
            while (fixedTime >= fixedDeltaTime)
            {
                fixedTime -= fixedDeltaTime;
                Time.deltaTime = fixedDeltaTime;
                foreach (MonoBehaviour b in behaviours)
                {
                    if (Runs(b))
                    {
                        Call(b, Messages(b).FixedUpdate, null);
                    }
                }
            }
            Time.deltaTime = frameDeltaTime;

            foreach (MonoBehaviour b in behaviours)
            {
                if (Runs(b))
                {
                    Call(b, Messages(b).Update, null);
                }
            }

            // Trigger messages are sent here once per frame, after Update. Unity sends them from
            // the physics step, after each FixedUpdate.
            Physics.UpdateTriggers();

            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.done)
                {
                    continue;
                }
                if (coroutine.owner.destroyed || !coroutine.owner.gameObject.activeInHierarchy)
                {
                    coroutine.done = true;
                }
                else if (Ready(coroutine))
                {
                    Step(coroutine);
                }
            }
            coroutines.RemoveAll(c => c.done);

            Object[] destroying = pendingDestroy.ToArray();
            pendingDestroy.Clear();
            foreach (Object o in destroying)
            {
                DestroyNow(o);
            }

            SceneManager.LoadPending();
        }

        /// <summary>Frames of 1/60 s until that much unscaled time has passed.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds * 60f - 0.001f);
            for (int i = 0; i < frames; i++)
            {
                Frame();
            }
        }

        /// <summary>GetButtonDown is true in the next frame only, GetButton while held.</summary>
        public static void Press(string button)
        {
            held.Add(button);
            pressed.Add(button);
        }

        /// <summary>GetButtonUp is true in the next frame.</summary>
        public static void Release(string button)
        {
            held.Remove(button);
            released.Add(button);
        }

        /// <summary>
        /// Destroys every object at once and clears time, input, scenes and settings, so that each
        /// test starts clean.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                foreach (Component c in g.components)
                {
                    c.destroyed = true;
                }
            }
            objects.Clear();
            pendingDestroy.Clear();
            coroutines.Clear();
            pendingAwake.Clear();
            buildingScene = null;
            frameCount = 0;
            time = 0;
            realtime = 0;
            fixedTime = 0;
            Time.deltaTime = 0f;
            Time.unscaledDeltaTime = 0f;
            Time.timeScale = 1f;
            held.Clear();
            pressed.Clear();
            released.Clear();
            Input.NextFrame(held, pressed, released);
            Physics.ResetTriggers();
            SceneManager.ResetScenes();
            Scenes = new List<string>();
            SceneBuilder = null;
            DataPath = DefaultDataPath();
            Quit = false;
            LastException = null;
            QualitySettings.Reset();
            Screen.Reset();
            RenderSettings.Reset();
            Cursor.Reset();
        }

        /// <summary>Calls the builder with Awake held back until the whole scene exists.</summary>
        internal static void Build(string scene)
        {
            buildingScene = scene;
            try
            {
                if (SceneBuilder != null)
                {
                    SceneBuilder(scene);
                }
            }
            catch (Exception e)
            {
                Report(e);
            }
            finally
            {
                buildingScene = null;
            }
            MonoBehaviour[] waking = pendingAwake.ToArray();
            pendingAwake.Clear();
            foreach (MonoBehaviour b in waking)
            {
                if (b.destroyed || !b.gameObject.activeInHierarchy)
                {
                    b.awoken = false;
                }
                else
                {
                    Call(b, Messages(b).Awake, null);
                }
            }
        }

        internal static void Awake(MonoBehaviour b)
        {
            if (b.awoken || b.destroyed)
            {
                return;
            }
            b.awoken = true;
            if (buildingScene != null)
            {
                pendingAwake.Add(b);
                return;
            }
            Call(b, Messages(b).Awake, null);
        }

        /// <summary>Awakes the behaviours of an object and of its active children.</summary>
        internal static void Wake(GameObject g)
        {
            if (!g.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in g.components.ToArray())
            {
                if (c is MonoBehaviour)
                {
                    Awake((MonoBehaviour)c);
                }
            }
            foreach (Transform child in g.transform.children.ToArray())
            {
                Wake(child.gameObject);
            }
        }

        static bool Runs(MonoBehaviour b)
        {
            return !b.destroyed && b.started && b.enabled && b.gameObject.activeInHierarchy;
        }

        internal static void StopCoroutinesBelow(GameObject g)
        {
            foreach (Coroutine coroutine in coroutines)
            {
                if (coroutine.owner.transform.IsChildOf(g.transform))
                {
                    coroutine.done = true;
                }
            }
        }

        static bool Ready(Coroutine coroutine)
        {
            if (coroutine.yieldFrame >= frameCount)
            {
                return false;
            }
            if (coroutine.resumeTime >= 0)
            {
                return time + 1e-5 >= coroutine.resumeTime;
            }
            if (coroutine.resumeRealtime >= 0)
            {
                return realtime + 1e-5 >= coroutine.resumeRealtime;
            }
            if (coroutine.waitFor != null)
            {
                return coroutine.waitFor.done;
            }
            return true;
        }

        /// <summary>Runs the routine to its next yield and notes what it waits for.</summary>
        internal static void Step(Coroutine coroutine)
        {
            try
            {
                if (!coroutine.routine.MoveNext())
                {
                    coroutine.done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                coroutine.done = true;
                Report(e);
                return;
            }
            object yielded = coroutine.routine.Current;
            coroutine.yieldFrame = frameCount;
            coroutine.resumeTime = -1;
            coroutine.resumeRealtime = -1;
            // Any other yielded value waits only for the next frame here, because Ready then
            // checks the frame count alone. In Unity, WaitForFixedUpdate resumes after the next
            // fixed step and WaitForEndOfFrame at the end of the current frame.
            coroutine.waitFor = yielded as Coroutine;
            if (yielded is WaitForSeconds)
            {
                coroutine.resumeTime = time + ((WaitForSeconds)yielded).seconds;
            }
            else if (yielded is WaitForSecondsRealtime)
            {
                coroutine.resumeRealtime = realtime + ((WaitForSecondsRealtime)yielded).seconds;
            }
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed)
            {
                return;
            }
            GameObject g = o as GameObject;
            Component c = o as Component;
            if (g != null)
            {
                g.transform.Attach(null);
                DestroyTree(g);
            }
            else if (c is Transform)
            {
                Console.Error.WriteLine("Destroying the transform component is not allowed.");
            }
            else if (c != null)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else
            {
                o.destroyed = true;
            }
        }

        static void DestroyTree(GameObject g)
        {
            g.destroyed = true;
            objects.Remove(g);
            foreach (Component c in g.components)
            {
                c.destroyed = true;
            }
            foreach (Transform child in g.transform.children)
            {
                DestroyTree(child.gameObject);
            }
        }

        /// <summary>Logs a script's exception, as Unity does, and keeps it for tests.</summary>
        internal static void Report(Exception e)
        {
            LastException = e;
            Console.Error.WriteLine(e);
        }

        internal static object Call(MonoBehaviour b, MethodInfo method, object[] arguments)
        {
            if (method == null)
            {
                return null;
            }
            try
            {
                return method.Invoke(b, arguments);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
            return null;
        }

        /// <summary>
        /// Only these six messages are cached. Unity also sends others, such as LateUpdate,
        /// OnEnable, OnDisable and OnDestroy, and neither the frame loop nor the destroy code here
        /// calls any of them.
        /// </summary>
        internal sealed class MessageMethods
        {
            public MethodInfo Awake;
            public MethodInfo Start;
            public MethodInfo Update;
            public MethodInfo FixedUpdate;
            public MethodInfo OnTriggerEnter;
            public MethodInfo OnTriggerExit;
        }

        static readonly Dictionary<Type, MessageMethods> messageCache = new Dictionary<Type, MessageMethods>();

        /// <summary>The script's message methods, of any visibility, found once per type.</summary>
        internal static MessageMethods Messages(MonoBehaviour b)
        {
            Type type = b.GetType();
            MessageMethods found;
            if (!messageCache.TryGetValue(type, out found))
            {
                found = new MessageMethods
                {
                    Awake = FindMessage(type, "Awake", false),
                    Start = FindMessage(type, "Start", false),
                    Update = FindMessage(type, "Update", false),
                    FixedUpdate = FindMessage(type, "FixedUpdate", false),
                    OnTriggerEnter = FindMessage(type, "OnTriggerEnter", true),
                    OnTriggerExit = FindMessage(type, "OnTriggerExit", true),
                };
                messageCache[type] = found;
            }
            return found;
        }

        static MethodInfo FindMessage(Type type, string name, bool takesCollider)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsAbstract || m.IsGenericMethodDefinition)
                    {
                        continue;
                    }
                    ParameterInfo[] parameters = m.GetParameters();
                    if (parameters.Length == 0 || (takesCollider && parameters.Length == 1 && parameters[0].ParameterType == typeof(Collider)))
                    {
                        return m;
                    }
                }
            }
            return null;
        }
    }
}
