/*
 * When ColliderForMatts enters, this clears the hero's metal, wood and dirt surface flags and
 * leaves IsOnMatt unchanged.
 */
using UnityEngine;

public class NormalArea : MonoBehaviour {
	GameObject hero;

	void Start () {

		hero = GameObject.Find("Hero");


	}

	void OnTriggerEnter(Collider collision){
		if(collision.gameObject.name=="ColliderForMatts"){
			hero.GetComponent<HeroMeshRotator>().IsOnMetal = false;
			hero.GetComponent<HeroMeshRotator>().IsOnWood = false;
			hero.GetComponent<HeroMeshRotator>().IsOnDirt = false;
		}
	}
}
