/*
 * Plays a timed camera sequence while the gate closes: Start turns on camera effects and the close
 * hint, clears the movement flags and disables free camera input, then starts two timers. Update
 * eases the camera toward a fixed pose each frame. End is reached after five seconds or on Skip.
 * It restores input and removes the gate colliders and this component.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CameraGraveyardCloseGate : CameraDisableEnable {
	Animator anim;
	bool isClosed;
	GameObject GateControllerObject;

	void Start () {
		EnableCameraEffects();
		EnableCloseHint ();
		Camera.main.GetComponent<CameraInputListenerFree>().upPressedMovement = false;
		Camera.main.GetComponent<CameraInputListenerFree>().downPressedMovement = false;
		Camera.main.GetComponent<CameraInputListenerFree>().rightPressedMovement = false;
		Camera.main.GetComponent<CameraInputListenerFree>().leftPressedMovement = false;
		Camera.main.GetComponent<CameraInputListenerFree> ().enabled = false;
		GateControllerObject = GameObject.Find("GateController");
		StartCoroutine(WaitForFadeOut());
		StartCoroutine(WaitForClosingGate());
	}

	void Update () {
		// At 60 fps the factor is 6 × 1/60 = 0.1, so each frame covers a tenth of the remaining
		// distance.
		transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(0,12,-14), ( 6* Time.deltaTime));
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(45,0,0), ( Time.deltaTime ));
		if(Input.GetButtonDown("Skip")){
			End();
		}
	}

	IEnumerator WaitForFadeOut(){
		yield return new WaitForSeconds(5f);
		End();
	}

	IEnumerator WaitForClosingGate(){
		yield return new WaitForSeconds(1f);
		if(!TemporaryManager.Instance.GateClosed){
			GateControllerObject.GetComponent<GateController>().CloseGate(true);
		}
	}

	void End(){
		DisableCameraEffects();
		DisableCloseHint ();
		transform.rotation = Quaternion.Euler(78.75f,0f,0f);
		// Skipping before the one-second timer fires would otherwise leave the gate open.
		if(!TemporaryManager.Instance.GateClosed){
			GateControllerObject.GetComponent<GateController>().CloseGate(true);
		}
		GetComponent<CameraInputListenerFree>().enabled = true;
		GetComponent<CameraInputListenerFree>().FocusCameraToHeroInstantly();
		Destroy(GameObject.Find("GateColliders"));
		Destroy (GetComponent<CameraGraveyardCloseGate>());
	}
}
