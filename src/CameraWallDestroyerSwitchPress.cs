/*
 * Frames a destroyable wall after a switch press. StartIt stores the wall, and after one second
 * Update eases the camera to 12 units above the wall and 2 units short of it on z. The view ends
 * one second after PrepareToEnd, or at once on Skip, which first calls the hero's HeroJumpSwitch
 * emergency exit. End cancels both timers, restores the fixed tilt and returns control to
 * CameraInputListener.
 */
using UnityEngine;
using System.Collections;

public class CameraWallDestroyerSwitchPress : CameraDisableEnable {

	public Transform DestroyableWall;
	bool canMove;
	GameObject hero;
	Coroutine co, co2;
	bool isStarted = false;

	public void StartIt(Transform paramTransform) {
		EnableCameraEffects ();
		EnableCloseHint ();
		DestroyableWall = paramTransform;
		hero = GameObject.Find ("Hero");
		co = StartCoroutine (CanMoveTrigger ());
		isStarted = true;
	}

	void Update () {
		if (isStarted) {
			if (canMove) {
				transform.localPosition = Vector3.Slerp (transform.localPosition, new Vector3 (DestroyableWall.localPosition.x, 12f, DestroyableWall.localPosition.z - 2f), 9f * Time.deltaTime);
			}
			if (Input.GetButtonDown ("Skip")) {
				if (hero.GetComponent<HeroJumpSwitch> () != null) {
					hero.GetComponent<HeroJumpSwitch> ().EmergencyExit ();
				}
				End ();
			}
		}
	}

	IEnumerator CanMoveTrigger() {
		yield return new WaitForSeconds (1f);
		canMove = true;
	}

	public void PrepareToEnd() {
		co2 = StartCoroutine (CanZoomMoreTrigger ());
	}

	IEnumerator CanZoomMoreTrigger() {
		yield return new WaitForSeconds (1f);
		End ();
	}

	void End() {
		DisableCameraEffects ();
		DisableCloseHint ();
		// Either timer is null if it was never started, so each stop is guarded.
		if (co != null) {
			StopCoroutine (co);
		}
		if (co2 != null) {
			StopCoroutine (co2);
		}
		canMove = false;
		transform.rotation = Quaternion.Euler (78.75f, 0, 0);
		GetComponent<CameraInputListener> ().enabled = true;
		GetComponent<CameraInputListener> ().FocusCameraToHeroInstantly ();
		GetComponent<CameraWallDestroyerSwitchPress> ().enabled = false;
	}
}
