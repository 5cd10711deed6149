/*
 * On scene start, marks the level's second part complete in the shared GameManager, awards
 * achievements whose flags are still false, and removes collectibles the player already owns.
 */
using UnityEngine;

public class FreedomManager : MonoBehaviour {

	// Use this for initialization
	void Start () {

		GameManager.Instance.Level9Part2Complete = true;

		if (GameManager.Instance.BASIC_FRIDAY == false) {
			GameManager.Instance.COMP_BASIC_FRIDAY ();
		}
		if (GameManager.Instance.IN_THE_YEAR_3000 == false) {
			GameManager.Instance.COMP_IN_THE_YEAR_3000 ();
		}
		// The masochist award needs a FAILCount of zero as well as not having it yet.
		if (GameManager.Instance.FAILCount == 0 && GameManager.Instance.MASOCHIST == false) {
			GameManager.Instance.COMP_MASOCHIST ();
		}
		if (GameManager.Instance.HAT_HOARDER == true) {
			GameObject.Find ("Item_NotFunnyHat").GetComponent<RibbonSelfDestruction> ().selfDestruction ();
		}
		if(GameManager.Instance.RN15Collected){
			GameObject.Find("RandomNoteForLevels").GetComponent<RibbonSelfDestruction>().selfDestruction();
		}
	}
	
}
