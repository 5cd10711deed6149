/*
 * When the object named "ColliderForMatts" enters this trigger, the hero's HeroMeshRotator is
 * marked as being on dirt, and its metal and wood flags are cleared.
 */
using UnityEngine;

public class DirtArea : MonoBehaviour {

	private GameObject hero;

	void Start () {
		hero = GameObject.Find ("Hero");
	}
	

	void OnTriggerEnter(Collider collision){
		if (collision.gameObject.name == "ColliderForMatts") {
			hero.GetComponent<HeroMeshRotator> ().IsOnMetal = false;
			hero.GetComponent<HeroMeshRotator> ().IsOnWood = false;
			hero.GetComponent<HeroMeshRotator> ().IsOnDirt = true;
		}
	}
}
