/*
 * Runs a fixed button press in the room scene. The hero slides to local (60,0,2) for half a
 * second, and the lever and arm animations play a quarter second later. A second after that, the
 * hero's idle state and the room camera input are restored and the component removes itself. The
 * single Phase1 coroutine drives every step, while Update moves the hero only during phase 1.
 */
using UnityEngine;
using System.Collections;

public class HeroPushButtonBEIBE : MonoBehaviour {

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
		GetComponent<HeroMeshRotator>().IsFree = false;
		GameObject.Find("Hero").GetComponent<HeroAnimationController>().KillCoroutines();
		heroMeshTrans = GameObject.Find("HeroMesh").transform;
		destination = paramTransform;
		fixedDestination = new Vector3(60f,0f,2f);
		Camera.main.GetComponent<CameraInputListenerRoom>().enabled = false;
		co = StartCoroutine(Phase1());
	}

	void Update() {

		if (phase == 1) {
			transform.localPosition = Vector3.MoveTowards(transform.localPosition,fixedDestination,Time.deltaTime*10);
		}
	}

	IEnumerator Phase1() {
		yield return new WaitForSeconds(.5f);
		phase = 2;
		yield return new WaitForSeconds(.25f);
		phase = 3;
		GetComponent<HeroMeshRotator>().IsFree = true;
		AnimateLever();
		yield return new WaitForSeconds(1f);
		GetComponent<HeroAnimationController>().DEATH = false;
		GetComponent<HeroAnimationController>().CanIdleNormally();
		// Room camera input was switched off in StartIt and is switched back on only here, at the
		// end.
		Camera.main.GetComponent<CameraInputListenerRoom>().enabled = true;
		GameManager.Instance.CloseHintEnabled = false; // Disable close hint method
		CallDestroy();
	}

	void CallDestroy() {
		Destroy(GetComponent<HeroPushButtonBEIBE>());
	}

	void AnimateLever() {
		destination.gameObject.GetComponent<PlayMoveWallAnimationBEIBE>().PlayAction();
		GameObject.Find("arm").GetComponent<Animator>().SetBool("Pulled",true);
		leverAnimated = true;
	}
}
