/*
 * Rebuilds the TNT puzzle area on scene load to match TNTMachineManager's solved flags. For each
 * solved puzzle, Start puts the related stone walls at their end positions and stops them, and
 * shows the explosion marks. It also destroys cables and breakable walls, and puts switches into a
 * used state. The puzzle 5 block repeats the puzzle 2 work on switches 1, 2 and 4 and adds more
 * switches, marks and walls. Half a second later, a coroutine untags the floor children of the
 * solved puzzle groups.
 */
using UnityEngine;
using System.Collections;

public class TNTMachineContainer : MonoBehaviour {
	/// <summary>
	/// Assigned in the Inspector. These fields keep pointing at the switches after they are renamed
	/// "Used", so later blocks still reach them.
	/// </summary>
	public Transform Switch1;
	public Transform Switch2;
	public Transform Switch4;
	public Transform Switch6;
	public Transform Switch3;
	void Start () {
		InsertTNTBoxesAndMachines ();
	}

	/// <summary>
	/// Each flag is checked on its own, so several blocks can run in one call. GameObject.Find
	/// returns null for a missing or inactive object, and the chained access then throws.
	/// </summary>
	void InsertTNTBoxesAndMachines ()
	{
		if (TNTMachineManager.Instance.Puzzle1Solved) {

			// Every moving wall in this method follows the same pattern: its local position is set
			// directly rather than animated, and IsMovingForward is cleared on its MoveWall.
			GameObject.Find("MovingStoneWall2").transform.localPosition = new Vector3(-11.0f, 0, -1.0f);
			GameObject.Find("MovingStoneWall2").GetComponent<MoveWall>().IsMovingForward = false;
		}

		if (TNTMachineManager.Instance.Puzzle2Solved) {
			
			// Setting parent to null detaches the mark but keeps its world position. Its renderer,
			// looked up among its children, is then switched on.
			GameObject.Find("ExplosionMark").transform.parent = null;
			GameObject.Find("ExplosionMark").GetComponentInChildren<MeshRenderer>().enabled = true;

			GameObject.Find("ExplosionMark2").transform.parent = null;
			GameObject.Find("ExplosionMark2").GetComponentInChildren<MeshRenderer>().enabled = true;

			GameObject.Find("ExplosionMark4").transform.parent = null;
			GameObject.Find("ExplosionMark4").GetComponentInChildren<MeshRenderer>().enabled = true;
			
			Destroy (GameObject.Find ("Cable1").gameObject);
			
			Destroy (GameObject.Find ("Cable2").gameObject);
			
			Destroy (GameObject.Find ("Cable4").gameObject);
			
			// Each switch goes through the same three steps: it is renamed "Used", its "Halo (1)"
			// child is destroyed, and its "DynamiteLauncher01_Switch" child moves to local y -1,
			// keeping x and z.
			Switch1.name = "Used";
			
			Destroy (Switch1.FindChild ("Halo (1)").gameObject);
			
			Switch1.FindChild ("DynamiteLauncher01_Switch").transform.localPosition = new Vector3(Switch1.FindChild ("DynamiteLauncher01_Switch").transform.localPosition.x, -1.0f, Switch1.FindChild ("DynamiteLauncher01_Switch").transform.localPosition.z);
			
			Switch2.name = "Used";
			
			Destroy (Switch2.FindChild ("Halo (1)").gameObject);
			
			Switch2.FindChild ("DynamiteLauncher01_Switch").transform.localPosition = new Vector3(Switch2.FindChild ("DynamiteLauncher01_Switch").transform.localPosition.x, -1.0f, Switch2.FindChild ("DynamiteLauncher01_Switch").transform.localPosition.z);
			
			Switch4.name = "Used";
			
			Destroy (Switch4.FindChild ("Halo (1)").gameObject);
			
			Switch4.FindChild ("DynamiteLauncher01_Switch").transform.localPosition = new Vector3(Switch4.FindChild ("DynamiteLauncher01_Switch").transform.localPosition.x, -1.0f, Switch4.FindChild ("DynamiteLauncher01_Switch").transform.localPosition.z);

			// Destroy takes effect at the end of the frame. If Puzzle5Solved is also set, its
			// block can still find these walls, halos and marks in this same call and destroy them
			// again.
			Destroy (GameObject.Find ("DestroyableStoneWall").gameObject);
			
			Destroy (GameObject.Find ("DestroyableStoneWall2").gameObject);
			
			Destroy (GameObject.Find ("DestroyableStoneWall4").gameObject);

		}

		if (TNTMachineManager.Instance.Puzzle3Solved) {

			GameObject.Find("MovingStoneWall3").transform.localPosition = new Vector3(6.0f, 0, 0);
			GameObject.Find("MovingStoneWall3").GetComponent<MoveWall>().IsMovingForward = false;

			GameObject.Find("MovingStoneWall4").transform.localPosition = new Vector3(10.0f, 0, 5.0f);
			GameObject.Find("MovingStoneWall4").GetComponent<MoveWall>().IsMovingForward = false;

			GameObject.Find("ExplosionMark6").transform.parent = null;
			GameObject.Find("ExplosionMark6").GetComponentInChildren<MeshRenderer>().enabled = true;

			Destroy (GameObject.Find ("Cable6").gameObject);
			
			Switch6.name = "Used";
			
			Destroy (Switch6.FindChild ("Halo (1)").gameObject);
			
			Switch6.FindChild ("DynamiteLauncher01_Switch").transform.localPosition = new Vector3(Switch6.FindChild ("DynamiteLauncher01_Switch").transform.localPosition.x, -1.0f, Switch6.FindChild ("DynamiteLauncher01_Switch").transform.localPosition.z);

			Destroy (GameObject.Find ("DestroyableStoneWall6").gameObject);

		}

		// Puzzle 4 only repositions one wall; it touches no switch, cable or mark, and the
		// coroutine untags nothing for it.
		if (TNTMachineManager.Instance.Puzzle4Solved) {

			GameObject.Find("MovingStoneWall6").transform.localPosition = new Vector3(-3.0f, 0, -1.0f);
			GameObject.Find("MovingStoneWall6").GetComponent<MoveWall>().IsMovingForward = false;
		}

		// Covers ExplosionMark through ExplosionMark5, every switch field, and breakable walls one
		// to five. It overlaps the puzzle 2 block on marks, switches and walls 1, 2 and 4.
		if (TNTMachineManager.Instance.Puzzle5Solved) {

			GameObject.Find("MovingStoneWall7").transform.localPosition = new Vector3(4.0f, 0, 2.0f);
			GameObject.Find("MovingStoneWall7").GetComponent<MoveWall>().IsMovingForward = false;

			GameObject.Find("ExplosionMark").transform.parent = null;
			GameObject.Find("ExplosionMark").GetComponentInChildren<MeshRenderer>().enabled = true;
			
			GameObject.Find("ExplosionMark2").transform.parent = null;
			GameObject.Find("ExplosionMark2").GetComponentInChildren<MeshRenderer>().enabled = true;
			
			GameObject.Find("ExplosionMark3").transform.parent = null;
			GameObject.Find("ExplosionMark3").GetComponentInChildren<MeshRenderer>().enabled = true;
			
			GameObject.Find("ExplosionMark4").transform.parent = null;
			GameObject.Find("ExplosionMark4").GetComponentInChildren<MeshRenderer>().enabled = true;
			
			GameObject.Find("ExplosionMark5").transform.parent = null;
			GameObject.Find("ExplosionMark5").GetComponentInChildren<MeshRenderer>().enabled = true;

			Destroy (GameObject.Find ("Cable").gameObject);
			
			Switch1.name = "Used";
			
			Destroy (Switch1.FindChild ("Halo (1)").gameObject);
			
			Switch1.FindChild ("DynamiteLauncher01_Switch").transform.localPosition = new Vector3(Switch1.FindChild ("DynamiteLauncher01_Switch").transform.localPosition.x, -1.0f, Switch1.FindChild ("DynamiteLauncher01_Switch").transform.localPosition.z);
			
			Switch2.name = "Used";
			
			Destroy (Switch2.FindChild ("Halo (1)").gameObject);
			
			Switch2.FindChild ("DynamiteLauncher01_Switch").transform.localPosition = new Vector3(Switch2.FindChild ("DynamiteLauncher01_Switch").transform.localPosition.x, -1.0f, Switch2.FindChild ("DynamiteLauncher01_Switch").transform.localPosition.z);
			
			Switch4.name = "Used";
			
			Destroy (Switch4.FindChild ("Halo (1)").gameObject);
			
			Switch4.FindChild ("DynamiteLauncher01_Switch").transform.localPosition = new Vector3(Switch4.FindChild ("DynamiteLauncher01_Switch").transform.localPosition.x, -1.0f, Switch4.FindChild ("DynamiteLauncher01_Switch").transform.localPosition.z);
			
			Switch6.name = "Used";
			
			Destroy (Switch6.FindChild ("Halo (1)").gameObject);
			
			Switch6.FindChild ("DynamiteLauncher01_Switch").transform.localPosition = new Vector3(Switch6.FindChild ("DynamiteLauncher01_Switch").transform.localPosition.x, -1.0f, Switch6.FindChild ("DynamiteLauncher01_Switch").transform.localPosition.z);
			
			Switch3.name = "Used";
			
			Destroy (Switch3.FindChild ("Halo (1)").gameObject);
			
			Switch3.FindChild ("DynamiteLauncher01_Switch").transform.localPosition = new Vector3(Switch3.FindChild ("DynamiteLauncher01_Switch").transform.localPosition.x, -1.0f, Switch3.FindChild ("DynamiteLauncher01_Switch").transform.localPosition.z);
			
			Destroy (GameObject.Find ("DestroyableStoneWall").gameObject);
			
			Destroy (GameObject.Find ("DestroyableStoneWall2").gameObject);
			
			Destroy (GameObject.Find ("DestroyableStoneWall3").gameObject);
			
			Destroy (GameObject.Find ("DestroyableStoneWall4").gameObject);
			
			Destroy (GameObject.Find ("DestroyableStoneWall5").gameObject);
		}

		//this coroutine untags the stone floor colliders of the solved puzzles
		StartCoroutine (UnTagFloorColliders ());
	}

	/// <summary>
	/// Tags are cleared half a second after Start, so any tag put on these children in the
	/// meantime, for example by trigger callbacks, gets overwritten.
	/// </summary>
	IEnumerator UnTagFloorColliders(){

		yield return new WaitForSeconds (0.5f);


		// GetChild throws if the index is out of range, so "Puzzle2" needs at least five children,
		// "Puzzle3" two and "Puzzle4" six.
		if (TNTMachineManager.Instance.Puzzle2Solved) {
			GameObject.Find("Puzzle2").transform.GetChild(0).tag = "Untagged";
			GameObject.Find("Puzzle2").transform.GetChild(1).tag = "Untagged";
			GameObject.Find("Puzzle2").transform.GetChild(2).tag = "Untagged";
			GameObject.Find("Puzzle2").transform.GetChild(3).tag = "Untagged";
			GameObject.Find("Puzzle2").transform.GetChild(4).tag = "Untagged";
		}

		if (TNTMachineManager.Instance.Puzzle3Solved) {
			GameObject.Find("Puzzle3").transform.GetChild(0).tag = "Untagged";
			GameObject.Find("Puzzle3").transform.GetChild(1).tag = "Untagged";
		}

		// Puzzle5Solved, not Puzzle4Solved, decides whether the children of the object named
		// "Puzzle4" are untagged.
		if (TNTMachineManager.Instance.Puzzle5Solved) {
			GameObject.Find("Puzzle4").transform.GetChild(0).tag = "Untagged";
			GameObject.Find("Puzzle4").transform.GetChild(1).tag = "Untagged";
			GameObject.Find("Puzzle4").transform.GetChild(2).tag = "Untagged";
			GameObject.Find("Puzzle4").transform.GetChild(3).tag = "Untagged";
			GameObject.Find("Puzzle4").transform.GetChild(4).tag = "Untagged";
			GameObject.Find("Puzzle4").transform.GetChild(5).tag = "Untagged";
		}
	}


}
