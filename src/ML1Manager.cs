/*
 * Marks level 01 as found when the scene starts, then restores collected state. A collected
 * painting gets its lights on, loses its Paper child and swaps its black mesh for the sprite. RN1
 * and hat 01's item are removed through RibbonSelfDestruction when their flags are set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ML1Manager : MonoBehaviour {

	void Start () {

		GameManager.Instance.level01found = true;

		if (GameManager.Instance.Art01Collected) 
		{
			
			GameObject.Find("Art_Painting_Rookie").transform.FindChild("PaintingLights").GetComponent<Animator>().SetBool("FindPainting", true);
			Destroy(GameObject.Find("Art_Painting_Rookie").gameObject.transform.FindChild("Paper").gameObject);
			GameObject.Find ("Rookie_Black").GetComponent<MeshRenderer>().enabled = false;
			GameObject.Find ("Painting_RookieSprite").GetComponent<SpriteRenderer>().enabled = true;
		}
		if (GameManager.Instance.RN01Collected)
		{
			GameObject.Find("RN1").transform.parent.parent.GetComponent<RibbonSelfDestruction>().selfDestruction();
		}
		if (GameManager.Instance.Hat01Found)
		{
			GameObject.Find("Item_HatRookie").GetComponent<RibbonSelfDestruction>().selfDestruction();
		}
	
	}
}
