/*
 * Starts two scene sounds at volumes scaled by the global SFX setting, records in the shared
 * GameManager that the angry room was reached, and removes the TV hat item if that hat was already
 * found.
 */
using UnityEngine;

public class AngryGregManager : MonoBehaviour {
	AudioSource PropelSound, CatScratchSound;
	float propelVolume = .05f;
	float catScratchVolume = .1f;
	// Use this for initialization
	void Start () {
		PropelSound = GameObject.Find ("PropelSound").GetComponent<AudioSource> ();
		CatScratchSound = GameObject.Find ("Kitten_C").GetComponent<AudioSource> ();
		PlaySounds ();
		GameManager.Instance.AngryRoomFound = true;

		if (GameManager.Instance.Hat03Found == true)
		{
			GameObject.Find ("Item_HatTV").GetComponent<RibbonSelfDestruction>().selfDestruction ();
		}
	}

	public void PlaySounds(){
		// Each clip keeps its own base level, so with MASTERSFXVolume 0.5 the propel sound plays
		// at .05 × 0.5 = 0.025.
		PropelSound.volume = propelVolume * GameManager.Instance.MASTERSFXVolume;
		PropelSound.Play ();
		CatScratchSound.volume = catScratchVolume * GameManager.Instance.MASTERSFXVolume;
		CatScratchSound.Play ();
	}
	public void PauseSounds(){
		PropelSound.Pause ();
		CatScratchSound.Pause ();
	}
}
