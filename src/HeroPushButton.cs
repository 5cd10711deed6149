/*
 * Walks the hero to a wall button, plays its lever and then starts the linked wall moving, in
 * timed phases. StartIt picks a spot two units in front of the button from its yaw, hands the
 * camera to the wall-mover view and starts Phase1. Update slides the hero there only while phase
 * is 1. Phase2 then frees the mesh rotator and plays the lever, and Phase3 moves the wall and
 * removes the component. EmergencyExit jumps straight to Phase3.
 */
using UnityEngine;
using System.Collections;

public class HeroPushButton : MonoBehaviour {

	Transform destination;
	Transform heroMeshTrans;

	Quaternion lookRotation;
	Vector3 direction;
	
	Vector3 fixedDestination;
	int destinationRot;

	int phase = 1;

	Coroutine co;

	bool leverAnimated = false;

	// Use this for initialization
	public void StartIt (Transform paramTransform) {
		Camera.main.GetComponent<CameraInputListener>().PreviousArrowMarkPosition = new Vector3(666,666,666);
		GetComponent<HeroMeshRotator>().IsFree = false;
		heroMeshTrans = GameObject.Find("HeroMesh").transform;
		destination = paramTransform;
		// The yaw is truncated to an int, so only values within about a degree of 0, 90, 180 or
		// 270 choose a spot. For example, yaw 90 gives the button's local position plus (-2,0,0).
		destinationRot = (int)destination.rotation.eulerAngles.y;
		if(destinationRot == 0 || destinationRot == 1 || destinationRot == 359) {
			fixedDestination = destination.localPosition - Vector3.forward - Vector3.forward;
		} else if(destinationRot == 90 || destinationRot == 89 || destinationRot == 91) {
			fixedDestination = destination.localPosition + Vector3.left + Vector3.left;
		} else if(destinationRot == 180 || destinationRot == 181 || destinationRot == 179) {
			fixedDestination = destination.localPosition + Vector3.forward + Vector3.forward;
		} else if(destinationRot == 270 || destinationRot == 269 || destinationRot == 271) {
			fixedDestination = destination.localPosition + Vector3.right + Vector3.right;
		} 
		fixedDestination = new Vector3(fixedDestination.x,0,fixedDestination.z);
		Camera.main.GetComponent<CameraInputListener>().enabled = false;
		Camera.main.GetComponent<CameraWallMoverButtonPress>().enabled = true;
		Camera.main.GetComponent<CameraWallMoverButtonPress>().StartIt(destination.gameObject.GetComponent<PlayMoveWallAnimation>().MovableWall);
		co = StartCoroutine(Phase1());
	}

	void Update() {

		if (phase == 1) {
			// MoveTowards runs at 10 units per second, so the half-second of phase 1 covers at
			// most 5 units.
			transform.localPosition = Vector3.MoveTowards(transform.localPosition,fixedDestination,Time.deltaTime*10);
		}
	}

	IEnumerator Phase1() {
		yield return new WaitForSeconds(.5f);
		phase = 2;
		co = StartCoroutine(Phase2());
	}

	IEnumerator Phase2() {
		yield return new WaitForSeconds(.25f);
		phase = 3;
		GetComponent<HeroMeshRotator>().IsFree = true;
		AnimateLever();
		co = StartCoroutine(Phase3());
	}

	IEnumerator Phase3() {
		yield return new WaitForSeconds(1f);
		CallDestroy();
	}

	void CallDestroy() {
		destination.gameObject.GetComponent<PlayMoveWallAnimation>().MovableWall.gameObject.GetComponent<MoveWall>().StartMovingWall();
		Destroy(GetComponent<HeroPushButton>());
	}

	void AnimateLever() {
		destination.gameObject.GetComponent<PlayMoveWallAnimation>().PlayAction();
		leverAnimated = true;
	}

	/// <summary>
	/// Stops whichever phase coroutine co holds and snaps the hero to the spot. It plays the lever
	/// only if Phase2 has not already done so, resets the hero's animations, and reruns Phase3's
	/// one-second wait before the wall moves.
	/// </summary>
	public void EmergencyExit() {
		if(co != null) {
			StopCoroutine(co);
		}
		phase = 3;
		transform.localPosition = fixedDestination;
		GetComponent<HeroMeshRotator>().IsFree = true;
		if(!leverAnimated) {
			AnimateLever();
		}
		GetComponent<HeroAnimationController>().KillCoroutines();
		GetComponent<HeroAnimationController>().PlayRandomIdleAnimation(false);
		co = StartCoroutine(Phase3());
	}
}
