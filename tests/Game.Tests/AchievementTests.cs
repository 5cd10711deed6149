/*
 * Runs the game's scenes in a test host to check achievement flags and the fail count end to end.
 * Build creates each named scene's objects when SceneManager loads it, and Restart clears the host
 * but keeps its data folder, so loading Calrivel again reads the earlier save. The first test
 * reaches Freedom with no fails and checks the flags before and after a save and restart. The
 * second causes one fail in Master Level 2, waits for the level to restart, then restarts the game
 * and checks that the count survived and that MASOCHIST is withheld.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The COMP_ calls set their flags once, fails are counted, and the save keeps both.</summary>
public class AchievementTests
{
    static void Build(string scene)
    {
        if (scene == "Calrivel")
        {
            TestScene.Managers();
            TestScene.Add<Calrivel>("Calrivel");
        }
        else if (scene == "Master Level 2")
        {
            TestScene.Add<PlayLevelStart>("PlayLevelStart").LevelMusic = "MasterLevel2";
            GameObject cam = TestScene.Obj("Main Camera", typeof(Camera));
            cam.tag = "MainCamera";
            TestScene.Obj("UI_Canvas", typeof(Animator));
            TestScene.Obj("BlackBox", typeof(Animator));
            TestScene.Obj("CloseHint", typeof(Image));
        }
    }

    /// <summary>Quits and starts the game again on the same save folder: the splash loads the save.</summary>
    static void Restart()
    {
        // DataPath is read before Host.Reset and written back after it, so the new run uses the
        // same save folder.
        string saved = Host.DataPath;
        Host.Reset();
        Host.DataPath = saved;
        Host.Scenes = TestScene.BuildList;
        Host.SceneBuilder = Build;
        SceneManager.LoadScene("Calrivel");
        Host.Frame();
        Host.Frame();
    }

    /// <summary>The Freedom scene's manager, as the scene holds it.</summary>
    static void ReachFreedom()
    {
        TestScene.Add<FreedomManager>("FreedomManager");
        Host.Frame();
    }

    [Fact]
    public void ReachingFreedomWithNoFailsAwardsItsAchievementsAndTheSaveKeepsThem()
    {
        TestScene.Reset("Calrivel", Build);
        ReachFreedom();
        GameManager gm = GameManager.Instance;
        Assert.True(gm.BASIC_FRIDAY && gm.IN_THE_YEAR_3000 && gm.MASOCHIST && gm.Level9Part2Complete);
        Assert.False(gm.LOST || gm.DREAM_CHASER);

        SaveAndLoad.SaveGame();
        Restart();
        gm = GameManager.Instance;
        Assert.True(gm.BASIC_FRIDAY && gm.IN_THE_YEAR_3000 && gm.MASOCHIST && gm.Level9Part2Complete);
        Assert.False(gm.LOST || gm.DREAM_CHASER);
    }

    [Fact]
    public void AFailCameraCountsAFailThatTheLevelRestartSavesAndThatWithholdsMasochist()
    {
        TestScene.Reset("Calrivel", Build);
        SceneManager.LoadScene("Master Level 2");
        Host.Frame();
        Host.Frame();
        Camera.main.gameObject.AddComponent<CameraFailMovementWallHit>();
        Host.Frame();
        Assert.Equal(1, GameManager.Instance.FAILCount);

        // In this test, 2.5 seconds is enough for the level to restart: PlayLevelStart exists
        // again, and the fresh camera has no CameraFailMovementWallHit.
        Host.Run(2.5f);
        Assert.NotNull(GameObject.Find("PlayLevelStart"));
        Assert.Null(Camera.main.GetComponent<CameraFailMovementWallHit>());
        Host.Run(1f);

        Restart();
        Assert.Equal(1, GameManager.Instance.FAILCount);
        ReachFreedom();
        Assert.True(GameManager.Instance.BASIC_FRIDAY);
        Assert.False(GameManager.Instance.MASOCHIST);
        Assert.Null(Host.LastException);
    }
}
