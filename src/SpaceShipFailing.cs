/*
 * Plays a timed sequence in which the ship lurches between fixed local poses and then settles at a
 * final one, after which the game marks it done. JumpPhaser only swaps the currentPos and
 * currentRot targets on a timetable, and Update eases the ship toward them each frame. Touching a
 * wall pauses the engine sound. Pressing Skip during the sequence stops JumpPhaser and runs
 * JumpPhaserSkipped, which goes straight to the final pose. Both paths end by removing this
 * component.
 */
using UnityEngine;
using System.Collections;

public class SpaceShipFailing : CameraDisableEnable {
	/// <summary>
	/// Pos1 to Pos10 alternate between x 2 (odd) and x -3.5 (even), so each jump swings the ship
	/// across the room; Pos11, the final target, is at x 0.
	/// </summary>
	private Vector3 Pos1 = new Vector3(2f, 3.5f, 7f);
	private Vector3 Pos2 = new Vector3(-3.5f, 3.5f, 7f);
	private Vector3 Pos3 = new Vector3(2f, 3.5f, 7.25f);
	private Vector3 Pos4 = new Vector3(-3.5f, 3.5f, 6.75f);
	private Vector3 Pos5 = new Vector3(2f, 3.5f, 7.5f);
	private Vector3 Pos6 = new Vector3(-3.5f, 3.5f, 7.25f);
	private Vector3 Pos7 = new Vector3(2f, 3.5f, 6.75f);
	private Vector3 Pos8 = new Vector3(-3.5f, 3.5f, 7.25f);
	private Vector3 Pos9 = new Vector3(2f, 3.5f, 7.25f);
	private Vector3 Pos10 = new Vector3(-3.5f, 3.5f, 6.75f);
	/// <summary>
	/// Pos11 with Rot12 is the resting pose shared by the full and the skipped ending.
	/// </summary>
	private Vector3 Pos11 = new Vector3(0f, 3.5f, 10f);
	/// <summary>
	/// Target read by Update every frame; changing it is all a jump step has to do.
	/// </summary>
	private Vector3 currentPos;
	private Quaternion Rot1 = Quaternion.Euler (9f, 90, 0);
	private Quaternion Rot2 = Quaternion.Euler (-9f, 90, 0);
	private Quaternion Rot3 = Quaternion.Euler (9f, 81, 30);
	private Quaternion Rot4 = Quaternion.Euler (-9f, 81, -30);
	private Quaternion Rot5 = Quaternion.Euler(9f, 72, 30);
	private Quaternion Rot6 = Quaternion.Euler(-9f, 99, 30);
	private Quaternion Rot7 = Quaternion.Euler(18f, 99, -60);
	private Quaternion Rot8 = Quaternion.Euler(-9f, 99, 30);
	private Quaternion Rot9 = Quaternion.Euler(9f, 81, 30);
	private Quaternion Rot10 = Quaternion.Euler(-9f, 81, -30);
	private Quaternion Rot11 = Quaternion.Euler(0, 81, -30);
	private Quaternion Rot12 = Quaternion.Euler(0, 0, 0);
	private Quaternion currentRot;
	/// <summary>
	/// A wall hit sets its own flag and clears the other's, so the hit sound plays once per wall
	/// until the opposite wall is touched.
	/// </summary>
	private bool soundEffectPlayedRight, soundEffectPlayedLeft, canMove;
	private float spaceShipVolume;
	private AudioSource Source;
	/// <summary>
	/// Once set, Update moves Teline toward (0, 2.45, 7) at 0.2 units per second; nothing in this
	/// class clears it.
	/// </summary>
	private bool liikutaTelinetta;
	private Transform Teline;

	/// <summary>
	/// True only during the skippable part of JumpPhaser; Update reads it to gate the Skip button.
	/// </summary>
	private bool enableded;

        /// <summary>
        /// Handle to the running JumpPhaser, kept so Skipped can stop it.
        /// </summary>
        private Coroutine Cor;
	// Use this for initialization
	void Start () {
		// The volume is read once here, so later changes to MASTERSFXVolume do not reach this
		// source.
		spaceShipVolume = 0.95f * GameManager.Instance.MASTERSFXVolume;
			Source = GameObject.Find("LaboratorySpaceship").GetComponent<AudioSource>();
			Source.volume = spaceShipVolume;
			currentPos = Pos1;
			currentRot = Rot1;
			Teline = GameObject.Find ("SpaceShipHolder").transform;
		Cor = StartCoroutine (JumpPhaser ());
	}
	
	// Update is called once per frame
	void Update () {
		if(canMove == true)
		{
			// MoveTowards moves at most 10 units per second, so the 5.5-unit swing from Pos1 to
			// Pos2 takes about 0.55 s; Slerp closes a share of the remaining angle each frame and
			// eases out.
			transform.rotation = Quaternion.Slerp(transform.rotation, currentRot, Time.deltaTime * 3f);
			transform.localPosition = Vector3.MoveTowards(transform.localPosition, currentPos, Time.deltaTime * 10f);
		}
		if(liikutaTelinetta == true)
			{
			Teline.transform.position = Vector3.MoveTowards(Teline.transform.position, new Vector3(0f, 2.45f, 7f), Time.deltaTime * 0.2f);
		}

		if (Input.GetButtonDown ("Skip") && enableded == true) {
						Skipped ();
				}
	}

	/// <summary>
	/// The targets change at 7.5 s (Pos2) and then after each following wait, so Pos11 is set 19 s
	/// in and completion is recorded at 20 s, in scaled time.
	/// </summary>
	IEnumerator JumpPhaser()
	{
				EnableCloseHint ();
				EnableCameraEffects ();
				enableded = true;
				yield return new WaitForSeconds (3);
				ExitSoundManager.Instance.PlayLadderRise (Teline.transform.position);
				liikutaTelinetta = true;
				GameObject.Find("Spaceship").GetComponent<Animator>().SetBool("Spaceship_On", true);
				Source.Play ();
					yield return new WaitForSeconds (1);
					// Movement starts 4 s in, so the ship stays put while the holder begins to
					// rise.
					canMove = true;
				
				
		yield return new WaitForSeconds(3.5f);
				
				// Each jump restarts the sound and the Spaceship_On flag, because a wall hit
				// pauses the one and clears the other.
				Source.Play ();
				GameObject.Find("Spaceship").GetComponent<Animator>().SetBool("Spaceship_On", true);
				currentPos = Pos2;
				currentRot = Rot2;
				
				yield return new WaitForSeconds(1.5f);
				
				Source.Play ();
				GameObject.Find("Spaceship").GetComponent<Animator>().SetBool("Spaceship_On", true);
				currentPos = Pos3;
				currentRot = Rot3;
				
				yield return new WaitForSeconds(1);
				
				Source.Play ();
				GameObject.Find("Spaceship").GetComponent<Animator>().SetBool("Spaceship_On", true);
				currentPos = Pos4;
				currentRot = Rot4;
				
				yield return new WaitForSeconds(1);
				
				Source.Play ();
				GameObject.Find("Spaceship").GetComponent<Animator>().SetBool("Spaceship_On", true);
				currentPos = Pos5;
				currentRot = Rot5;
				
				yield return new WaitForSeconds(1f);
				
				Source.Play ();
				GameObject.Find("Spaceship").GetComponent<Animator>().SetBool("Spaceship_On", true);
				currentPos = Pos6;
				currentRot = Rot6;
				
				yield return new WaitForSeconds(0.75f);
				
				Source.Play ();
				GameObject.Find("Spaceship").GetComponent<Animator>().SetBool("Spaceship_On", true);
				currentPos = Pos7;
				currentRot = Rot7;
				
				yield return new WaitForSeconds(2);
				
				Source.Play ();
				GameObject.Find("Spaceship").GetComponent<Animator>().SetBool("Spaceship_On", true);
				currentPos = Pos8;
				currentRot = Rot8;
				
				yield return new WaitForSeconds(2);
				
				Source.Play ();
				GameObject.Find("Spaceship").GetComponent<Animator>().SetBool("Spaceship_On", true);
				currentPos = Pos9;
				currentRot = Rot9;
				
				yield return new WaitForSeconds(0.75f);
				
				Source.Play ();
				GameObject.Find("Spaceship").GetComponent<Animator>().SetBool("Spaceship_On", true);
				currentPos = Pos10;
				currentRot = Rot10;
				
				yield return new WaitForSeconds(1f);
				
				Source.Play ();
				GameObject.Find("Spaceship").GetComponent<Animator>().SetBool("Spaceship_On", true);
				// This step only turns the ship; its position target stays Pos10.
				currentRot = Rot11;
				
				yield return new WaitForSeconds(0.5f);
		// Skip is turned off before the final move, so Skipped cannot restart the ending from
		// here.
		enableded = false;
		DisableCloseHint();
		DisableCameraEffects ();
				Source.Play ();
				GameObject.Find("Spaceship").GetComponent<Animator>().SetBool("Spaceship_On", true);
				currentPos = Pos11;
				currentRot = Rot12;
		Camera.main.gameObject.AddComponent<CameraFocusSpaceShip>();
				SoundManager2D.Instance.PlayEPICSound();
				GameObject.Find("finishprefab").GetComponent<Animator>().SetBool("Started", true);
				yield return new WaitForSeconds(1);
				TemporaryManager.Instance.SpaceShipped = true;
				GameManager.Instance.CheckpointIsChecked = false;
		// COMP_PATIENT_PATIENT runs only while PATIENT_PATIENT is still false, and the skipped
		// path never calls it.
		if (GameManager.Instance.PATIENT_PATIENT == false) {
						GameManager.Instance.COMP_PATIENT_PATIENT ();

				}
				// Pos11 lies about 4.8 units from Pos10, roughly half a second at 10 units per
				// second, so the ship arrives before this removal stops Update.
				Destroy(this.GetComponent<SpaceShipFailing>());
		}

	void OnTriggerEnter(Collider collision)
	{
				if (collision.gameObject.name == "RightWall" && soundEffectPlayedRight == false) {
						SoundManager.Instance.PlaySpaceshipHit (transform.position);	
						Source.Pause ();
						GameObject.Find("Spaceship").GetComponent<Animator>().SetBool("Spaceship_On", false);
						soundEffectPlayedRight = true;
						soundEffectPlayedLeft = false;
				} else if (collision.gameObject.name == "LeftWall" && soundEffectPlayedLeft == false) {
						SoundManager.Instance.PlaySpaceshipHit (transform.position);	
						Source.Pause ();
						GameObject.Find("Spaceship").GetComponent<Animator>().SetBool("Spaceship_On", false);
						soundEffectPlayedRight = false;
						soundEffectPlayedLeft = true;
				}
		}

	private void Skipped()
	{
		enableded = false;
		DisableCloseHint();
		DisableCameraEffects ();
		// Only JumpPhaser is stopped; targets it already set are overwritten by JumpPhaserSkipped.
		StopCoroutine (Cor);
		StartCoroutine (JumpPhaserSkipped ());
	}

	IEnumerator JumpPhaserSkipped()
	{
		// Set here because a skip within the first four seconds comes before JumpPhaser enables
		// movement.
		canMove = true;
		Source.Play ();
		GameObject.Find ("Spaceship").GetComponent<Animator> ().SetBool ("Spaceship_On", true);
		currentPos = Pos11;
		currentRot = Rot12;
		Camera.main.gameObject.AddComponent<CameraFocusSpaceShip> ();
		SoundManager2D.Instance.PlayEPICSound ();
		GameObject.Find ("finishprefab").GetComponent<Animator> ().SetBool ("Started", true);
		yield return new WaitForSeconds (1.5f);
		TemporaryManager.Instance.SpaceShipped = true;
		GameManager.Instance.CheckpointIsChecked = false;
		Destroy (this.GetComponent<SpaceShipFailing> ());
	}
}
