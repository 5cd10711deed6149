/*
 * Follows a moving wall with the camera. After StartIt and a 1.5-second wait, Update eases the
 * camera toward a point 12 units up and 2 units short of the wall on z. PrepareToEnd ends the view
 * 0.5 seconds later, and Skip ends it at once after the hero's HeroPushButton emergency exit. End
 * cancels both timers and gives the camera back to CameraInputListener.
 */
using UnityEngine;
using System.Collections;

public class CameraWallMoverButtonPress : CameraDisableEnable {

	Transform movingWall;
	bool canMove;
	GameObject hero;
	Coroutine co, co2;
	bool isStarted = false;
	
	public void StartIt(Transform paramTransform) {
		EnableCameraEffects ();
		EnableCloseHint ();
		movingWall = paramTransform;
		hero = GameObject.Find ("Hero");
		co = StartCoroutine (CanMoveTrigger ());
		isStarted = true;
	}
	
	void Update () {
		if (isStarted) {
			if (canMove) {
				// The target is read from the wall every frame, so the camera tracks it. A factor
				// of 9 times deltaTime covers about 15% of the gap per frame at 60 fps.
				transform.localPosition = Vector3.Slerp (transform.localPosition, new Vector3 (movingWall.localPosition.x, 12f, movingWall.localPosition.z - 2f), 9f * Time.deltaTime);
			}
			if (Input.GetButtonDown ("Skip")) {
				if (hero.GetComponent<HeroPushButton> () != null) {
					hero.GetComponent<HeroPushButton> ().EmergencyExit ();
				}
				End ();
			}
		}
	}
	
	IEnumerator CanMoveTrigger() {
		yield return new WaitForSeconds (1.5f);
		canMove = true;
	}
	
	public void PrepareToEnd() {
		co2 = StartCoroutine (CanZoomMoreTrigger ());
	}
	
	IEnumerator CanZoomMoreTrigger() {
		yield return new WaitForSeconds (0.5f);
		End ();
	}
	
	void End() {
		DisableCameraEffects ();
		DisableCloseHint ();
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
		GetComponent<CameraWallMoverButtonPress> ().enabled = false;
	}
}
