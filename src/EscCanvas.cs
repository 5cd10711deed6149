/*
 * DRIVES THE PAUSE AND MENU CANVAS: OPENING THE ESCAPE PLAN, CONTROLS, OPTIONS AND CREDITS PANELS,
 * GOING BACK FROM THEM, AND RESUMING PLAY. EACH OPEN OR RETURN METHOD SETS BOOLS ON THE ANIMATOR
 * OF THE UI_PANELS OBJECT, THEN STARTS A COROUTINE. THAT COROUTINE POLLS IN UNSCALED TIME UNTIL
 * THE NEW PANEL'S BUTTON IS ACTIVE, SELECTS IT IN THE EVENT SYSTEM, AND STORES IN EscDefault THE
 * BUTTON TO SELECT WHEN GOING BACK. TriggerAnimation ENDS EACH SUCH COROUTINE BY HIGHLIGHTING THE
 * SELECTION AND REOPENING THE SHARED CLICK LOCK ButtonEnabledAfterClickings. openControls,
 * openOptions, openCredits AND returnToEscFromX CLOSE THAT LOCK, SO A SECOND CLICK DURING A
 * TRANSITION DOES NOTHING. THE STATIC SongBeforeMap CARRIES THE MUSIC CLIP NAME FROM OPENING THE
 * ESCAPE PLAN TO LEAVING IT.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// APART FROM EscDefault, NOTHING HERE ASSIGNS THE PUBLIC GAMEOBJECT FIELDS, SO THEY MUST BE FILLED
/// FROM OUTSIDE THIS CODE. EVERY METHOD BELOW ASSUMES Start HAS ALREADY FOUND panels.
/// </summary>
public class EscCanvas : MonoBehaviour {

	// USED BUTTONS
	public GameObject EscapeDefault, 
	ControlsDefault, 
	OptionsDefault, 
	CreditsDefault;

	// USED COMPONENTS
	private GameObject ButtonReturn, 
	bdefault, 
	panels,
	MainMenuDefault;

	// USED COMPONENTS FOR ESCAPE PLAN
	public GameObject EscapePlanGO,

	// ESC MENU
	EscDefault,
	EscReturnDefault,
	EscEscapeDefault,
	EscControlsDefault,
	EscOptionsDefault,

	// MAIN MENU
	MainMenuEPReturn,
	MainMenuOptionsReturn,
	MainMenuControlsReturn,
	MainMenuCreditsReturn,
	MainMenuFirstTimeOptionsReturn,
	MainMenuFirstTimeControlsReturn,
	MainMenuFirstTimeCreditsReturn,

	// ESCAPE PLAN BUTTONS
	currentLocationButton01,
	currentLocationButton02,
	currentLocationButton03,
	currentLocationButton04,
	currentLocationButton05,
	currentLocationButton06,
	currentLocationButton07,
	currentLocationButton08,
	currentLocationButton09,
	currentLocationButton09part2,
	currentLocationButtonGraveyard,
	currentLocationButtonSewers,
	currentLocationButtonDungeon,
	currentLocationButtonGallery,
	currentLocationButtonRoom01,
	currentLocationButtonRoom02,
	currentLocationButtonRoom03,
	currentLocationButtonRoom04;

	// ESCAPE PLAN ICONS
	public GameObject IconDownP,
	IconRight9,
	IconRight8,
	IconRight7,
	IconRightD,
	IconUpG,
	IconRight6,
	IconUpS,
	IconDownS,
	IconRight5,
	IconRight4,
	IconDownA,
	IconRight3,
	IconUpGa,
	IconRight2,
	IconUp1,
	IconRight10;

	// DISABLES THE ESC KEY TO OPEN THE MENU
	public bool escDisabled;

	// SAVE CLIP INFO
    public static string SongBeforeMap;

	/// <summary>
	/// FINDS THE PANELS OBJECT ONCE BY NAME. EVERY PANEL SWITCH BELOW GOES THROUGH ITS ANIMATOR, SO
	/// IN A SCENE WITHOUT AN ACTIVE UI_Panels OBJECT, panels STAYS NULL AND THOSE CALLS THROW.
	/// </summary>
	void Start()
	{
		// INIT PANELS
		panels = GameObject.Find("UI_Panels");
		// OPENS THE CLICK LOCK SO THE FIRST MENU PRESS IS ACCEPTED. AFTER THIS, ONLY THE END OF
		// TriggerAnimation SETS IT BACK TO TRUE.
		ButtonEnabledAfterClickings = true;
	}

	// RETURN BUTTON TO CONTINUE GAME
	public void returnButton()
	{
		// ENABLE CAMERA POINT OF INTEREST
		// DRESSING ROOM
		if(SceneManager.GetActiveScene().name == "DressingRoom")
		{
			// THE DRESSING ROOM IS MATCHED BY SCENE NAME BEFORE ANY COMPONENT CHECK, SO THE
			// LISTENER CHECKS BELOW ARE SKIPPED THERE. IT ALSO CALLS SelectedButton ON HatManager.
			Camera.main.GetComponent<CameraInputListenerIgorsRoom>().pause = false;
			GameObject.Find("HatManager").GetComponent<HatManager>().SelectedButton();
		}
		// GENERAL LEVELS
		else if(Camera.main.GetComponent<CameraInputListener>() != null)
		{
			// OTHER SCENES ARE MATCHED BY WHICH LISTENER COMPONENT IS ON THE MAIN CAMERA. THE
			// CHECKS RUN IN THIS ORDER, AND ONLY THE FIRST ONE FOUND IS UNPAUSED.
			Camera.main.GetComponent<CameraInputListener>().pause = false;
		}
		// FREE AREA
		else if(Camera.main.GetComponent<CameraInputListenerFree>() != null)
		{
			Camera.main.GetComponent<CameraInputListenerFree>().pause = false;
		}
		// PRISON 8
		else if(Camera.main.GetComponent<CameraInputListenerRoom>() != null)
		{
			Camera.main.GetComponent<CameraInputListenerRoom>().pause = false;
		}
		// IGORS ROOM
		else if(Camera.main.GetComponent<CameraInputListenerIgorsRoom>() != null)
		{
			Camera.main.GetComponent<CameraInputListenerIgorsRoom>().pause = false;
		}
		else if(Camera.main.GetComponent<CameraFocusSpaceShip>() != null)
		{
			// THE SPACESHIP CAMERA ALSO GETS CallEnableGotIt AFTER UNPAUSING. IF NO LISTENER
			// MATCHES, NOTHING IS UNPAUSED BUT THE MENU STILL CLOSES BELOW.
			Camera.main.GetComponent<CameraFocusSpaceShip>().pause = false;
			Camera.main.GetComponent<CameraFocusSpaceShip>().CallEnableGotIt();
		}

		// PLAY MUSIC THAT WAS PLAYING BEFORE WHEN IN ROOMS
		// SCYTHE
		if (Application.loadedLevelName == "Scythe Greg's Room")
			GameObject.Find("Layer1").GetComponent<ScytheRoomManager>().PlayGramophone();

		// ANGRY
		else if (Application.loadedLevelName == "Angry Greg's Room")
			GameObject.Find("GM").GetComponent<AngryGregManager>().PlaySounds();
		
		// PARANOID
		else if (Application.loadedLevelName == "Paranoid Greg's Room")
			GameObject.Find("Layer1").GetComponent<ParanoidManager>().PlayElectricSounds();

		// GALLERY
		else if(Application.loadedLevelName == "Gallery")
		{
			// THE PROBE SOUND IS ONLY RESTORED WHILE THE LIGHTS ANIMATOR'S LOBBY BOOL IS TRUE. ITS
			// VOLUME IS 0.15 TIMES THE MASTER SFX VOLUME, SO A MASTER OF 0.8 GIVES 0.12. THE
			// DEVICE SOUND CONTINUES EITHER WAY.
			if(GameObject.Find("Lights").GetComponent<Animator>().GetBool("Lobby"))
				GameObject.Find("ProbelSound").GetComponent<AudioSource>().volume = 0.15f*GameManager.Instance.MASTERSFXVolume;
			GameObject.Find("masterdevice_ani").GetComponent<MasterDeviceSound>().ContinueDeviceSound();
		}

		// IGORS ROOM
		else if (Application.loadedLevelName  == "Igor's Room")
		{
			// 0.25 TIMES THE MASTER SFX VOLUME, SO 1.0 GIVES 0.25. PLAY STARTS THE VINYL AGAIN
			// AFTER openEscapePlanIgorsRoom PAUSED IT.
			GameObject.Find("VinylSound").GetComponent<AudioSource>().volume = 0.25f*GameManager.Instance.MASTERSFXVolume;
			GameObject.Find("VinylSound").GetComponent<AudioSource>().Play();
		}

		// ROOM 1 ELECTRICITY
		else if(Application.loadedLevelName  == "Master Level 3" && GameObject.Find("ElectricSwitches").GetComponent<ElectricSwitches>().LightsOn)
		{
			// BECAUSE && SHORT-CIRCUITS, ElectricSwitches IS ONLY LOOKED UP IN MASTER LEVEL 3.
			// WITH ITS LIGHTS OFF, THE ELECTRIC BOX IS NOT PLAYED AGAIN HERE.
			GameObject.Find("ModernSectionElectricBox").GetComponent<AudioSource>().volume = 0.5f*GameManager.Instance.MASTERSFXVolume;
			GameObject.Find("ModernSectionElectricBox").GetComponent<AudioSource>().Play();
		}
		// FREEDOM ENVIRONMENT SOUND
		else if(Application.loadedLevelName == "Master Level 9 part 2")
			Camera.main.GetComponent<RandomInputListener>().PlaySpaceship();
		
		// END PAUSE
        Time.timeScale = 1;

		// DISABLE PANELS - BOTH ESC AND MAIN MENU
		panels.GetComponent<Animator>().SetBool("UI_EscMenu", false);
		// TIMESCALE WAS SET BACK TO 1 JUST ABOVE. ALL FOUR IN-GAME PANEL BOOLS ARE CLEARED,
		// WHICHEVER ONE WAS OPEN. UI_MainMenu, UI_Credits, Info_EP AND THE CLICK LOCK ARE NOT
		// TOUCHED HERE.
		panels.GetComponent<Animator>().SetBool("UI_OptionsMenu", false);
		panels.GetComponent<Animator>().SetBool("UI_ControlsMenu", false);
		panels.GetComponent<Animator>().SetBool("UI_EscapePlan", false);
	}

	// DIRECT BUTTONS TO OPEN EQUIVALET MENUS
	// ESCAPE PLAN
	public void openEscapePlan()
	{
		// UNLIKE THE OTHER OPEN METHODS, THIS ONE NEITHER CHECKS NOR CLOSES THE CLICK LOCK.
		// COMP_ESCAPE_PLANNER IS ONLY CALLED WHILE ESCAPE_PLANNER IS FALSE.
		if(!GameManager.Instance.ESCAPE_PLANNER)
			GameManager.Instance.COMP_ESCAPE_PLANNER();

		// SET DEFAULT BUTTON FROM WHERE THE MENU WAS OPENED
		// DISABLE BOTH CANVAS - ESC AND MAIN MENU
		if(SceneManager.GetActiveScene().name == "MainMenu")
		{
			// ON THE MAIN MENU THE STATUS OBJECT IS ALSO DEACTIVATED. MainMenuIsNewMenu OR
			// MainMenuStartIsNewMenu REACTIVATES IT ON THE WAY BACK.
			panels.GetComponent<Animator>().SetBool("UI_MainMenu", false);
			GameObject.Find("status").GetComponent<StatusActivator>().DeactivateSTATUS();
		}else
		{
			panels.GetComponent<Animator>().SetBool("UI_EscMenu", false);
		}
		// SAVE INFO ON WHERE THIS SCENE WAS CALLED
		if(MusicManager.Instance.Source.clip!=null)
		{
            // THE CURRENT CLIP NAME IS SAVED BEFORE PlayMusic IS CALLED BELOW, SO THAT
            // returnToEscFromX CAN HAND IT BACK TO PlayMusic WHEN THE PLAN IS CLOSED.
            SongBeforeMap = MusicManager.Instance.Source.clip.name;
			Debug.Log(SongBeforeMap);
		}else
		{
            // WITH NO CLIP PLAYING, NULL IS STORED AND LATER PASSED UNCHANGED TO PlayMusic.
            SongBeforeMap=null;
		}

		MusicManager.Instance.PlayMusic("EscapePlan");
		panels.GetComponent<Animator>().SetBool("UI_EscapePlan", true);
		// THE PANEL BOOL IS SET BEFORE THE COROUTINE STARTS, BECAUSE escapePlan WAITS FOR
		// EscapePlanGO TO BECOME ACTIVE.
		StartCoroutine(escapePlan());
	}
	/// <summary>
	/// FOLLOWS THE STEPS OF openEscapePlan, BUT ALSO STOPS TIME, PAUSES THE VINYL AND DESTROYS THE
	/// CLOCK OBJECT, AND IT DOES NOT DEACTIVATE STATUS. ITS COROUTINE ALWAYS USES THE IGOR'S ROOM
	/// LOCATION AND HIDES THE RETURN BUTTON.
	/// </summary>
	public void openEscapePlanIgorsRoom()
	{

		if(!GameManager.Instance.ESCAPE_PLANNER)
			GameManager.Instance.COMP_ESCAPE_PLANNER();

		// PAUSE
        Time.timeScale = 0;

		if(SceneManager.GetActiveScene().name == "MainMenu")
		{
			panels.GetComponent<Animator>().SetBool("UI_MainMenu", false);
		}else
		{
			panels.GetComponent<Animator>().SetBool("UI_EscMenu", false);
		}
		if(MusicManager.Instance.Source.clip!=null)
		{
            SongBeforeMap = MusicManager.Instance.Source.clip.name;
			Debug.Log(SongBeforeMap);
		}else
		{
            SongBeforeMap=null;
		}

		// STOP VINYL SOUND
		MusicManager.Instance.PlayMusic("EscapePlan");
		// PAUSE KEEPS THE VINYL'S PLAYBACK POSITION. THE IGOR'S ROOM BRANCH OF returnButton PLAYS
		// IT AGAIN.
		GameObject.Find("VinylSound").GetComponent<AudioSource>().Pause();


		// GAMEOBJECT.FIND ONLY SEES ACTIVE OBJECTS, AND .gameObject IS READ FROM ITS RESULT, SO AN
		// ACTIVE OBJECT NAMED CLOCK MUST EXIST WHEN THIS RUNS.
		GameObject.Destroy(GameObject.Find("Clock").gameObject);


		panels.GetComponent<Animator>().SetBool("UI_EscapePlan", true);
		StartCoroutine(escapePlanIgorsRoom());
	}

	// SELECT CORRECT BUTTON IN EACH MENU
	// ESCAPE PLAN SELECTION
	IEnumerator escapePlan()
	{
		// WAIT UNTIL THE OBJECT IS ACTIVE, BETTER METHOD THAN WAIT.FOR.SECONDS, THAT MIGHT NOT BE LONGTERM ENOUGH
		while(!EscapePlanGO.active)
		{
			// WAITFORSECONDSREALTIME USES UNSCALED TIME, SO THIS POLL KEEPS RUNNING WHILE
			// TIMESCALE IS 0. A SCALED WAIT WOULD NEVER FINISH DURING THE PAUSE.
			yield return new WaitForSecondsRealtime(0.01f);
		}
		// PARANOID
		if(GameManager.Instance.ParanoidRoomFound)
		{
			// EACH PROGRESS FLAG IS CHECKED ON ITS OWN, SO THEIR ORDER DOES NOT MATTER. A TRUE
			// FLAG SHOWS ITS ICON AND SETS A NUMBERED ENABLED BOOL ON THE PLAN'S ANIMATOR. NOTHING
			// IN THIS CLASS TURNS THESE BACK OFF.
			IconDownP.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled16", true);
		}
		// LEVEL 8
		if(GameManager.Instance.Level8Complete)
		{
			IconRight9.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled15", true);
		}
		// LEVEL 7
		if(GameManager.Instance.Level7Complete)
		{
			IconRight8.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled14", true);
		}
		// LEVEL 6
		if(GameManager.Instance.Level6Complete)
		{
			IconRight7.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled13", true);
		}
		// DUNGEON
		if(GameManager.Instance.DungeonFound)
		{
			IconRightD.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled12", true);
		}
		// GRAVEYARD
		if(GameManager.Instance.GraveyardFound)
		{
			IconUpG.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled11", true);
		}
		// LEVEL 5
		if(GameManager.Instance.Level5Complete)
		{
			IconRight6.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled10", true);
		}
		// SCYTHE
		if(GameManager.Instance.ScytheRoomFound)
		{
			IconUpS.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled09", true);
		}
		// SEWERS
		if(GameManager.Instance.SewersFound)
		{
			IconDownS.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled08", true);
		}
		// LEVEL 4
		if (GameManager.Instance.Level4Complete)
		{
			IconRight5.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled07", true);
		}
		// LEVEL 3
		if (GameManager.Instance.Level3Complete)
		{
			IconRight4.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled06", true);
		}
		// ANGRY
		if(GameManager.Instance.AngryRoomFound)
		{
			IconDownA.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled05", true);
		}
		// LEVEL 2
		if(GameManager.Instance.Level2Complete)
		{
			IconRight3.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled04", true);
		}
		// GALLERY
		if(GameManager.Instance.GalleryFound)
		{
			IconUpGa.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled03", true);
		}
		// LEVEL 1
		if(GameManager.Instance.Level1Complete)
		{
			IconRight2.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled02", true);
		}
		// IGORS ROOM
		if(GameManager.Instance.level01found)
		{
			IconUp1.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled01", true);
		}
		// FREEDOM LEVEL
		if(GameManager.Instance.Level9Complete)
		{
			IconRight10.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled18", true);
		}

		// ALTAYYS PLAY VINYL BUTTOSN
		EscapePlanGO.GetComponent<Animator>().SetBool("Enabled00", true);

		// ROOM01 IS THE FALLBACK WHEN THE SCENE MATCHES NONE OF THE NAMES BELOW, FOR EXAMPLE
		// MainMenu.
		bdefault = currentLocationButtonRoom01;
		// CHECK IF IN A LEVEL OR IN A ROOM AND SET THE APPROPIATE LOCATION INICATOR
		if(SceneManager.GetActiveScene().name == "Master Level 1")
		{
			bdefault = currentLocationButton01;
		}else if(SceneManager.GetActiveScene().name == "Master Level 2")
		{
			bdefault = currentLocationButton02;
		}else if(SceneManager.GetActiveScene().name == "Master Level 3")
		{
			bdefault = currentLocationButton03;
		}else if(SceneManager.GetActiveScene().name == "Master Level 4")
		{
			bdefault = currentLocationButton04;
		}else if(SceneManager.GetActiveScene().name == "Master Level 5")
		{
			bdefault = currentLocationButton05;
		}else if(SceneManager.GetActiveScene().name == "Master Level 6")
		{
			bdefault = currentLocationButton06;
		}else if(SceneManager.GetActiveScene().name == "Master Level 7")
		{
			bdefault = currentLocationButton07;
		}else if(SceneManager.GetActiveScene().name == "Master Level 8")
		{
			bdefault = currentLocationButton08;
		}else if(SceneManager.GetActiveScene().name == "Master Level 9")
		{
			bdefault = currentLocationButton09;
		}else if((SceneManager.GetActiveScene().name == "Freedom")||(SceneManager.GetActiveScene().name == "Master Level 9 part 2"))
		{
			// TWO SCENE NAMES SHARE THIS ONE LOCATION BUTTON.
			bdefault = currentLocationButton09part2;
		}else if(SceneManager.GetActiveScene().name == "Dungeon")
		{
			bdefault = currentLocationButtonDungeon;
		}else if(SceneManager.GetActiveScene().name == "Graveyard")
		{
			bdefault = currentLocationButtonGraveyard;
		}else if(SceneManager.GetActiveScene().name == "Sewers")
		{
			bdefault = currentLocationButtonSewers;
		}else if(SceneManager.GetActiveScene().name == "Gallery")
		{
			bdefault = currentLocationButtonGallery;
		}else if(SceneManager.GetActiveScene().name == "Igor's Room")
		{
			bdefault = currentLocationButtonRoom01;
		}else if(SceneManager.GetActiveScene().name == "Angry Greg's Room")
		{
			bdefault = currentLocationButtonRoom02;
		}else if(SceneManager.GetActiveScene().name == "Scythe Greg's Room")
		{
			bdefault = currentLocationButtonRoom03;
		}else if(SceneManager.GetActiveScene().name == "Paranoid Greg's Room")
		{
			bdefault = currentLocationButton08;
		}

		// IN GAME, THE RETURN TARGET IS THE ESC MENU'S ESCAPE PLAN BUTTON. ON THE MAIN MENU IT IS
		// MainMenuEPReturn.
		if(Application.loadedLevelName != "MainMenu")
		{
			EscDefault = EscEscapeDefault;
		}else
		{
			EscDefault = MainMenuEPReturn;
		}
		// THE SELECTION IS SET BEFORE TriggerAnimation STARTS, BECAUSE TriggerAnimation ONLY
		// HIGHLIGHTS ITS BUTTON IF THAT BUTTON IS STILL SELECTED AFTER ITS DELAY.
		EventSystem.current.SetSelectedGameObject(bdefault);
		StartCoroutine(TriggerAnimation(bdefault));

		// MenuSceneLoader IS GIVEN THE SAME BUTTON AS ITS SelectedGameobject.
		GameObject.Find("SceneLoaderForMenu").GetComponent<MenuSceneLoader>().SelectedGameobject = bdefault;
	}
	IEnumerator escapePlanIgorsRoom()
	{
		// WAIT UNTIL THE OBJECT IS ACTIVE, BETTER METHOD THAN WAIT.FOR.SECONDS, THAT MIGHT NOT BE LONGTERM ENOUGH
		while(!EscapePlanGO.active)
		{
			yield return new WaitForSecondsRealtime(0.01f);
		}
		// PARANOID
		if(GameManager.Instance.ParanoidRoomFound)
		{
			IconDownP.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled16", true);
		}
		// LEVEL 8
		if(GameManager.Instance.Level8Complete)
		{
			IconRight9.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled15", true);
		}
		// LEVEL 7
		if(GameManager.Instance.Level7Complete)
		{
			IconRight8.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled14", true);
		}
		// LEVEL 6
		if(GameManager.Instance.Level6Complete)
		{
			IconRight7.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled13", true);
		}
		// DUNGEON
		if(GameManager.Instance.DungeonFound)
		{
			IconRightD.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled12", true);
		}
		// GRAVEYARD
		if(GameManager.Instance.GraveyardFound)
		{
			IconUpG.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled11", true);
		}
		// LEVEL 5
		if(GameManager.Instance.Level5Complete)
		{
			IconRight6.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled10", true);
		}
		// SCYTHE
		if(GameManager.Instance.ScytheRoomFound)
		{
			IconUpS.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled09", true);
		}
		// SEWERS
		if(GameManager.Instance.SewersFound)
		{
			IconDownS.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled08", true);
		}
		// LEVEL 4
		if (GameManager.Instance.Level4Complete)
		{
			IconRight5.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled07", true);
		}
		// LEVEL 3
		if (GameManager.Instance.Level3Complete)
		{
			IconRight4.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled06", true);
		}
		// ANGRY
		if(GameManager.Instance.AngryRoomFound)
		{
			IconDownA.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled05", true);
		}
		// LEVEL 2
		if(GameManager.Instance.Level2Complete)
		{
			IconRight3.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled04", true);
		}
		// GALLERY
		if(GameManager.Instance.GalleryFound)
		{
			IconUpGa.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled03", true);
		}
		// LEVEL 1
		if(GameManager.Instance.Level1Complete)
		{
			IconRight2.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled02", true);
		}
		// IGORS ROOM
		if(GameManager.Instance.level01found)
		{
			IconUp1.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled01", true);
		}
		// FREEDOM LEVEL
		if(GameManager.Instance.Level9Complete)
		{
			IconRight10.GetComponent<Image>().enabled = true;
			EscapePlanGO.GetComponent<Animator>().SetBool("Enabled18", true);
		}

		// ALTAYYS PLAY VINYL BUTTOSN
		EscapePlanGO.GetComponent<Animator>().SetBool("Enabled00", true);

		// THE ICON PASS ABOVE MATCHES escapePlan, BUT HERE THE LOCATION IS ROOM01 WHATEVER THE
		// SCENE.
		bdefault = currentLocationButtonRoom01;

		if(Application.loadedLevelName != "MainMenu")
		{
			EscDefault = EscEscapeDefault;
		}else
		{
			EscDefault = MainMenuEPReturn;
		}
		EventSystem.current.SetSelectedGameObject(bdefault);
		StartCoroutine(TriggerAnimation(bdefault));

		GameObject.Find("SceneLoaderForMenu").GetComponent<MenuSceneLoader>().SelectedGameobject = bdefault;

		// BUTTON_RETURN IS LOOKED UP ONLY AFTER THE PLAN PANEL IS ACTIVE, BECAUSE GAMEOBJECT.FIND
		// SKIPS INACTIVE OBJECTS. ONCE IT IS HIDDEN, NOTHING IN THIS CLASS SHOWS IT AGAIN.
		ButtonReturn = GameObject.Find("Button_Return");
		ButtonReturn.SetActive(false);
	}

	// DIRECT BUTTONS TO DO SAME PANEL ACTIVATIONS
	public void openControls()		// FROM ESC OR MAIN MENU
	{
		// THE CLICK LOCK DROPS ANY PRESS MADE BEFORE THE PREVIOUS PANEL'S TriggerAnimation HAS
		// FINISHED. THAT TAKES THE POLL TIME PLUS AT LEAST 0.1 SECONDS OF REAL TIME.
		if(ButtonEnabledAfterClickings)
		{
			ButtonEnabledAfterClickings = false;
			// THE MAIN MENU HAS TWO LAYOUTS, CHOSEN BY ContinueButtonEnabled, AND EACH HAS ITS OWN
			// ANIMATOR BOOL. ANY OTHER SCENE CLOSES THE ESC MENU INSTEAD.
			if(SceneManager.GetActiveScene().name == "MainMenu" && GameManager.Instance.ContinueButtonEnabled)
			{
				panels.GetComponent<Animator>().SetBool("UI_MainMenu", false);
				GameObject.Find("status").GetComponent<StatusActivator>().DeactivateSTATUS();
			}else if(SceneManager.GetActiveScene().name == "MainMenu" && !GameManager.Instance.ContinueButtonEnabled)
			{
				panels.GetComponent<Animator>().SetBool("UI_MainMenuFirstTime", false);
				GameObject.Find("status").GetComponent<StatusActivator>().DeactivateSTATUS();
			}else
			{
				panels.GetComponent<Animator>().SetBool("UI_EscMenu", false);
			}
			panels.GetComponent<Animator>().SetBool("UI_ControlsMenu", true);
			StartCoroutine(controls());
		}
	}
	IEnumerator controls()
	{
		// WAIT UNTIL THE OBJECT IS ACTIVE, BETTER METHOD THAN WAIT.FOR.SECONDS, THAT MIGHT NOT BE LONGTERM ENOUGH
		while(!ControlsDefault.active)
		{
			yield return new WaitForSecondsRealtime(0.01f);
		}
		bdefault = ControlsDefault;
		// THE RETURN TARGET FOLLOWS THE SAME THREE CASES AS openControls. FOR EXAMPLE, ON THE MAIN
		// MENU WITH ContinueButtonEnabled FALSE IT IS MainMenuFirstTimeControlsReturn.
		if(Application.loadedLevelName != "MainMenu")
		{
			EscDefault = EscControlsDefault;
		}else if(Application.loadedLevelName == "MainMenu" && GameManager.Instance.ContinueButtonEnabled)
		{
			EscDefault = MainMenuControlsReturn;
		}else
		{
			EscDefault = MainMenuFirstTimeControlsReturn;
		}
		EventSystem.current.SetSelectedGameObject(bdefault);
		StartCoroutine(TriggerAnimation(bdefault));
	}

	/// <summary>
	/// USES THE SAME THREE SCENE CASES AS openControls, BUT OPENS THE OPTIONS PANEL AND ALSO SETS
	/// escDisabled.
	/// </summary>
	public void openOptions()
	{
		if(ButtonEnabledAfterClickings)
		{
			ButtonEnabledAfterClickings=false;
			// escDisabled STAYS TRUE WHILE OPTIONS ARE OPEN. ONLY returnToEscFromX CLEARS IT.
			escDisabled = true;
			if(SceneManager.GetActiveScene().name == "MainMenu" && GameManager.Instance.ContinueButtonEnabled)
			{
				panels.GetComponent<Animator>().SetBool("UI_MainMenu", false);
				GameObject.Find("status").GetComponent<StatusActivator>().DeactivateSTATUS();
			}else if(SceneManager.GetActiveScene().name == "MainMenu" && !GameManager.Instance.ContinueButtonEnabled)
			{
				panels.GetComponent<Animator>().SetBool("UI_MainMenuFirstTime", false);
				GameObject.Find("status").GetComponent<StatusActivator>().DeactivateSTATUS();
			}else
			{
				panels.GetComponent<Animator>().SetBool("UI_EscMenu", false);
			}
			panels.GetComponent<Animator>().SetBool("UI_OptionsMenu", true);
			StartCoroutine(options());
		}
	}
	IEnumerator options()
	{
		// WAIT UNTIL THE OBJECT IS ACTIVE, BETTER METHOD THAN WAIT.FOR.SECONDS, THAT MIGHT NOT BE LONGTERM ENOUGH
		while(!OptionsDefault.active)
		{
			yield return new WaitForSecondsRealtime(0.01f);
		}
		bdefault = OptionsDefault;
		if(Application.loadedLevelName != "MainMenu")
		{
			EscDefault = EscOptionsDefault;
		}else if(Application.loadedLevelName == "MainMenu" && GameManager.Instance.ContinueButtonEnabled)
		{
			EscDefault = MainMenuOptionsReturn;
		}else
		{
			EscDefault = MainMenuFirstTimeOptionsReturn;
		}
		EventSystem.current.SetSelectedGameObject(bdefault);
		StartCoroutine(TriggerAnimation(bdefault));
	}

	/// <summary>
	/// CREDITS ARE OPENED WITHOUT A SCENE CHECK, SO ONLY THE TWO MAIN MENU BOOLS ARE CLEARED, AND
	/// STATUS IS ALWAYS DEACTIVATED.
	/// </summary>
	public void openCredits()
	{
		if(ButtonEnabledAfterClickings)
		{
			ButtonEnabledAfterClickings=false;
			if(GameManager.Instance.ContinueButtonEnabled)
			{
				panels.GetComponent<Animator>().SetBool("UI_MainMenu", false);
			}else if(!GameManager.Instance.ContinueButtonEnabled)
			{
				panels.GetComponent<Animator>().SetBool("UI_MainMenuFirstTime", false);
			}
			panels.GetComponent<Animator>().SetBool("UI_Credits", true);
			GameObject.Find("status").GetComponent<StatusActivator>().DeactivateSTATUS();
			StartCoroutine(credits());
		}
	}
	IEnumerator credits()
	{
		while(!CreditsDefault.active)
		{
			yield return new WaitForSecondsRealtime(0.01f);
		}
		bdefault = CreditsDefault;
		// THE RETURN TARGET DEPENDS ONLY ON ContinueButtonEnabled, MATCHING THE MAIN MENU LAYOUT
		// THAT openCredits HID.
		if(GameManager.Instance.ContinueButtonEnabled)
		{
			EscDefault = MainMenuCreditsReturn;
		}else
		{
			EscDefault = MainMenuFirstTimeCreditsReturn;
		}
		EventSystem.current.SetSelectedGameObject(bdefault);
		StartCoroutine(TriggerAnimation(bdefault));
	}

	// FUNCTION TO RETURN BACK TO ESC MENU FROM CONTROLS, OPTIONS OR ESCAPE PLAN
	public void returnToEscFromX()
	{
		if(ButtonEnabledAfterClickings)
		{
			ButtonEnabledAfterClickings = false;
			// CLEARS THE FLAG SET BY openOptions, WHICHEVER PANEL IS BEING LEFT.
			escDisabled = false;

			// RESET MUSIC IF ESCAPE PLAN WAS OPEN
			if(panels.GetComponent<Animator>().GetBool("UI_EscapePlan"))
			{
				// THE ESCAPE PLAN BOOL IS READ HERE, BEFORE IT IS CLEARED BELOW. AFTER THE CLEAR
				// THIS CHECK WOULD NEVER PASS, AND THE SONG SAVED IN SongBeforeMap WOULD NOT COME
				// BACK.
				MusicManager.Instance.PlayMusic(SongBeforeMap);
			}

			// DISABLE OPTIONS, CONTROLS, CREDITS, EPMENU AND EPINFO PANELS
			panels.GetComponent<Animator>().SetBool("UI_ControlsMenu", false);
			// ALL FIVE SUB-PANEL BOOLS ARE CLEARED, WHICHEVER ONE WAS OPEN, SO ONE RETURN HANDLES
			// EVERY PANEL.
			panels.GetComponent<Animator>().SetBool("UI_OptionsMenu", false);
			panels.GetComponent<Animator>().SetBool("UI_EscapePlan", false);
			panels.GetComponent<Animator>().SetBool("Info_EP", false);
			panels.GetComponent<Animator>().SetBool("UI_Credits", false);

			// THE PARENT MENU IS REOPENED BY THE SAME THREE CASES USED WHEN OPENING. ITS COROUTINE
			// THEN SELECTS EscDefault. FOR CONTROLS, OPTIONS AND CREDITS, THE CLICK LOCK ONLY
			// REOPENS AFTER THEIR COROUTINE HAS SET EscDefault, SO THIS METHOD CANNOT RUN BEFORE
			// THAT.
			if(SceneManager.GetActiveScene().name == "MainMenu" && GameManager.Instance.ContinueButtonEnabled)
			{
				panels.GetComponent<Animator>().SetBool("UI_MainMenu", true);
				StartCoroutine(MainMenuIsNewMenu());
			}else if(SceneManager.GetActiveScene().name == "MainMenu" && !GameManager.Instance.ContinueButtonEnabled)
			{
				panels.GetComponent<Animator>().SetBool("UI_MainMenuFirstTime", true);
				StartCoroutine(MainMenuStartIsNewMenu());
			}
			else
			{
				panels.GetComponent<Animator>().SetBool("UI_EscMenu", true);
				StartCoroutine(ESCMenuIsNewMenu());
			}
		}
	}
	// MENUS, SET CORRECT BUTTON EASE
	IEnumerator MainMenuIsNewMenu()
	{
		// WAIT UNTIL THE OBJECT IS ACTIVE, BETTER METHOD THAN WAIT.FOR.SECONDS, THAT MIGHT NOT BE LONGTERM ENOUGH
		while(!EscDefault.active)
		{
			// POLLS UNTIL THE SAVED RETURN BUTTON IS ACTIVE, THEN SELECTS IT. IT ALSO REACTIVATES
			// THE STATUS OBJECT THAT THE OPEN METHODS DEACTIVATED ON THE MAIN MENU.
			yield return new WaitForSecondsRealtime(0.01f);
		}
		bdefault = EscDefault;
		EventSystem.current.SetSelectedGameObject(bdefault);
		GameObject.Find("status").GetComponent<StatusActivator>().CallActivateSTATUS();
		StartCoroutine(TriggerAnimation(bdefault));
	}
	IEnumerator MainMenuStartIsNewMenu()
	{
		// WAIT UNTIL THE OBJECT IS ACTIVE, BETTER METHOD THAN WAIT.FOR.SECONDS, THAT MIGHT NOT BE LONGTERM ENOUGH
		while(!EscDefault.active)
		{
			// SAME STEPS AS MainMenuIsNewMenu, STARTED WHEN THE FIRST-TIME MAIN MENU LAYOUT IS
			// REOPENED.
			yield return new WaitForSecondsRealtime(0.01f);
		}
		bdefault = EscDefault;
		EventSystem.current.SetSelectedGameObject(bdefault);
		GameObject.Find("status").GetComponent<StatusActivator>().CallActivateSTATUS();
		StartCoroutine(TriggerAnimation(bdefault));
	}
	IEnumerator ESCMenuIsNewMenu()
	{
		// WAIT UNTIL THE OBJECT IS ACTIVE, BETTER METHOD THAN WAIT.FOR.SECONDS, THAT MIGHT NOT BE LONGTERM ENOUGH
		while(!EscDefault.active)
		{
			// IN GAME NO STATUS OBJECT IS REACTIVATED, MATCHING THE ESC BRANCHES OF THE OPEN
			// METHODS, WHICH NEVER DEACTIVATE IT.
			yield return new WaitForSecondsRealtime(0.01f);
		}
		bdefault = EscDefault;
		EventSystem.current.SetSelectedGameObject(bdefault);
		StartCoroutine(TriggerAnimation(bdefault));
	}
	// PUBLIC FUNCTION TO TRIGGER TRIGGERS IN ANIMATION
	public void TriggerTrigger(GameObject x)
	{
		// LETS OTHER SCRIPTS RUN THE DELAYED HIGHLIGHT ON ANY BUTTON. WHEN IT FINISHES, IT ALSO
		// REOPENS THE CLICK LOCK.
		StartCoroutine(TriggerAnimation(x));
	}
	// PRIVATE FUNCTION TO ACTIELY TRIGGER WHAT THEY DO
	bool ButtonEnabledAfterClickings;
	/// <summary>
	/// WAITS 0.1 SECONDS OF REAL TIME, SO IT ALSO WORKS WHILE PAUSED. THEN IT TELLS MenuSceneLoader
	/// TO SKIP ITS FIRST CLICK, HIGHLIGHTS X IF X IS STILL SELECTED, AND REOPENS THE CLICK LOCK
	/// LAST.
	/// </summary>
	IEnumerator TriggerAnimation(GameObject x)
	{
		// DELAY THE ACTIVATION OF THE ANIMATION FOR LESS IT BE NULL 
		yield return new WaitForSecondsRealtime(0.1f);
		
		// IGNORING THE FIRTST CLICK BECAUSE JUST OS OF X POSITION IN MOUSE
		GameObject.Find("SceneLoaderForMenu").GetComponent<MenuSceneLoader>().firstClickIgnored=true;
		
		// IF THIRD COMPONENT HAS MOUSE OUT, NEVER HIGHLIGHT ON SHOW
		if(x == EventSystem.current.currentSelectedGameObject)
		{
			// IF ANOTHER OBJECT WAS SELECTED DURING THE DELAY, X IS LEFT UNHIGHLIGHTED. X MUST
			// HAVE AN ANIMATOR WITH A HIGHLIGHTED TRIGGER.
			x.GetComponent<Animator>().SetTrigger("Highlighted");
		}

		// BECAUSE THE LOCK ONLY REOPENS HERE, THE NEXT ACCEPTED CLICK ALWAYS COMES AFTER THE
		// PREVIOUS PANEL HAS FINISHED ITS SETUP.
		ButtonEnabledAfterClickings = true;

	}
}
