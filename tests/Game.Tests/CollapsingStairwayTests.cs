/*
 * Drives the hero across three trigger boxes on the old-section stairway. It follows the collapse
 * through slow motion, the fall and the load of the dumpster cutscene, and also checks a skip
 * during the slow motion. OldSection builds either the stairway level or, for DumpsterCutScene,
 * only a hero that drops in. ClimbTo puts the hero at a z and runs a frame so the trigger there
 * fires. A separate builder, LadderFall, sets up the ladder-fall intro, whose story text advances
 * on taps.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The stairway collapses under the hero, who falls into the dumpster scene; the ladder fall scenes load theirs.</summary>
public class CollapsingStairwayTests
{
    static void OldSection(string scene)
    {
        if (scene == "DumpsterCutScene")
        {
            // The dumpster hero starts 30 above its landing spot; the first test expects it to
            // settle at (-1, 1.65, -1).
            TestScene.Add<HeroDropDumpster>("Hero").transform.position = new Vector3(-1f, 30f, -1f);
            return;
        }
        TestScene.Managers();
        SoundManager2D.Instance.StairwayCollapse = new AudioClip();
        TestScene.Add<Animator>("UI_Canvas");
        new GameObject("HatchBottom");
        GameObject hero = TestScene.Obj("Hero", typeof(BoxCollider), typeof(AudioSource), typeof(ParticleEmitter), typeof(HeroMeshRotator));
        hero.AddComponent<HeroFog>().Source = hero.GetComponent<AudioSource>();
        HeroAnimationController animation = hero.AddComponent<HeroAnimationController>();
        animation.Bed = animation.Walk = new AnimationClip();
        TestScene.Add<Animation>("HeroMesh").transform.SetParent(hero.transform);
        GameObject cam = TestScene.Obj("Main Camera", typeof(Camera), typeof(CameraInputListener));
        cam.tag = "MainCamera";

        new GameObject("OldSectionStairwayLongToBeBroken");
        GameObject broken = new GameObject("OldSectionBrokenStairwayLong");
        Rigidbody piece = TestScene.Add<Rigidbody>("Piece");
        // The piece starts kinematic and gravity-free, so the test can see the collapse turn
        // physics on for it.
        piece.isKinematic = true;
        piece.useGravity = false;
        piece.transform.SetParent(broken.transform);
        // Triggers at z 2, 4 and 6 are the collapse, the slow motion and the fall, reached in that
        // order by ClimbTo.
        TestScene.Obj("Collapse", typeof(BoxCollider), typeof(CollapseStairway)).transform.position = new Vector3(0f, 0f, 2f);
        TestScene.Obj("SlowMo", typeof(BoxCollider), typeof(CollapseStairwaySlowMo)).transform.position = new Vector3(0f, 0f, 4f);
        TestScene.Obj("CollapseStairway2", typeof(BoxCollider), typeof(CollapseStairway2)).transform.position = new Vector3(0f, 0f, 6f);
    }

    /// <summary>The hero is on the stairs, as the camera listener puts him there, and the stairs carry him to z.</summary>
    static GameObject ClimbTo(float z)
    {
        GameObject hero = GameObject.Find("Hero");
        // The stair movement is added once and kept, so later calls only move the hero.
        if (hero.GetComponent<HeroStairwayMovement>() == null)
        {
            hero.AddComponent<HeroStairwayMovement>();
        }
        hero.transform.position = new Vector3(0f, 0f, z);
        Host.Frame();
        return hero;
    }

    [Fact]
    public void TheStairwayCollapsesAndTheHeroFallsIntoTheDumpster()
    {
        TestScene.Reset("Master Level 4", OldSection);
        // Set so the test can see the fall into the dumpster clear it.
        GameManager.Instance.CheckpointIsChecked = true;
        GameObject hero = ClimbTo(2f);
        Assert.Null(GameObject.Find("OldSectionStairwayLongToBeBroken"));
        // The intact stairway is gone and the broken one is moved to its spot.
        Assert.Equal(new Vector3(-17f, 12f, 8.5f), GameObject.Find("OldSectionBrokenStairwayLong").transform.localPosition);
        Rigidbody piece = GameObject.Find("Piece").GetComponent<Rigidbody>();
        Assert.True(piece.useGravity && !piece.isKinematic);
        Assert.Same(SoundManager2D.Instance.StairwayCollapse, SoundManager2D.Instance.Source.LastOneShot);

        ClimbTo(4f);
        // Slow motion halves the time scale and hands the camera from its input listener to the
        // collapse mover.
        Assert.Equal(0.5f, Time.timeScale);
        Assert.False(Camera.main.GetComponent<CameraInputListener>().enabled);
        Assert.NotNull(Camera.main.GetComponent<CameraStairWayCollapseMover>());
        Host.Run(0.2f);
        // After 0.2 seconds, the music pitch has started to drop.
        Assert.True(MusicManager.Instance.Source.pitch < 1f);

        ClimbTo(6f);
        // The third trigger ends slow motion, takes the hero off the stairs and stops his
        // particles.
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(hero.GetComponent<HeroStairwayMovement>());
        Assert.False(hero.GetComponent<HeroMeshRotator>().IsOnStairs);
        Assert.Equal(0f, hero.GetComponent<ParticleEmitter>().maxEmission);
        Host.Run(1.4f);
        // The hero still stands at y 0 after 1.4 seconds and is below -5 half a second later, so
        // the drop starts in between.
        Assert.Equal(0f, hero.transform.position.y);
        Host.Run(0.5f);
        Assert.True(hero.transform.position.y < -5f);
        Host.Run(0.6f);
        // After 0.6 seconds more, the screen fades to black before the scene change.
        Assert.True(GameObject.Find("UI_Canvas").GetComponent<Animator>().GetBool("FadeBlack"));

        Assert.True(TestScene.RunUntil(() => SceneManager.GetActiveScene().name == "DumpsterCutScene", 1f));
        Assert.False(GameManager.Instance.CheckpointIsChecked);
        Assert.True(TestScene.RunUntil(() => GameObject.Find("Hero").transform.position == new Vector3(-1f, 1.65f, -1f), 1f));
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void SkipDuringTheSlowMotionGoesStraightToTheDumpster()
    {
        TestScene.Reset("Master Level 4", OldSection);
        TestScene.Tap("Skip");
        // A skip before the slow motion leaves the level running.
        Assert.Equal("Master Level 4", SceneManager.GetActiveScene().name);
        ClimbTo(4f);
        TestScene.Tap("Skip");
        // A skip during slow motion loads the dumpster scene at once and puts time back to normal
        // speed.
        Assert.Equal("DumpsterCutScene", SceneManager.GetActiveScene().name);
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Host.LastException);
    }

    static void LadderFall(string scene)
    {
        if (scene != "LadderFallIntro")
        {
            return;
        }
        new GameObject("HeroMeshh");
        new GameObject("Spotlight");
        for (int i = 10; i <= 23; i++)
        {
            // Fourteen texts, Text (10) to Text (23), with only the first shown at the start.
            TestScene.Add<Text>("Text (" + i + ")").enabled = i == 10;
        }
        GameObject background = TestScene.Obj("Background", typeof(AudioSource));
        IntroLadderrFall fall = background.AddComponent<IntroLadderrFall>();
        fall.Source = background.GetComponent<AudioSource>();
        fall.IgorLadderFall = new AudioClip();
        background.AddComponent<LadderFall>();
    }

    [Fact]
    public void TheLadderFallTellsItsStoryAndLoadsTheNextScene()
    {
        TestScene.Reset("MainMenu", LadderFall);
        Host.Scenes.Insert(2, "LadderFallIntro");
        SceneManager.LoadScene("LadderFallIntro");
        Host.Frame();
        for (int i = 0; i < 7; i++)
        {
            TestScene.Tap("Up");
        }
        // Seven taps move the shown text from Text (10) to Text (17), one per tap.
        Assert.True(GameObject.Find("Text (17)").GetComponent<Text>().enabled);
        Assert.False(GameObject.Find("Text (10)").GetComponent<Text>().enabled);
        for (int i = 0; i < 5; i++)
        {
            TestScene.Tap("Up");
        }
        // Five more taps run the story out and load Master Level 1.
        Assert.Equal("Master Level 1", SceneManager.GetActiveScene().name);

        SceneManager.LoadScene("LadderFallIntro");
        Host.Frame();
        // Calling ChangeScene directly must land on whichever scene is first in Host.Scenes.
        GameObject.Find("Background").GetComponent<LadderFall>().ChangeScene();
        Host.Frame();
        Assert.Equal(Host.Scenes[0], SceneManager.GetActiveScene().name);
        Assert.Null(Host.LastException);
    }
}
