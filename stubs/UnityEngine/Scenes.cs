// Stand-in for Unity's engine API: a plain replacement that lets the game's scripts run here.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        internal Scene(string name)
        {
            this.name = name;
            buildIndex = Host.Scenes.IndexOf(name);
        }

        public string name { get; }

        /// <summary>The scene's place in Host.Scenes, -1 if it is not there.</summary>
        public int buildIndex { get; }
    }

    /// <summary>
    /// Loads and unloads take effect at the end of the frame: a single load destroys every root
    /// object not kept by DontDestroyOnLoad, makes the scene active and calls Host.SceneBuilder.
    /// </summary>
    public static class SceneManager
    {
        static string activeScene = "";
        static readonly List<(string scene, LoadSceneMode mode, bool unload)> pending = new List<(string, LoadSceneMode, bool)>();

        /// <summary>The scene being built, or else the active one.</summary>
        internal static string SceneForNewObjects
        {
            get { return Host.buildingScene ?? activeScene; }
        }

        public static Scene GetActiveScene()
        {
            return new Scene(activeScene);
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(sceneName, LoadSceneMode.Single);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= Host.Scenes.Count)
            {
                Console.Error.WriteLine("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it is not in the build list.");
                return;
            }
            LoadScene(Host.Scenes[sceneBuildIndex], LoadSceneMode.Single);
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            pending.Add((sceneName, mode, false));
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName, LoadSceneMode.Single);
            return new AsyncOperation();
        }

        /// <summary>Destroys, at the end of the frame, the root objects that scene's builder made.</summary>
        public static bool UnloadScene(string sceneName)
        {
            pending.Add((sceneName, LoadSceneMode.Additive, true));
            return true;
        }

        internal static void LoadPending()
        {
            (string scene, LoadSceneMode mode, bool unload)[] loads = pending.ToArray();
            pending.Clear();
            foreach ((string scene, LoadSceneMode mode, bool unload) load in loads)
            {
                if (load.unload || load.mode == LoadSceneMode.Single)
                {
                    foreach (GameObject g in Host.objects.ToArray())
                    {
                        if (g.transform.parent == null && !g.dontDestroy
                            && (load.unload ? g.scene == load.scene : true))
                        {
                            Host.DestroyNow(g);
                        }
                    }
                }
                if (load.unload)
                {
                    continue;
                }
                if (load.mode == LoadSceneMode.Single)
                {
                    activeScene = load.scene;
                }
                Host.Build(load.scene);
            }
        }

        internal static void ResetScenes()
        {
            activeScene = "";
            pending.Clear();
        }
    }
}

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>The active scene's place in the build list.</summary>
        public static int loadedLevel
        {
            get { return SceneManager.GetActiveScene().buildIndex; }
        }

        public static string loadedLevelName
        {
            get { return SceneManager.GetActiveScene().name; }
        }

        /// <summary>Host.DataPath; the folder is made if missing, as Unity's always exists.</summary>
        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(Host.DataPath);
                return Host.DataPath;
            }
        }

        public static void LoadLevel(int index)
        {
            SceneManager.LoadScene(index);
        }

        public static void LoadLevel(string name)
        {
            SceneManager.LoadScene(name);
        }

        public static void Quit()
        {
            Host.Quit = true;
        }
    }
}
