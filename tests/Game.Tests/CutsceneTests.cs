/*
 * Plays the two flying-head cutscenes and the scene each one loads, and checks the jump hint of
 * Master Level 3. CutsceneParts builds what both cutscenes need. BuildCutscene branches on the
 * scene being loaded, so one builder serves a cutscene and the room it leads to. Each cutscene
 * speaks its lines in turn, and after each line it waits for an arrow set: three gestures, one per
 * hint icon, read in order from its gestures array. The room's intro text expects
 * GameManager.NeedToTypeText to be false, while the Sewers cutscene is expected to leave it true.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Cutscenes run their steps and load their next scene, where the intro text types; hints show and hide.</summary>
public class CutsceneTests
{
    /// <summary>What both flying-head cutscenes look up: the dialog, the arrow hints and the head.</summary>
    static void CutsceneParts()
    {
        TestScene.Managers();
        GameObject sounds3D = new GameObject("SoundManagers3D");
        // The 3D sound manager is put under a DontDestroyOnLoad root, so it lives on with that
        // root across the scene loads these tests make.
        Object.DontDestroyOnLoad(sounds3D);
        SoundManager.Instance.transform.SetParent(sounds3D.transform);
        // The fade starts on, so the tests can see the cutscene switch it off.
        TestScene.Obj("UI_Canvas", typeof(Animator)).GetComponent<Animator>().SetBool("FadeBlack", true);
        TestScene.Obj("DialogCanvas", typeof(Animator));
        // The leftover text lets the tests see a spoken line replace it.
        TestScene.Add<Text>("DialogText").text = "left over";
        GameObject hints = TestScene.Obj("CutSceneHints", typeof(Animator));
        foreach (string icon in new[] { "FirstIcon", "SecondIcon", "ThirdIcon" })
        {
            TestScene.Add<Image>(icon).transform.SetParent(hints.transform);
            foreach (string arrow in new[] { "Up", "Right", "Down", "Left" })
            {
                // Arrow images are named icon plus "Arrow" plus direction, for example
                // SecondIconArrowLeft, twelve in all, and kept at the top level.
                TestScene.Add<Image>(icon + "Arrow" + arrow);
            }
        }
        new GameObject("HeroEmptyGameObject");
        new GameObject("Spotlight");
        new GameObject("Main Camera");
        GameObject flead = TestScene.Obj("Flead", typeof(TeleFlyingHeadIdleAnimator));
        // The head's Animator sits on a child, which the sewers test reads for its idle triggers.
        TestScene.Obj("FleadWithAnimator", typeof(Animator)).transform.SetParent(flead.transform);
    }

    static void BuildCutscene(string scene)
    {
        if (scene == "Cutscene")
        {
            CutsceneParts();
            new GameObject("LadderStack");
            TestScene.Obj("FallingSound", typeof(AudioSource));
            GameObject particles = new GameObject("Particles");
            TestScene.Add<DropTheParticles>("ParticlesToDrop").transform.SetParent(particles.transform);

            TeleCutSceneScript cutscene = TestScene.Obj("Dropping Things", typeof(Animator)).AddComponent<TeleCutSceneScript>();
            cutscene.flead = GameObject.Find("Flead").transform;
            cutscene.lineCount = 2;
            cutscene.lines = new[] { "Hello there", "Go" };
            cutscene.levelOfEmotion = new[] { 0, 2 };
            // Six gestures for two lines: Up, Down, Left answer the first line and Right, Right,
            // Up the second, which is why the second set ends on ThirdIconArrowUp.
            cutscene.gestures = new[] { "Up", "Down", "Left", "Right", "Right", "Up" };
            cutscene.Up = cutscene.Down = cutscene.Left = cutscene.Right = new Sprite();
            // Written by reflection because nextScene is a non-public instance field.
            typeof(TeleCutSceneScript).GetField("nextScene", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(cutscene, "Angry Greg's Room");
        }
        else if (scene == "DumpsterCutScene")
        {
            CutsceneParts();
            TestScene.Obj("IgorCutScene", typeof(Animator));
            SewersCutSceneScript cutscene = TestScene.Add<SewersCutSceneScript>("SewersCutScene");
            cutscene.flead = GameObject.Find("Flead").transform;
            cutscene.lines = new[] { "Down here" };
            cutscene.levelOfEmotion = new[] { 1 };
            // One line, so one set of three gestures.
            cutscene.gestures = new[] { "Left", "Left", "Down" };
            cutscene.Up = cutscene.Down = cutscene.Left = cutscene.Right = new Sprite();
            typeof(SewersCutSceneScript).GetField("nextScene", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(cutscene, "Sewers");
        }
        else if (scene == "Angry Greg's Room")
        {
            GameObject canvas = TestScene.Obj("UI_Canvas", typeof(Animator));
            // The room starts faded, so the test can see it clear the fade on arrival.
            canvas.GetComponent<Animator>().SetBool("FadeBlack", true);
            GameObject text = TestScene.Obj("Text", typeof(Text), typeof(Animator), typeof(AudioSource));
            text.transform.SetParent(canvas.transform);
            // The test expects this text blanked on arrival and then typed back in full.
            text.GetComponent<Text>().text = "Room";
            AutoType type = text.AddComponent<AutoType>();
            type.Source = text.GetComponent<AudioSource>();
            type.ButtonClickNormal = type.ButtonClickNormal2 = type.ButtonClickNormal3 = new AudioClip();
            type.ButtonClickExit = type.ButtonClickExit2 = type.ButtonClickExit3 = new AudioClip();
            TestScene.Obj("DialogCanvas", typeof(Animator));
            new GameObject("Hero");
            CameraInputListenerRoom listener = TestScene.Add<CameraInputListenerRoom>("Main Camera");
            listener.Pos = new[] { Vector3.zero };
            // One camera spot, at the origin with no rotation.
            listener.RotX = listener.RotY = new[] { 0f };
        }
    }

    [Fact]
    public void TheFallingCutsceneTalksTakesTheArrowSetsAndLoadsTheRoomWhereTheIntroTextTypes()
    {
        TestScene.Reset("MainMenu", BuildCutscene);
        // Registers the cutscene in Host.Scenes before loading it by name.
        Host.Scenes.Insert(2, "Cutscene");
        SceneManager.LoadScene("Cutscene");
        Host.Frame();
        Host.Frame();
        Animator fade = GameObject.Find("UI_Canvas").GetComponent<Animator>();
        Text dialog = GameObject.Find("DialogText").GetComponent<Text>();
        Animator hints = GameObject.Find("CutSceneHints").GetComponent<Animator>();
        Assert.False(fade.GetBool("FadeBlack"));

        // The head arrives and speaks the first line, then shows the first arrow set.
        Host.Run(6.5f);
        Assert.Equal("Hello there", dialog.text);
        Assert.True(GameObject.Find("FirstIconArrowUp").GetComponent<Image>().enabled);

        // A wrong arrow rewinds the set.
        TestScene.Tap("Up");
        // Up is right for the first icon, so the FirstIcon hint goes off.
        Assert.False(hints.GetBool("FirstIcon"));
        TestScene.Tap("Right");
        // Right is wrong where Down was wanted: the FirstIcon hint is back on and the failure
        // sound plays, so all three gestures are tapped again from the start.
        Assert.True(hints.GetBool("FirstIcon"));
        Assert.Same(SoundManager2D.Instance.FAILURE, SoundManager2D.Instance.Source.LastOneShot);

        foreach (string arrow in new[] { "Up", "Down", "Left" })
        {
            TestScene.Tap(arrow);
        }
        // 1.5 seconds bring in the second line and its set.
        Host.Run(1.5f);
        Assert.Equal("Go", dialog.text);
        Assert.True(GameObject.Find("ThirdIconArrowUp").GetComponent<Image>().enabled);

        foreach (string arrow in new[] { "Right", "Right", "Up" })
        {
            TestScene.Tap(arrow);
        }
        Host.Run(2f);
        Assert.True(fade.GetBool("FadeBlack"));
        // Ending the cutscene fades to black and drops the particles to y -15 before the room
        // loads.
        Assert.Equal(-15f, GameObject.Find("ParticlesToDrop").transform.position.y);
        Assert.True(TestScene.RunUntil(() => SceneManager.GetActiveScene().name == "Angry Greg's Room", 3f));
        // One more frame after the load, for the room's start-up code.
        Host.Frame();

        // The room clears the fade and the intro text types itself out, then hides.
        Assert.False(GameObject.Find("UI_Canvas").GetComponent<Animator>().GetBool("FadeBlack"));
        Text intro = GameObject.Find("Text").GetComponent<Text>();
        Assert.Equal("", intro.text);
        // Typing is given up to 2 seconds to finish and switch the text off.
        Assert.True(TestScene.RunUntil(() => GameObject.Find("Text").GetComponent<Animator>().GetBool("TextOff"), 2f));
        Assert.Equal("Room", intro.text);
        Assert.False(GameManager.Instance.NeedToTypeText);
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void TheSewersCutsceneHeadIdlesOnArrivalTalksAndLoadsTheSewers()
    {
        TestScene.Reset("MainMenu", BuildCutscene);
        Host.Scenes.Insert(2, "DumpsterCutScene");
        SceneManager.LoadScene("DumpsterCutScene");
        Host.Frame();
        Host.Frame();
        // Right after loading, the Igor animator is held still.
        Assert.True(GameObject.Find("IgorCutScene").GetComponent<Animator>().GetBool("dontMove"));

        // The head arrives and plays its idle clips before it talks.
        Host.Run(4f);
        Animator head = GameObject.Find("FleadWithAnimator").GetComponent<Animator>();
        // Within 4 seconds, the head arrives and its animator receives FlyingHead_Idle04 and then
        // FlyingHead_Idle, in that order.
        Assert.Equal(new[] { "FlyingHead_Idle04", "FlyingHead_Idle" }, head.Triggers);

        Host.Run(2f);
        Assert.Equal("Down here", GameObject.Find("DialogText").GetComponent<Text>().text);
        foreach (string arrow in new[] { "Left", "Left", "Down" })
        {
            TestScene.Tap(arrow);
        }
        Assert.True(TestScene.RunUntil(() => SceneManager.GetActiveScene().name == "Sewers", 4f));
        // The sewers cutscene leaves NeedToTypeText set for the next scene.
        Assert.True(GameManager.Instance.NeedToTypeText);
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void TheJumpHintShowsUntilSkipThenHandsControlBackToTheLevelCamera()
    {
        TestScene.Reset("Master Level 3", scene =>
        {
            TestScene.Managers();
            TestScene.Obj("UI_Canvas", typeof(Animator));
            new GameObject("HatchBottom");
            foreach (string hint in new[] { "CloseHint", "JumpHintBackground", "JumpHintBackground2", "JumpHint" })
            {
                // Every hint image starts hidden, so the test can see the hint camera show them.
                TestScene.Add<Image>(hint).enabled = false;
            }
            new GameObject("Hero").transform.rotation = Quaternion.Euler(0f, 90f, 0f);
            GameObject cam = TestScene.Obj("Main Camera", typeof(Camera), typeof(CameraInputListener));
            // The level camera's listener starts disabled while CameraJumpHint runs.
            cam.GetComponent<CameraInputListener>().enabled = false;
            cam.AddComponent<CameraJumpHint>();
        });
        Host.Run(1f);
        Assert.True(GameObject.Find("JumpHint").GetComponent<Image>().enabled);
        Assert.True(GameObject.Find("CloseHint").GetComponent<Image>().enabled);
        Assert.True(GameManager.Instance.CloseHintEnabled);
        Assert.Equal("Empty", MusicManager.Instance.Source.clip.name);
        // Within the first second, the hero is also turned from 90 degrees back to no rotation,
        // and the music clip becomes the one named Empty.
        Assert.True(Quaternion.Angle(GameObject.Find("Hero").transform.rotation, Quaternion.identity) < 1f);

        TestScene.Tap("Skip");
        GameObject camera = GameObject.Find("Main Camera");
        Assert.False(GameObject.Find("JumpHintBackground").GetComponent<Image>().enabled);
        Assert.False(GameObject.Find("CloseHint").GetComponent<Image>().enabled);
        Assert.False(GameManager.Instance.CloseHintEnabled);
        // Skip hands control back: the level camera's listener is enabled again and CameraJumpHint
        // is gone.
        Assert.True(camera.GetComponent<CameraInputListener>().enabled);
        Assert.Null(camera.GetComponent<CameraJumpHint>());
        Assert.Null(Host.LastException);
    }
}
