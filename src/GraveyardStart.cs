/*
 * Rebuilds the graveyard scene's state each time it loads, reading flags from the TemporaryManager
 * and GameManager singletons and driving scene objects found by name or tag. While the area is
 * unsolved, it rolls three distinct grave numbers into TemporaryManager and clears their dug
 * flags. Once the area is solved, it keeps the stored numbers and removes the gate colliders and
 * flute box instead. Each stored number then selects an animator cue (axes, crows or candles).
 * When the area is solved, each number also opens its grave and lights its treasure. Later blocks
 * restore the closed-gate state, inventory icons and pickups that were already collected.
 */
using UnityEngine;

/// <summary>
/// Sets up the graveyard on load. Grave choices live in TemporaryManager and are rerolled on each
/// entry until the area is solved; after that the three branches below rebuild the same scene.
/// </summary>
public class GraveyardStart : MonoBehaviour 
{
	public float timeToReturnFromTheGrave;
	/// <summary>
	/// Assigned only in the GateClosed branch and stays null otherwise.
	/// </summary>
	GameObject hero;

	/// <summary>
	/// The hero is moved to this position only when the scene loads with the gate already closed.
	/// </summary>
	private Vector3 playerLocationGateClosed = new Vector3(-10, 0, 8);
	public bool VisitedStevesGrave;

	void Start ()
	{
		MusicManager.Instance.PitchNormal();

		// Marks the area as discovered in the persistent GameManager state on every load, whatever
		// branch follows.
		GameManager.Instance.GraveyardFound = true;

		// Turns the flute item's reveal animation off on every load, before any graveyard branch
		// runs.
		GameObject.Find ("Item_Flute_RN").transform.FindChild ("ItemObject").GetComponent<Animator> ().SetBool ("ShowItem", false);

		if (TemporaryManager.Instance.GraveyardComplete == false) 
		{
			// The int overload of Random.Range excludes its maximum, so each roll here is 1 to 4.
			TemporaryManager.Instance.FirstGrave = Random.Range (1, 5);
			// Rerolls until the second grave differs from the first and is not 2, so it ends as 1,
			// 3 or 4. For example, if the first grave is 3, rolls of 3 and 2 are rejected and a 4
			// is kept. The SecondGrave blocks below have no case for 2 because of this.
			do {TemporaryManager.Instance.SecondGrave = Random.Range (1, 5);} 
			while (TemporaryManager.Instance.FirstGrave == TemporaryManager.Instance.SecondGrave || TemporaryManager.Instance.SecondGrave == 2);
			// Rerolls until the third grave differs from both earlier ones, which leaves one or
			// two candidates. With a first grave of 3 and a second of 4, only 1 or 2 can end the
			// loop.
			do {TemporaryManager.Instance.ThirdGrave = Random.Range (1, 5);} 
			while (
				(TemporaryManager.Instance.FirstGrave == TemporaryManager.Instance.ThirdGrave)
				|| (TemporaryManager.Instance.SecondGrave == TemporaryManager.Instance.ThirdGrave));

			// A fresh roll makes any earlier digging meaningless, so all three dug flags and the
			// statue talk flag start false again.
			TemporaryManager.Instance.FirstGraveDigged = false;
			TemporaryManager.Instance.SecondGraveDigged = false;
			TemporaryManager.Instance.ThirdGraveDigged = false;

			TemporaryManager.Instance.talkedToStatue = false;
	
		} else 
		{
			// In the solved branch, the graves keep the numbers stored by the last unsolved visit,
			// and the gate colliders and flute box are removed.
			GameObject.Find ("GateColliders").GetComponent<RibbonSelfDestruction> ().selfDestruction ();
			GameObject.Find ("FluteBox").GetComponent<RibbonSelfDestruction> ().selfDestruction ();
		}

		// FirstGrave picks which axes animation plays. When the area is solved, the same grave is
		// also shown dug and its treasure spotlight is turned on. The second and third graves
		// follow the same pattern, so a solved graveyard shows three open graves and one closed
		// one.
		if (TemporaryManager.Instance.FirstGrave == 1) 
			{
				GameObject.Find("Axes").GetComponent<Animator>().SetBool("Axes1", true);
				if (TemporaryManager.Instance.GraveyardComplete == true)
			{
				GameObject.FindGameObjectWithTag ("Grave1").GetComponentInChildren<Animator> ().SetBool ("Dig", true);
				GameObject.FindGameObjectWithTag ("Grave1").gameObject.transform.FindChild ("GraveDiggable").gameObject.transform.FindChild ("GraveyardGraveOpen").gameObject.transform.FindChild ("Treasure").gameObject.transform.FindChild ("TreasureSpotlight").GetComponent<Animator> ().SetBool ("TreasureOn", true);
			}
			} 
			else if(TemporaryManager.Instance.FirstGrave == 2)
			{
				GameObject.Find("Axes").GetComponent<Animator>().SetBool("Axes2", true);
				if (TemporaryManager.Instance.GraveyardComplete == true)
			{
				GameObject.FindGameObjectWithTag ("Grave2").GetComponentInChildren<Animator> ().SetBool ("Dig", true);
				GameObject.FindGameObjectWithTag ("Grave2").gameObject.transform.FindChild ("GraveDiggable").gameObject.transform.FindChild ("GraveyardGraveOpen").gameObject.transform.FindChild ("Treasure").gameObject.transform.FindChild ("TreasureSpotlight").GetComponent<Animator> ().SetBool ("TreasureOn", true);
			}
			}
        	else if (TemporaryManager.Instance.FirstGrave == 3)
			{
				GameObject.Find("Axes").GetComponent<Animator>().SetBool("Axes3", true);
				if (TemporaryManager.Instance.GraveyardComplete == true)
			{
				GameObject.FindGameObjectWithTag ("Grave3").GetComponentInChildren<Animator> ().SetBool ("Dig", true);
				GameObject.FindGameObjectWithTag ("Grave3").gameObject.transform.FindChild ("GraveDiggable").gameObject.transform.FindChild ("GraveyardGraveOpen").gameObject.transform.FindChild ("Treasure").gameObject.transform.FindChild ("TreasureSpotlight").GetComponent<Animator> ().SetBool ("TreasureOn", true);
			}
			}
        	else if(TemporaryManager.Instance.FirstGrave == 4)
			{
				GameObject.Find("Axes").GetComponent<Animator>().SetBool("Axes4", true);
				if (TemporaryManager.Instance.GraveyardComplete == true)
			{
				GameObject.FindGameObjectWithTag ("Grave4").GetComponentInChildren<Animator> ().SetBool ("Dig", true);
				GameObject.FindGameObjectWithTag ("Grave4").gameObject.transform.FindChild ("GraveDiggable").gameObject.transform.FindChild ("GraveyardGraveOpen").gameObject.transform.FindChild ("Treasure").gameObject.transform.FindChild ("TreasureSpotlight").GetComponent<Animator> ().SetBool ("TreasureOn", true);
			}
			}

		// Destroys the two crows whose numbers differ from SecondGrave, leaving only the matching
		// crow out of Crow1, Crow3 and Crow4. There is no Crow2 because a roll never sets
		// SecondGrave to 2.
		if(TemporaryManager.Instance.SecondGrave == 1)
		{
			Destroy(GameObject.Find("Crow3"));
			Destroy(GameObject.Find("Crow4"));
			if (TemporaryManager.Instance.GraveyardComplete == true)
			{
				GameObject.FindGameObjectWithTag ("Grave1").GetComponentInChildren<Animator> ().SetBool ("Dig", true);
				GameObject.FindGameObjectWithTag ("Grave1").gameObject.transform.FindChild ("GraveDiggable").gameObject.transform.FindChild ("GraveyardGraveOpen").gameObject.transform.FindChild ("Treasure").gameObject.transform.FindChild ("TreasureSpotlight").GetComponent<Animator> ().SetBool ("TreasureOn", true);
			}
		}
		else if(TemporaryManager.Instance.SecondGrave == 3)
		{
			Destroy(GameObject.Find("Crow1"));
			Destroy(GameObject.Find("Crow4"));
			if (TemporaryManager.Instance.GraveyardComplete == true)
			{
				GameObject.FindGameObjectWithTag ("Grave3").GetComponentInChildren<Animator> ().SetBool ("Dig", true);
				GameObject.FindGameObjectWithTag ("Grave3").gameObject.transform.FindChild ("GraveDiggable").gameObject.transform.FindChild ("GraveyardGraveOpen").gameObject.transform.FindChild ("Treasure").gameObject.transform.FindChild ("TreasureSpotlight").GetComponent<Animator> ().SetBool ("TreasureOn", true);
			}
		}
		else if(TemporaryManager.Instance.SecondGrave == 4)
		{
			Destroy(GameObject.Find("Crow1"));
			Destroy(GameObject.Find("Crow3"));
			if (TemporaryManager.Instance.GraveyardComplete == true)
			{
				GameObject.FindGameObjectWithTag ("Grave4").GetComponentInChildren<Animator> ().SetBool ("Dig", true);
				GameObject.FindGameObjectWithTag ("Grave4").gameObject.transform.FindChild ("GraveDiggable").gameObject.transform.FindChild ("GraveyardGraveOpen").gameObject.transform.FindChild ("Treasure").gameObject.transform.FindChild ("TreasureSpotlight").GetComponent<Animator> ().SetBool ("TreasureOn", true);
			}
		}

		// ThirdGrave selects which candle animation plays on the candle group, and any value from
		// 1 to 4 is possible here.
		if(TemporaryManager.Instance.ThirdGrave == 1)
		{
			GameObject.Find("GraveyardStevesCandles").GetComponent<Animator>().SetBool("Candles1", true);
			if (TemporaryManager.Instance.GraveyardComplete == true)
			{
				GameObject.FindGameObjectWithTag ("Grave1").GetComponentInChildren<Animator> ().SetBool ("Dig", true);
				GameObject.FindGameObjectWithTag ("Grave1").gameObject.transform.FindChild ("GraveDiggable").gameObject.transform.FindChild ("GraveyardGraveOpen").gameObject.transform.FindChild ("Treasure").gameObject.transform.FindChild ("TreasureSpotlight").GetComponent<Animator> ().SetBool ("TreasureOn", true);
			}
		}
		else if(TemporaryManager.Instance.ThirdGrave == 2)
		{
			GameObject.Find("GraveyardStevesCandles").GetComponent<Animator>().SetBool("Candles2", true);
			if (TemporaryManager.Instance.GraveyardComplete == true)
			{
				GameObject.FindGameObjectWithTag ("Grave2").GetComponentInChildren<Animator> ().SetBool ("Dig", true);
				GameObject.FindGameObjectWithTag ("Grave2").gameObject.transform.FindChild ("GraveDiggable").gameObject.transform.FindChild ("GraveyardGraveOpen").gameObject.transform.FindChild ("Treasure").gameObject.transform.FindChild ("TreasureSpotlight").GetComponent<Animator> ().SetBool ("TreasureOn", true);
			}
		}
		else if(TemporaryManager.Instance.ThirdGrave == 3)
		{
			GameObject.Find("GraveyardStevesCandles").GetComponent<Animator>().SetBool("Candles3", true);
			if (TemporaryManager.Instance.GraveyardComplete == true)
			{
				GameObject.FindGameObjectWithTag ("Grave3").GetComponentInChildren<Animator> ().SetBool ("Dig", true);
				GameObject.FindGameObjectWithTag ("Grave3").gameObject.transform.FindChild ("GraveDiggable").gameObject.transform.FindChild ("GraveyardGraveOpen").gameObject.transform.FindChild ("Treasure").gameObject.transform.FindChild ("TreasureSpotlight").GetComponent<Animator> ().SetBool ("TreasureOn", true);
			}
		}
		else if(TemporaryManager.Instance.ThirdGrave == 4)
		{
			GameObject.Find("GraveyardStevesCandles").GetComponent<Animator>().SetBool("Candles4", true);
			if (TemporaryManager.Instance.GraveyardComplete == true)
			{
				GameObject.FindGameObjectWithTag ("Grave4").GetComponentInChildren<Animator> ().SetBool ("Dig", true);
				GameObject.FindGameObjectWithTag ("Grave4").gameObject.transform.FindChild ("GraveDiggable").gameObject.transform.FindChild ("GraveyardGraveOpen").gameObject.transform.FindChild ("Treasure").gameObject.transform.FindChild ("TreasureSpotlight").GetComponent<Animator> ().SetBool ("TreasureOn", true);
			}
		}

		// Restores the state after the gate was closed. The statue skips straight to its fast
		// wake-up, the gate closes through CloseGate(false), and the hero is placed at
		// playerLocationGateClosed.
		if (TemporaryManager.Instance.GateClosed == true)
		{
			GameObject.Find("GraveyardStatueThatHasUniqueName").GetComponent<Animator>().SetBool("Sleep", false);
			GameObject.Find("GraveyardStatueThatHasUniqueName").GetComponent<Animator>().SetBool("WakeUp", false);
			GameObject.Find("GraveyardStatueThatHasUniqueName").GetComponent<Animator>().SetBool("WakeUpFast", true);

			GameObject.Find("GateController").GetComponent<GateController>().CloseGate(false);
			
			hero = GameObject.Find("Hero");

			hero.transform.position = playerLocationGateClosed;
			// Resets the surface flags to dirt to match the new position, clearing any metal or
			// wood state the hero had before the move.
			hero.GetComponent<HeroMeshRotator>().IsOnMetal = false;
			hero.GetComponent<HeroMeshRotator>().IsOnWood = false;
			hero.GetComponent<HeroMeshRotator>().IsOnDirt = true;

			Destroy(GameObject.Find("GateColliders"));
		}

		// Re-enables inventory icons from persistent GameManager flags, independently of the
		// graveyard state, so both icons can be on at once.
		if (GameManager.Instance.Item_FlutePickedUp)
		{
			GameObject.Find ("InventoryItem").GetComponent<Animator>().SetBool ("Flute", true);
		}

		if (GameManager.Instance.Item_ShovelPickedUp)
		{
			GameObject.Find ("InventoryItem").GetComponent<Animator>().SetBool ("Shovel", true);
		}

		// Removes pickups already collected on an earlier visit so they do not appear again.
		if (GameManager.Instance.Hat05Found == true)
		{
			GameObject.Find("Item_HatMighty").GetComponent<RibbonSelfDestruction>().selfDestruction();
		}

		if(GameManager.Instance.RN10Collected == true)
		{
			GameObject.Find("RN10").GetComponent<RibbonSelfDestruction>().selfDestruction();
		}
	}
}
