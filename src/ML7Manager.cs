/*
 * Restores this scene's saved progress when it loads, reading every flag from GameManager. It
 * grants the history-student achievement while that flag is still false, reveals the two posters
 * already collected, and calls selfDestruction on the ribbon already collected.
 */
using UnityEngine;

public class ML7Manager : MonoBehaviour {
	void Start () {
		// The completion method is called only while the flag reads false.
		if(GameManager.Instance.HISTORY_STUDENT == false){
			GameManager.Instance.COMP_HISTORY_STUDENT();
		}


		// Revealing a collected poster takes four steps: set the FindPainting_Laboratory flag on
		// its PaintingLights animator, destroy its Paper child, hide the black placeholder mesh
		// and enable the poster sprite.
		if(GameManager.Instance.Art11Collected == true)
		{
			GameObject.Find("Art_Poster_PONU").transform.FindChild("PaintingLights").GetComponent<Animator>().SetBool("FindPainting_Laboratory", true);



			Destroy(GameObject.Find("Art_Poster_PONU").gameObject.transform.FindChild("Paper").gameObject);
			
			GameObject.Find("PONU_Black").GetComponent<MeshRenderer>().enabled = false;
			
			GameObject.Find("Poster_PONU_sprite").GetComponent<SpriteRenderer>().enabled = true;
		}

		if(GameManager.Instance.Art12Collected == true)
		{
			GameObject.Find("Art_Poster_PONU_Warhol").transform.FindChild("PaintingLights").GetComponent<Animator>().SetBool("FindPainting_Laboratory", true);



			Destroy(GameObject.Find("Art_Poster_PONU_Warhol").gameObject.transform.FindChild("Paper").gameObject);
			
			GameObject.Find("Warhol_Black").GetComponent<MeshRenderer>().enabled = false;
			
			GameObject.Find("Poster_PONU_Warhol_sprite").GetComponent<SpriteRenderer>().enabled = true;
		}


		// The ribbon object is looked up by its scene name, RN11.
		if(GameManager.Instance.RN11Collected == true){
			GameObject.Find("RN11").GetComponent<RibbonSelfDestruction>().selfDestruction();
		}
	}
}
