/*
 * Drives a skull and its dialog canvas through pairs of Animator bools. Waking sets Awake and On
 * to true and Sleep and Off to false after a one-second delay. Sleeping does the reverse, either
 * at once or half a second later. Waking also turns on the scroll particles and, a second after
 * that, sets canYouPictIt on the graveyard scroll.
 */
using UnityEngine;
using System.Collections;

public class GhostlyAwake : MonoBehaviour {

	//Useful when showing the ghostly dialogues and the awakening/sleeping of the intelligent ghostly skull.

	public void GhostWakeUp () {
		// Once RN10 is collected the skull no longer wakes, so canYouPictIt is not set again.
		if (GameManager.Instance.RN10Collected == false) {
			StartCoroutine (WakeUpWakeUp ());
		}
	}
	public void GhostSleep () {
		transform.FindChild ("Skull").GetComponent<Animator> ().SetBool ("Awake",false);
		transform.FindChild ("Skull").GetComponent<Animator> ().SetBool ("Sleep",true);

		transform.FindChild ("DialogCanvas").GetComponent<Animator> ().SetBool ("On",false);
		transform.FindChild ("DialogCanvas").GetComponent<Animator> ().SetBool ("Off",true);

	}

	public void GhostSleepWait () {
		// The coroutine is started by name, so StopCoroutine with the same name can cancel it.
		StartCoroutine ("Jigglypuffering");
	}

	IEnumerator Jigglypuffering () {
		yield return new WaitForSeconds (0.5f);
		GhostSleep ();
	}

	IEnumerator WakeUpWakeUp () {
		yield return new WaitForSeconds (1.0f);

		transform.FindChild ("Skull").GetComponent<Animator> ().SetBool ("Awake",true);
		transform.FindChild ("Skull").GetComponent<Animator> ().SetBool ("Sleep",false);
	
		transform.FindChild ("DialogCanvas").GetComponent<Animator> ().SetBool ("On",true);
		transform.FindChild ("DialogCanvas").GetComponent<Animator> ().SetBool ("Off",false);

		GameObject.Find ("ScrollInTheStoneParticles").GetComponent<Animator> ().SetBool ("ScrollParticleOn",true);

		yield return new WaitForSeconds (1.0f);
		// This is set only after the second wait, so the scroll cannot be picked up while the
		// wake-up animations are starting.
		GameObject.Find ("GraveyardScrollDiploma").GetComponent<RandomNoteFromStone> ().canYouPictIt = true;
	}

}
