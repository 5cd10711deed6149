/*
 * If the room was found before, this sets KeepDoorOpen on its own Animator; otherwise it records
 * the room as found. Update then fires OpenDoor once, on the first frame the UI_Panels animator's
 * UI_EscapePlan bool reads true.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class IgorRoomManager : MonoBehaviour {


	Animator doorTrigger;
	bool triggered;


	void Start () {

		if (GameManager.Instance.IgorRoomFound) 
		{
			GetComponent<Animator> ().SetBool ("KeepDoorOpen", true);
		}
		else  {
			GameManager.Instance.IgorRoomFound = true;
		}
		doorTrigger = GameObject.Find("UI_Panels").GetComponent<Animator>();

	
	}
	

	void Update () {
	
		if (doorTrigger.GetBool ("UI_EscapePlan") && triggered == false) 
		{
			triggered = true;
			GetComponent<Animator> ().SetTrigger ("OpenDoor");
		}
	
	}
}
