/*
 * Moves the hero beside a wall-destroyer switch and runs the press. StartIt records the switch,
 * renames it so it is disabled, computes a floor point two units from it along an axis set by its
 * yaw, hands control to CameraWallDestroyerSwitchPress and starts a timed sequence. Update walks
 * toward that point every frame. After 0.5 s the switch is animated, and one second later the
 * component removes itself. EmergencyExit stops the sequence, snaps everything to its end state
 * and also removes the component.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HeroJumpSwitch : MonoBehaviour {

	Transform destination;
	Transform heroMeshTrans;

	Quaternion lookRotation;
	
	Vector3 direction;
	Vector3 fixedDestination;
	Vector3 fixedFixedDestination;
	Vector3 fixedFixedFixedDestination;
	
	int destinationRot;
	
	bool switchAnimated = false;
	
	bool isEmergency = false;
	
	Coroutine co;



	public void StartIt(Transform paramTransform){

		Camera.main.GetComponent<CameraInputListener>().PreviousArrowMarkPosition = new Vector3(666f, 666f, 666f);


		heroMeshTrans = GameObject.Find("HeroMesh").transform;
		destination = paramTransform;
		destination.gameObject.name = "WallDestroyerSwitchUsed"; //This is important, it's how we disable the switch.
		
		// The yaw is rounded to whole degrees. If it matches none of 0, 90, 180 or 270,
		// fixedDestination keeps its earlier value, which on a fresh component is the zero vector.
		destinationRot = Mathf.RoundToInt(destination.rotation.eulerAngles.y) % 360;
		
		if(destinationRot == 0){
			fixedDestination = destination.localPosition - Vector3.forward - Vector3.forward;
		}else if (destinationRot == 90){
			fixedDestination = destination.localPosition + Vector3.left + Vector3.left;
		}else if (destinationRot == 180){
			fixedDestination = destination.localPosition + Vector3.forward + Vector3.forward;
		}else if (destinationRot == 270){
			fixedDestination = destination.localPosition + Vector3.right + Vector3.right;
		}
		
		// y is forced to 0, so the walk stays on the floor plane. For example, a switch at local
		// (3, 1.2, 5) with yaw 0 gives (3, 0, 3).
		fixedDestination = new Vector3(fixedDestination.x, 0, fixedDestination.z);
		fixedFixedDestination = new Vector3(destination.localPosition.x, 1.6f, destination.localPosition.z);
		fixedFixedFixedDestination = new Vector3(destination.localPosition.x, 1.1f, destination.localPosition.z);
		
		// Click input stays off for the whole press; CameraWallDestroyerSwitchPress.End turns it
		// back on.
		Camera.main.GetComponent<CameraInputListener>().enabled = false;
		Camera.main.GetComponent<CameraWallDestroyerSwitchPress>().enabled = true;
		
		// The switch must carry a DestroyAbleWallTransform, whose wall is handed to the press
		// component.
		Camera.main.GetComponent<CameraWallDestroyerSwitchPress>().StartIt(destination.gameObject.GetComponent<DestroyAbleWallTransform>().DestroyableWall);
				
		
		
		
		
		
		// The handle is kept so EmergencyExit can stop the sequence before it finishes.
		co = StartCoroutine(Phaser());
	
	}
	
	
	void Update(){
		
			// Moves at 10 units per second in local space, and runs until the component is
			// destroyed.
			transform.localPosition = Vector3.MoveTowards(transform.localPosition, fixedDestination, Time.deltaTime*10);
	
	}
	
	IEnumerator Phaser(){
		
		yield return new WaitForSeconds(0.5f);
		
		AnimateSwitch();
		
		yield return new WaitForSeconds(1f);

		DESTROY();
		
	}
	
	
	/// <summary>
	/// Lowers the switch, makes it spark and destroys its "Halo (1)" child; switchAnimated lets
	/// EmergencyExit skip a second run, which would look for the halo again.
	/// </summary>
	void AnimateSwitch(){
		destination.GetComponentInChildren<SwitchMoveDown>().MoveDown();
		destination.FindChild("TNTSwitchSpark").gameObject.GetComponent<TNTSwitchParticle>().LetItSpark();
		Destroy(destination.FindChild("Halo (1)").gameObject);
		switchAnimated=true;
	}
	
	public void EmergencyExit(){
		if(co != null){
			StopCoroutine(co);
		}
		
		// Clears the mesh pose and snaps the body to the standing point, matching where the normal
		// walk would end.
		heroMeshTrans.localPosition = new Vector3(0,0,0);
		heroMeshTrans.localRotation = Quaternion.Euler(new Vector3(0,0,0));
		
		transform.localPosition = fixedDestination;
		
		if(!switchAnimated){
			AnimateSwitch();
		}
		
		GetComponent<HeroAnimationController>().KillCoroutines();
		GetComponent<HeroAnimationController>().PlayRandomIdleAnimation(false);
				
		
		DESTROY();
	}
	
	
	void DESTROY(){
		// Removes only this component, not the hero object, and Update stops with it.
		Destroy(GetComponent<HeroJumpSwitch>());
	}
	
	
}
