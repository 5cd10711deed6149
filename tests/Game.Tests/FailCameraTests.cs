/*
 * Checks that a rat reaching the hero swaps in a fail camera and that tapping Skip reloads the
 * same level. The fail camera is expected to count one fail, lower the music's pitch, play the rat
 * sound, and raise the close hint and the black box. After Skip, the pitch and the hint are
 * expected back to normal. TestScene.Reset calls Build on every load, including the reload Skip
 * causes, and the static builds counter records how many times it ran.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>A fail camera counts the fail, fades the music's pitch, and Skip restores it and restarts.</summary>
public class FailCameraTests
{
    /// <summary>
    /// Static, so it survives the reload inside the test; the test sets it to zero first because it
    /// also survives from one test to the next.
    /// </summary>
    static int builds;

    /// <summary>The camera with its listener, the fail UI, the hero and a rat beside him.</summary>
    static void Build(string scene)
    {
        builds++;
        // Managers are made only on the first build. After the Skip reload the same GameManager
        // and MusicManager carry over, which is why FAILCount still reads 1 afterwards.
        if (builds == 1)
        {
            TestScene.Managers();
        }
        GameObject cam = TestScene.Obj("Main Camera", typeof(Camera), typeof(CameraInputListener));
        cam.tag = "MainCamera";
        cam.GetComponent<CameraInputListener>().enabled = false;
        TestScene.Obj("UI_Canvas", typeof(Animator));
        TestScene.Obj("BlackBox", typeof(Animator));
        TestScene.Obj("CloseHint", typeof(Image));
        TestScene.Obj("Hero").transform.position = new Vector3(0, 0, 5);

        GameObject rat = new GameObject("Rat");
        TestScene.Obj("RatMesh", typeof(Animation)).transform.SetParent(rat.transform, false);
        RatController controller = rat.AddComponent<RatController>();
        controller.Idle = new AnimationClip();
        controller.Source = rat.AddComponent<AudioSource>();
    }

    [Fact]
    public void RatFailCountsTheFailFadesThePitchAndSkipRestarts()
    {
        builds = 0;
        TestScene.Reset("Master Level 8", Build);
        SoundManager.Instance.RatEat = new AudioClip();
        AudioSource music = MusicManager.Instance.GetComponent<AudioSource>();
        Assert.Null(Camera.main.GetComponent<CameraFailMovementRat>());

        // The shrink ray renames the hero; the rat eats him when he comes near.
        GameObject hero = GameObject.Find("Hero");
        hero.name = "shrinkedHero";
        // Moving from z 5 to z 1 brings the hero next to the rat, which was created at the origin.
        hero.transform.position = new Vector3(0, 0, 1);
        Assert.True(TestScene.RunUntil(() => Camera.main.GetComponent<CameraFailMovementRat>() != null, 1f));
        // One more frame after the fail component appears, before its effects are checked.
        Host.Frame();
        Assert.Equal(1, GameManager.Instance.FAILCount);
        Assert.True(music.pitch < 1f);
        Assert.Same(SoundManager.Instance.RatEat, SoundManager.Instance.Source.LastOneShot);
        Assert.True(GameManager.Instance.CloseHintEnabled);
        Assert.True(GameObject.Find("BlackBox").GetComponent<Animator>().GetBool("CameraBoxOn"));

        TestScene.Tap("Skip");
        // A second Build call shows that Skip reloaded the scene rather than only removing the
        // camera component.
        Assert.Equal(2, builds);
        Assert.Equal("Master Level 8", SceneManager.GetActiveScene().name);
        Assert.Equal(1f, music.pitch);
        Assert.False(GameManager.Instance.CloseHintEnabled);
        Assert.Equal(1, GameManager.Instance.FAILCount);
        Assert.Null(Camera.main.GetComponent<CameraFailMovementRat>());
        Assert.Null(Host.LastException);
    }
}
