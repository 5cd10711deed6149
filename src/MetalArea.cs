/*
 * When ColliderForMatts enters, this sets the hero's surface flags so that IsOnMetal is the only
 * one of metal, wood and dirt left true.
 */
using UnityEngine;

public class MetalArea : MonoBehaviour {
	GameObject hero;
	// Use this for initialization
	void Start () {
	
		hero = GameObject.Find("Hero");


	}

	void OnTriggerEnter(Collider collision){
		if(collision.gameObject.name=="ColliderForMatts"){
			hero.GetComponent<HeroMeshRotator>().IsOnWood = false;
			hero.GetComponent<HeroMeshRotator>().IsOnDirt = false;
			hero.GetComponent<HeroMeshRotator>().IsOnMetal = true;
		}
	}
}
