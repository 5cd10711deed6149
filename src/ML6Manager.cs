/*
 * Restores the Art09 and Art10 posters with the OldSection lighting steps, then settles the
 * guardian dog when the scene starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ML6Manager : MonoBehaviour {


	void Start () {

		if (GameManager.Instance.Art09Collected) 
		{

			GameObject.Find("Art_Poster_Graveyard").transform.FindChild("PaintingLights").GetComponent<Animator>().SetBool("FindPainting_OldSection", true);
			Destroy(GameObject.Find("Art_Poster_Graveyard").gameObject.transform.FindChild("Paper").gameObject);
			GameObject.Find ("Graveyard_Black").GetComponent<MeshRenderer>().enabled = false;
			GameObject.Find ("Poster_Graveyard_sprite").GetComponent<SpriteRenderer>().enabled = true;
		}
		if (GameManager.Instance.Art10Collected) 
		{

			GameObject.Find("Art_Poster_BewareDog").transform.FindChild("PaintingLights").GetComponent<Animator>().SetBool("FindPainting_OldSection", true);
			Destroy(GameObject.Find("Art_Poster_BewareDog").gameObject.transform.FindChild("Paper").gameObject);
			GameObject.Find ("Dog_Black").GetComponent<MeshRenderer>().enabled = false;
			GameObject.Find ("Poster_BewareDog_sprite").GetComponent<SpriteRenderer>().enabled = true;
		}

		// This flag is read from TemporaryManager, not GameManager. While it is set, every load of
		// this scene calls JustSleep on the OldSectionDungeonGuardian's DogWhisperer.
		if (TemporaryManager.Instance.dogWhispered) 
		{
			GameObject.Find ("OldSectionDungeonGuardian").GetComponent<DogWhisperer> ().JustSleep ();
		}
		
	}
}
