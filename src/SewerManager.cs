/*
 * Marks the sewers found on load, and calls selfDestruction on the ribbon and hard hat already
 * collected.
 */
using UnityEngine;

public class SewerManager : MonoBehaviour {
	void Start () {

		GameManager.Instance.SewersFound = true;

		if(GameManager.Instance.RN09Collected == true){
			GameObject.Find("RN9").GetComponent<RibbonSelfDestruction>().selfDestruction();
		}

		if(GameManager.Instance.Hat04Found == true){
			GameObject.Find("Item_Hard_Hat").GetComponent<RibbonSelfDestruction>().selfDestruction();
		}
	}
}
