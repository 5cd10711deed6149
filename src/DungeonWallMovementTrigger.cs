/*
 * One-shot trigger for a secret wall. When the hero enters, it plays a sound, starts the wall's
 * DungeonWallMovement sequence and sets SecretWallMove on the wall's animator; that sequence
 * clears the flag later. It then spawns a floor-level particle effect, and can turn off UseMinZ on
 * two floor colliders' camera limits. Finally it destroys itself.
 */
using UnityEngine;

public class DungeonWallMovementTrigger : MonoBehaviour {

	public GameObject SecretWall;

	public bool FixCameraStuff;
	
	public GameObject FloorCollider1;
	public GameObject FloorCollider2;

	void OnTriggerEnter(Collider collision){
		
		if(collision.gameObject.name == "Hero"){

			SoundManager.Instance.PlayDungeonWallTrigger (this.transform.position);

			SecretWall.GetComponent<DungeonWallMovement> ().TriggerWallMovement ();

			SecretWall.GetComponentInChildren<Animator>().SetBool ("SecretWallMove", true);

			GameObject temp = (GameObject)Instantiate(Resources.Load("DungeonTriggerParticle"));
			temp.transform.position = new Vector3(this.transform.position.x, 0, this.transform.position.z);

			if(FixCameraStuff){
				
				FloorCollider1.GetComponent<FreeCameraMaxPositions>().UseMinZ = false;

				FloorCollider2.GetComponent<FreeCameraMaxPositions>().UseMinZ = false;
			}


			Destroy(this.gameObject);
		}

	}

}
