/*
 * Runs a short explosion effect and cleans it up. Half a second after Start, the light and the
 * emission of all four particle systems are switched off. Five seconds later the whole object is
 * destroyed. StartExplosion starts the same timed sequence again.
 */
using UnityEngine;
using System.Collections;

public class TNTParticles : MonoBehaviour {
	public GameObject PointLight;
	public GameObject Explosion;
	public GameObject Smokes;
	public GameObject HaloParticle;
	public GameObject BoxPieces;

	void Start () {
	
		StartCoroutine (WaitAndDestroy());
	}

	void Disable(){
		PointLight.GetComponent<Light>().enabled = false;
		// Turning emission off only stops new particles; particles already alive keep playing
		// until the object is destroyed.
		Explosion.GetComponent<ParticleSystem>().enableEmission = false;
		Smokes.GetComponent<ParticleSystem>().enableEmission = false;
		HaloParticle.GetComponent<ParticleSystem>().enableEmission = false;
		BoxPieces.GetComponent<ParticleSystem>().enableEmission = false;
	}

	public void StartExplosion(){
		StartCoroutine (WaitAndDestroy ());
	}

	IEnumerator WaitAndDestroy(){

		yield return new WaitForSeconds (0.5f);

		Disable ();

		yield return new WaitForSeconds (5.0f);

		Destroy (this.gameObject);

	}

}
