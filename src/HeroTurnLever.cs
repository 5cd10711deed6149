/*
 * Holds the hero still in front of a lever system for a short, timed interval while the lever is
 * worked. Start raises the lever system to the camera rig's height. From the lever's yaw and the
 * hero's heading, it then either computes a standing spot or, at yaw 270, has the Spinner turn
 * instead. WaitForRotation frees the mesh rotator after half a second, and WaitForRotation2
 * removes the component a second later. EmergencyExit does both at once and snaps the hero and
 * lever into their end pose.
 */
using UnityEngine;
using System.Collections;

public class HeroTurnLever : MonoBehaviour {

	Transform destinationLeversTip;
	Transform destinationLeverSystem;

	Vector3 fixedDestination;

	Transform heroTrans;
	Transform heroMeshTrans;

	Quaternion lookRotation;
	Vector3 direction;

	int destinationLeverSystemRot;

	bool phase1IsOn = true;

	float parentY;

	// Use this for initialization
	void Start () {
		parentY = Camera.main.transform.parent.transform.position.y;
		GetComponent<HeroMeshRotator>().IsFree = false;
		heroTrans = GameObject.Find("Hero").transform;
		heroMeshTrans = GameObject.Find("HeroMesh").transform;
		// Both fields reference the same LeverSystem transform, so the height change below moves
		// the whole system.
		destinationLeversTip = GameObject.Find ("LeverSystem").transform;
		destinationLeverSystem = GameObject.Find ("LeverSystem").transform;
		// Only 0, 90, 180 and 270 are handled, after rounding to a whole degree; any other angle
		// leaves fixedDestination zero.
		destinationLeverSystemRot = Mathf.RoundToInt(GameObject.Find ("LeverSystem").transform.rotation.eulerAngles.y) % 360;
		destinationLeversTip.position = new Vector3(destinationLeversTip.position.x,parentY,destinationLeversTip.position.z);

		// Headings use strict bounds, so exactly 45, 135, 225 or 315 fall to the else branch. At
		// lever yaw 0, a hero heading 180 gets tip + (0,0,2.5), one heading 90 gets tip +
		// (-2,0,0.5), and any other heading gets tip + (2,0,0.5).
		if(destinationLeverSystemRot == 0) {
			if(heroTrans.rotation.eulerAngles.y < 225 && heroTrans.rotation.eulerAngles.y > 135) {
				fixedDestination = destinationLeversTip.position + Vector3.forward * 2.5f;
			} else if (heroTrans.rotation.eulerAngles.y > 45 && heroTrans.rotation.eulerAngles.y < 135) {
				fixedDestination = destinationLeversTip.position + Vector3.left * 2 + Vector3.forward * .5f;
			} else {
				fixedDestination = destinationLeversTip.position + Vector3.right * 2 + Vector3.forward * .5f;
			}
		} else if(destinationLeverSystemRot == 90) {
			if(heroTrans.rotation.eulerAngles.y < 315 && heroTrans.rotation.eulerAngles.y > 225) {
				fixedDestination = destinationLeversTip.position + Vector3.right * 2.5f;
			} else if(heroTrans.rotation.eulerAngles.y > 315 || heroTrans.rotation.eulerAngles.y < 45) {
				fixedDestination = destinationLeversTip.position - Vector3.forward * 2 + Vector3.right * .5f;
			} else {
				fixedDestination = destinationLeversTip.position + Vector3.forward * 2 + Vector3.right * .5f;
			}
		} else if(destinationLeverSystemRot == 180) {
			if(heroTrans.rotation.eulerAngles.y > 315 || heroTrans.rotation.eulerAngles.y < 45) {
				fixedDestination = destinationLeversTip.position - Vector3.forward * 2.5f ;
			} else if (heroTrans.rotation.eulerAngles.y > 45 && heroTrans.rotation.eulerAngles.y < 135) {
				fixedDestination = destinationLeversTip.position + Vector3.left * 2 - Vector3.forward * .5f;
			} else {
				fixedDestination = destinationLeversTip.position + Vector3.right * 2 - Vector3.forward * .5f;
			}
		} else if (destinationLeverSystemRot == 270) {
			// At this yaw no standing spot is set. Instead, the Spinner index 1, 3 or 2 is chosen
			// from the hero's heading.
			if(heroTrans.rotation.eulerAngles.y > 45 && heroTrans.rotation.eulerAngles.y < 135) {
				GetComponent<Spinner>().spinToSpin(1,true);
			} else if(heroTrans.rotation.eulerAngles.y > 315 || heroTrans.rotation.eulerAngles.y < 45) {
				GetComponent<Spinner>().spinToSpin(3,true);
			} else {
				GetComponent<Spinner>().spinToSpin(2,true);
			}
		}
		StartCoroutine(WaitForRotation());
	}

	// Update is called once per frame
	void Update () {
		if(phase1IsOn) {
		}
	}

	IEnumerator WaitForRotation() {
		yield return new WaitForSeconds(.5f);
		phase1IsOn = false;
		GetComponent<HeroMeshRotator>().IsFree = true;
		StartCoroutine(WaitForRotation2());
	}

	IEnumerator WaitForRotation2() {
		yield return new WaitForSeconds(1);
		Destroy(GetComponent<HeroTurnLever>());
	}

	public void EmergencyExit() {
		heroMeshTrans.localPosition = new Vector3(0,0,0);
		heroMeshTrans.localRotation = Quaternion.Euler(0,0,0);
		// fixedDestination is applied only here, and it was not set when the lever yaw is 270.
		transform.position = fixedDestination;
		GameObject.Find("LeverTip").GetComponent<LeverMovement>().EmergencyRotation();
		GetComponent<HeroMeshRotator>().IsFree = true;
		Destroy(GetComponent<HeroTurnLever>());
	}
}
