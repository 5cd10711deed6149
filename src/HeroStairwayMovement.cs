/*
 * Walks the hero along a short chain of stair waypoints and then gives control back to the camera
 * input. Start begins the walk animation, the fog and a repeating footstep loop. Update moves
 * nothing until SetDestinationUp (three waypoints) or SetDestinationDown (two waypoints) stores
 * targets and sets hasDestination. Each arrival swaps in the next stored point. The last arrival
 * ends the fog and walk animation, clears IsOnStairs, removes the arrow marks and destroys this
 * component, which also ends the footstep loop.
 */
using UnityEngine;
using System.Collections;

public class HeroStairwayMovement : MonoBehaviour {

	Vector3 destination;
	Vector3 destination2;
	Vector3 destination3;

	Quaternion lookRotation;
	Vector3 direction;

	bool hasDestination = false;
	bool isFinishing = false;

	bool isGoingUp = false;

	bool isNormalizing = false;

	bool isScifiStairs = false;

	// Use this for initialization
	void Start () {
		GetComponent<HeroAnimationController>().PlayHeroWalkAnimation();
		// IsOnStairs is set here and cleared when the last waypoint is reached, or by
		// CollapseStairway2.
		GetComponent<HeroMeshRotator>().IsOnStairs = true;
		isScifiStairs = Camera.main.GetComponent<CameraInputListener>().IsScifiStairs;
		StartCoroutine(footstepSoundController());
		GetComponent<HeroFog>().StartFog();


	}

	void Update () {
		if(hasDestination) {

			if(isGoingUp) {
				transform.position = Vector3.MoveTowards(transform.position,destination,10*Time.deltaTime);
				// The target is flattened to height zero, and the y part of the result is dropped
				// before LookRotation, so the heading depends only on x and z.
				direction = ( new Vector3(destination.x, 0, destination.z) - transform.position).normalized;
				if(direction != Vector3.zero) {
					lookRotation = Quaternion.LookRotation(new Vector3(direction.x, 0, direction.z));
					transform.rotation = Quaternion.Slerp(transform.rotation,lookRotation,Time.deltaTime*10);
				} else {
					// Reached only when the computed direction is zero; the local height is then
					// eased toward zero at 10 units per second.
					transform.localPosition = Vector3.MoveTowards(transform.localPosition,new Vector3(transform.localPosition.x,0,transform.localPosition.z),10*Time.deltaTime);
				}

				// Arrival means x and z are both within 0.25 of the target (exclusive); height is
				// ignored. Going up, the flags step through three states: isNormalizing moves on
				// to destination2, then with both flags clear it moves on to destination3, and
				// then isFinishing alone ends the walk.
				if(transform.position.x - destination.x > (-.25f) && transform.position.x - destination.x < (.25f) && transform.position.z - destination.z > (-.25f) && transform.position.z - destination.z < (.25f) && !isFinishing && isNormalizing) {
					destination = destination2;
					isNormalizing = false;
				} else if(transform.position.x - destination.x > (-.25f) && transform.position.x - destination.x < (.25f) && transform.position.z - destination.z > (-.25f) && transform.position.z - destination.z < (.25f) && !isFinishing && !isNormalizing) {
					destination = destination3;
					isFinishing = true;
				} else if(transform.position.x - destination.x > (-.25f) && transform.position.x - destination.x < (.25f) && transform.position.z - destination.z > (-.25f) && transform.position.z - destination.z < (.25f) && isFinishing && !isNormalizing) {
					if(GameObject.Find("ArrowMark(Clone)") != null) {
						Destroy(GameObject.Find("ArrowMark(Clone)").gameObject);
					}
					GetComponent<HeroFog>().EndFog();
					GetComponent<HeroAnimationController>().StopHeroWalkAnimation();
					Camera.main.GetComponent<CameraInputListener>().NoMoreInStairs();
					GetComponent<HeroMeshRotator>().IsOnStairs = false;
					Destroy (GameObject.Find("ArrowMarkStairs(Clone)").gameObject);
					Destroy(GetComponent<HeroStairwayMovement>());
				}

			} else {
				transform.position = Vector3.MoveTowards(transform.position,destination,10*Time.deltaTime);
				direction = ( new Vector3(destination.x, 0, destination.z) - transform.position).normalized;
				if(direction != Vector3.zero) {
					lookRotation = Quaternion.LookRotation(new Vector3(direction.x, 0, direction.z));
					transform.rotation = Quaternion.Slerp(transform.rotation,lookRotation,Time.deltaTime*10);
				}
				// Going down has two stops. The first arrival also removes any ArrowMark(Clone)
				// and moves on to destination2.
				if(transform.position.x - destination.x > (-.25f) && transform.position.x - destination.x < (.25f) && transform.position.z - destination.z > (-.25f) && transform.position.z - destination.z < (.25f) && !isFinishing) {
					if(GameObject.Find("ArrowMark(Clone)") != null) {
						Destroy(GameObject.Find("ArrowMark(Clone)").gameObject);
					}
					destination = destination2;
					isFinishing = true;
				} else if(transform.position.x - destination.x > (-.25f) && transform.position.x - destination.x < (.25f) && transform.position.z - destination.z > (-.25f) && transform.position.z - destination.z < (.25f) && isFinishing) {
					GetComponent<HeroFog>().EndFog();
					GetComponent<HeroAnimationController>().StopHeroWalkAnimation();
					Camera.main.GetComponent<CameraInputListener>().NoMoreInStairs();
					GetComponent<HeroMeshRotator>().IsOnStairs = false;
					Destroy (GameObject.Find("ArrowMarkStairs(Clone)").gameObject);
					Destroy(GetComponent<HeroStairwayMovement>());
				}
			}
		}
	}

	public void SetDestinationUp(Vector3 destinationVector, Vector3 destinationVector2, Vector3 destinationVector3) {
		destination = destinationVector;
		destination2 = destinationVector2;
		destination3 = destinationVector3;
		isGoingUp = true;
		Destroy(ArrowMarkManager.Instance.GetComponent<ArrowMarkManager>());
		// isNormalizing starts true, so the first arrival leads to destination2 rather than
		// straight to destination3.
		isNormalizing = true;
		hasDestination = true;
	}

	public void SetDestinationDown(Vector3 destinationVector, Vector3 destinationVector2) {
		destination = destinationVector;
		destination2 = destinationVector2;
		isGoingUp = false;
		Destroy(ArrowMarkManager.Instance.GetComponent<ArrowMarkManager>());
		hasDestination = true;
	}

	/// <summary>
	/// Steps every 0.165 seconds and is silent on sci-fi stairs. Each pass starts a fresh copy of
	/// itself, so the chain ends only when this component is destroyed.
	/// </summary>
	IEnumerator footstepSoundController() {
		if(!isScifiStairs) {
			GetComponent<HeroFog>().PlayFootstep();
		}
		yield return new WaitForSeconds(.15f + .015f);
		StartCoroutine(footstepSoundController());
	}
}
