/*
 * Drives the main menu through TestScene. OpenMenu resets into Calrivel, where Build creates the
 * persistent managers, then loads MainMenu, where Build adds the decorations, panels, event system
 * and scene loader. The tests check that the decorations are dropped unless DREAM_CHASER is set,
 * that the selection comes back, that levels and rooms load even while timeScale is 0, that the
 * save is wiped, and that the Back, Exit and Intro buttons work. RunReal exists because the menu
 * waits on DateTime.Now, so simulated frames alone never end that wait.
 */
using System;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The main menu's decorations, level and room buttons, wipe, exit, kept selection, Intro, ESCToQuit.</summary>
public class MainMenuTests
{
    /// <summary>The splash leaves the persistent managers; the menu holds what its scripts look up.</summary>
    static void Build(string scene)
    {
        if (scene == "Calrivel")
        {
            TestScene.Managers();
        }
        else if (scene == "MainMenu")
        {
            new GameObject("Phoenix_ani");
            new GameObject("StupidText");
            TestScene.Obj("UI_Panels", typeof(Animator));
            TestScene.Obj("Main Camera", typeof(Camera)).tag = "MainCamera";
            TestScene.Obj("EventSystemMainMenu", typeof(EventSystem), typeof(StandaloneInputModule))
                .GetComponent<EventSystem>().firstSelectedGameObject = new GameObject("Button_NewGame");
            TestScene.Obj("SceneLoaderForMenu", typeof(MenuSceneLoader), typeof(ESCToQuit));
            TestScene.Add<MainMenuManager>("MainMenuManager");
        }
        else if (scene == "Intro")
        {
            TestScene.Obj("Intro", typeof(Animator), typeof(Intro));
        }
    }

    static MenuSceneLoader OpenMenu(bool dreamChaser = false)
    {
        TestScene.Reset("Calrivel", Build);
        // A fresh clip lets the exit click be identified by reference in LastOneShot.
        SoundManager2D.Instance.ButtonClickExit = new AudioClip();
        GameManager.Instance.DREAM_CHASER = dreamChaser;
        SceneManager.LoadScene("MainMenu");
        // Two frames pass after the load before the loader is looked up.
        Host.Frame();
        Host.Frame();
        return GameObject.Find("SceneLoaderForMenu").GetComponent<MenuSceneLoader>();
    }

    /// <summary>Frames until <paramref name="done"/>, in wall-clock time: the menu waits on DateTime.Now.</summary>
    static bool RunReal(Func<bool> done, double seconds = 3)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        // Ends when the condition holds or the deadline passes. The 5 ms sleep lets real time
        // advance between frames, and the final done() call reports which of the two ended the
        // loop.
        while (!done() && DateTime.Now < end)
        {
            Host.Frame();
            Thread.Sleep(5);
        }
        return done();
    }

    [Fact]
    public void TheMenuDropsTheDecorationsKeepsTheSelectionAndALevelButtonLoadsTheLevel()
    {
        MenuSceneLoader loader = OpenMenu();
        Assert.Null(GameObject.Find("Phoenix_ani"));
        Assert.Null(GameObject.Find("StupidText"));

        // A click on empty space clears the selection; the next frame puts the first button back.
        EventSystem.current.SetSelectedGameObject(null);
        Host.Frame();
        Assert.Same(GameObject.Find("Button_NewGame"), EventSystem.current.currentSelectedGameObject);

        // Even with the game still frozen (quit to menu from the pause menu keeps timeScale 0).
        Time.timeScale = 0f;
        loader.LoadLevel1();
        Assert.True(GameObject.Find("UI_Panels").GetComponent<Animator>().GetBool("UI_LoadingScreen"));
        Assert.Same(SoundManager2D.Instance.ButtonClickExit, SoundManager2D.Instance.Source.LastOneShot);
        // Arrival must come within one simulated second even though timeScale started at 0, and
        // afterwards timeScale must be back at 1.
        Assert.True(TestScene.RunUntil(() => SceneManager.GetActiveScene().name == "Master Level 1", 1f));
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(GameObject.Find("TemporaryManager"));
        Assert.True(GameManager.Instance.NeedToTypeText);
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void ContinueLoadsIgorsRoomAndOnlyTheSewersButtonKeepsTheSewersSpawn()
    {
        MenuSceneLoader loader = OpenMenu();
        // Set before the press, so the next assertion shows that IgorsRoom clears the flag; the
        // Sewers press below must keep it.
        GameManager.Instance.ComingFromSewers = true;
        loader.IgorsRoom();
        Assert.True(TestScene.RunUntil(() => SceneManager.GetActiveScene().name == "Igor's Room", 1f));
        Assert.False(GameManager.Instance.ComingFromSewers);

        SceneManager.LoadScene("MainMenu");
        Host.Frame();
        Host.Frame();
        GameManager.Instance.ComingFromSewers = true;
        GameObject.Find("SceneLoaderForMenu").GetComponent<MenuSceneLoader>().Sewers();
        Assert.True(TestScene.RunUntil(() => SceneManager.GetActiveScene().name == "Sewers", 1f));
        Assert.True(GameManager.Instance.ComingFromSewers);
    }

    [Fact]
    public void WithDreamChaserTheDecorationsStayWipeClearsTheSaveBackAndExitQuits()
    {
        MenuSceneLoader loader = OpenMenu(true);
        Assert.NotNull(GameObject.Find("Phoenix_ani"));
        Assert.NotNull(GameObject.Find("StupidText"));

        GameManager.Instance.Level1Complete = true;
        // The save holds Level1Complete as true, so the LoadGame below shows that the wipe
        // replaced the saved data and not only the in-memory state.
        SaveAndLoad.SaveGame();
        loader.WipeSaveAndLoad();
        Assert.False(GameManager.Instance.Level1Complete);
        Assert.False(GameManager.Instance.DREAM_CHASER);
        GameManager.Instance.Level1Complete = true;
        SaveAndLoad.LoadGame();
        Assert.False(GameManager.Instance.Level1Complete);

        // Back (ESCToQuit) resumes: the menu left frozen by a closed map runs again.
        Time.timeScale = 0f;
        TestScene.Tap("Back");
        // The resume is awaited in real time through RunReal, not in simulated frames.
        Assert.True(RunReal(() => Time.timeScale == 1f));

        loader.Exit();
        Assert.True(TestScene.RunUntil(() => Host.Quit, 1f));
        // Exit must set Host.Quit while the active scene stays MainMenu.
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void IntroStartPlaysTheEndAnimationThenLoadsTheNextSceneAndQuitQuits()
    {
        TestScene.Reset("Calrivel", Build);
        // At index 0, Intro comes before Calrivel in the scene list, and Calrivel is the scene the
        // Start press is expected to reach.
        Host.Scenes.Insert(0, "Intro");
        Cursor.visible = true;
        SceneManager.LoadScene("Intro");
        Host.Frame();
        Host.Frame();
        Assert.False(Cursor.visible);

        TestScene.Tap("Start");
        Assert.Contains("GameStart", GameObject.Find("Intro").GetComponent<Animator>().Triggers);
        // Half a second after Start the end animation is still running and the scene is unchanged;
        // the switch must follow within the next second.
        Host.Run(0.5f);
        Assert.Equal("Intro", SceneManager.GetActiveScene().name);
        Assert.True(TestScene.RunUntil(() => SceneManager.GetActiveScene().name == "Calrivel", 1f));

        SceneManager.LoadScene("Intro");
        Host.Frame();
        Host.Frame();
        TestScene.Tap("Quit");
        // Quit is delayed: Host.Quit is still false right after the tap and must turn true within
        // 1.1 s.
        Assert.False(Host.Quit);
        Assert.True(TestScene.RunUntil(() => Host.Quit, 1.1f));
    }
}
