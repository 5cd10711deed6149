/*
 * The first time ColliderForMatts enters while the flute is picked up and the gate is closed, this
 * freezes camera movement and asks GateController to open the gate.
 */
using UnityEngine;

public class OpenGate : MonoBehaviour {
	bool isTriggered;

	void OnTriggerEnter(Collider collision){
		
		
		
		// isTriggered is only set when every condition holds, so an earlier failed entry does not
		// block a later one.
		if(collision.gameObject.name=="ColliderForMatts" && !isTriggered && GameManager.Instance.Item_FlutePickedUp && TemporaryManager.Instance.GateClosed){

			Camera.main.GetComponent<CameraInputListenerFree>().upPressedMovement=false;
			Camera.main.GetComponent<CameraInputListenerFree>().downPressedMovement=false;
			Camera.main.GetComponent<CameraInputListenerFree>().rightPressedMovement=false;
			Camera.main.GetComponent<CameraInputListenerFree>().leftPressedMovement=false;
			Camera.main.GetComponent<CameraInputListenerFree>().enabled=false;
			GameObject.Find("GateController").GetComponent<GateController>().OpenGate();

			isTriggered=true;
		}
	}

}
