/*
 * LetItSpark turns on this object's particle emission for a quarter of a second, then turns it off
 * again.
 */
using UnityEngine;
using System.Collections;

public class TNTSwitchParticle : MonoBehaviour {

	public void LetItSpark(){

		GetComponent<ParticleSystem> ().enableEmission = true;
			StartCoroutine (KillYourself());

	}

	IEnumerator KillYourself(){
		
		yield return new WaitForSeconds (0.25f);
		
		this.GetComponent<ParticleSystem> ().enableEmission = false;
	}

}
