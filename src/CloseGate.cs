/*
 * The first time the object named ColliderForMatts enters, this clears the four movement flags on
 * the camera's free-movement listener, disables that listener and adds CameraGraveyardCloseGate to
 * the camera; isTriggered blocks any repeat.
 */
using UnityEngine;

public class CloseGate : MonoBehaviour {
	bool isTriggered;
	void OnTriggerEnter(Collider collision){
		
		
		
		if(collision.gameObject.name=="ColliderForMatts" && !isTriggered){

			Camera.main.GetComponent<CameraInputListenerFree>().upPressedMovement=false;
			Camera.main.GetComponent<CameraInputListenerFree>().downPressedMovement=false;
			Camera.main.GetComponent<CameraInputListenerFree>().rightPressedMovement=false;
			Camera.main.GetComponent<CameraInputListenerFree>().leftPressedMovement=false;
			Camera.main.GetComponent<CameraInputListenerFree>().enabled=false;
			Camera.main.gameObject.AddComponent<CameraGraveyardCloseGate>();

			isTriggered=true;
		}
	}
}
