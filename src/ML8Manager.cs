/*
 * Reapplies saved progress from GameManager when the scene starts. Each of the three posters
 * already collected is revealed, and selfDestruction is called on each of the two ribbons already
 * collected. Every object is found by name, so if a name is missing from the scene,
 * GameObject.Find returns null and the chained call throws.
 */
using UnityEngine;

public class ML8Manager : MonoBehaviour {
	void Start () {
		
		// Each poster follows the same order: set the lights' animator flag, destroy the Paper
		// cover, disable the black mesh, then enable the sprite.
		if(GameManager.Instance.Art13Collected == true)
		{
			GameObject.Find("Art_Poster_Figure_Rookie").transform.FindChild("PaintingLights").GetComponent<Animator>().SetBool("FindPainting_Laboratory", true);



			Destroy(GameObject.Find("Art_Poster_Figure_Rookie").gameObject.transform.FindChild("Paper").gameObject);
			
			GameObject.Find("FigureRookie_Black").GetComponent<MeshRenderer>().enabled = false;
			
			GameObject.Find("Poster_Figures_Rookie").GetComponent<SpriteRenderer>().enabled = true;
		}

		if(GameManager.Instance.Art14Collected == true)
		{
			GameObject.Find("Art_Poster_Figure_Senior").transform.FindChild("PaintingLights").GetComponent<Animator>().SetBool("FindPainting_Laboratory", true);



			Destroy(GameObject.Find("Art_Poster_Figure_Senior").gameObject.transform.FindChild("Paper").gameObject);
			
			GameObject.Find("FigureSenior_Black").GetComponent<MeshRenderer>().enabled = false;
			
			GameObject.Find("Poster_Figures_Senior").GetComponent<SpriteRenderer>().enabled = true;
		}

		if(GameManager.Instance.Art15Collected == true)
		{
			GameObject.Find("Art_Poster_Figure_Badass").transform.FindChild("PaintingLights").GetComponent<Animator>().SetBool("FindPainting_Laboratory", true);



			Destroy(GameObject.Find("Art_Poster_Figure_Badass").gameObject.transform.FindChild("Paper").gameObject);
			
			GameObject.Find("FigureBadass_Black").GetComponent<MeshRenderer>().enabled = false;
			
			GameObject.Find("Poster_Figures_Badass").GetComponent<SpriteRenderer>().enabled = true;
		}

		// Each ribbon is checked on its own, so any mix of collected and uncollected ribbons
		// works.
		if(GameManager.Instance.RN12Collected == true){
			GameObject.Find("RN12").GetComponent<RibbonSelfDestruction>().selfDestruction();
		}

		if(GameManager.Instance.RN13Collected == true){
			GameObject.Find("RN13").GetComponent<RibbonSelfDestruction>().selfDestruction();
		}
	}
}
