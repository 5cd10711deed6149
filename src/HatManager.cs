/*
 * Start marks each button whose hat has not been found, then uses the EventSystem to select the
 * button for the hat GameManager reports as worn. The ChangeHatToNN methods drive a preview on the
 * Helmet animator, showing a hat only once it is found and HelmNone otherwise. WearHatNN and NoHat
 * rewrite GameManager's eight WearingHat flags, and WearTheHatYouAreWearing turns those flags back
 * into one animator bool. ExitTheDressingRoom runs a coroutine that sets flags, fades and loads
 * Gallery, while firstClickIgnored ties the two click-sound methods together.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using System.Collections;

/// <summary>
/// Dressing-room controller: shows IconX for hats not yet found, previews the hovered hat on the "Helmet"
/// animator, records the chosen hat in GameManager and fades back to the Gallery scene.
/// </summary>
public class HatManager : MonoBehaviour {

	/// <summary>
	/// Assigned in Start; SelectedButton and PlayButtonClickExit both depend on it.
	/// </summary>
	EventSystem eventSys;

	/// <summary>
	/// SelectedButton selects button01 to button08 for worn hats 01 to 08, and buttonNon when no
	/// flag is set.
	/// </summary>
	public GameObject button01;
	public GameObject button02;
	public GameObject button03;
	public GameObject button04;
	public GameObject button05;
	public GameObject button06;
	public GameObject button07;
	public GameObject button08;
	public GameObject buttonNon;
	public GameObject exitButton;

	/// <summary>
	/// Replaces the Icon sprite on the buttons of hats not yet found.
	/// </summary>
	public Sprite IconX;

	/// <summary>
	/// False on scene load; PlayButtonClick sets it and PlayButtonClickExit clears it.
	/// </summary>
	private bool firstClickIgnored;

	void Start () {

		// Each button is looked up by its scene name, then by its Icon and ButtonTitle children
		// under ButtonBase. GameObject.Find returns null for a missing or inactive object, and the
		// chained call then throws, which ends Start before the selection at its end.
		if (!GameManager.Instance.Hat01Found) 
		{
			GameObject.Find("Button_HEAD_01_RookieHat").transform.FindChild("ButtonBase").transform.FindChild("Icon").gameObject.GetComponent<Image>().sprite = IconX;
			GameObject.Find("Button_HEAD_01_RookieHat").transform.FindChild("ButtonBase").transform.FindChild("ButtonTitle").gameObject.SetActive(false);
		}

		if (!GameManager.Instance.Hat02Found) 
		{
			GameObject.Find("Button_HEAD_02_Glasses").transform.FindChild("ButtonBase").transform.FindChild("Icon").gameObject.GetComponent<Image>().sprite = IconX;
			GameObject.Find("Button_HEAD_02_Glasses").transform.FindChild("ButtonBase").transform.FindChild("ButtonTitle").gameObject.SetActive(false);
		}

		if (!GameManager.Instance.Hat03Found) 
		{
			GameObject.Find("Button_HEAD_03_TV").transform.FindChild("ButtonBase").transform.FindChild("Icon").gameObject.GetComponent<Image>().sprite = IconX;
			GameObject.Find("Button_HEAD_03_TV").transform.FindChild("ButtonBase").transform.FindChild("ButtonTitle").gameObject.SetActive(false);
		}

		if (!GameManager.Instance.Hat04Found) 
		{
			GameObject.Find("Button_HEAD_04_HardHat").transform.FindChild("ButtonBase").transform.FindChild("Icon").gameObject.GetComponent<Image>().sprite = IconX;
			GameObject.Find("Button_HEAD_04_HardHat").transform.FindChild("ButtonBase").transform.FindChild("ButtonTitle").gameObject.SetActive(false);
		}

		if (!GameManager.Instance.Hat05Found) 
		{
			GameObject.Find("Button_HEAD_05_WoodenHelmet").transform.FindChild("ButtonBase").transform.FindChild("Icon").gameObject.GetComponent<Image>().sprite = IconX;
			GameObject.Find("Button_HEAD_05_WoodenHelmet").transform.FindChild("ButtonBase").transform.FindChild("ButtonTitle").gameObject.SetActive(false);
		}

		if (!GameManager.Instance.Hat06Found) 
		{
			GameObject.Find("Button_HEAD_06_TinFoilHat").transform.FindChild("ButtonBase").transform.FindChild("Icon").gameObject.GetComponent<Image>().sprite = IconX;
			GameObject.Find("Button_HEAD_06_TinFoilHat").transform.FindChild("ButtonBase").transform.FindChild("ButtonTitle").gameObject.SetActive(false);
		}

		if (!GameManager.Instance.Hat07Found) 
		{
			GameObject.Find("Button_HEAD_07_VisionaryHat").transform.FindChild("ButtonBase").transform.FindChild("Icon").gameObject.GetComponent<Image>().sprite = IconX;
			GameObject.Find("Button_HEAD_07_VisionaryHat").transform.FindChild("ButtonBase").transform.FindChild("ButtonTitle").gameObject.SetActive(false);
		}

		if (!GameManager.Instance.Hat08Found) 
		{
			GameObject.Find("Button_HEAD_08_ScytheMask").transform.FindChild("ButtonBase").transform.FindChild("Icon").gameObject.GetComponent<Image>().sprite = IconX;
			GameObject.Find("Button_HEAD_08_ScytheMask").transform.FindChild("ButtonBase").transform.FindChild("ButtonTitle").gameObject.SetActive(false);
		}
		

		// Must be assigned before the SelectedButton call on the next line, which uses it.
		eventSys = EventSystem.current;
		SelectedButton ();
	}
	/// <summary>
	/// Checks the flags from 01 to 08 and selects the first worn hat's button, so if several flags
	/// are true the lowest number wins. For example, WearingHat03 and WearingHat06 both true
	/// selects button03, and no true flag selects buttonNon.
	/// </summary>
	public void SelectedButton(){

		if (GameManager.Instance.WearingHat01) {
			eventSys.SetSelectedGameObject (button01);
		} else if (GameManager.Instance.WearingHat02) {
			eventSys.SetSelectedGameObject (button02);
		} else if (GameManager.Instance.WearingHat03) {
			eventSys.SetSelectedGameObject (button03);
		} else if (GameManager.Instance.WearingHat04) {
			eventSys.SetSelectedGameObject (button04);
		} else if (GameManager.Instance.WearingHat05) {
			eventSys.SetSelectedGameObject (button05);
		} else if (GameManager.Instance.WearingHat06) {
			eventSys.SetSelectedGameObject (button06);
		} else if (GameManager.Instance.WearingHat07) {
			eventSys.SetSelectedGameObject (button07);
		} else if (GameManager.Instance.WearingHat08) {
			eventSys.SetSelectedGameObject (button08);
		} else {
			eventSys.SetSelectedGameObject (buttonNon);
		}

	}
	
	/// <summary>
	/// Does nothing for an unfound hat, leaving the previous choice in place. Otherwise it clears
	/// the other seven flags and then sets its own, so hat 01 ends up the only worn hat. WearHat02
	/// to WearHat08 follow the same pattern, and none of them touches the Helmet animator.
	/// </summary>
	public void WearHat01() {


		if (GameManager.Instance.Hat01Found) 
		{
			GameManager.Instance.WearingHat02 = false;
			GameManager.Instance.WearingHat03 = false;
			GameManager.Instance.WearingHat04 = false;
			GameManager.Instance.WearingHat05 = false;
			GameManager.Instance.WearingHat06 = false;
			GameManager.Instance.WearingHat07 = false;
			GameManager.Instance.WearingHat08 = false;
			GameManager.Instance.WearingHat01 = true;
		}
		
	}

	public void WearHat02() {

		if (GameManager.Instance.Hat02Found) 
		{
			GameManager.Instance.WearingHat03 = false;
			GameManager.Instance.WearingHat04 = false;
			GameManager.Instance.WearingHat05 = false;
			GameManager.Instance.WearingHat06 = false;
			GameManager.Instance.WearingHat07 = false;
			GameManager.Instance.WearingHat08 = false;
			GameManager.Instance.WearingHat01 = false;
			GameManager.Instance.WearingHat02 = true;
		}
	}

	public void WearHat03() {

		if (GameManager.Instance.Hat03Found) 
		{
			GameManager.Instance.WearingHat04 = false;
			GameManager.Instance.WearingHat05 = false;
			GameManager.Instance.WearingHat06 = false;
			GameManager.Instance.WearingHat07 = false;
			GameManager.Instance.WearingHat08 = false;
			GameManager.Instance.WearingHat01 = false;
			GameManager.Instance.WearingHat02 = false;
			GameManager.Instance.WearingHat03 = true;
		}
	}

	public void WearHat04() {

		if (GameManager.Instance.Hat04Found) 
		{
			GameManager.Instance.WearingHat05 = false;
			GameManager.Instance.WearingHat06 = false;
			GameManager.Instance.WearingHat07 = false;
			GameManager.Instance.WearingHat08 = false;
			GameManager.Instance.WearingHat01 = false;
			GameManager.Instance.WearingHat02 = false;
			GameManager.Instance.WearingHat03 = false;
			GameManager.Instance.WearingHat04 = true;
		}
	}

	public void WearHat05() {

		if (GameManager.Instance.Hat05Found) 
		{
			GameManager.Instance.WearingHat06 = false;
			GameManager.Instance.WearingHat07 = false;
			GameManager.Instance.WearingHat08 = false;
			GameManager.Instance.WearingHat01 = false;
			GameManager.Instance.WearingHat02 = false;
			GameManager.Instance.WearingHat03 = false;
			GameManager.Instance.WearingHat04 = false;
			GameManager.Instance.WearingHat05 = true;
		}
	}

	public void WearHat06() {

		if (GameManager.Instance.Hat06Found) 
		{
			GameManager.Instance.WearingHat07 = false;
			GameManager.Instance.WearingHat08 = false;
			GameManager.Instance.WearingHat01 = false;
			GameManager.Instance.WearingHat02 = false;
			GameManager.Instance.WearingHat03 = false;
			GameManager.Instance.WearingHat04 = false;
			GameManager.Instance.WearingHat05 = false;
			GameManager.Instance.WearingHat06 = true;
		}
	}

	public void WearHat07() {

		if (GameManager.Instance.Hat07Found) 
		{
			GameManager.Instance.WearingHat08 = false;
			GameManager.Instance.WearingHat01 = false;
			GameManager.Instance.WearingHat02 = false;
			GameManager.Instance.WearingHat03 = false;
			GameManager.Instance.WearingHat04 = false;
			GameManager.Instance.WearingHat05 = false;
			GameManager.Instance.WearingHat06 = false;
			GameManager.Instance.WearingHat07 = true;
		}
	}

	public void WearHat08() {

		if (GameManager.Instance.Hat08Found) 
		{
			GameManager.Instance.WearingHat01 = false;
			GameManager.Instance.WearingHat02 = false;
			GameManager.Instance.WearingHat03 = false;
			GameManager.Instance.WearingHat04 = false;
			GameManager.Instance.WearingHat05 = false;
			GameManager.Instance.WearingHat06 = false;
			GameManager.Instance.WearingHat07 = false;
			GameManager.Instance.WearingHat08 = true;
		}
	}

	/// <summary>
	/// Clears all eight flags with no found check. SelectedButton then falls through to buttonNon,
	/// and WearTheHatYouAreWearing sets no bool after its Rebind.
	/// </summary>
	public void NoHat() {
		
			
		GameManager.Instance.WearingHat01 = false;
		GameManager.Instance.WearingHat02 = false;
		GameManager.Instance.WearingHat03 = false;
		GameManager.Instance.WearingHat04 = false;
		GameManager.Instance.WearingHat05 = false;
		GameManager.Instance.WearingHat06 = false;
		GameManager.Instance.WearingHat07 = false;
		GameManager.Instance.WearingHat08 = false;

	}

	/// <summary>
	/// Rebinds the Helmet animator, then sets one bool for the first true flag from 01 to 08. With
	/// no flag true, only the Rebind happens and HelmNone is not set. Hat numbers and parameter
	/// names do not match one to one: 01 sets Helm07, 05 sets Helm01, 06 sets Helm05 and 07 sets
	/// Helm06, while 02, 03, 04 and 08 keep their own numbers. The ChangeHatToNN methods use the
	/// same mapping, so the two must be edited together.
	/// </summary>
	public void WearTheHatYouAreWearing() {

		GameObject.Find("Helmet").GetComponent<Animator>().Rebind();

		if (GameManager.Instance.WearingHat01) 
		{
			GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm07", true);
		} 
		else if (GameManager.Instance.WearingHat02) 
		{
			GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm02", true);
		}
		else if (GameManager.Instance.WearingHat03) 
		{
			GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm03", true);
		}
		else if (GameManager.Instance.WearingHat04) 
		{
			GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm04", true);
		}
		else if (GameManager.Instance.WearingHat05) 
		{
			GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm01", true);
		}
		else if (GameManager.Instance.WearingHat06) 
		{
			GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm05", true);
		}
		else if (GameManager.Instance.WearingHat07) 
		{
			GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm06", true);
		}
		else if (GameManager.Instance.WearingHat08) 
		{
			GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm08", true);
		}

	}
	

	/// <summary>
	/// StartCoroutine with a string looks up ExitDroom by name at run time, so renaming that method
	/// is not caught by the compiler.
	/// </summary>
	public void ExitTheDressingRoom(){

		StartCoroutine ("ExitDroom");

	}



	/// <summary>
	/// Each step prepares state for Gallery before the scene is replaced.
	/// </summary>
	IEnumerator ExitDroom(){

		MusicManager.Instance.GetComponent<AudioSource> ().volume = 0; 
		GameManager.Instance.NeedToTypeText = false;

		// Set before the load so the Gallery scene can read it.
		TemporaryManager.Instance.DressingRoom = true;
		GameObject.Find ("UI_Canvas").GetComponent<Animator> ().SetBool ("FadeBlack", true);
		// WaitForSeconds counts scaled time, so if Time.timeScale were 0 the load below would
		// never run. The 0.75 s gives the FadeBlack animation time to play.
		yield return new WaitForSeconds (0.75f);
		// Loading replaces this scene, which ends this object and its coroutine.
		Application.LoadLevel ("Gallery");

	}

	/// <summary>
	/// Shows the bare head using the same Rebind-then-HelmNone steps that each ChangeHatToNN takes
	/// for an unfound hat.
	/// </summary>
	public void ChangeHatToNon(){
		GameObject.Find("Helmet").GetComponent<Animator>().Rebind();
		GameObject.Find("Helmet").GetComponent<Animator>().SetBool("HelmNone", true);
	}

	/// <summary>
	/// Previews hat 01 through Helm07, following the mapping in WearTheHatYouAreWearing. An unfound
	/// hat previews as HelmNone instead, so the hat itself is not shown for a locked button. Only
	/// the animator changes here; the GameManager flags are set by WearHat01.
	/// </summary>
	public void ChangeHatTo01(){
		if (GameManager.Instance.Hat01Found) 
		{

			GameObject.Find("Helmet").GetComponent<Animator>().Rebind();
			GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm07", true);
		} else 
		{
			GameObject.Find("Helmet").GetComponent<Animator>().Rebind();
			GameObject.Find("Helmet").GetComponent<Animator>().SetBool("HelmNone", true);
		}
	}

	public void ChangeHatTo02(){

		if (GameManager.Instance.Hat02Found) 
		{

			GameObject.Find("Helmet").GetComponent<Animator>().Rebind();
			GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm02", true);
		} else 
		{
			GameObject.Find("Helmet").GetComponent<Animator>().Rebind();
			GameObject.Find("Helmet").GetComponent<Animator>().SetBool("HelmNone", true);
		}
	}

	public void ChangeHatTo03(){

		if (GameManager.Instance.Hat03Found) 
		{

			GameObject.Find("Helmet").GetComponent<Animator>().Rebind();
			GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm03", true);
		} else 
		{
			GameObject.Find("Helmet").GetComponent<Animator>().Rebind();
			GameObject.Find("Helmet").GetComponent<Animator>().SetBool("HelmNone", true);
		}
	}

	public void ChangeHatTo04(){

		if (GameManager.Instance.Hat04Found) 
		{

			GameObject.Find("Helmet").GetComponent<Animator>().Rebind();
			GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm04", true);
		} else 
		{
			GameObject.Find("Helmet").GetComponent<Animator>().Rebind();
			GameObject.Find("Helmet").GetComponent<Animator>().SetBool("HelmNone", true);
		}
	}

	public void ChangeHatTo05(){

		if (GameManager.Instance.Hat05Found) 
		{

			GameObject.Find("Helmet").GetComponent<Animator>().Rebind();
			GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm01", true);
		} else 
		{
			GameObject.Find("Helmet").GetComponent<Animator>().Rebind();
			GameObject.Find("Helmet").GetComponent<Animator>().SetBool("HelmNone", true);
		}
	}

	public void ChangeHatTo06(){

		if (GameManager.Instance.Hat06Found) 
		{

			GameObject.Find("Helmet").GetComponent<Animator>().Rebind();
			GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm05", true);
		} else 
		{
			GameObject.Find("Helmet").GetComponent<Animator>().Rebind();
			GameObject.Find("Helmet").GetComponent<Animator>().SetBool("HelmNone", true);
		}
	}

	public void ChangeHatTo07(){

		if (GameManager.Instance.Hat07Found) 
		{

			GameObject.Find("Helmet").GetComponent<Animator>().Rebind();
			GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm06", true);
		} else 
		{
			GameObject.Find("Helmet").GetComponent<Animator>().Rebind();
			GameObject.Find("Helmet").GetComponent<Animator>().SetBool("HelmNone", true);
		}
	}

	public void ChangeHatTo08(){

		if (GameManager.Instance.Hat08Found) 
		{

			GameObject.Find("Helmet").GetComponent<Animator>().Rebind();
			GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm08", true);
		} else 
		{
			GameObject.Find("Helmet").GetComponent<Animator>().Rebind();
			GameObject.Find("Helmet").GetComponent<Animator>().SetBool("HelmNone", true);
		}
	}

	/// <summary>
	/// After scene load or after PlayButtonClickExit, the first call only sets the flag and plays
	/// nothing, and every later call plays the click. For example, three calls give silence, click,
	/// click.
	/// </summary>
	public void PlayButtonClick() {
		if (!firstClickIgnored) {
			firstClickIgnored = true;
		} else {
			SoundManager2D.Instance.PlayButtonClick();
		}
	}

	/// <summary>
	/// Clearing the flag makes the next PlayButtonClick silent again. The method then plays the
	/// exit sound and moves the selection to exitButton, which relies on eventSys having been set
	/// in Start.
	/// </summary>
	public void PlayButtonClickExit() {
		firstClickIgnored = false;
		SoundManager2D.Instance.PlayButtonClickExit();
		eventSys.SetSelectedGameObject(exitButton);
	}
}
