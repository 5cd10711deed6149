/*
 * Caches every object tagged Rat once at Start and fires the same animator trigger on each one:
 * RadioactiveRat_Transform from MonsterTime, RadioactiveRat_Normal from StrikeOfMidnight. Rats
 * tagged after Start are not in the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class RatAttackManager : MonoBehaviour {

	List<GameObject> rattatas;

	// Use this for initialization
	void Start () {
		rattatas = new List<GameObject> (GameObject.FindGameObjectsWithTag ("Rat"));
	}

	public void MonsterTime ()
	{
		foreach (GameObject rat in rattatas) {

			rat.GetComponent<Animator>().SetTrigger("RadioactiveRat_Transform");
		}

	}

	public void StrikeOfMidnight ()
	{
		foreach (GameObject rat in rattatas) {
			
			rat.GetComponent<Animator>().SetTrigger("RadioactiveRat_Normal");
		}

	}

}
