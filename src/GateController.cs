/*
 * Controls the graveyard gate. CloseGate sets the gate Animator to Close, disables every
 * BoxCollider under DisabledFloorColliders and sets TemporaryManager.GateClosed. OpenGate freezes
 * the free camera and adds CameraGraveyardOpenGate, then reverses all three two seconds later.
 */
using UnityEngine;
using System.Collections;

public class GateController : MonoBehaviour {
	Animator anim;
	BoxCollider[] disabledFloorColliders;

	void Start () {
		anim = GameObject.Find("GraveyardGate01").GetComponent<Animator>();
		disabledFloorColliders = GameObject.Find("DisabledFloorColliders").GetComponentsInChildren<BoxCollider>();
	
	}
	
	public void CloseGate(bool playSoundEffect){
		// The references are fetched again here so that CloseGate also works if it is called
		// before Start has run.
		anim = GameObject.Find("GraveyardGate01").GetComponent<Animator>();
		disabledFloorColliders = GameObject.Find("DisabledFloorColliders").GetComponentsInChildren<BoxCollider>();
		if(playSoundEffect) SoundManager2D.Instance.PlayGraveyardGate();
		
		// Open is cleared before Close is set, so the Animator never sees both flags true.
		anim.SetBool("Open", false);
		anim.SetBool("Close", true);


		foreach(BoxCollider floor in disabledFloorColliders){
			floor.enabled=false;
		}
		TemporaryManager.Instance.GateClosed=true;
	}
	public void OpenGate(){
		SoundManager2D.Instance.PlayGraveyardGateClose();
		Camera.main.GetComponent<CameraInputListenerFree>().upPressedMovement=false;
		Camera.main.GetComponent<CameraInputListenerFree>().downPressedMovement=false;
		Camera.main.GetComponent<CameraInputListenerFree>().rightPressedMovement=false;
		Camera.main.GetComponent<CameraInputListenerFree>().leftPressedMovement=false;
		Camera.main.GetComponent<CameraInputListenerFree>().enabled=false;
		Camera.main.gameObject.AddComponent<CameraGraveyardOpenGate>();
		// The gate animation, the colliders and GateClosed only change after the coroutine's
		// two-second wait, not during this call.
		StartCoroutine(OpenGatCor());
	
	}
	IEnumerator OpenGatCor(){
		yield return new WaitForSeconds (2);
		anim.SetBool("Close", false);
		anim.SetBool("Open", true);
		foreach(BoxCollider floor in disabledFloorColliders){
			floor.enabled=true;
		}
		// OpenGate triggers check this flag before they open the gate.
		TemporaryManager.Instance.GateClosed=false;
	}
	

}
