/*
 * After StartIt, moves the hero straight to a local destination at 10 units per second, then plays
 * a footstep and removes this component.
 */
using UnityEngine;

public class HeroMovementLineJump : MonoBehaviour {

	bool canMove;
	Vector3 destination;

	public void StartIt(Vector3 newDestination) {
		destination = newDestination;
		canMove = true;
	}

	void Update() {
		if (canMove) {
			// MoveTowards lands exactly on the destination, so this equality test does succeed.
			if (transform.localPosition != destination) {
				transform.localPosition = Vector3.MoveTowards (transform.localPosition, destination, Time.deltaTime * 10f);
			} else {
				GetComponent<HeroFog>().PlayFootstep ();
				Destroy(GetComponent<HeroMovementLineJump>());
			}		
		}
	}
}
