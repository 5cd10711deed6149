/*
 * Sets up the dungeon at scene start from DungeonManager's failure flag. If the dungeon has not
 * failed, the object "DoorToBeChecked" is rotated to a fixed angle. If it has failed,
 * "FAKEBarrels" is destroyed and the box colliders under "DisabledFloorColliders" are enabled.
 */
using UnityEngine;

public class DungeonDoorChecker : MonoBehaviour {

	private GameObject doorToBeChecked;
	private BoxCollider[] disabledFloorColliders;

	// Use this for initialization
	void Start () {
		doorToBeChecked = GameObject.Find ("DoorToBeChecked");

		disabledFloorColliders = GameObject.Find ("DisabledFloorColliders").GetComponentsInChildren<BoxCollider> ();

		if (!DungeonManager.Instance.DungeonIsFailed) {
			doorToBeChecked.transform.rotation = Quaternion.Euler(270, 270, 0);
		} 
		else {
			Destroy (GameObject.Find ("FAKEBarrels"));

			foreach(BoxCollider bc in disabledFloorColliders){
				bc.enabled = true;
			}
		}
	}
	

}
