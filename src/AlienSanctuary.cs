/*
 * Hides the FloorCollider2x2 child while a collider named "Alien" is inside this trigger, and
 * shows it again when that collider leaves.
 */
using UnityEngine;

public class AlienSanctuary : MonoBehaviour 
{
	private Transform floor;
	
	void Start () 
	{
		floor = gameObject.transform.FindChild("FloorCollider2x2").transform;	
	}
	
	void OnTriggerEnter(Collider alien)
	{
		if(alien.transform.name == "Alien")
		{
			floor.gameObject.SetActive(false);
		}
	}

	void OnTriggerExit(Collider alien)
	{
		if(alien.transform.name == "Alien")
		{
			floor.gameObject.SetActive(true);
		}
	}
}
