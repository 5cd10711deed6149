/*
 * On request, plays one of two clips, but only when PlayAudio is set and the music source's
 * current clip is named GraveyardWind.
 */
using UnityEngine;

public class PlaySirkkel : MonoBehaviour {

	public AudioSource Source;
	public AudioClip Sirkkel;
	public AudioClip Sirkkel2;
	public bool PlayAudio;
	private float Volume = 0.45f;

	public void PlayRandomSirkkelAudio () {
				if (PlayAudio == true) {
						if (MusicManager.Instance.GetComponent<AudioSource> ().clip.name == "GraveyardWind") {
								Source.volume = Volume * GameManager.Instance.MASTERSFXVolume;
						// The integer Random.Range excludes its upper bound, so SirkkelNum is 1 or
						// 2, each about equally likely.
						int SirkkelNum = Random.Range(1,3);
						if (SirkkelNum == 1)	{
								Source.PlayOneShot (Sirkkel);}
								else {
										Source.PlayOneShot (Sirkkel2);}
								}
				}
		}
}
