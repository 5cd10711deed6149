/*
 * When the Hero enters while this trigger is not Disabled, one of two things happens. With
 * ShowKamikaze set, it freezes the free camera, adds a ShowKamikaze component and destroys itself.
 * Otherwise it spawns the KamikazeFleadStart prefab at Location with Direction, plus a second one
 * at Location2 when SuperMega is set. Both paths play the wall trigger sound.
 */
using UnityEngine;

public class KamikazeFleadTeleportator : MonoBehaviour {
	public Vector3 Location;
	public Vector3 Location2;
	public int Direction;
	GameObject[] triggers;
	public bool Disabled;
	public bool ShowKamikaze;
	public bool SuperMega;

	void OnTriggerEnter(Collider collision){
		if(collision.gameObject.name=="Hero" && !Disabled){
			if(ShowKamikaze){
				
				Camera.main.GetComponent<CameraInputListenerFree>().upPressedMovement=false;
				Camera.main.GetComponent<CameraInputListenerFree>().downPressedMovement=false;
				Camera.main.GetComponent<CameraInputListenerFree>().rightPressedMovement=false;
				Camera.main.GetComponent<CameraInputListenerFree>().leftPressedMovement=false;
				Camera.main.GetComponent<CameraInputListenerFree>().enabled=false;
				Camera.main.gameObject.AddComponent<ShowKamikaze>();
				// Destroy takes effect at the end of the frame, so the sound call below still
				// runs.
				Destroy (this.gameObject);
			}
			else{
			GameObject kam = (GameObject)Instantiate(Resources.Load("KamikazeFleadStart"));
			kam.GetComponent<KamikazeFleadSetup>().SetLocationAndDirection(Location, Direction);
			
			if(SuperMega){
				GameObject kam2 = (GameObject)Instantiate(Resources.Load("KamikazeFleadStart"));
				// The second flead's direction is fixed at 4 and does not use Direction.
				kam2.GetComponent<KamikazeFleadSetup>().SetLocationAndDirection(Location2, 4);
			}
				else{DisableDisableds();}
			}

			SoundManager.Instance.PlayDungeonWallTrigger(this.transform.position);
		}
			
	}
	/// <summary>
	/// This clears Disabled on every tagged trigger, this one included, and then sets it back on
	/// this one last. As a result, only this trigger stays off.
	/// </summary>
	void DisableDisableds(){
		triggers = GameObject.FindGameObjectsWithTag("KamikazeFleadTrigger");
		foreach(GameObject trigger in triggers){
			trigger.GetComponent<KamikazeFleadTeleportator>().Disabled=false;
		}
		Disabled=true;
	}
	
}
