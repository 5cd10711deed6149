/*
 * Moves the hero through a three-lane scrolling level and handles the ways a run ends. Until YEAHH
 * is called the hero walks forward on his own toward the centre line. Afterwards he is parented to
 * the moving wall container, and Update steers him between lanes and jump heights from button
 * presses. Wall or bear-trap contacts and external calls to Pitfall set failure flags that choose
 * which Update branch animates the failure; the wall and trap paths also replace the camera's
 * input component with a failure camera component. IsEnding, also called from outside, returns him
 * to the centre lane and the free forward walk.
 */
using UnityEngine;
using System.Collections;

public class HeroMovementScrolling : MonoBehaviour {

	#region Variables

	/// <summary>
	/// Start's rotation with yaw zeroed; Update eases toward it so the hero faces straight down the
	/// track.
	/// </summary>
	private Quaternion lookRotation;

	public bool isJumping;
	/// <summary>
	/// isJumping covers the 0.5 second airborne phase and isEndingJumping the 0.25 second landing
	/// after it; new jumps wait for both to clear.
	/// </summary>
	private bool isEndingJumping;
	/// <summary>
	/// Set by IsEnding; it blocks lane changes, jumps and wall failures.
	/// </summary>
	private bool isEnding;

	private GameObject[] activeSpikeWalls;
	private GameObject ParentSpikeWall;
	private GameObject[] go;

	/// <summary>
	/// isFailing is set by every failure path; the other three flags pick which failure branch
	/// Update runs.
	/// </summary>
	private bool isFailing;
	private bool isFallingIntoPit;
	private bool isFailingIntoElectricWall;
	private bool bearTrapped;

	public bool pitCameraMode;
	public bool magnetAnimationCoroutineTriggered;
	public bool magnetCarrierTriggered;

	/// <summary>
	/// Lane index: 0, 1 and 2 map to local x -3, 0 and 3; the hero starts in the centre.
	/// </summary>
	private int location = 1;
	
	/// <summary>
	/// Filled by Pitfall with the lane x, snapped to -3, 0 or 3, and the world z at the moment of
	/// the fall.
	/// </summary>
	private float heroXPosBeforeFallingIntoPit;
	private float heroZPosBeforeFallingIntoPit;	
	private GameObject bearTrap;

	private GameObject[] spikeColliders;
	/// <summary>
	/// Chosen by FindCorrectSpikeCollider and used as the target of the pit fall in Update.
	/// </summary>
	private GameObject correctSpikeCollider;

	/// <summary>
	/// Scratch values for FindCorrectSpikeCollider's comparison.
	/// </summary>
	private float zDifferenceOld;
	private float zDifferenceNew;
	private float xDifference;

	/// <summary>
	/// yeh is false until YEAHH and again after IsEnding; it chooses between the free walk and the
	/// lane-controlled branch.
	/// </summary>
	private bool yeh = false;
	private bool pitPhase2 = false;

	/// <summary>
	/// Makes the splash sound play once, when the wall-hit motion reaches its end point.
	/// </summary>
	private bool splashed = false;

	#endregion

	#region Main Methods

	private void Start () {

		// The footstep loop reschedules itself, so one start keeps it going until a jump or
		// failure stops it.
		StartCoroutine(footstepSoundController());

		GetComponent<HeroFog>().StartFog();
		// The x and z tilt are kept; only the yaw is cleared.
		lookRotation = Quaternion.Euler(transform.rotation.eulerAngles.x, 0f, transform.rotation.eulerAngles.z);

	}

	private void Update () {

		if (!yeh) {

			// In world space, x and y are pulled to 0 at 10 units a second while the hero also
			// moves 10 units a second along his facing.
			transform.position = Vector3.MoveTowards(transform.position, new Vector3(0f, 0f, transform.position.z), Time.deltaTime * 10f);
			transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime);
			transform.Translate(Vector3.forward * Time.deltaTime * 10f);

		}
		else if (!isFailing && !bearTrapped && yeh) {
			
			// Local z is eased toward 5.5 every frame, and the lane easing below keeps whatever z
			// that produced, except while airborne, when it aims at 7.5.
			transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * 10f);
			transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(transform.localPosition.x, transform.localPosition.y, 5.5f), 5f * Time.deltaTime);
			
			// Lane changes clamp at 0 and 2, so Right in lane 2 does nothing. Up or ZoomMode
			// starts a jump only when neither jump phase is active and the run isn't ending.
			if (Input.GetButtonDown("Right") && !isEnding) { if (location < 2) { location += 1; } }
			else if (Input.GetButtonDown("Left") && !isEnding) { if (location > 0) { location -= 1; } }
			else if (Input.GetButtonDown("Up") || Input.GetButtonDown("ZoomMode")) { if (!isJumping && !isEndingJumping && !isEnding) { StartCoroutine(IsJumping()); } }
			
			// Each lane aims at its x with y 0, or with y 2 and z 7.5 during the airborne phase;
			// the landing phase already uses the ground targets.
			if (location == 0) {
				
				if (isJumping) {

					transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(-3f, 2f, 7.5f), Time.deltaTime * 10f);

				}
				else {

					transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(-3f, 0f, transform.localPosition.z), Time.deltaTime * 10f);

				}

			}
			else if (location == 1) {
				
				if (isJumping) {

					transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(0f, 2f, 7.5f), Time.deltaTime * 10f);

				}
				else {

					transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(0f, 0f, transform.localPosition.z), Time.deltaTime * 10f);

				}

			}
			else {
				
				if (isJumping) {

					transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(3f, 2f, 7.5f), Time.deltaTime * 10f);

				}
				else {

					transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(3f, 0f, transform.localPosition.z), Time.deltaTime * 10f);

				}
				
			}

		}
		else if (isFailing && !isFallingIntoPit && !bearTrapped && !isFailingIntoElectricWall) {

			// OnTriggerEnter parented the hero to a grandchild of the hit wall piece, so three
			// parents up is that piece with its SpikeWall. The flag is set on every frame of this
			// branch.
			transform.parent.transform.parent.transform.parent.GetComponent<SpikeWall>().PlayWallHit = true;
			
			// All three parent-name cases apply the same roll and slide toward local (1, 0, 1).
			if (transform.parent.name == "SpikeWallMovableLeftSmall")
			{
			 	transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(0f, 0f, 90f), Time.deltaTime * 6f);
				transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(1f, 0f, 1f), Time.deltaTime * 15f);

				// True only on the first frame at the target before splashed is set: before
				// arrival both sides are false, and afterwards both are true.
				if ((transform.localPosition == new Vector3(1f, 0f, 1f)) != splashed)
				{
					OfficerSoundManager.Instance.PlaySplash(transform.position);
					splashed = true;
				}
			}
			else if (transform.parent.name == "SpikeWallMovableRightSmall") {

			 	transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(0f, 0f, 90f), Time.deltaTime * 6f);
				transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(1f, 0f, 1f), Time.deltaTime * 15f);

				if ((transform.localPosition == new Vector3(1f, 0f, 1f)) != splashed)
				{
					OfficerSoundManager.Instance.PlaySplash(transform.position);
					splashed = true;
				}
			}
			else {

				transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(0f, 0f, 90f), Time.deltaTime * 6f);
				transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(1f, 0f, 1f), Time.deltaTime * 15f);


				if ((transform.localPosition == new Vector3(1f, 0f, 1f)) != splashed)
				{
					OfficerSoundManager.Instance.PlaySplash(transform.position);
					splashed = true;
				}
			}

			
			
			
			
			}
		else if (isFailing && isFallingIntoPit && !bearTrapped) {

			// Drops the hero toward 1.25 above and 0.5 behind the chosen spike collider at 25
			// units a second while pitching him 90 degrees face down.
			transform.position = Vector3.MoveTowards(transform.position, new Vector3(correctSpikeCollider.transform.position.x, correctSpikeCollider.transform.position.y + 1.25f, correctSpikeCollider.transform.position.z - 0.5f), Time.deltaTime * 25f);
			transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(90f, 0f, 0f), Time.deltaTime * 10f);

		}

	}

	#endregion

	#region Smaller Methods

	/// <summary>
	/// Plays one footstep every 0.165 seconds. The check runs after the wait, so a jump or failure
	/// that starts in between ends the loop; IsJumping starts it again after landing.
	/// </summary>
	private IEnumerator footstepSoundController() {

		GetComponent<HeroFog>().PlayFootstep();
		yield return new WaitForSeconds(0.165f);

		if (!isJumping && !isEndingJumping && !isFailing) { StartCoroutine(footstepSoundController()); }

	}

	/// <summary>
	/// Runs the jump in two timed phases that Update reads through the flags: 0.5 seconds airborne,
	/// then 0.25 seconds landing.
	/// </summary>
	private IEnumerator IsJumping() {

		isJumping = true;
		GetComponent<HeroAnimationController>().PauseWalking();

		yield return new WaitForSeconds(0.5f);

		isJumping = false;
		isEndingJumping = true;

		yield return new WaitForSeconds(0.25f);

		isEndingJumping = false;

		// The failure paths rename the hero HeroFEILSD, so a hero who failed mid-jump does not
		// resume the walk animation.
		if (gameObject.name != "HeroFEILSD") { GetComponent<HeroAnimationController>().PlayWalking(); }

		StartCoroutine(footstepSoundController());

	}

	/// <summary>
	/// Cancels any jump phase, locks input through isEnding and centres the lane. Clearing yeh
	/// returns Update to the free walk branch.
	/// </summary>
	public void IsEnding() {

		if (isJumping || isEndingJumping) {

			GetComponent<HeroAnimationController>().PlayWalking();
			isJumping = false;
			isEndingJumping = false;

		}

		isEnding = true;
		location = 1;
		yeh = false;
	}

	private void OnTriggerEnter (Collider collision) {

		// The first group of wall tags needs yeh, so these walls are ignored before YEAHH; the
		// second group does not check yeh.
		if ((collision.gameObject.tag == "StationarySpikeWallOnePiece" || collision.gameObject.tag == "StationarySpikeWallLevelEnd" || collision.gameObject.tag == "StationarySpikeWallTwoPieceNoElectro") && !isFailing && !isEnding && yeh) {

			GameObject.Find("EmptySpikeWallObject").GetComponent<EmptySpikeWallObjectMover>().StopIt();
			
			gameObject.name = "HeroFEILSD";
			GetComponent<HeroAnimationController>().StopWalking();
			// Picks the active piece by the hero's world x: below -2 the big left piece, -2 to -1
			// the small left, -1 to 1 the centre, 1 to 2 the small right, above 2 the big right.
			// The hero is parented under it and the piece renamed Hail. Example: a hero between
			// lanes at x = -1.5 goes to the small left piece.
			activeSpikeWalls = GameObject.FindGameObjectsWithTag("SpikeWallActivePiece");
			
			foreach (GameObject i in activeSpikeWalls) {

				if (transform.position.x < -2f && i.name == "SpikeWallMovableLeftBig") {

					transform.parent = i.transform.GetChild(0).transform.GetChild(1);
					i.name = "Hail";

				}
				else if (transform.position.x > -2f && transform.position.x < -1f && i.name == "SpikeWallMovableLeftSmall") {

					transform.parent = i.transform.GetChild(0).transform.GetChild(2);
					i.name = "Hail";
	
				}
				else if (transform.position.x > -1f && transform.position.x < 1f && i.name == "SpikeWallMovableCenter") {

					transform.parent = i.transform.GetChild(0).transform.GetChild(5);
					i.name = "Hail";

				}
				else if (transform.position.x > 1f && transform.position.x < 2f && i.name == "SpikeWallMovableRightSmall") {

					transform.parent = i.transform.GetChild(0).transform.GetChild(1);
					i.name = "Hail";
					
				}
				else if (transform.position.x > 2f && i.name == "SpikeWallMovableRightBig") {

					transform.parent = i.transform.GetChild(0).transform.GetChild(2);
					i.name = "Hail";

				}
				
			}
			
			// Searched by tag, so the renamed piece is included too.
			go = GameObject.FindGameObjectsWithTag("SpikeWallActivePiece");
			
			foreach (GameObject i in go) {
				
				i.GetComponent<SpikeWall>().NullifyParenting();
				
			}

			// The scrolling camera controller is removed so that the failure camera component
			// alone drives the camera.
			Destroy(Camera.main.GetComponent<CameraInputListenerScrolling>());
			Camera.main.gameObject.AddComponent<CameraFailMovementWallHit>();
			SoundManager2D.Instance.PlayHeadSmack();

			isFailing = true;

		}
		else if ((collision.gameObject.tag == "StationarySpikeWallTwoPiece" || collision.gameObject.tag == "StationarySpikeWallElectro") && !isFailing && !isEnding) {

			GameObject.Find("EmptySpikeWallObject").GetComponent<EmptySpikeWallObjectMover>().StopIt();

			gameObject.name = "HeroFEILSD";
			GetComponent<HeroAnimationController>().StopWalking();
			
			go = GameObject.FindGameObjectsWithTag("SpikeWallActivePiece");
			
			foreach (GameObject i in go) {
				
				i.GetComponent<SpikeWall>().NullifyParentingForFailing();
				
			}
			
			// The hit wall gets a new tag, so this branch no longer matches it.
			collision.gameObject.tag = "KamikazeFleadTrigger";
			
			ShockedIgorManager.Instance.TranformPosition(transform.position);
			
			// Expects ShockedIgorManager to have created an object with this clone name in the
			// call above.
			Transform ShockedIgor = GameObject.Find("ShockedIgor(Clone)").transform;

			// Snaps the shocked figure onto a lane. For SpikeWallStationary8 the bands at -1.5 and
			// 1.5 give -3, 0 or 3; x exactly 0 matches no band but is already 0.
			if (collision.gameObject.name == "SpikeWallStationary8") {
				
				if (ShockedIgor.position.x < -1.5f) { ShockedIgor.position = new Vector3(-3f, ShockedIgor.position.y, ShockedIgor.position.z); }
				else if (ShockedIgor.position.x > -1.5f && ShockedIgor.position.x < 0f) { ShockedIgor.position = new Vector3(-0f, ShockedIgor.position.y, ShockedIgor.position.z); }
				else if (ShockedIgor.position.x < 1.5f && ShockedIgor.position.x > 0f) { ShockedIgor.position = new Vector3(0f, ShockedIgor.position.y, ShockedIgor.position.z); }
				else if (ShockedIgor.position.x > 1.5f) { ShockedIgor.position = new Vector3(3f, ShockedIgor.position.y, ShockedIgor.position.z); }
				
			}
			else if (collision.gameObject.name == "SpikeWallStationary") {
				
				// For SpikeWallStationary the bands at -0.5 and 0.5 give -2, 0 or 2; for example,
				// x = 0.8 becomes 2.
				if (ShockedIgor.position.x < -0.5f) { ShockedIgor.position = new Vector3(-2f, ShockedIgor.position.y, ShockedIgor.position.z); }
				else if (ShockedIgor.position.x > -0.5f && ShockedIgor.position.x < 0.5f) { ShockedIgor.position = new Vector3(0f, ShockedIgor.position.y, ShockedIgor.position.z); }
				else if (ShockedIgor.position.x > 0.5f) { ShockedIgor.position = new Vector3(2f, ShockedIgor.position.y, ShockedIgor.position.z); }
				
			}
			
			// The hero's mesh and light are hidden, and isFailingIntoElectricWall keeps every
			// Update branch from moving him.
			GetComponentInChildren<SkinnedMeshRenderer>().enabled = false;
			GetComponentInChildren<Light>().enabled = false;
			
			Destroy(Camera.main.GetComponent<CameraInputListenerScrolling>());
			Camera.main.gameObject.AddComponent<CameraFailMovementElectricWall>();

			SoundManager.Instance.PlayElectricWall(transform.position);

			isFailing = true;
			isFailingIntoElectricWall = true;

		}
			else if (collision.gameObject.tag == "BearTrap" && !isJumping && !isFailing) {

			// Being airborne avoids the trap; unlike the wall cases, isEnding does not block this
			// one.
			GameObject.Find("EmptySpikeWallObject").GetComponent<EmptySpikeWallObjectMover>().StopIt();
			
			gameObject.name = "HeroFEILSD";
			GetComponent<HeroAnimationController>().StopWalking();
			
			go = GameObject.FindGameObjectsWithTag("SpikeWallActivePiece");
			
			foreach (GameObject i in go) {
				
				i.GetComponent<SpikeWall>().NullifyParentingForFailing();
				
			}

			Destroy(Camera.main.GetComponent<CameraInputListenerScrolling>());
			Camera.main.gameObject.AddComponent<CameraFailMovementBearTrap>();

			// The trap is renamed, and the BearTrapButton on its child at index 1 is told to
			// destroy itself.
			bearTrap = collision.gameObject;
			bearTrap.gameObject.name = "TriggeredBearTrap";
			
			bearTrap.transform.GetChild(1).GetComponent<BearTrapButton>().DestroySelf();

			// bearTrapped stops every Update branch, leaving the hero's motion to the added
			// HeroFailBearTrapMovement.
			gameObject.AddComponent<HeroFailBearTrapMovement>();
			bearTrapped = true;
			isFailing = true;
			
			StartCoroutine(ShutBearTrap());

		}

	}

	/// <summary>
	/// Called from outside when the hero falls into a pit. Unparenting keeps his world position,
	/// and the pit branch of Update then moves him in world space toward the collider chosen here.
	/// </summary>
	public void Pitfall() {
		
		transform.parent = null;

		FindCorrectSpikeCollider();
		
		isFailing = true;
		isFallingIntoPit = true;
		
		Destroy(GameObject.Find("HeroHalo"));

		// Snaps to a lane: x below -1 gives -3, above 1 gives 3, anything else 0.
		if (transform.position.x < -1f) { heroXPosBeforeFallingIntoPit = -3f; }
		else if (transform.position.x > 1f) { heroXPosBeforeFallingIntoPit = 3f; }
		else { heroXPosBeforeFallingIntoPit = 0f; }
		
		heroZPosBeforeFallingIntoPit = transform.position.z;
		
	}

	/// <summary>
	/// After 0.5 seconds the trap closes and this component removes itself, which ends Update for
	/// the hero.
	/// </summary>
	private IEnumerator ShutBearTrap() {
		
		yield return new WaitForSeconds(0.5f);

		bearTrap.GetComponent<BearTrap>().PlayAnimation();
		
		Destroy(GetComponent<HeroMovementScrolling>());

	}

	/// <summary>
	/// Keeps the SpikeCollider with the lowest z among those no more than 4 units behind the hero
	/// and within 2.25 units sideways. Example: hero at x 0, z 10, with colliders at (3, z 12) and
	/// (1, z 8): the first fails the sideways test, and the second beats SpikeColliderLast and is
	/// kept.
	/// </summary>
	public void FindCorrectSpikeCollider() {
		
		spikeColliders = GameObject.FindGameObjectsWithTag("SpikeCollider");

		foreach (GameObject i in spikeColliders) {
			
			// Seeding happens only while no collider is picked; the pick persists, so a later call
			// starts from the earlier result.
			if (correctSpikeCollider == null) { correctSpikeCollider = GameObject.Find("SpikeColliderLast"); }
			
			zDifferenceOld = correctSpikeCollider.transform.position.z - transform.position.z;
			zDifferenceNew = i.transform.position.z - transform.position.z;
			xDifference = i.transform.position.x - transform.position.x;
			
			if (i.transform.position.z > transform.position.z - 4f && zDifferenceNew < zDifferenceOld && xDifference < 2.25f && xDifference > -2.25f) { correctSpikeCollider = i; }

		}

	}

	/// <summary>
	/// Called from outside to hand control to the player; after this, the hero's local lane
	/// positions are relative to the wall container.
	/// </summary>
	public void YEAHH() {

		transform.parent = GameObject.Find("EmptySpikeWallObject").transform;

		yeh = true;

	}
	#endregion

}
