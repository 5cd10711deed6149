/*
 * Exercises the Esc menu through a shared builder that lays out UI_Panels, with an EscCanvas and
 * named default buttons, for both a level and the main menu, plus per-scene extras. The tests
 * drive it with Back taps and direct EscCanvas calls. They then read the panel animator's bools,
 * Time.timeScale, the listener's pause flag and the event system's selection, letting short runs
 * of frames pass where selection is applied later. Scene loads go through MenuSceneLoader, and the
 * builder runs again for each loaded scene, including MainMenu and the added Controls scene.
 */
using System;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The Esc menu pauses and resumes, opens options, controls and the escape plan, quits to the menu; the status panel.</summary>
public class PauseMenuTests
{
    /// <summary>
    /// Each menu button carries an Animator so selection can be checked through its recorded
    /// triggers.
    /// </summary>
    static GameObject Button(string name)
    {
        return TestScene.Obj(name, typeof(Animator));
    }

    /// <summary>A level's camera listener and its UI_Panels with the Esc menu, or the main menu's panels and status.</summary>
    static void Build(string scene)
    {
        // Shared part for both scenes that host the Esc menu; the Controls scene only gets its own
        // event system and Controls object.
        if (scene == "Master Level 1" || scene == "MainMenu")
        {
            // When MainMenu is loaded from a running level the managers already exist, and this
            // check keeps them from being created a second time.
            if (GameManager.Instance == null)
            {
                TestScene.Managers();
            }
            TestScene.Obj("EventSystem", typeof(EventSystem), typeof(StandaloneInputModule));
            TestScene.Add<MenuSceneLoader>("SceneLoaderForMenu");
            EscCanvas esc = TestScene.Obj("UI_Panels", typeof(Animator)).AddComponent<EscCanvas>();
            esc.EscReturnDefault = Button("Button_Return");
            esc.OptionsDefault = Button("Button_Resolution");
            esc.ControlsDefault = Button("Button_ControlsBack");
            esc.EscOptionsDefault = Button("Button_Options");
            esc.EscControlsDefault = Button("Button_Controls");
            esc.EscEscapeDefault = Button("Button_EscapePlan");
            esc.MainMenuControlsReturn = Button("Button_MainControls");
            esc.EscapePlanGO = Button("EscapePlanMap");
            esc.IconRight2 = TestScene.Add<Image>("IconRight2").gameObject;
            esc.currentLocationButton01 = Button("Location01");
            esc.currentLocationButtonRoom01 = Button("LocationRoom01");
        }
        if (scene == "Master Level 1")
        {
            TestScene.Obj("UI_Canvas", typeof(Animator));
            TestScene.Obj("HatchBottom");
            TestScene.Obj("Hero");
            TestScene.Obj("Main Camera", typeof(Camera), typeof(CameraInputListener)).tag = "MainCamera";
            Transform buttons = new GameObject("Buttons").transform;
            // The yes/no buttons sit under UI_EscMenu/Buttons; the escape plan test expects
            // Button_Menu_Yes to be hidden after Back.
            buttons.SetParent(new GameObject("UI_EscMenu").transform);
            foreach (string name in new[] { "Button_Menu_Yes", "Button_Menu_No", "Button_Quit_Yes", "Button_Quit_No" })
            {
                new GameObject(name).transform.SetParent(buttons);
            }
        }
        else if (scene == "MainMenu")
        {
            TestScene.Obj("status", typeof(Animator), typeof(StatusActivator));
            TestScene.Obj("EventSystemMainMenu", typeof(EventSystem), typeof(StandaloneInputModule));
        }
        else if (scene == "Controls")
        {
            TestScene.Obj("EventSystemControls", typeof(EventSystem), typeof(StandaloneInputModule));
            TestScene.Add<Controls>("Controls");
        }
    }

    /// <summary>
    /// Panel states are animator bools on UI_Panels, looked up fresh on each call.
    /// </summary>
    static Animator Panels()
    {
        return GameObject.Find("UI_Panels").GetComponent<Animator>();
    }

    [Fact]
    public void BackPausesTheOptionsHoldThePauseReturnResumesAndTheMenuCanBeQuit()
    {
        TestScene.Reset("Master Level 1", Build);
        CameraInputListener listener = Camera.main.GetComponent<CameraInputListener>();
        EscCanvas esc = GameObject.Find("UI_Panels").GetComponent<EscCanvas>();

        TestScene.Tap("Back");
        Assert.True(listener.pause);
        // Pausing sets the time scale to zero, and Return later must set it back to one.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Panels().GetBool("UI_EscMenu"));
        Assert.Same(esc.EscReturnDefault, EventSystem.current.currentSelectedGameObject);
        // The highlight shows up only after a short run of frames, hence the 0.2 second wait
        // before reading the triggers.
        Host.Run(0.2f);
        Assert.Contains("Highlighted", esc.EscReturnDefault.GetComponent<Animator>().Triggers);

        // Options: Back is ignored until the options are left, then the Esc menu comes back.
        esc.openOptions();
        Assert.False(Panels().GetBool("UI_EscMenu"));
        Assert.True(Panels().GetBool("UI_OptionsMenu"));
        Host.Run(0.2f);
        Assert.Same(esc.OptionsDefault, EventSystem.current.currentSelectedGameObject);
        TestScene.Tap("Back");
        Assert.True(listener.pause);
        Assert.Equal(0f, Time.timeScale);
        // Returning from options selects EscOptionsDefault, the button that opened them, not the
        // Return button.
        esc.returnToEscFromX();
        Assert.False(Panels().GetBool("UI_OptionsMenu"));
        Assert.True(Panels().GetBool("UI_EscMenu"));
        Host.Run(0.2f);
        Assert.Same(esc.EscOptionsDefault, EventSystem.current.currentSelectedGameObject);

        // Return resumes the game.
        esc.returnButton();
        Assert.False(listener.pause);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Panels().GetBool("UI_EscMenu"));

        TestScene.Tap("Back");
        // Quitting to the menu takes effect after a frame, when the active scene becomes MainMenu.
        GameObject.Find("SceneLoaderForMenu").GetComponent<MenuSceneLoader>().MainMenu();
        Host.Frame();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void TheEscapePlanShowsWhereTheHeroIsAndWhatWasReachedAndBackRestoresTheMusic()
    {
        TestScene.Reset("Master Level 1", Build);
        EscCanvas esc = GameObject.Find("UI_Panels").GetComponent<EscCanvas>();
        MusicManager.Instance.PlayMusic("Level1Theme");
        // With Level 1 marked complete, the map is expected to enable slots 00 and 02 but not 01.
        GameManager.Instance.Level1Complete = true;

        TestScene.Tap("Back");
        esc.openEscapePlan();
        Assert.True(GameManager.Instance.ESCAPE_PLANNER);
        // Opening the plan swaps the music to the EscapePlan track and grants ESCAPE_PLANNER.
        Assert.Equal("EscapePlan", MusicManager.Instance.Source.clip.name);
        Assert.True(Panels().GetBool("UI_EscapePlan"));
        Host.Run(0.2f);
        Animator map = esc.EscapePlanGO.GetComponent<Animator>();
        Assert.True(esc.IconRight2.GetComponent<Image>().enabled);
        Assert.True(map.GetBool("Enabled02") && map.GetBool("Enabled00"));
        Assert.False(map.GetBool("Enabled01"));
        Assert.Same(esc.currentLocationButton01, EventSystem.current.currentSelectedGameObject);
        // The current-location button must be both the event system's selection and the loader's
        // SelectedGameobject.
        Assert.Same(esc.currentLocationButton01, GameObject.Find("SceneLoaderForMenu").GetComponent<MenuSceneLoader>().SelectedGameobject);

        // Back from the map resumes the level with its own track and hides the menu's yes/no buttons.
        TestScene.Tap("Back");
        Assert.False(Camera.main.GetComponent<CameraInputListener>().pause);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Panels().GetBool("UI_EscapePlan"));
        Assert.Equal("Level1Theme", MusicManager.Instance.Source.clip.name);
        Assert.Null(GameObject.Find("Button_Menu_Yes"));
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void InTheMainMenuTheControlsHideTheStatusAndReturnShowsItAgain()
    {
        TestScene.Reset("MainMenu", Build);
        GameManager.Instance.ContinueButtonEnabled = true;
        EscCanvas esc = GameObject.Find("UI_Panels").GetComponent<EscCanvas>();
        Animator status = GameObject.Find("status").GetComponent<Animator>();
        Assert.True(status.GetBool("Activated"));

        // Opening controls deactivates the status at once, while returning brings it back only
        // after frames pass.
        esc.openControls();
        Assert.False(status.GetBool("Activated"));
        Assert.True(Panels().GetBool("UI_ControlsMenu"));
        Host.Run(0.2f);
        Assert.Same(esc.ControlsDefault, EventSystem.current.currentSelectedGameObject);

        esc.returnToEscFromX();
        Assert.True(Panels().GetBool("UI_MainMenu"));
        Host.Run(0.2f);
        Assert.True(status.GetBool("Activated"));
        Assert.Same(esc.MainMenuControlsReturn, EventSystem.current.currentSelectedGameObject);

        // The menu's Controls button adds the Controls scene and hands input over to it.
        GameObject.Find("SceneLoaderForMenu").GetComponent<MenuSceneLoader>().Controls();
        // Adding the scene completes over several frames. The loop runs frames with short sleeps
        // until Controls appears or three seconds of wall time pass, so a scene that never loads
        // fails the assertion instead of hanging.
        DateTime end = DateTime.Now.AddSeconds(3);
        while (GameObject.Find("Controls") == null && DateTime.Now < end)
        {
            Host.Frame();
            Thread.Sleep(5);
        }
        Host.Run(0.1f);
        Assert.NotNull(GameObject.Find("Controls"));
        // The main menu's event system is disabled so input goes to the Controls scene's own, and
        // the active scene stays MainMenu.
        Assert.False(GameObject.Find("EventSystemMainMenu").GetComponent<EventSystem>().enabled);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Null(Host.LastException);
    }
}
