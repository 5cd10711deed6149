/*
 * On scene start, this destroys each named object whose unlock flag on GameManager is false, so
 * only entries that were reached stay in the scene. Most main entries depend on the previous level
 * being complete; for example, "3 UltimateBadassery" needs Level2Complete.
 */
using UnityEngine;

public class IgorsEscapePlanChecker : MonoBehaviour {
	
	void Start () {
		// The first entry depends on level01found instead of a completion flag.
		if(!GameManager.Instance.level01found) Destroy(GameObject.Find("1 DonutEaters"));
		if(!GameManager.Instance.Level1Complete) Destroy(GameObject.Find("2 BiggerStakes"));
		if(!GameManager.Instance.Level2Complete) Destroy(GameObject.Find("3 UltimateBadassery"));
		if(!GameManager.Instance.Level3Complete) Destroy(GameObject.Find("4 Bristle"));
		if(!GameManager.Instance.Level4Complete) Destroy(GameObject.Find("5 Explosive"));
		if(!GameManager.Instance.Level5Complete) Destroy(GameObject.Find("6 DungeonGate"));
		if(!GameManager.Instance.Level6Complete) Destroy(GameObject.Find("7 PONU"));
		if(!GameManager.Instance.Level7Complete) Destroy(GameObject.Find("8 Cloning"));
		if(!GameManager.Instance.Level8Complete) Destroy(GameObject.Find("9 Burn"));
		

		// Side rooms depend on their own Found flags rather than on level completion.
		if(!GameManager.Instance.GalleryFound) Destroy(GameObject.Find("2_5 Gallery"));
		if(!GameManager.Instance.AngryRoomFound) Destroy(GameObject.Find("3_5 AngryGreg"));
		if(!GameManager.Instance.ScytheRoomFound) Destroy(GameObject.Find("5_5 Scythe"));
		
		// This object shares the "5_5" prefix with the Scythe entry, but it is found by its full
		// name.
		if(!GameManager.Instance.SewersFound) Destroy(GameObject.Find("5_5 Sewers"));
		if(!GameManager.Instance.GraveyardFound) Destroy(GameObject.Find("6_5 Graveyard"));
		if(!GameManager.Instance.DungeonFound) Destroy(GameObject.Find("6_5 Dungeon"));
		if(!GameManager.Instance.ParanoidRoomFound) Destroy(GameObject.Find("8_5 Paranoid"));

		// The last entry depends on Level9Part2Complete.
		if(!GameManager.Instance.Level9Part2Complete) Destroy(GameObject.Find("9_5 Freedom"));


	}
	

}
