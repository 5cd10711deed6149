/*
 * Flips the ShrinkMachineFire animator flag on for one second and off for one second in an endless
 * loop begun at Start. Unless the camera carries a fail-movement component, Shoot plays the shot
 * sound, spawns the ShrinkRay prefab from Resources at this position and passes on ShootDirection.
 */
using UnityEngine;
using System.Collections;

public class ShrinkingMachine : MonoBehaviour {

	private Coroutine co;

	private Animator anim;

	public AudioSource Source;
	public AudioClip ShootAudio;
	public int ShootDirection;
	private float shrinkRayShotVolume = 0.75f;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();

		co = StartCoroutine(ShootCoroutine());
	}

	private IEnumerator ShootCoroutine()
	{
		anim.SetBool ("ShrinkMachineFire", true);
		yield return new WaitForSeconds(1);
		anim.SetBool ("ShrinkMachineFire", false);
		yield return new WaitForSeconds(1);
		// Each pass starts a fresh copy of itself, so a full cycle is two seconds and co holds
		// only the newest run.
		co = StartCoroutine(ShootCoroutine());
	}

	public void Shoot()
	{
		if (Camera.main.GetComponent<CameraFailMovement>() == null && Camera.main.GetComponent<CameraFailMovementElectricWall>() == null && Camera.main.GetComponent<CameraFailMovementRat>() == null) {
			Source.PlayOneShot (ShootAudio, shrinkRayShotVolume * GameManager.Instance.MASTERSFXVolume);
			GameObject shrinkRay = (GameObject)Instantiate(Resources.Load("ShrinkRay"));
			shrinkRay.GetComponent<ShrinkRayManager>().ShootDirection = ShootDirection;
			shrinkRay.transform.position = this.transform.position;
		}
	}
}
