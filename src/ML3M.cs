/*
 * Restores the level when the scene starts. If painting 04 was collected, its lights turn on, its
 * Paper child is destroyed and the black mesh gives way to the sprite. RN4 and RN5 are each
 * removed through RibbonSelfDestruction when collected, with every check made independently.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ML3M : MonoBehaviour {



	void Start () {

		if (GameManager.Instance.Art04Collected) 
		{
			
			GameObject.Find("Art_Painting_Badass2").transform.FindChild("PaintingLights").GetComponent<Animator>().SetBool("FindPainting", true);
			Destroy(GameObject.Find("Art_Painting_Badass2").gameObject.transform.FindChild("Paper").gameObject);
			GameObject.Find("Badass_Black").GetComponent<MeshRenderer>().enabled = false;
			GameObject.Find ("Painting_Badass_Sprite").GetComponent<SpriteRenderer>().enabled = true;
		}

		if (GameManager.Instance.RN04Collected) 
		{
			GameObject.Find("RN4").GetComponent<RibbonSelfDestruction>().selfDestruction();
		}

		if (GameManager.Instance.RN05Collected) 
		{
			GameObject.Find("RN5").GetComponent<RibbonSelfDestruction>().selfDestruction();
		}

	}
}
