using UnityEngine;

/// <summary>
/// When ColliderForMatts enters, this sets the hero's surface flags so that IsOnWood is the only
/// one of metal, wood and dirt left true.
/// </summary>
public class WoodArea : MonoBehaviour {
	GameObject hero;
	// Use this for initialization
	void Start () {
		
		hero = GameObject.Find("Hero");
		
		
	}
	
	void OnTriggerEnter(Collider collision){
		if(collision.gameObject.name=="ColliderForMatts"){
			hero.GetComponent<HeroMeshRotator>().IsOnMetal = false;
			hero.GetComponent<HeroMeshRotator>().IsOnDirt = false;
			hero.GetComponent<HeroMeshRotator>().IsOnWood = true;
		}
	}
}
