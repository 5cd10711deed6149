/*
 * Marks the scythe room found, removes the mask hat if already found, and starts the gramophone
 * animation and sound.
 */
using UnityEngine;

public class ScytheRoomManager : MonoBehaviour {

	/// <summary>
	/// Base gramophone volume, multiplied by the master SFX volume; for example, 0.2 × 0.5 = 0.1.
	/// </summary>
	private float volume = 0.2f;

	void Start () {
		GameObject.Find("GramophoneInner").GetComponent<Animator>().SetBool("On", true);
		GameManager.Instance.ScytheRoomFound = true;
		if(GameManager.Instance.Hat08Found == true){
			GameObject.Find("Item_HatScytheMask").GetComponent<RibbonSelfDestruction>().selfDestruction();
		}
		
		PlayGramophone();
		
	}
	
	public void PlayGramophone(){
		GameObject.Find("GramophoneInner").GetComponent<AudioSource>().volume = volume *GameManager.Instance.MASTERSFXVolume;
		GameObject.Find("GramophoneInner").GetComponent<AudioSource>().Play();
	}
}
