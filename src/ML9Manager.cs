/*
 * Rebuilds this laboratory scene on start from two stores. TemporaryManager holds the switch,
 * keycard and control-unit state, and GameManager holds the collected art, ribbon and hat flags.
 * The teleporter and the three switches are synced first, then collected items are removed, then
 * the keycard door state is restored.
 */
using UnityEngine;

public class ML9Manager : MonoBehaviour {

	/// <summary>
	/// This object carries the Multiport component whose blue, red and yellow flags mirror the
	/// switches. It and the three switches must be assigned in the Inspector.
	/// </summary>
	public GameObject tele;
	public GameObject blueSwitch;
	public GameObject redSwitch;
	public GameObject yellowSwitch;
	/// <summary>
	/// Filled only when the keycard door was already opened, with every BoxCollider under
	/// DisabledFloorColliders.
	/// </summary>
	private BoxCollider[] disabledFloorColliders;

	void Start () {
		// Each colour flag is copied to the Multiport, and a switch that is on gets its animator
		// set to SwitchOn; a switch that is off keeps its animator default.
		tele.GetComponent<Multiport>().blue = TemporaryManager.Instance.MultiBlue;
		if(TemporaryManager.Instance.MultiBlue){
			blueSwitch.GetComponent<Animator>().SetBool("SwitchOn", true);
		}
		
		tele.GetComponent<Multiport>().red = TemporaryManager.Instance.MultiRed;
		if(TemporaryManager.Instance.MultiRed){
			redSwitch.GetComponent<Animator>().SetBool("SwitchOn", true);
		}

		tele.GetComponent<Multiport>().yellow = TemporaryManager.Instance.MultiYellow;
		if(TemporaryManager.Instance.MultiYellow){
			yellowSwitch.GetComponent<Animator>().SetBool("SwitchOn", true);
		}

		
		
		if(GameManager.Instance.Art17Collected == true)
		{
			GameObject.Find("Art_Painting_WardenPope").transform.FindChild("PaintingLights").GetComponent<Animator>().SetBool("FindPainting_Laboratory", true);



			Destroy(GameObject.Find("Art_Painting_WardenPope").gameObject.transform.FindChild("Paper").gameObject);
			
			GameObject.Find("Visions_Black").GetComponent<MeshRenderer>().enabled = false;
			
			GameObject.Find("Painting_PopeWarden_sprite").GetComponent<SpriteRenderer>().enabled = true;
		}

		if(GameManager.Instance.RN14Collected == true){
			GameObject.Find("RN14").GetComponent<RibbonSelfDestruction>().selfDestruction();
		}

		// The hat item is removed through the same selfDestruction call used for ribbons.
		if(GameManager.Instance.Hat06Found == true){
			GameObject.Find("Item_HatFoilTin").GetComponent<RibbonSelfDestruction>().selfDestruction();
		}

		// The keycard has three states. Not picked up leaves the item in place. Picked up with the
		// door closed removes the item and sets KeyCard in the inventory; for example, picked up
		// true and opened false runs this block and the next. Door opened runs this block and the
		// gate block below.
		if(TemporaryManager.Instance.KeycardPickedUp == true){
			Destroy(GameObject.Find("Item_KeyCardd"));
		}

		if(TemporaryManager.Instance.KeycardPickedUp == true && TemporaryManager.Instance.KeycardDoorOpened == false)
		{

			GameObject.Find("InventoryItem").GetComponent<Animator>().SetBool("KeyCard",true);
		}
		
		// An opened door animates the gate and terminal, turns on both wall computers' particles
		// and animators, destroys three terminal screens and enables the stored floor colliders.
		if(TemporaryManager.Instance.KeycardDoorOpened == true)
		{
			GameObject.Find("LaboratoryGateEmpty").GetComponent<Animator>().SetBool("LaboratoryGateOpen",true);
			GameObject.Find("LaboratorySecurityTerminal").GetComponent<Animator>().SetBool("SecurityTerminalOn", true);
			GameObject.Find("LaboratoryWallKnobComputer").GetComponentInChildren<ParticleSystem>().enableEmission = true;
			GameObject.Find("LaboratoryWallKnobComputer2").GetComponentInChildren<ParticleSystem>().enableEmission = true;
			GameObject.Find("LaboratoryWallKnobComputer").GetComponentInChildren<Animator>().enabled = true;
			GameObject.Find("LaboratoryWallKnobComputer2").GetComponentInChildren<Animator>().enabled = true;
			Destroy(GameObject.Find("LaboratorySecurityTerminalScreen (5)"));
			Destroy(GameObject.Find("LaboratorySecurityTerminalScreen (3)"));
			Destroy(GameObject.Find("LaboratorySecurityTerminalScreen (4)"));
			disabledFloorColliders = GameObject.Find("DisabledFloorColliders").GetComponentsInChildren<BoxCollider>();
			foreach(BoxCollider coll in disabledFloorColliders){
				coll.enabled = true;
			}			
		}
		
		// Shows ControlPanel in the inventory animator and destroys the pickup once the control
		// unit was taken.
		if(TemporaryManager.Instance.ControlUnitPickedUp == true){
			GameObject.Find("InventoryItem").GetComponent<Animator>().SetBool("ControlPanel", true);
			Destroy(GameObject.Find("Item_SpaceshipControlUnit"));
		}
	}


}
