/*
 * Runs a slow-motion camera sequence over a trap ending, then hands control back to
 * CameraInputListener. StartIt picks an anchor, parents the hero under the camera's parent and
 * starts two coroutines. Phase1 and Phase3 step the phase counter that Update reads for camera
 * motion and FixedUpdate reads for time scale, while PitchShifter keeps reapplying the music pitch
 * effect. End is reached from EndCoroutine or from Skip. It stops both coroutines, restores hidden
 * meshes, picks a layer from the anchor's name and disables this component.
 */
using UnityEngine;
using System.Collections;
using System;

public class CameraTrapEnding : CameraDisableEnable {

	Transform trapEnder;
	bool canMove;
	GameObject hero;
	Coroutine co;
	bool isStarted = false;
	/// <summary>
	/// Phase is 0 before StartIt and then runs from 1 to 5. Update moves the camera in phases 1 to
	/// 4, and FixedUpdate changes timeScale in phases 1 and 4.
	/// </summary>
	public int phase = 0;
	bool pitchAntiFaderMultiplierIsSet = false;
	bool isEnding = false;
	GameObject[] LambLayerStuff;
	Coroutine Phaser;
	Coroutine Shifter;

	/// <summary>
	/// A value of 1 selects "TrapEnder" and 2 selects "TrapEnder2". Any other value leaves
	/// trapEnder as it was.
	/// </summary>
	public void StartIt(int trapEnderNumberParam) {
		EnableCameraEffects ();
		EnableCloseHint ();
		HideLambLayerStuff ();
		if (trapEnderNumberParam == 1) {
			trapEnder = GameObject.Find ("TrapEnder").transform;
		} else if (trapEnderNumberParam == 2) {
			trapEnder = GameObject.Find ("TrapEnder2").transform;
		}
		hero = GameObject.Find("Hero");
		hero.transform.parent = Camera.main.transform.parent;
		transform.rotation = Quaternion.Euler (45f, 180f, 0);
		// The camera starts 6 units up and 6 units past the anchor on z, turned 180 degrees in yaw
		// to look back toward it.
		transform.position = new Vector3 (0, 6, trapEnder.position.z + 6);
		isStarted = true;
		isEnding = false;
		phase = 1;
		Phaser = StartCoroutine (Phase1 ());
		Shifter = StartCoroutine (PitchShifter());
	}

	/// <summary>
	/// In phase 1, timeScale drops by 0.025 per fixed step while it is at least 0.05, so from 1 it
	/// bottoms out near 0.025. In phase 4, it climbs by 0.15 per step while below 1.
	/// </summary>
	void FixedUpdate () {
		if (phase == 1) {
			if (Time.timeScale >= 0.05f) {
				Time.timeScale -= 0.025f;
			}
		} else if (phase == 4) {
			if (Time.timeScale < 1f) {
				Time.timeScale += 0.15f;
			}
		}
	}

	void Update () {
		// The multiplier is set once, on the first Update, and the flag is never cleared.
		// PitchShifter applies the anti-fade only after this flag is true.
		if (!pitchAntiFaderMultiplierIsSet) {
			MusicManager.Instance.SetPitchAntiFaderMultiplier ();
			pitchAntiFaderMultiplierIsSet = true;
		}
		if (isStarted) {
			if (phase == 1) {
				// Time.deltaTime shrinks with the falling timeScale, so these turns and moves slow
				// down along with the game. Translate works in local space, so "back" follows the
				// turning camera.
				transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.Euler (45f, 270, 0), 100 * Time.deltaTime);
				transform.Translate (Vector3.back * Time.deltaTime * 5f);
			} 
			else if (phase == 2) {
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (45f, 270, 0), 50 * Time.deltaTime);
				transform.Translate (Vector3.back * Time.deltaTime * 10f);
			} 
			else if (phase == 3) {
				// Slerp clamps its factor at 1, so 1000 times deltaTime snaps to the target at
				// normal speed. At timeScale 0.01 and 60 fps, deltaTime is about 0.00017, which
				// gives a factor of about 0.17 per frame.
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (22.5f, 270, 0), 1000 * Time.deltaTime);
				transform.position = Vector3.Slerp (transform.position, new Vector3 (6f, 3, trapEnder.position.z + 5), Time.deltaTime * 1000);
			} 
			else if (phase == 4) {
				transform.position = Vector3.Slerp (transform.position, new Vector3 (8f, transform.position.y, transform.position.z), Time.deltaTime * 10f);
			}
		}
		// Skip places the hero at the same x and z that Phase3 marks, removes whichever movement
		// components are present, restores normal time and finishes at once.
		if (Input.GetButtonDown ("Skip")) {
			hero.transform.position = new Vector3 (3f, 0f, trapEnder.position.z + 4f);
			hero.transform.rotation = Quaternion.Euler (0f, 90f, 0f);
			if (hero.GetComponent<HeroMovementScrolling> () != null) {
				Destroy (hero.GetComponent<HeroMovementScrolling> ());
			}
			if (hero.GetComponent<HeroMovement> () != null) {
				Destroy (hero.GetComponent<HeroMovement> ());
			}
			hero.GetComponent<HeroFog> ().EndFog ();
			hero.GetComponent<HeroAnimationController> ().StopHeroWalkAnimation ();
			Time.timeScale = 1f;
			End ();
		}
	}

	/// <summary>
	/// WaitForSeconds counts scaled time, so these waits stretch in real time: 0.005 seconds at
	/// timeScale 0.01 lasts about half a real second.
	/// </summary>
	IEnumerator Phase1() {
		yield return new WaitForSeconds (0.5f);
		phase = 2;
		yield return new WaitForSeconds(0.005f);
		Time.timeScale = 0.01f;
		phase = 3;
		// Phaser is reassigned to the Phase3 coroutine so that End stops the one still running.
		Phaser = StartCoroutine(Phase3 ());
	}

	/// <summary>
	/// Entering phase 4 makes FixedUpdate raise timeScale, while the hero's scrolling movement is
	/// removed and the arrow marker moves to the landing spot with its sprite hidden.
	/// </summary>
	IEnumerator Phase3() {
		yield return new WaitForSeconds (0.0025f);
		phase = 4;
		Destroy (GameObject.Find ("Hero").GetComponent<HeroMovementScrolling>());
		ArrowMarkManager.Instance.TransformPosition (new Vector3 (3, 1, trapEnder.position.z + 4), "FloorTrapEnding", hero.transform.parent.name);
		ArrowMarkManager.Instance.gameObject.GetComponentInChildren<SpriteRenderer> ().enabled = false;
		yield return new WaitForSeconds(0.005f);
		phase = 5;
		StartCoroutine(EndCoroutine());
		Time.timeScale = 1f;
	}

	IEnumerator EndCoroutine() {
		yield return new WaitForSeconds(0.5f);
		End ();
	}

	/// <summary>
	/// Setting isEnding keeps PitchShifter from applying the anti-fade afterwards, and the fixed
	/// 78.75-degree tilt restores the normal overhead view.
	/// </summary>
	void End() {
		StopCoroutine (Phaser);
		StopCoroutine (Shifter);
		DisableCameraEffects ();
		DisableCloseHint ();
		ShowLambLayerStuff ();
		isEnding = true;
		transform.rotation = Quaternion.Euler (78.75f, 0, 0);
		GetComponent<CameraInputListenerScrolling> ().enabled = false;
		GetComponent<CameraInputListener> ().enabled = true;
		// The layer passed to CameraInputListener follows the anchor chosen in StartIt: "Layer12"
		// for TrapEnder and "Layer32" for TrapEnder2.
		if (trapEnder.gameObject.name == "TrapEnder") {
			GetComponent<CameraInputListener> ().SetNewLayerCoordinatesTrapEnder ("Layer12");
		}
		else if (trapEnder.gameObject.name == "TrapEnder2") {
			GetComponent<CameraInputListener> ().SetNewLayerCoordinatesTrapEnder ("Layer32");
		}
		MusicManager.Instance.PlayMusic ("SoftSpikeWallTheme");
		MusicManager.Instance.PitchNormal ();
		GetComponent<CameraTrapEnding> ().enabled = false;
	}

	/// <summary>
	/// Each run applies the anti-fade, then waits 0.025 seconds of wall-clock time, which timeScale
	/// does not affect. It then starts a new copy of itself and stores it in Shifter, so End stops
	/// the newest one.
	/// </summary>
	IEnumerator PitchShifter() {
		if (pitchAntiFaderMultiplierIsSet && !isEnding) {
			MusicManager.Instance.PitchAntiFade ();
		}
		DateTime timeToRock = DateTime.Now.AddSeconds (0.025f);
		while (DateTime.Now < timeToRock) {
			yield return null;
		}
		Shifter = StartCoroutine (PitchShifter ());
	}

	void HideLambLayerStuff() {
		// Every object tagged "Finish" is stored here. ShowLambLayerStuff re-enables exactly this
		// captured array.
		LambLayerStuff = GameObject.FindGameObjectsWithTag ("Finish");
		foreach (var go in LambLayerStuff) {
			go.GetComponent<MeshRenderer>().enabled = false;
		}
	}

	void ShowLambLayerStuff() {
		foreach (var go in LambLayerStuff) {
			go.GetComponent<MeshRenderer>().enabled = true;
		}
	}

}
