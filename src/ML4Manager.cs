/*
 * Unlocks SPECIAL_PATIENT on the first visit, then restores two pieces of art and ribbons RN61 and
 * RN62 from GameManager's flags. Paintings here use the FindPainting_OldSection animator bool
 * instead of FindPainting.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ML4Manager : MonoBehaviour {


	void Start () {

		// The check makes COMP_SPECIAL_PATIENT run only while the flag is still false.
		if (!GameManager.Instance.SPECIAL_PATIENT) {
			GameManager.Instance.COMP_SPECIAL_PATIENT ();
		}

		if (GameManager.Instance.Art06Collected) 
		{

			GameObject.Find("Art_Poster_Acrophobia").transform.FindChild("PaintingLights").GetComponent<Animator>().SetBool("FindPainting_OldSection", true);
			Destroy(GameObject.Find("Art_Poster_Acrophobia").gameObject.transform.FindChild("Paper").gameObject);
			GameObject.Find ("Acrophobia_Black").GetComponent<MeshRenderer>().enabled = false;
			GameObject.Find ("acrophobia_sprite").GetComponent<SpriteRenderer>().enabled = true;
		}
		if (GameManager.Instance.Art07Collected) 
		{

			GameObject.Find("Art_Painting_Warden_Young").transform.FindChild("PaintingLights").GetComponent<Animator>().SetBool("FindPainting_OldSection", true);
			Destroy(GameObject.Find("Art_Painting_Warden_Young").gameObject.transform.FindChild("Paper").gameObject);
			// Art 07 takes different steps from the other art: it also enables the Painting mesh,
			// and it shows a UI Image rather than a SpriteRenderer. Its target object therefore
			// needs an Image component.
			GameObject.Find ("Painting").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find ("Hippi_Black").GetComponent<MeshRenderer>().enabled = false;
			GameObject.Find ("Painting_WardenYoung_Image").GetComponent<Image>().enabled = true;
		}

		if (GameManager.Instance.RN061Collected) 
		{
			GameObject.Find("RN61").GetComponent<RibbonSelfDestruction>().selfDestruction();
		}
		
		if (GameManager.Instance.RN062Collected) 
		{
			GameObject.Find("RN62").GetComponent<RibbonSelfDestruction>().selfDestruction();
		}
	}
}
