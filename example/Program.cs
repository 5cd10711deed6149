// The start: does the host's part (Unity's, here the stand-in's) and no more. It lists the scenes,
// builds the objects that the first two scenes' scripts look up, loads scene 0 and runs frames.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main(string[] args)
    {
        // The first argument, if given, is the save folder; otherwise a "GameStart" folder under
        // the temp path. CreateDirectory leaves an existing folder as it is, so reruns reuse it
        // and any save files left there.
        Host.DataPath = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "GameStart");
        Directory.CreateDirectory(Host.DataPath);
        // A scene's place in this list is its build index, so LoadScene(0) opens "Calrivel".
        Host.Scenes = new List<string> { "Calrivel", "MainMenu", "Master Level 1", "Master Level 2",
            "Master Level 3", "Master Level 4", "Master Level 5", "Master Level 6", "Master Level 7",
            "Master Level 8", "Master Level 9", "Master Level 9 part 2", "Sewers", "Graveyard", "Dungeon",
            "Igor's Room", "Gallery", "DressingRoom", "Angry Greg's Room", "Scythe Greg's Room",
            "Paranoid Greg's Room", "Options", "Controls", "EscapePlan" };
        // Build only creates objects for "Calrivel" and "MainMenu"; every other scene gets none
        // from it.
        Host.SceneBuilder = Build;
        Console.WriteLine("save folder: " + Host.DataPath);
        // Compared with the check after the first run, this shows whether the run itself wrote the
        // save file.
        Console.WriteLine("save file there before start: " + File.Exists(Path.Combine(Host.DataPath, "StatusInsane.sf")));

        SceneManager.LoadScene(0);
        Host.Run(0.5f);
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
        Console.WriteLine("files: StatusInsane.sf " + File.Exists(Path.Combine(Host.DataPath, "StatusInsane.sf"))
            + ", InsaneSettings.sf " + File.Exists(Path.Combine(Host.DataPath, "InsaneSettings.sf")));
        Console.WriteLine("resolution: " + Screen.width + "x" + Screen.height + ", anti-aliasing " + QualitySettings.antiAliasing
            + ", vSync " + QualitySettings.vSyncCount + ", shadows " + QualitySettings.shadowResolution + " at " + QualitySettings.shadowDistance);
        // Both Instance getters fall back to FindObjectOfType, which finds the managers that Build
        // created for "Calrivel".
        Console.WriteLine("music volume " + MusicManager.Instance.MASTERMusicVolume + ", sfx volume " + GameManager.Instance.MASTERSFXVolume);

        Console.WriteLine("pressing a key");
        // "Start" is held down through one run and up through the next, so scripts reading it see
        // a press and then a release.
        Host.Press("Start");
        Host.Run(0.5f);
        Host.Release("Start");
        Host.Run(0.5f);
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name + ", levels complete: " + (GameManager.Instance.Level1Complete ? 1 : 0));
        // The clip stays null until a track is loaded, and is printed as "none".
        AudioClip track = MusicManager.Instance.GetComponent<AudioSource>().clip;
        Console.WriteLine("music playing: " + (track == null ? "none" : track.name));
        // GameObject.Find returns only active objects, so this is true only while the
        // "Phoenix_ani" object made for "MainMenu" is still there and active.
        Console.WriteLine("decorations kept (DREAM_CHASER " + GameManager.Instance.DREAM_CHASER + "): " + (GameObject.Find("Phoenix_ani") != null));
    }

    /// <summary>Creates, for a scene, the objects its scripts look up at start.</summary>
    static void Build(string scene)
    {
        if (scene == "Calrivel")
        {
            new GameObject("GameManager").AddComponent<GameManager>();
            GameObject music = new GameObject("MusicManager");
            // The AudioSource goes on before MusicManager, so MusicManager's Awake picks up this
            // one as its Source.
            music.AddComponent<AudioSource>();
            music.AddComponent<AudioHighPassFilter>();
            music.AddComponent<MusicManager>();
            SoundManager sound = new GameObject("SoundManager").AddComponent<AudioSource>().gameObject.AddComponent<SoundManager>();
            sound.Source = sound.GetComponent<AudioSource>(); // set in the Inspector
            new GameObject("SoundManager2D").AddComponent<AudioSource>().gameObject.AddComponent<SoundManager2D>();
            new GameObject("TemporaryManager").AddComponent<TemporaryManager>();
            // Added last, so every manager above already exists when this component is added.
            new GameObject("Calrivel").AddComponent<Calrivel>();
        }
        else if (scene == "MainMenu")
        {
            new GameObject("Phoenix_ani");
            new GameObject("StupidText");
            new GameObject("UI_Panels").AddComponent<Animator>();
            GameObject firstButton = new GameObject("LoadLevel1Button");
            GameObject events = new GameObject("EventSystemMainMenu");
            // The first selected object is the button created just above.
            events.AddComponent<EventSystem>().firstSelectedGameObject = firstButton;
            events.AddComponent<StandaloneInputModule>();
            GameObject loader = new GameObject("SceneLoaderForMenu");
            loader.AddComponent<MenuSceneLoader>();
            loader.AddComponent<ESCToQuit>();
            new GameObject("MainMenuManager").AddComponent<MainMenuManager>();
            // Set right after AddComponent, so LevelMusic is already "MenuMusic" before the
            // component's Start runs.
            new GameObject("PlayLevelStart").AddComponent<PlayLevelStart>().LevelMusic = "MenuMusic";
        }
    }
}
