/*
 * Sets up the scene in Start from two flags held by manager singletons. The typing flag starts the
 * caption typer once and is then cleared. SpaceShipped chooses between two setups. The launch
 * setup parents the hero into the spaceship, places the camera under Layer13, adds
 * CameraFocusSpaceShip, starts animations and fades the ship's sound in. The other setup adds
 * SpaceShipFailing to the ship. PauseSpaceship and PlaySpaceship look up the ship's AudioSource
 * again on each call.
 */
using UnityEngine;
using System.Collections;

public class RandomInputListener : CameraDisableEnable {

	Animator anim;
	float spaceShipVolume;
	AudioSource Source;
	bool isUpdatingVolume;

	void Start() {
		anim = GameObject.Find ("UI_Canvas").GetComponent<Animator> ();
		anim.SetBool ("FadeBlack", false);
		if (GameManager.Instance.NeedToTypeText) {
			GameObject.Find ("UI_Canvas").transform.FindChild ("Text").GetComponent<AutoType> ().startTyping ();
			GameManager.Instance.NeedToTypeText = false;
		}
		if (TemporaryManager.Instance.SpaceShipped) {
			EnableCloseHint ();
			EnableCameraEffects ();
			GameObject.Find ("LaboratorySpaceship").transform.localPosition = new Vector3 (0, 3.5f, 10);
			GameObject.Find ("LaboratorySpaceship").transform.rotation = Quaternion.Euler (0, 0, 0);
			GameObject.Find("Hero").transform.parent = GameObject.Find ("Spaceship").transform;
			GameObject.Find ("Hero").transform.localPosition = new Vector3 (0f, 0.5f, 0.5f);
			GameObject.Find ("Hero").transform.rotation = Quaternion.Euler (0f, 0f, 0f);
			Camera.main.transform.parent = GameObject.Find ("Layer13").transform;
			Camera.main.transform.localPosition = new Vector3 (0f, 6f, 3f);
			Camera.main.transform.rotation = Quaternion.Euler (45f, 0f, 0f);

			Camera.main.gameObject.AddComponent<CameraFocusSpaceShip> ();
			Camera.main.GetComponent<CameraFocusSpaceShip> ().CanRNRInstantly ();

			GameObject.Find ("Spaceship").GetComponent<Animator> ().SetBool ("Spaceship_On", true);
			GameObject.Find ("SpaceShipHolder").transform.position = new Vector3 (0, 2.45f, 7f);
			GameObject.Find ("finishprefab").GetComponent<Animator> ().SetBool ("StartedFAST", true);
			// The volume starts at 0 and is raised by VolumeUpCor, so the ship's sound fades in
			// rather than starting loud.
			spaceShipVolume = 0f;
			isUpdatingVolume = true;
			Source = GameObject.Find ("LaboratorySpaceship").GetComponent<AudioSource>();
			Source.Play ();
			StartCoroutine (VolumeUpCor ());
		}
		else {
			GameObject.Find("Hero").transform.parent = GameObject.Find ("Spaceship").transform;
			GameObject.Find ("Hero").transform.localPosition = new Vector3 (0f, 0.5f, 0.5f);
			GameObject.Find ("Hero").transform.rotation = Quaternion.Euler (0, 90, 0);
			Camera.main.transform.parent = GameObject.Find ("Layer13").transform;
			Camera.main.transform.localPosition = new Vector3 (0f, 4f, 2f);
			Camera.main.transform.rotation = Quaternion.Euler (30, 0, 0);

			GameObject.Find ("LaboratorySpaceship").AddComponent<SpaceShipFailing> ();
		}
	}

	/// <summary>
	/// Each run adds 0.1 to the volume and waits 0.1 seconds. Once the volume passes 0.9 it is
	/// pinned at 0.95 and the loop stops, about one second from 0.
	/// </summary>
	IEnumerator VolumeUpCor() {
		spaceShipVolume += 0.1f;
		if (spaceShipVolume > 0.9f) {
			spaceShipVolume = 0.95f;
			isUpdatingVolume = false;
		}
		// The applied volume is scaled by the master SFX volume, so a master of 0.5 gives a peak
		// of 0.475.
		Source.volume = spaceShipVolume * GameManager.Instance.MASTERSFXVolume;
		yield return new WaitForSeconds (0.1f);
		if (isUpdatingVolume) {
			StartCoroutine (VolumeUpCor ());
		}
	}

	public void PauseSpaceship() {
		Source = GameObject.Find ("LaboratorySpaceship").GetComponent<AudioSource>();
		Source.Pause ();
	}

	public void PlaySpaceship() {
		Source = GameObject.Find ("LaboratorySpaceship").GetComponent<AudioSource>();
		Source.Play ();
	}
}
