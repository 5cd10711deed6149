/*
 * Swings the scene object named "heiluri" back and forth, with a sound on each swing. Start
 * launches a coroutine that flips the target side every 2.5 seconds by starting a fresh copy of
 * itself. Each frame, Update eases the local rotation toward that side's target. A swing to the
 * left plays Clip2, Clip4 or Clip6, and a swing to the right plays Clip, Clip3 or Clip5.
 */
using UnityEngine;
using System.Collections;

public class ClockAnimation : MonoBehaviour {
		
	private GameObject Dec;
	
	private Quaternion rotLeft;
	private Quaternion rotRight;
	
	/// <summary>
	/// This starts false, so the first ChangeDirection call, made in Start, swings to the left.
	/// </summary>
	private bool isOnLeft;
	
	public AudioSource Source;
	public AudioClip Clip;
	public AudioClip Clip2;
	public AudioClip Clip3;
	public AudioClip Clip4;
	public AudioClip Clip5;
	public AudioClip Clip6;
	
	void Start () {
		Dec = GameObject.Find ("heiluri");
		
		rotLeft =  Quaternion.Euler(285, 270, 270);
		rotRight = Quaternion.Euler(255, 270, 270);
		
		StartCoroutine (TriggerStuff());
	}
	

	void Update () {
		
		if (isOnLeft) {
			Dec.transform.localRotation = Quaternion.Slerp(Dec.transform.localRotation, rotLeft, Time.deltaTime * 6.0f);
		}
		else{
			Dec.transform.localRotation = Quaternion.Slerp(Dec.transform.localRotation, rotRight, Time.deltaTime * 6.0f);
		}
	}
	
	void ChangeDirection(){
		if (isOnLeft) {
			isOnLeft = false;
			PlayRandomAudioFirstAudio();
		}
		else{
			isOnLeft = true;	
			PlayRandomAudioSecondaryAudio();
		}
	}
	
	void PlayRandomAudioFirstAudio(){
		Source.volume = GameManager.Instance.MASTERSFXVolume;
		// Range(1, 7) yields 1 to 6, so Clip and Clip3 each play one time in six and Clip5 plays
		// the other four.
		int rand = Random.Range(1, 7);
		
		if (rand == 1) {
			Source.PlayOneShot(Clip);
		}
		else if(rand == 2){
			Source.PlayOneShot(Clip3);
		}
		else{
			Source.PlayOneShot(Clip5);
		}
	}
	
	void PlayRandomAudioSecondaryAudio(){
		Source.volume = GameManager.Instance.MASTERSFXVolume;
		int rand = Random.Range(1, 7);
		
		if (rand == 1) {
			Source.PlayOneShot(Clip2);
		}
		else if(rand == 2){
			Source.PlayOneShot(Clip4);
		}
		else{
			Source.PlayOneShot(Clip6);
		}
	}
	
	IEnumerator TriggerStuff(){
		
		ChangeDirection ();
		
		yield return new WaitForSeconds (2.5f);
		
		StartCoroutine (TriggerStuff ());
	}
}
