/*
 * Tags this object "DisabledFloorCollider" while an object named "FloorColliderDisabler" overlaps
 * it. When one such object leaves, the tag is reset to "Untagged".
 */
using UnityEngine;

public class FloorColliderDisabler : MonoBehaviour {

	void OnTriggerEnter(Collider collision){
		if(collision.gameObject.name == "FloorColliderDisabler"){
			this.tag = "DisabledFloorCollider";
		}
	}

	void OnTriggerExit(Collider collision){
		if(collision.gameObject.name == "FloorColliderDisabler"){
			this.tag = "Untagged";
		}
	}
}
