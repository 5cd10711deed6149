/*
 * Checks the MusicManager's source across scenes: PlayLevelStart names each scene's track, the
 * Settings music slider sets the volume, a MusicDJ tile changes the track, and zoom mode and the
 * VolumeDown and VolumeUp tiles change the volume. A CameraFailMovementWallHit lowers the pitch
 * until Skip. Build adds the managers and Calrivel only for the Calrivel scene. Every other scene
 * gets a hero and camera under Layer1, plus the zoom objects and volume tiles for Master Level 1,
 * or the room camera and DJ tile for any other scene.
 */
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Music tracks by name, the music volume setting, zoom muffling, volume tiles and the fail pitch fade.</summary>
public class MusicTests
{
    static void Build(string scene)
    {
        if (scene == "Calrivel")
        {
            TestScene.Managers();
            TestScene.Add<Calrivel>("Calrivel");
            return;
        }
        // Master Level 1 asks for the MasterLevel1 track, and any other scene asks for ScytheRoom.
        TestScene.Add<PlayLevelStart>("PlayLevelStart").LevelMusic = scene == "Master Level 1" ? "MasterLevel1" : "ScytheRoom";
        TestScene.Obj("UI_Canvas", typeof(Animator));
        TestScene.Obj("BlackBox", typeof(Animator));
        TestScene.Obj("CloseHint", typeof(Image));
        GameObject layer = new GameObject("Layer1");
        GameObject hero = new GameObject("Hero");
        hero.transform.SetParent(layer.transform);
        GameObject cam = TestScene.Obj("Main Camera", typeof(Camera));
        cam.tag = "MainCamera";
        cam.transform.SetParent(layer.transform);
        if (scene == "Master Level 1")
        {
            new GameObject("HatchBottom");
            TestScene.Obj("ChildCamera", typeof(Camera));
            layer.AddComponent<ZoomOutObject>().ZoomOutGO = TestScene.Add<ZoomOutModePosition>("ZoomOut").gameObject;
            // VolumeDown lies one tile ahead at z 2 and VolumeUp one tile behind at z −2, with the
            // hero at the origin, so Up and then Down cross them in turn.
            Tile(new Vector3(0, 0, 2), 14).AddComponent<VolumeDown>();
            Tile(new Vector3(0, 0, -2), 14).AddComponent<VolumeUp>();
            cam.AddComponent<CameraInputListener>();
        }
        else
        {
            new GameObject("DialogCanvas");
            // Tapping Up in the room reaches this tile, which switches the music to Gramophone.
            GameObject dj = Tile(new Vector3(0, 0, 2), 15);
            dj.AddComponent<CameraPosForRoom>();
            dj.AddComponent<MusicDJ>().music = "Gramophone";
            // The room camera starts at its only listed position, with the rotations that match
            // it.
            cam.transform.localPosition = new Vector3(0, 12, -5);
            CameraInputListenerRoom room = cam.AddComponent<CameraInputListenerRoom>();
            room.Pos = new[] { new Vector3(0, 12, -5) };
            room.RotX = new[] { 78.75f };
            room.RotY = new[] { 0f };
        }
    }

    /// <summary>A 2x2 floor tile on the given layer.</summary>
    static GameObject Tile(Vector3 position, int layer)
    {
        GameObject tile = TestScene.Obj("FloorCollider2x2", typeof(BoxCollider));
        tile.layer = layer;
        tile.transform.position = position;
        tile.transform.localScale = new Vector3(2, 0.2f, 2);
        return tile;
    }

    /// <summary>
    /// Two frames pass after each load before the test reads the music.
    /// </summary>
    static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Host.Frame();
        Host.Frame();
    }

    /// <summary>The options screen's Settings with its Inspector controls.</summary>
    static Settings OptionsScreen()
    {
        Settings settings = new GameObject("Settings").AddComponent<Settings>();
        settings.resolutionDD = TestScene.Add<Dropdown>("Resolution");
        settings.textureQuality = TestScene.Add<Dropdown>("TextureQuality");
        settings.shadowQuality = TestScene.Add<Dropdown>("ShadowQuality");
        settings.anisotropicTextures = TestScene.Add<Dropdown>("Anisotropic");
        settings.vSync = TestScene.Add<Dropdown>("VSync");
        settings.antiAliasing = TestScene.Add<Dropdown>("AntiAliasing");
        settings.ButtonSSAO = TestScene.Add<Toggle>("SSAO");
        settings.SliderSFX = TestScene.Add<Slider>("SliderSFX");
        settings.SliderMusic = TestScene.Add<Slider>("SliderMusic");
        // One frame after the controls are assigned; the music slider then reads 1.
        Host.Frame();
        return settings;
    }

    [Fact]
    public void TracksPlayByNameAtTheVolumeTheMusicSliderSets()
    {
        TestScene.Reset("Calrivel", Build);
        Load("Master Level 1");
        AudioSource music = MusicManager.Instance.Source;
        Assert.Equal("MasterLevel1", music.clip.name);
        Assert.True(music.isPlaying);

        Settings settings = OptionsScreen();
        Assert.Equal(1f, settings.SliderMusic.value);
        settings.SliderMusic.value = 0.4f;
        // The new slider value is applied to the source by an explicit setMusicVolume call.
        settings.setMusicVolume();
        Assert.Equal(0.4f, music.volume, 4);

        Load("Scythe Greg's Room");
        Assert.Equal("ScytheRoom", music.clip.name);
        TestScene.Tap("Up");
        Assert.Equal("Gramophone", music.clip.name);
        Assert.True(music.isPlaying);
        // The volume of 0.4 survives both the scene load and the DJ's track change.
        Assert.Equal(0.4f, music.volume, 4);
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void ZoomModeMufflesTheMusicAndTheVolumeTilesFadeItOutAndBack()
    {
        TestScene.Reset("Calrivel", Build);
        // Set before loading, so the level starts its track at 0.8.
        MusicManager.Instance.MASTERMusicVolume = 0.8f;
        Load("Master Level 1");
        AudioSource music = MusicManager.Instance.Source;
        AudioHighPassFilter filter = MusicManager.Instance.GetComponent<AudioHighPassFilter>();
        Assert.Equal(0.8f, music.volume, 4);

        TestScene.Tap("ZoomMode");
        Assert.True(filter.enabled);
        Assert.True(music.volume < 0.8f);
        TestScene.Tap("ZoomMode");
        Assert.False(filter.enabled);
        Assert.Equal(0.8f, music.volume, 4);

        // A second passes before stepping onto VolumeDown. Half a second later the volume is
        // between 0 and 0.8, and after three more seconds it is 0.
        Host.Run(1f);
        TestScene.Tap("Up");
        Host.Run(0.5f);
        float fading = music.volume;
        Assert.True(fading < 0.8f && fading > 0f);
        Host.Run(3f);
        Assert.Equal(0f, music.volume);

        // VolumeUp brings back the full 0.8 at once, with no fade.
        TestScene.Tap("Down");
        Assert.Equal(0.8f, music.volume, 4);
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void AFailCameraLowersThePitchAndSkippingRestoresIt()
    {
        TestScene.Reset("Calrivel", Build);
        Load("Master Level 1");
        AudioSource music = MusicManager.Instance.Source;
        Camera.main.gameObject.AddComponent<CameraFailMovementWallHit>();
        Host.Frame();
        // The pitch is below 1 after one frame and lower again on the next. The 30 ms sleep lets
        // real time pass between the two frames.
        float first = music.pitch;
        Assert.True(first < 1f);
        Thread.Sleep(30);
        Host.Frame();
        Assert.True(music.pitch < first);

        // Skip removes the fail camera and restores pitch 1, with the level track still playing.
        TestScene.Tap("Skip");
        Assert.Null(Camera.main.GetComponent<CameraFailMovementWallHit>());
        Assert.Equal(1f, music.pitch);
        Assert.Equal("MasterLevel1", music.clip.name);
        Assert.True(music.isPlaying);
        Assert.Null(Host.LastException);
    }
}
