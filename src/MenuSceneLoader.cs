/*
 * Drives menu buttons and scene changes. Most loader methods show the loading screen through the
 * UI_Panels animator, store a scene name and start WaitAndLoad, which resets GameManager flags,
 * destroys level managers, and then either loads the scene asynchronously or quits. Other
 * coroutines open or close the additive Options, Controls, EscapePlan and EscMenu scenes, switch
 * which EventSystem is enabled and set Time.timeScale. Update keeps the UI selection from staying
 * empty by restoring SelectedGameobject, which the click-sound methods and Numberlock keep
 * current. The sound methods share three flags that mute or skip the next click.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class MenuSceneLoader : MonoBehaviour {

	/// <summary>
	/// Scene name that WaitAndLoad reads after its 0.1 second delay, so the last loader called
	/// before then wins; the value Quit makes it call Application.Quit instead of loading a scene.
	/// </summary>
	private string levelToBeLoaded;

	/// <summary>
	/// Selection that Update restores whenever the EventSystem has nothing selected; seeded in
	/// Start, then updated by PlayButtonClick, PlayButtonClickMove and Numberlock's buttonNselected
	/// methods.
	/// </summary>
	public GameObject SelectedGameobject;

	/// <summary>
	/// Set by PlayButtonClickExitVolumeZero and cleared nowhere in this class; while it is true,
	/// PlayButtonClick and PlayButtonClickExit play nothing.
	/// </summary>
	private bool mustNeverClick;

	/// <summary>
	/// One-shot flag set by PlayButtonClickExitAsButtonClick: the next PlayButtonClick plays the
	/// exit sound instead of the click, records no selection and clears the flag.
	/// </summary>
	private bool playButtonClickExitAsButtonClick;

	/// <summary>
	/// When false, the next PlayButtonClick is silent and sets this back to true;
	/// PlayButtonClickExit and IgnoreFirstClickToFalse set it to false, so the PlayButtonClick that
	/// follows an exit sound makes no second click.
	/// </summary>
	public bool firstClickIgnored = true;

	// Use this for initialization
	void Start () {
		Cursor.visible = false;
		// Seeds the remembered selection so Update has an object to restore before any button has
		// reported one.
		SelectedGameobject = EventSystem.current.firstSelectedGameObject;
	}
	
	// Update is called once per frame
	void Update () {
		// Runs every frame, so a selection that has been emptied, for example by a click on empty
		// space, is refilled on the next frame.
		if (EventSystem.current.currentSelectedGameObject == null) {
			// In DressingRoom the main camera must carry CameraInputListenerIgorsRoom; while its
			// pause is true the stored selection is restored, otherwise HatManager chooses the
			// selection.
			if (SceneManager.GetActiveScene().name == "DressingRoom")
			{
				if (Camera.main.GetComponent<CameraInputListenerIgorsRoom>().pause)
				{
					EventSystem.current.SetSelectedGameObject(SelectedGameobject);
				}
				else
				{
					GameObject.Find("HatManager").GetComponent<HatManager>().SelectedButton();
				}
			}
			else
			{
				// A stored Dropdown is closed before it is reselected, so its open list does not
				// stay up while selection returns to it.
				if (SelectedGameobject != null && SelectedGameobject.GetComponent<Dropdown>() != null)
				{
					SelectedGameobject.GetComponent<Dropdown>().Hide();
				}
				EventSystem.current.SetSelectedGameObject( SelectedGameobject);
			}
		}
	}

	/// <summary>
	/// Shared pattern of the level and room loaders: raise the UI_LoadingScreen bool, store the
	/// scene name, then let WaitAndLoad reset state and load; Calrivel, PresentationLevel and Exit
	/// skip the loading-screen step.
	/// </summary>
	public void LoadLevel1()
	{
		GameObject.Find("UI_Panels").GetComponent<Animator>().SetBool("UI_LoadingScreen", true);
		levelToBeLoaded = "Master Level 1";
		StartCoroutine (WaitAndLoad ());
	}

	public void LoadLevel2()
	{
		GameObject.Find("UI_Panels").GetComponent<Animator>().SetBool("UI_LoadingScreen", true);
		levelToBeLoaded = "Master Level 2";
		StartCoroutine (WaitAndLoad ());
	}

	public void LoadLevel3()
	{
		GameObject.Find("UI_Panels").GetComponent<Animator>().SetBool("UI_LoadingScreen", true);
		levelToBeLoaded = "Master Level 3";
		StartCoroutine (WaitAndLoad ());
	}

	public void LoadLevel4()
	{
		GameObject.Find("UI_Panels").GetComponent<Animator>().SetBool("UI_LoadingScreen", true);
		levelToBeLoaded = "Master Level 4";
		StartCoroutine (WaitAndLoad ());
	}

	public void LoadLevel5()
	{
		GameObject.Find("UI_Panels").GetComponent<Animator>().SetBool("UI_LoadingScreen", true);
		levelToBeLoaded = "Master Level 5";
		StartCoroutine (WaitAndLoad ());
	}

	public void LoadLevel6()
	{
		GameObject.Find("UI_Panels").GetComponent<Animator>().SetBool("UI_LoadingScreen", true);
		levelToBeLoaded = "Master Level 6";
		StartCoroutine (WaitAndLoad ());
	}

	public void LoadLevel7()
	{
		GameObject.Find("UI_Panels").GetComponent<Animator>().SetBool("UI_LoadingScreen", true);
		levelToBeLoaded = "Master Level 7";
		StartCoroutine (WaitAndLoad ());
	}
	
	public void LoadLevel8()
	{
		GameObject.Find("UI_Panels").GetComponent<Animator>().SetBool("UI_LoadingScreen", true);
		levelToBeLoaded = "Master Level 8";
		StartCoroutine (WaitAndLoad ());
	}

	public void LoadLevel9()
	{
		GameObject.Find("UI_Panels").GetComponent<Animator>().SetBool("UI_LoadingScreen", true);
		levelToBeLoaded = "Master Level 9";
		StartCoroutine (WaitAndLoad ());
	}

	public void LoadLevel9Part2()
	{
		GameObject.Find("UI_Panels").GetComponent<Animator>().SetBool("UI_LoadingScreen", true);
		levelToBeLoaded = "Master Level 9 part 2";
		StartCoroutine (WaitAndLoad ());
	}

	public void LoadFreedom()
	{
		GameObject.Find("UI_Panels").GetComponent<Animator>().SetBool("UI_LoadingScreen", true);
		levelToBeLoaded = "Freedom";
		StartCoroutine (WaitAndLoad ());
	}

	public void Calrivel()
	{
		levelToBeLoaded = "Calrivel";
		StartCoroutine (WaitAndLoad ());
	}

	/// <summary>
	/// Loads MainMenu at once with Application.LoadLevel and bypasses WaitAndLoad, so none of its
	/// GameManager resets, manager cleanup, timeScale reset or exit sound happen on this path.
	/// </summary>
	public void MainMenu()
	{
		levelToBeLoaded = "MainMenu"; 
		Application.LoadLevel (levelToBeLoaded);
	}
	
	/// <summary>
	/// Routed through WaitAndLoad with the Quit name, so the exit sound, flag resets and manager
	/// cleanup all run before Application.Quit.
	/// </summary>
	public void Exit(){
		levelToBeLoaded = "Quit"; 
		StartCoroutine (WaitAndLoad ());
	}
		
	public void IgorsRoom(){
		GameObject.Find("UI_Panels").GetComponent<Animator>().SetBool("UI_LoadingScreen", true);
		levelToBeLoaded = "Igor's Room"; 
		StartCoroutine (WaitAndLoad ());
	}

	public void ParanoidGregsRoom(){
		GameObject.Find("UI_Panels").GetComponent<Animator>().SetBool("UI_LoadingScreen", true);
		levelToBeLoaded = "Paranoid Greg's Room"; 
		StartCoroutine (WaitAndLoad ());
	}
		
	public void PresentationLevel() {
		levelToBeLoaded = "PresentationLevel"; 
		StartCoroutine (WaitAndLoad ());
	}	
	
	/// <summary>
	/// Save, load and wipe are passed straight to the static SaveAndLoad methods, with no sound or
	/// delay.
	/// </summary>
	public void EscapePlanTest() {
		SaveAndLoad.SaveGame();
	}			
	
	public void EscapePlanTestLoadSave() {
		SaveAndLoad.LoadGame();
	}	
	
	public void WipeSaveAndLoad() { 
		SaveAndLoad.WipeGame();
	}
	
	public void Gallery() {
		GameObject.Find("UI_Panels").GetComponent<Animator>().SetBool("UI_LoadingScreen", true);
		levelToBeLoaded = "Gallery"; 
		StartCoroutine (WaitAndLoad ());
	}
	
	public void DressingRoom() {
		GameObject.Find("UI_Panels").GetComponent<Animator>().SetBool("UI_LoadingScreen", true);
		levelToBeLoaded = "DressingRoom"; 
		StartCoroutine (WaitAndLoad ());
	}
	
	public void Graveyard() {
		GameObject.Find("UI_Panels").GetComponent<Animator>().SetBool("UI_LoadingScreen", true);
		levelToBeLoaded = "Graveyard"; 
		StartCoroutine (WaitAndLoad ());
	}
	
	public void Sewers() {
		GameObject.Find("UI_Panels").GetComponent<Animator>().SetBool("UI_LoadingScreen", true);
		levelToBeLoaded = "Sewers";
		StartCoroutine (WaitAndLoad ());
	}
	
	public void Dungeon() {
		GameObject.Find("UI_Panels").GetComponent<Animator>().SetBool("UI_LoadingScreen", true);
		levelToBeLoaded = "Dungeon"; 
		StartCoroutine (WaitAndLoad ());
	}

	public void AngryGregsRoom(){
		GameObject.Find("UI_Panels").GetComponent<Animator>().SetBool("UI_LoadingScreen", true);
		levelToBeLoaded = "Angry Greg's Room"; 
		StartCoroutine (WaitAndLoad ());
	}

	public void ScytheGregsRoom(){
		GameObject.Find("UI_Panels").GetComponent<Animator>().SetBool("UI_LoadingScreen", true);
		levelToBeLoaded = "Scythe Greg's Room"; 
		StartCoroutine (WaitAndLoad ());
	}
		
	public void Options(){
		StartCoroutine (WaitAndLoadOptions ());
	}
		
	public void Resume(){
		StartCoroutine (WaitAndLoad2 ());
	}		
	
	public void Controls(){
		StartCoroutine (WaitAndLoadControls());
	}		
	
	public void UnloadMap() {
		StartCoroutine (UnloadingMap());
	}



	
	/// <summary>
	/// Closes the additive EscapePlan scene and hands input back to the main menu after half a
	/// second.
	/// </summary>
	IEnumerator UnloadingMap() {
		// The wait is measured with DateTime rather than WaitForSeconds, so it ends on wall-clock
		// time even when Time.timeScale is 0.
		DateTime waitEnd = DateTime.Now.AddSeconds(0.5);
		while (DateTime.Now < waitEnd ){
			yield return null;
		}
		// If the SceneLoaderForMenu object has ESCToQuit, the game stays paused and ESCToQuit is
		// re-enabled; otherwise time resumes at normal speed.
		if (GameObject.Find("SceneLoaderForMenu").GetComponent<ESCToQuit>() != null)
		{
			Time.timeScale = 0;
			GameObject.Find("SceneLoaderForMenu").GetComponent<ESCToQuit>().enabled = true;
		}
		else
		{
			Time.timeScale = 1;
		}
		// Switches the EventSystem and input module from the EscapePlan objects to the main menu
		// ones, so the menu's event system takes over input before EscapePlan is unloaded.
		GameObject.Find ("EventSystemEscapePlan").GetComponent<EventSystem>().enabled = false;
		GameObject.Find ("EventSystemEscapePlan").GetComponent<StandaloneInputModule>().enabled = false;
		GameObject.Find ("EventSystemMainMenu").GetComponent<EventSystem>().enabled = true;
		GameObject.Find ("EventSystemMainMenu").GetComponent<StandaloneInputModule>().enabled = true;
		SceneManager.UnloadScene("EscapePlan");
	}

	/// <summary>
	/// Shared tail of every scene load and of Exit; the exit sound plays first, and through
	/// PlayButtonClickExit it also sets firstClickIgnored to false.
	/// </summary>
	IEnumerator WaitAndLoad()
	{
		PlayButtonClickExit ();
		// The shovel and flute pickup flags are cleared on every scene change, while
		// ComingFromSewers is kept only when the target is Sewers itself.
		GameManager.Instance.Item_ShovelPickedUp = false;
		GameManager.Instance.Item_FlutePickedUp = false;
		if (levelToBeLoaded != "Sewers")
		{
			GameManager.Instance.ComingFromSewers = false;
		}
		// Each of these manager objects that is found by name is destroyed through its static
		// Instance before the new scene starts loading.
		if (GameObject.Find ("ElectricSwitches") != null)
		{
			Destroy(ElectricSwitches.Instance.gameObject);
		}
		if (GameObject.Find("TNTMachineManager") != null)
		{
			Destroy(TNTMachineManager.Instance.gameObject);
		}
		if (GameObject.Find("DungeonManager") != null)
		{
			Destroy(DungeonManager.Instance.gameObject);
		}
		if (GameObject.Find("TemporaryManager") != null)
		{
			Destroy(TemporaryManager.Instance.gameObject);
		}
		Debug.Log("destroy");
		// Time scale is restored before the wait because WaitForSeconds counts scaled time; called
		// from a paused screen with timeScale 0, the coroutine would otherwise never resume.
		Time.timeScale = 1;
		yield return new WaitForSeconds (0.1f);
		// After the 0.1 second delay the checkpoint flag is cleared for every target; then the
		// scene is loaded asynchronously with NeedToTypeText raised, or, for Quit, the application
		// exits.
		GameManager.Instance.CheckpointIsChecked = false;
		if (levelToBeLoaded != "Quit") 
		{
			GameManager.Instance.NeedToTypeText = true;
			SceneManager.LoadSceneAsync (levelToBeLoaded);
		}
		else
		{
			Application.Quit();
		}

	}
	
	/// <summary>
	/// Resumes from the EscMenu scene: after a half-second wall-clock wait it restores normal time,
	/// re-enables one camera input listener and unloads EscMenu.
	/// </summary>
	IEnumerator WaitAndLoad2()
	{
		PlayButtonClickExit ();
		DateTime waitEnd = DateTime.Now.AddSeconds(0.5);
		while (DateTime.Now < waitEnd) 
		{
			yield return null;
		}
		Time.timeScale = 1;
		// Listeners are checked in this order and only the first one found is enabled:
		// CameraInputListener, then the IgorsRoom, Room and Free variants; if none is present,
		// only the time-scale reset and the unload take effect.
		if (Camera.main.GetComponent<CameraInputListener>() != null)
		{
			Camera.main.GetComponent<CameraInputListener>().enabled = true;
		}
		else if (Camera.main.GetComponent<CameraInputListenerIgorsRoom>() != null)
		{
			Camera.main.GetComponent<CameraInputListenerIgorsRoom>().enabled = true;
		}
		else if (Camera.main.GetComponent<CameraInputListenerRoom>() != null)
		{
			Camera.main.GetComponent<CameraInputListenerRoom>().enabled = true;
		}
		else if (Camera.main.GetComponent<CameraInputListenerFree>() != null)
		{
			Camera.main.GetComponent<CameraInputListenerFree>().enabled = true;
		}
		SceneManager.UnloadScene("EscMenu");
	}
	
	/// <summary>
	/// Controls, Options and EscapePlan open the same way: exit sound, half-second wall-clock wait,
	/// ESCToQuit on this object disabled if present, main menu EventSystem and input module
	/// disabled, then the scene added with LoadSceneMode.Additive.
	/// </summary>
	IEnumerator WaitAndLoadControls()
	{
		PlayButtonClickExit ();
		DateTime waitEnd = DateTime.Now.AddSeconds(0.5);
		while (DateTime.Now < waitEnd) 
		{
			yield return null;
		}
		if (GetComponent<ESCToQuit>() != null)
		{
			GetComponent<ESCToQuit>().enabled = false;
		}
		GameObject.Find ("EventSystemMainMenu").GetComponent<EventSystem>().enabled = false;
		GameObject.Find ("EventSystemMainMenu").GetComponent<StandaloneInputModule>().enabled = false;
		SceneManager.LoadScene("Controls", LoadSceneMode.Additive);
	}
	
	IEnumerator WaitAndLoadOptions()
	{
		PlayButtonClickExit ();
		DateTime waitEnd = DateTime.Now.AddSeconds(0.5);
		while (DateTime.Now < waitEnd) 
		{
			yield return null;
		}
		if (GetComponent<ESCToQuit>() != null)
		{
			GetComponent<ESCToQuit>().enabled = false;
		}
		GameObject.Find ("EventSystemMainMenu").GetComponent<EventSystem>().enabled = false;
		GameObject.Find ("EventSystemMainMenu").GetComponent<StandaloneInputModule>().enabled = false;
		SceneManager.LoadScene("Options", LoadSceneMode.Additive);
	}

	/// <summary>
	/// Same sequence for EscapePlan; UnloadingMap is its closing path and turns the main menu
	/// EventSystem back on.
	/// </summary>
	IEnumerator WaitAndLoadEscapePlan()
	{
		PlayButtonClickExit ();
		DateTime waitEnd = DateTime.Now.AddSeconds(0.5);
		while (DateTime.Now < waitEnd) 
		{
			yield return null;
		}
		if (GetComponent<ESCToQuit>() != null)
		{
			GetComponent<ESCToQuit>().enabled = false;
		}
		GameObject.Find ("EventSystemMainMenu").GetComponent<EventSystem>().enabled = false;
		GameObject.Find ("EventSystemMainMenu").GetComponent<StandaloneInputModule>().enabled = false;
		SceneManager.LoadScene("EscapePlan", LoadSceneMode.Additive);
	}

	/// <summary>
	/// Makes the next PlayButtonClick silent without playing any sound now.
	/// </summary>
	public void IgnoreFirstClickToFalse()
	{
		firstClickIgnored = false;
	}

	/// <summary>
	/// Worked cases: with defaults (firstClickIgnored true, exit flag false) it records the current
	/// selection and plays the click; right after PlayButtonClickExit it records the selection but
	/// stays silent and re-arms the click; with the exit flag set it plays the exit sound and
	/// records nothing.
	/// </summary>
	public void PlayButtonClick()
	{
		if (!mustNeverClick)
		{
			if (!playButtonClickExitAsButtonClick)
			{
				SelectedGameobject = EventSystem.current.currentSelectedGameObject;
				if (!firstClickIgnored)
				{
					firstClickIgnored = true;
				}
				else
				{
					SoundManager2D.Instance.PlayButtonClick();
				}
			}
			else
			{
				SoundManager2D.Instance.PlayButtonClickExit();
				playButtonClickExitAsButtonClick = false;
			}
		}
	}

	/// <summary>
	/// Unconditional variant that ignores mustNeverClick and both one-shot flags.
	/// </summary>
	public void PlayButtonClickMove()
	{
		SelectedGameobject = EventSystem.current.currentSelectedGameObject;
		SoundManager2D.Instance.PlayButtonClick();
	}

	public void PlayButtonClickExit()
	{
		if (!mustNeverClick)
		{
			firstClickIgnored = false;
			SoundManager2D.Instance.PlayButtonClickExit();
		}
	}

	/// <summary>
	/// Plays the exit sound even when mustNeverClick is set and leaves firstClickIgnored unchanged,
	/// so the next PlayButtonClick still sounds.
	/// </summary>
	public void PlayButtonClickExitNoIgnore()
	{
		SoundManager2D.Instance.PlayButtonClickExit();
	}

	/// <summary>
	/// Plays one last exit sound, sets the MusicManager AudioSource volume to 0 and sets
	/// mustNeverClick, after which the guarded click methods stay quiet.
	/// </summary>
	public void PlayButtonClickExitVolumeZero()
	{
		SoundManager2D.Instance.PlayButtonClickExit();
		MusicManager.Instance.GetComponent<AudioSource>().volume = 0;
		mustNeverClick = true;
	}

	public void PlayButtonClickExitAsButtonClick()
	{
		playButtonClickExitAsButtonClick = true;
	}
}
