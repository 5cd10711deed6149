/*
 * When an object named Hero enters the trigger, plays a door sound, opens BigDoors01, sets
 * GalleryFound and destroys itself.
 */
using UnityEngine;

public class GalleryDoorOpener : MonoBehaviour {

	void OnTriggerEnter(Collider collision){
		if(collision.gameObject.name == "Hero"){
			SoundManager2D.Instance.PlayArtMuseumDoor();
			GameObject.Find("BigDoors01").GetComponent<Animator>().SetBool("GalleryDoorOpen", true);
			GameManager.Instance.GalleryFound = true;
			Destroy(gameObject.gameObject);
		}
	}
}
