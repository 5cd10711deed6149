/*
 * One-shot trigger for the hero. It plays the wall-trigger sound and removes
 * CameraShowOpeningHatch from the main camera if it is there. It then opens the fake or the real
 * hatch through its animator and spawns a particle effect, then destroys itself so it cannot fire
 * again.
 */
using UnityEngine;

public class DungeonTriggerHatchOpening : MonoBehaviour {

	public bool FAKE;

	void OnTriggerEnter(Collider collision){
		if(collision.gameObject.name == "Hero"){
			
			SoundManager.Instance.PlayDungeonWallTrigger (this.transform.position);

			if(Camera.main.GetComponent<CameraShowOpeningHatch>()){
				Destroy(Camera.main.GetComponent<CameraShowOpeningHatch>());
			}


			if(FAKE){
				GameObject.Find("HatchBottomFAKE").GetComponentInChildren<Animator>().SetBool("HatchOpen_OldSection", true);
			}
			else{
				GameObject.Find("HatchBottom").GetComponentInChildren<Animator>().SetBool("HatchOpen_OldSection", true);
			}
			
			GameObject temp = (GameObject)Instantiate(Resources.Load("DungeonTriggerParticle"));
			// y is forced to 0, so the effect sits at floor level whatever the trigger's height.
			temp.transform.position = new Vector3(this.transform.position.x, 0, this.transform.position.z);

			Destroy(this.gameObject);
		}
	}

}
