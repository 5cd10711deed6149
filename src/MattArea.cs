/*
 * While ColliderForMatts is inside this trigger, the hero's HeroMeshRotator.IsOnMatt is true:
 * entering sets it and leaving clears it.
 */
using UnityEngine;

public class MattArea : MonoBehaviour {
	GameObject hero;
	// Use this for initialization
	void Start () {

		hero = GameObject.Find("Hero");
		
	}
	
	void OnTriggerEnter(Collider collision){
		if(collision.gameObject.name=="ColliderForMatts"){

			hero.GetComponent<HeroMeshRotator>().IsOnMatt = true;
		}
	}
	void OnTriggerExit(Collider collision){
		if(collision.gameObject.name=="ColliderForMatts"){

			hero.GetComponent<HeroMeshRotator>().IsOnMatt = false;
		}
	}
}
