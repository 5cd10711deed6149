using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Builds the part of a scene that a test's scripts look up, as the game's scenes hold it, on a
/// clean engine stand-in with its own save folder.
/// </summary>
public static class TestScene
{
    /// <summary>The build list, in the example's order.</summary>
    public static readonly List<string> BuildList = new List<string> { "Calrivel", "MainMenu",
        "Master Level 1", "Master Level 2", "Master Level 3", "Master Level 4", "Master Level 5",
        "Master Level 6", "Master Level 7", "Master Level 8", "Master Level 9", "Master Level 9 part 2",
        "Sewers", "Graveyard", "Dungeon", "Igor's Room", "Gallery", "DressingRoom", "Angry Greg's Room",
        "Scythe Greg's Room", "Paranoid Greg's Room", "Options", "Controls", "EscapePlan" };

    /// <summary>
    /// Clears the engine, points the save folder at a new empty folder, sets the build list and
    /// makes <paramref name="scene"/> the active scene, built by <paramref name="builder"/>, whose
    /// scripts have then run Awake and Start.
    /// </summary>
    public static void Reset(string scene = "Master Level 1", Action<string> builder = null)
    {
        Host.Reset();
        Host.DataPath = Path.Combine(Path.GetTempPath(), "GameTests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Host.DataPath);
        Host.Scenes = new List<string>(BuildList);
        Host.SceneBuilder = builder;
        SceneManager.LoadScene(scene);
        Host.Frame();
        Host.Frame();
    }

    /// <summary>A new active object with the given components, added in order.</summary>
    public static GameObject Obj(string name, params Type[] components)
    {
        GameObject go = new GameObject(name);
        foreach (Type t in components)
        {
            go.AddComponent(t);
        }
        return go;
    }

    /// <summary>A new object named <paramref name="name"/> carrying a T.</summary>
    public static T Add<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>The persistent managers that the splash scene creates, the sound and music ones each with its AudioSource.</summary>
    public static void Managers()
    {
        Add<GameManager>("GameManager");
        Obj("MusicManager", typeof(AudioSource), typeof(AudioHighPassFilter), typeof(MusicManager));
        // SoundManager's Source is set in the Inspector, as a scene would hold it.
        SoundManager sound = Obj("SoundManager", typeof(AudioSource), typeof(SoundManager)).GetComponent<SoundManager>();
        sound.Source = sound.GetComponent<AudioSource>();
        Obj("SoundManager2D", typeof(AudioSource), typeof(SoundManager2D));
        Add<TemporaryManager>("TemporaryManager");
        Obj("OfficerSoundManager", typeof(AudioSource), typeof(OfficerSoundManager));
        Obj("ExitSoundManager", typeof(AudioSource), typeof(ExitSoundManager));
        Obj("MachineSoundManager", typeof(AudioSource), typeof(MachineSoundManager));
        Obj("EXPLOSIONSoundManager", typeof(AudioSource), typeof(EXPLOSIONSoundManager));
    }

    /// <summary>Runs frames until <paramref name="done"/> holds or <paramref name="seconds"/> pass.</summary>
    public static bool RunUntil(Func<bool> done, float seconds = 10f)
    {
        for (float t = 0; t < seconds; t += 1f / 60)
        {
            if (done())
            {
                return true;
            }
            Host.Frame();
        }
        return done();
    }

    /// <summary>Presses a button for one frame and releases it.</summary>
    public static void Tap(string button)
    {
        Host.Press(button);
        Host.Frame();
        Host.Release(button);
        Host.Frame();
    }
}
