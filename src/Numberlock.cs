/*
 * Runs a four-digit combination lock. Each up or down method steps one digit through 1 to 8 with
 * wrap-around, plays a button sound, refreshes all four Text labels, tests the combination and
 * reselects that digit after 0.1 seconds. The buttonNselected methods store a digit in
 * MenuSceneLoader.SelectedGameobject, so that loader's Update restores it when the selection is
 * lost. When all four digits match the serialized combination, PuzzleSolved stops the particles
 * and the electric sound, opens the lock, removes the Image and Button components under Number1 to
 * Number4 and the KILLERCOLLIDER object, and sets GameManager.AlienFreed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Numberlock : MonoBehaviour {

	/// <summary>
	/// Target digit for each position, set in the Inspector; digits only take values 1 to 8, so a
	/// target outside that range is never matched.
	/// </summary>
	[SerializeField] private int Lock1Open;
	[SerializeField] private int Lock2Open;
	[SerializeField] private int Lock3Open;
	[SerializeField] private int Lock4Open;
	
	/// <summary>
	/// Shown digits start at 1, and Start writes them to the labels.
	/// </summary>
	private int current1 = 1;
	private int current2 = 1;
	private int current3 = 1;
	private int current4 = 1;
	public GameObject button1;
	public GameObject button2;
	public GameObject button3;
	public GameObject button4;
	public Animator numberlockAnimator;
	/// <summary>
	/// Every ParticleSystem under DangerousElectricThings, gathered once in Start for PuzzleSolved
	/// to switch off.
	/// </summary>
	private ParticleSystem[] particleSystems;
	
	// Use this for initialization
	void Start () {
		updateValues ();
		particleSystems = GameObject.Find("DangerousElectricThings").GetComponentsInChildren<ParticleSystem> ();
	}
	
	/// <summary>
	/// Stores this digit as MenuSceneLoader's remembered selection, so its Update reselects this
	/// digit rather than an older object when the selection is lost.
	/// </summary>
	public void button1selected()
	{
		GameObject.Find("SceneLoaderForMenu").GetComponent<MenuSceneLoader>().SelectedGameobject = button1;
	}
	
	public void button2selected()
	{
		GameObject.Find("SceneLoaderForMenu").GetComponent<MenuSceneLoader>().SelectedGameobject = button2;
	}
	
	public void button3selected()
	{
		GameObject.Find("SceneLoaderForMenu").GetComponent<MenuSceneLoader>().SelectedGameobject = button3;
	}
	
	public void button4selected()
	{
		GameObject.Find("SceneLoaderForMenu").GetComponent<MenuSceneLoader>().SelectedGameobject = button4;
	}
	
	public void up1()
	{
		SoundManager2D.Instance.PlayParanoidButton ();
		current1++;
		// Wraps 8 up to 1: from 8 the increment gives 9, which is reset to 1.
		if (current1 == 9) { current1 = 1;}
		updateValues ();
		// The combination is tested after every step, so the lock opens on the step that lands the
		// last digit on its target.
		check ();
		StartCoroutine (reselect1());
	}
	
	public void down1(){
		SoundManager2D.Instance.PlayParanoidButton ();
		current1--;
		// Wraps 1 down to 8: from 1 the decrement gives 0, which is reset to 8.
		if (current1 == 0) { current1 = 8;}
		updateValues ();
		check ();
		StartCoroutine (reselect1());
	}
	
	/// <summary>
	/// After 0.1 seconds of scaled time, puts the selection back on the digit object, so selection
	/// returns to this digit after one of its step methods has run.
	/// </summary>
	IEnumerator reselect1(){
		yield return new WaitForSeconds (0.1f);
		EventSystem.current.SetSelectedGameObject(button1);
	}
	
	/// <summary>
	/// Positions 2 to 4 repeat the same step, wrap, check and reselect sequence on their own digit
	/// and button.
	/// </summary>
	public void up2(){
		SoundManager2D.Instance.PlayParanoidButton ();
		current2++;
		if (current2 == 9) { current2 = 1;}
		updateValues ();
		check ();
		StartCoroutine (reselect2());
	}
	
	public void down2(){
		SoundManager2D.Instance.PlayParanoidButton ();
		current2--;
		if (current2 == 0) { current2 = 8;}
		updateValues ();
		check ();
		StartCoroutine (reselect2());
	}
	
	IEnumerator reselect2(){
		yield return new WaitForSeconds (0.1f);
		EventSystem.current.SetSelectedGameObject(button2);
	}
	
	public void up3(){
		SoundManager2D.Instance.PlayParanoidButton ();
		current3++;
		if (current3 == 9) { current3 = 1;}
		updateValues ();
		check ();
		StartCoroutine (reselect3());
	}
	
	public void down3(){
		SoundManager2D.Instance.PlayParanoidButton ();
		current3--;
		if (current3 == 0) { current3 = 8;}
		updateValues ();
		check ();
		StartCoroutine (reselect3());
	}
	
	IEnumerator reselect3(){
		yield return new WaitForSeconds (0.1f);
		EventSystem.current.SetSelectedGameObject(button3);
	}
	
	public void up4(){
		SoundManager2D.Instance.PlayParanoidButton ();
		current4++;
		if (current4 == 9) { current4 = 1;}
		updateValues ();
		check ();
		StartCoroutine (reselect4());
	}
	
	public void down4(){
		SoundManager2D.Instance.PlayParanoidButton ();
		current4--;
		if (current4 == 0) { current4 = 8;}
		updateValues ();
		check ();
		StartCoroutine (reselect4());
	}
	
	IEnumerator reselect4(){
		yield return new WaitForSeconds (0.1f);
		EventSystem.current.SetSelectedGameObject(button4);
	}
	
	void updateValues (){
		// All four labels are rewritten even when only one digit changed.
		button1.GetComponent<Text>().text = "" + current1;
		button2.GetComponent<Text>().text = "" + current2;
		button3.GetComponent<Text>().text = "" + current3;
		button4.GetComponent<Text>().text = "" + current4;
	}

	void check(){
		// All four positions must match at the same time; with a combination of 3, 7, 1, 8 set in
		// the Inspector, the lock opens only when the digits read 3 7 1 8.
		if(current1 == Lock1Open && current2 == Lock2Open && current3 == Lock3Open && current4 == Lock4Open) {
			SoundManager2D.Instance.PlayAccessGranted();
			GameObject.Find("ElectricSounds").GetComponent<AudioSource>().Stop();
			PuzzleSolved(); 
		}
	}
	
	public void PuzzleSolved(){
		// Turns off emission on every collected particle system; LockOpen is set inside this loop,
		// so it is raised only when at least one particle system was found.
		foreach(ParticleSystem action in particleSystems){
			action.enableEmission = false;
			numberlockAnimator.GetComponent<Animator>().SetBool("LockOpen", true);
		}
		// Removes the Image and Button from the first two children of each of Number1 to Number4,
		// so the digits stay shown but those children no longer work as buttons.
		Destroy(GameObject.Find ("Number1").transform.GetChild (0).GetComponent<Image>());
		Destroy(GameObject.Find ("Number1").transform.GetChild (0).GetComponent<Button>());
		Destroy(GameObject.Find ("Number1").transform.GetChild (1).GetComponent<Image>());
		Destroy(GameObject.Find ("Number1").transform.GetChild (1).GetComponent<Button>());
		
		Destroy(GameObject.Find ("Number2").transform.GetChild (0).GetComponent<Image>());
		Destroy(GameObject.Find ("Number2").transform.GetChild (0).GetComponent<Button>());
		Destroy(GameObject.Find ("Number2").transform.GetChild (1).GetComponent<Image>());
		Destroy(GameObject.Find ("Number2").transform.GetChild (1).GetComponent<Button>());
		
		Destroy(GameObject.Find ("Number3").transform.GetChild (0).GetComponent<Image>());
		Destroy(GameObject.Find ("Number3").transform.GetChild (0).GetComponent<Button>());
		Destroy(GameObject.Find ("Number3").transform.GetChild (1).GetComponent<Image>());
		Destroy(GameObject.Find ("Number3").transform.GetChild (1).GetComponent<Button>());
		
		Destroy(GameObject.Find ("Number4").transform.GetChild (0).GetComponent<Image>());
		Destroy(GameObject.Find ("Number4").transform.GetChild (0).GetComponent<Button>());
		Destroy(GameObject.Find ("Number4").transform.GetChild (1).GetComponent<Image>());
		Destroy(GameObject.Find ("Number4").transform.GetChild (1).GetComponent<Button>());

		// Destroys the KILLERCOLLIDER GameObject and records the freed state in
		// GameManager.AlienFreed.
		Destroy(GameObject.Find ("KILLERCOLLIDER").gameObject);
		GameManager.Instance.AlienFreed = true;
	}
}
