/*
 * Reveals a UI Text's message one character at a time, with a click sound for each character.
 * Start caches the text set in the editor and blanks the label. startTyping waits half a second,
 * then TypeText appends each character with a random pause of 0.075, 0.1 or 0.125 seconds after
 * it. Every character except the last plays one of three normal clicks, and the last plays one of
 * three exit clicks. When typing ends, TextOff is set on the animator of the object named "Text".
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class AutoType : MonoBehaviour {

	private Animator anim;
	public AudioSource Source;
	public AudioClip ButtonClickNormal;
	public AudioClip ButtonClickNormal2;
	public AudioClip ButtonClickNormal3;
	
	private int numberOfLetters;
	private int counter;
	private string message;
	
	/// <summary>
	/// RandomizeLetterPause overwrites this before every wait, so this starting value never times a
	/// pause.
	/// </summary>
	private float letterPause = 0.01f;
	
	private float buttonClickVolume = 0.5f;
	
	public AudioClip ButtonClickExit;
	public AudioClip ButtonClickExit2;
	public AudioClip ButtonClickExit3;
	
	private float buttonClickEXITVolume = 1.0f;
	
	private Animator animUI;
	
	void Start(){
		animUI = GameObject.Find ("UI_Canvas").GetComponent<Animator>();
		
		// This must run before the label is cleared, because the cached string is the only copy of
		// what gets typed.
		message = gameObject.GetComponent<Text> ().text;
		
		gameObject.GetComponent<Text> ().text = string.Empty;
		
		anim = GameObject.Find ("Text").GetComponent<Animator> ();
	}
	
	public void startTyping(){
		StartCoroutine (StartForReal ());
	}
	
	IEnumerator FadeIn(){
		animUI.SetBool ("FadeBlack", false);
		yield return new WaitForSeconds (0.5f);
	}
	
	IEnumerator TypeText(){
		
		GameManager.Instance.NeedToTypeText = false;
		
		numberOfLetters = message.ToCharArray().Length;
		
		counter = 0;
		
		foreach (char letter in message.ToCharArray()){
			
			gameObject.GetComponent<Text> ().text += letter;
			
			counter++;
			
			// counter equals numberOfLetters only on the final character: for "Hi", 'H' plays a
			// normal click and 'i' plays the exit click. An empty message skips the loop, so no
			// sound plays, but TextOff is still set.
			if (counter != numberOfLetters){

				PlayButtonClick();
				
			}
			
			else{
				
				PlayButtonClickExit();
			}
			
			RandomizeLetterPause();
			
			yield return new WaitForSeconds (letterPause);
		}
		
		anim.SetBool ("TextOff", true);
	}
	
	private void PlayRandomAudio(AudioClip clip, AudioClip clip2, AudioClip clip3, float volume){
		
		// Integer Random.Range excludes its upper bound, so rand is 1, 2 or 3 and each clip is
		// equally likely.
		int rand = Random.Range (1, 4);
		
		if (rand == 1) {
			
			Source.PlayOneShot (clip, volume);
		} 
		
		else if (rand == 2) {
			Source.PlayOneShot (clip2, volume);
		} 
		
		else {
			
			Source.PlayOneShot (clip3, volume);
			
		}
	}
	
	public void PlayButtonClick(){
		
		// The global SFX setting scales the volume: at a master volume of 0.8 the click plays at
		// 0.5 × 0.8 = 0.4.
		PlayRandomAudio (ButtonClickNormal, ButtonClickNormal2, ButtonClickNormal3, buttonClickVolume * GameManager.Instance.MASTERSFXVolume);
	}
	
	private void PlayButtonClickExit(){
		PlayRandomAudio (ButtonClickExit, ButtonClickExit2, ButtonClickExit3, buttonClickEXITVolume * GameManager.Instance.MASTERSFXVolume);
	}
	
	
	IEnumerator StartForReal(){
		
		yield return new WaitForSeconds (0.5f);
		
		StartCoroutine (TypeText ());
	}
	
	void RandomizeLetterPause(){
		
		int rand = Random.Range (1, 4);
		
		if (rand == 1) {
			letterPause = 0.075f;
		} 
		
		else if (rand == 2) {
			letterPause = 0.1f;
		} 
		
		else {
			letterPause = 0.125f;
		}
	}
}
