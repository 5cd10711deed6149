/*
 * Plays the camera sequence shown when the gate opens. Start calls COMP_RAIDER_OF_TOMBS if that
 * flag is unset and the flute has been picked up, then enables effects and the hint. End runs
 * after three seconds or on Skip.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CameraGraveyardOpenGate : CameraDisableEnable {
	Animator anim;
	bool isClosed;
	GameObject GateControllerObject;
	void Start () {
		if(!GameManager.Instance.RAIDER_OF_TOMBS&&GameManager.Instance.Item_FlutePickedUp)
			GameManager.Instance.COMP_RAIDER_OF_TOMBS();

		EnableCameraEffects();
		EnableCloseHint ();
		StartCoroutine(WaitForFadeOut());
	}
	
	void Update () {
		transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(0,12,-14), ( 6* Time.deltaTime));
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(45,0,0), ( Time.deltaTime * 3));
		if(Input.GetButtonDown("Skip")){
			End();
		}
	}
	IEnumerator WaitForFadeOut(){
		yield return new WaitForSeconds(3f);
		End();
	}
	void End(){
		DisableCameraEffects();
		DisableCloseHint ();
		transform.rotation = Quaternion.Euler(78.75f,0f,0f);
		GetComponent<CameraInputListenerFree>().enabled = true;
		GetComponent<CameraInputListenerFree>().FocusCameraToHeroInstantly();
		// Destroying the component also stops its pending coroutine, so the timer no longer calls
		// End after a Skip.
		Destroy (GetComponent<CameraGraveyardOpenGate>());
	}
}
