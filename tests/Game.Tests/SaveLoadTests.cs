/*
 * Checks the game's save round trip end to end. Flags set on the GameManager in one run are
 * written when a level's start object finishes, come back after a simulated quit and restart on
 * the same data folder, and are cleared by the main menu's wipe. Build supplies each scene's
 * objects by name, and Restart keeps only the data path across a host reset, so the splash scene
 * has to read the file. The last step plants a serialized object of another type and checks that
 * loading never ran its deserialization callback.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Progress is saved to StatusInsane.sf, read back at the next start, and a wipe restores the clean save.</summary>
public class SaveLoadTests
{
    /// <summary>
    /// Scene builder that Restart hands to the host; a name it does not match gets no objects.
    /// </summary>
    static void Build(string scene)
    {
        if (scene == "Calrivel")
        {
            TestScene.Managers();
            TestScene.Add<Calrivel>("Calrivel");
        }
        else if (scene == "Master Level 1")
        {
            TestScene.Add<PlayLevelStart>("PlayLevelStart").LevelMusic = "MasterLevel1";
        }
        else if (scene == "MainMenu")
        {
            TestScene.Add<EventSystem>("EventSystem").firstSelectedGameObject = new GameObject("Button_Continue");
            TestScene.Add<MenuSceneLoader>("MenuSceneLoader");
        }
    }

    /// <summary>Quits and starts the game again on the same save folder: the splash loads the save.</summary>
    static void Restart()
    {
        // Host.Reset is followed by restoring this path, so the restarted game looks in the same
        // folder and finds the file written before.
        string saved = Host.DataPath;
        Host.Reset();
        Host.DataPath = saved;
        Host.Scenes = TestScene.BuildList;
        Host.SceneBuilder = Build;
        SceneManager.LoadScene("Calrivel");
        // Two frames let the splash scene start and load the save before the caller reads
        // GameManager.Instance.
        Host.Frame();
        Host.Frame();
    }

    [Fact]
    public void ProgressSavedAtLevelStartIsLoadedAtTheNextStartAndAWipeClearsIt()
    {
        TestScene.Reset("Calrivel", Build);
        GameManager gm = GameManager.Instance;
        // A mix of flags and a count of 7 is set, so the restart shows that each kind is stored;
        // the later asserts on flags left unset show that nothing extra is turned on.
        gm.Level3Complete = true;
        gm.Art17Collected = true;
        gm.RN062Collected = true;
        gm.Hat05Found = true;
        gm.WearingHat05 = true;
        gm.level01found = true;
        gm.GalleryFound = true;
        gm.Item_KeyPickedUp = true;
        gm.FAILCount = 7;
        gm.EnableContinueButton();
        gm.COMP_DOG_WHISPERER();

        SceneManager.LoadScene("Master Level 1");
        Host.Frame();
        Assert.NotNull(GameObject.Find("PlayLevelStart"));
        // The start object removes itself within two simulated seconds, and the save file must
        // exist by then.
        Assert.True(TestScene.RunUntil(() => GameObject.Find("PlayLevelStart") == null, 2f));
        Assert.True(File.Exists(Path.Combine(Host.DataPath, "StatusInsane.sf")));

        Restart();
        gm = GameManager.Instance;
        Assert.True(gm.Level3Complete && gm.Art17Collected && gm.RN062Collected && gm.Hat05Found && gm.WearingHat05);
        Assert.True(gm.level01found && gm.GalleryFound && gm.Item_KeyPickedUp && gm.ContinueButtonEnabled && gm.DOG_WHISPERER);
        Assert.False(gm.Level1Complete || gm.Art01Collected || gm.Hat01Found || gm.SewersFound || gm.LOST);
        Assert.Equal(7, gm.FAILCount);

        SceneManager.LoadScene("MainMenu");
        Host.Frame();
        Host.Frame();
        // The wipe acts at once on the live manager still held in gm, before any restart.
        GameObject.Find("MenuSceneLoader").GetComponent<MenuSceneLoader>().WipeSaveAndLoad();
        Assert.False(gm.Level3Complete || gm.Art17Collected || gm.RN062Collected || gm.Hat05Found || gm.WearingHat05);
        Assert.False(gm.level01found || gm.GalleryFound || gm.Item_KeyPickedUp || gm.DOG_WHISPERER);
        Assert.Equal(0, gm.FAILCount);

        // This restart shows that the wipe also rewrote the file and did not just reset the values
        // in memory.
        Restart();
        Assert.False(GameManager.Instance.Level3Complete || GameManager.Instance.DOG_WHISPERER);
        Assert.Equal(0, GameManager.Instance.FAILCount);
        Assert.Null(Host.LastException);

        // A save file that names another type is refused before that type is made.
        using (FileStream file = File.Create(Path.Combine(Host.DataPath, "StatusInsane.sf")))
        {
            new BinaryFormatter().Serialize(file, new NotASave());
        }
        Restart();
        // Made is set only by the OnDeserialized callback, so false means loading never rebuilt
        // the object.
        Assert.False(NotASave.Made);
    }

    [System.Serializable]
    class NotASave
    {
        /// <summary>
        /// Static, so the test can read it with no instance in hand.
        /// </summary>
        public static bool Made;

        [OnDeserialized]
        void Done(StreamingContext context)
        {
            Made = true;
        }
    }
}
