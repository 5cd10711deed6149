/*
 * Unlocks GOOD_LISTENER when the scene starts, then restores two paintings, RN2, RN3 and the
 * gallery door from GameManager's flags. It uses the same painting and ribbon steps as the other
 * level managers.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ML2Manager : MonoBehaviour {



	void Start () {

		// The flag check keeps COMP_GOOD_LISTENER from being called again on later visits.
		if (!GameManager.Instance.GOOD_LISTENER) {
			GameManager.Instance.COMP_GOOD_LISTENER ();
		}

		if (GameManager.Instance.Art02Collected) 
		{
			
			GameObject.Find("Art_Painting_Warden").transform.FindChild("PaintingLights").GetComponent<Animator>().SetBool("FindPainting", true);
			Destroy(GameObject.Find("Art_Painting_Warden").gameObject.transform.FindChild("Paper").gameObject);
			GameObject.Find ("Warden_Black").GetComponent<MeshRenderer>().enabled = false;
			GameObject.Find ("Painting_WardenSprite").GetComponent<SpriteRenderer>().enabled = true;
		}

		if (GameManager.Instance.Art03Collected) 
		{

			GameObject.Find("Art_Painting_Superior2").transform.FindChild("PaintingLights").GetComponent<Animator>().SetBool("FindPainting", true);
			Destroy(GameObject.Find("Art_Painting_Superior2").gameObject.transform.FindChild("Paper").gameObject);
			GameObject.Find ("Senior_Black").GetComponent<MeshRenderer>().enabled = false;
			GameObject.Find ("Painting_Senior_Sprite").GetComponent<SpriteRenderer>().enabled = true;
		}

		if (GameManager.Instance.RN02Collected)
		{
			GameObject.Find("RN2").GetComponent<RibbonSelfDestruction>().selfDestruction();
		}

		if (GameManager.Instance.RN03Collected)
		{
			GameObject.Find("RN3").GetComponent<RibbonSelfDestruction>().selfDestruction();
		}

		// The two steps go together once the gallery is found: the door trigger object is passed
		// to selfDestruction, and BigDoors01 is held open directly through GalleryDoorKeepOpen.
		if (GameManager.Instance.GalleryFound)
		{
			GameObject.Find("GalleryDoorTrigger").GetComponent<RibbonSelfDestruction>().selfDestruction();
			GameObject.Find("BigDoors01").GetComponent<Animator>().SetBool("GalleryDoorKeepOpen", true);
		}

	}
}
