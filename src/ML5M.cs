/*
 * Restores the Art08 poster when it has been collected: it lights it through
 * FindPainting_OldSection, destroys its Paper child and replaces the black mesh with the sprite.
 * RN7 and RN8 are each removed through RibbonSelfDestruction when collected.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ML5M : MonoBehaviour {


	void Start () {
		if (GameManager.Instance.Art08Collected) 
		{

			GameObject.Find("Art_Poster_TheCareDrill").transform.FindChild("PaintingLights").GetComponent<Animator>().SetBool("FindPainting_OldSection", true);
			Destroy(GameObject.Find("Art_Poster_TheCareDrill").gameObject.transform.FindChild("Paper").gameObject);
			GameObject.Find ("CareDrill_Black").GetComponent<MeshRenderer>().enabled = false;
			GameObject.Find ("Poster_TheCareDrill_sprite").GetComponent<SpriteRenderer>().enabled = true;
		}
		if (GameManager.Instance.RN07Collected) 
		{
			GameObject.Find("RN7").GetComponent<RibbonSelfDestruction>().selfDestruction();
		}
		if (GameManager.Instance.RN08Collected) 
		{
			GameObject.Find("RN8").GetComponent<RibbonSelfDestruction>().selfDestruction();
		}

	}
}
