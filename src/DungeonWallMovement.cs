/*
 * Once triggered, moves a wall in two legs: toward Pos1 after one second, then toward Pos2 a
 * second later. Two seconds after that the component removes itself, which leaves the wall
 * wherever it stopped.
 */
using UnityEngine;
using System.Collections;

public class DungeonWallMovement : MonoBehaviour {

	public Vector3 Pos1;

	public Vector3 Pos2;

	private Vector3 nextPos;

	private bool isTriggered;

	void Update () {

		if (isTriggered) {

			// Moves in world space at 10 units per second. If Pos1 is 15 units away, the
			// one-second leg ends 5 units short before retargeting to Pos2.
			transform.position = Vector3.MoveTowards(transform.position, nextPos, Time.deltaTime * 10.0f);

		}

	}

	public void TriggerWallMovement(){
		
		StartCoroutine (ChangePos ());
	}

	IEnumerator ChangePos(){

		yield return new WaitForSeconds (1.0f);

		SoundManager.Instance.PlayDungeonWallMovement (transform.position);

		nextPos = Pos1;
		
		isTriggered = true;

		yield return new WaitForSeconds (1.0f);

		SoundManager.Instance.PlayDungeonWallMovement (transform.position);
		
		nextPos = Pos2;
		
		this.GetComponentInChildren<Animator>().SetBool ("SecretWallMove", false);

		yield return new WaitForSeconds (2.0f);

		Destroy (this.GetComponent<DungeonWallMovement> ());
	}
}
