/*
 * Reads the directional and Back buttons in a room scene and turns them into grid moves for the
 * hero, along with a pause menu. Start caches the hero, bed and UI references and builds the
 * raycast layer mask. Update either toggles pause, which freezes Time.timeScale and drives the
 * UI_Panels animator bools, or, when movement is allowed, calls FindNextPosition with a direction
 * code from 1 to 4 and records the held direction in public flags. FindNextPosition casts rays
 * from the main camera along that axis and, depending on what it hits, moves the arrow marker,
 * starts a bed jump, hands control to LookAtEscapePlan, or calls LoadNextLevel, which reads the
 * shared hit field.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CameraInputListenerIgorsRoom : MonoBehaviour {

	//VAR
	private Ray ray;
	/// <summary>
	/// Written by the raycast in FindNextPosition and read afterwards by LoadNextLevel, whose hit
	/// object must carry NextLevel and BridgeMovementDirection components.
	/// </summary>
	private RaycastHit hit;
	private GameObject hero;
	private GameObject paper;
	private Transform heroTransform;
	private float hitXCorrected;
	private float hitZCorrected;
	private int colliderYAngle;
	private bool canMoveToDestination;
	private int layerMask;

	private Vector3 arrowMovementPosition;
	private Coroutine WaitToQuit;
	private Animator anim;
	private float layerYPos;
	private Transform bed;

	public bool isOnBed;
	/// <summary>
	/// Direction flags: this class sets at most one of them true at a time, and clears all four on
	/// pause, unpause, blocked movement, a look-at hit or an exhausted search.
	/// </summary>
	public bool upPressedMovement = false;
	public bool downPressedMovement = false;
	public bool rightPressedMovement = false;
	public bool leftPressedMovement = false;
	public bool pause = false;

	private EventSystem eventSys;

	private int whereWeGoin = 0;
	

	// ----- Systemy -----

	void Start () {
		//Sound
		GameObject.Find ("VinylSound").GetComponent<AudioSource>().volume = 0.25f * GameManager.Instance.MASTERSFXVolume;
		GameObject.Find ("VinylSound").GetComponent<AudioSource> ().Play ();

		eventSys = EventSystem.current;

		// Get transforms
		heroTransform = GameObject.Find("Hero").transform;
		hero = GameObject.Find ("Hero");


		// Take reference in every level into the bed
		if (Application.loadedLevelName == "DressingRoom") {
		} else {
			// In DressingRoom, bed and paper stay null.
			bed = GameObject.Find ("PatientBed").transform;
			paper = GameObject.Find ("Paper");
		}

		// Needed to fix hitting HeroCollider when raycasting
		layerMask = 1 <<  14;
		// Bits 14 and 15 are set (16384 + 32768 = 49152), so raycasts only report colliders on
		// those two layers.
		layerMask |= 1 <<  15;

		anim = GameObject.Find ("UI_Canvas").GetComponent<Animator> ();
		anim.SetBool ("FadeBlack", false);


		// Check if hero need to sleep> then type text
		if (GameManager.Instance.NeedToTypeText) {
			GameObject.Find ("UI_Canvas").transform.FindChild("Text").GetComponent<AutoType> ().startTyping ();
			// Clearing the flag keeps the text from typing again the next time a scene with this
			// listener starts.
			GameManager.Instance.NeedToTypeText = false;
		}
		
	}

	void Update () {

		// Back is checked before any movement input, so a Back press is never also treated as a
		// move in the same frame.
		if (Input.GetButtonDown ("Back")) {
			
			
			GameObject uiPanels = GameObject.Find ("UI_Panels");
			if (!pause) {
				
				if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name != "DressingRoom")
				{
					GameObject.Find ("VinylSound").GetComponent<AudioSource>().Pause();
				}
				
				
				pause = true;
				upPressedMovement = false;
				downPressedMovement = false;
				rightPressedMovement = false;
				leftPressedMovement = false;

				// With timeScale at 0, time-scaled motion stops while the menu is open, but Update
				// still runs, so Back can unpause.
				Time.timeScale = 0;
				uiPanels.GetComponent<Animator> ().SetBool ("UI_EscMenu", true);
				// Selecting EscReturnDefault gives the menu a focused button for button
				// navigation.
				eventSys.SetSelectedGameObject(GameObject.Find("UI_Panels").GetComponent<EscCanvas>().EscReturnDefault);
				uiPanels.GetComponent<EscCanvas>().TriggerTrigger(GameObject.Find("UI_Panels").GetComponent<EscCanvas>().EscReturnDefault);

			} else if(!uiPanels.GetComponent<EscCanvas>().escDisabled) {
				

				// Reached only when the EscCanvas does not report escDisabled; otherwise Back does
				// nothing while paused.
				pause = false;
				upPressedMovement = false;
				downPressedMovement = false;
				rightPressedMovement = false;
				leftPressedMovement = false;
				Time.timeScale = 1;
				
				// This is read before the bools are reset below, because the reset clears
				// UI_EscapePlan and the earlier song could then not be restored.
				if (GameObject.Find ("UI_Panels").GetComponent<Animator> ().GetBool ("UI_EscapePlan")) {
					MusicManager.Instance.PlayMusic (EscCanvas.SongBeforeMap);
				}
				
				uiPanels.GetComponent<Animator> ().SetBool ("UI_EscMenu", false);
				uiPanels.GetComponent<Animator> ().SetBool ("UI_OptionsMenu", false);
				uiPanels.GetComponent<Animator> ().SetBool ("UI_ControlsMenu", false);
				uiPanels.GetComponent<Animator> ().SetBool ("UI_EscapePlan", false);
				uiPanels.GetComponent<Animator> ().SetBool ("Info_EP", false);



				// The yes/no confirmation buttons are hidden so they are not left showing when the
				// menu opens again.
				if (GameObject.Find ("UI_EscMenu") != null) {
					
					Transform x = GameObject.Find ("UI_EscMenu").transform.FindChild ("Buttons");

					x.FindChild ("Button_Menu_Yes").gameObject.SetActive (false);
					x.FindChild ("Button_Menu_No").gameObject.SetActive (false);
					x.FindChild ("Button_Quit_Yes").gameObject.SetActive (false);
					x.FindChild ("Button_Quit_No").gameObject.SetActive (false);
				}
				
				
				if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "DressingRoom") {
					GameObject.Find ("HatManager").GetComponent<HatManager> ().SelectedButton ();
				} else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name != "DressingRoom") {
				
					// Resumes the vinyl at the same 0.25 × master SFX volume used in Start.
					GameObject.Find ("VinylSound").GetComponent<AudioSource> ().volume = 0.25f * GameManager.Instance.MASTERSFXVolume;
					GameObject.Find ("VinylSound").GetComponent<AudioSource> ().Play ();
				}
			}




		} else if (!TemporaryManager.Instance.canMove || pause) {

			// for Escape Plan Read to Disable Movement
			upPressedMovement = false;
			// While movement is blocked or paused, all flags are forced off every frame, so a held
			// key cannot keep the hero walking.
			downPressedMovement = false;
			rightPressedMovement = false;
			leftPressedMovement = false;

		} else {

			// The else-if chain handles one input per frame, and key-downs win over key-ups. Each
			// press picks a new target through FindNextPosition: 1 is up (+z), 2 is down (-z), 3
			// is right (+x), 4 is left (-x).
			if (Input.GetButtonDown ("Up") && !isOnBed) {
				whereWeGoin = 1;
				FindNextPosition (1);
				upPressedMovement = true;
				downPressedMovement = false;
				rightPressedMovement = false;
				leftPressedMovement = false;
			} else if (Input.GetButtonDown ("Down") && !isOnBed) {
				whereWeGoin = 2;
				FindNextPosition (2);
				upPressedMovement = false;
				downPressedMovement = true;
				rightPressedMovement = false;
				leftPressedMovement = false;
			} else if (Input.GetButtonDown ("Right") && !isOnBed) {
				whereWeGoin = 3;
				FindNextPosition (3);
				upPressedMovement = false;
				downPressedMovement = false;
				rightPressedMovement = true;
				leftPressedMovement = false;
			} else if (Input.GetButtonDown ("Left") && !isOnBed) {
				whereWeGoin = 4;
				FindNextPosition (4);
				upPressedMovement = false;
				downPressedMovement = false;
				rightPressedMovement = false;
				leftPressedMovement = true;
			} else if (Input.GetButtonUp ("Up") && !isOnBed) {
				upPressedMovement = false;
			} else if (Input.GetButtonUp ("Down") && !isOnBed) {
				downPressedMovement = false;
			} else if (Input.GetButtonUp ("Right") && !isOnBed) {
				rightPressedMovement = false;
			} else if (Input.GetButtonUp ("Left") && !isOnBed) {
				leftPressedMovement = false;
			} else if (Input.GetButtonDown("Up") && isOnBed) {
				// On the bed, Up and Right add HeroAntiBedJump instead (true for Up, false for
				// Right), but only when none is attached, so repeated presses do not stack
				// components.
				if( hero.GetComponent<HeroAntiBedJump>() == null ) {
					hero.AddComponent<HeroAntiBedJump> ().SetValues (true);
				}
			} else if (Input.GetButtonDown("Right") && isOnBed && hero.GetComponent<HeroAntiBedJump>() == null) {
				hero.AddComponent<HeroAntiBedJump> ().SetValues (false);
			}
			

		
		}// END else RAY
		


	}


	// To stop hero from moving to hit destination
	bool CheckIfCanMoveToDestination(float clickX, float clickZ, float heroX, float heroZ) {

		// True when the target lies within 0.75 of the hero on X or on Z. For example, target (3,
		// 0.5) against hero (1, 0.4) differs by 0.1 in Z, so it is true, while (3, 3) against (1,
		// 1) differs by 2 on both axes and is false.
		if ((clickX - heroX < 0.75f && clickX -heroX > -0.75f) || ((clickZ - heroZ < 0.75 && clickZ - heroZ > -0.75))) {
			
			return true;
		} else {
			
			return false;
		}

	}


	/// <summary>
	/// Moves a probe point in 0.5 steps from the current arrow (or from the hero when no arrow
	/// exists) along the chosen axis, at the parent's height, casting a ray from the main camera
	/// through each point until something usable is hit.
	/// </summary>
	public void FindNextPosition(int parameter) {
		
		// Each level is raised into different level so need to reacord Y value
		layerYPos = this.transform.parent.position.y;


		// First time starts always with Hero position
		if (GameObject.Find ("ArrowMark(Clone)") == null) {
			arrowMovementPosition = hero.transform.position;
		} else {
			arrowMovementPosition = GameObject.Find ("ArrowMark(Clone)").transform.position;
		}
		
		bool rayHit = false;

		float incrementZ = arrowMovementPosition.z;
		float incrementX = arrowMovementPosition.x;

		int checkIfWorks = 0;
		// The first pass probes the start point itself, so the tile under the arrow is normally
		// hit first and skipped by the 0.25 check below.
		while(!rayHit) {
			
			Vector3 direction;
			
			
			if (parameter == 1 || parameter == 2) {
				// Up and down vary only Z and keep the arrow's X, while left and right vary only
				// X. Because the ray runs from the camera through the point, it returns the first
				// layer 14 or 15 collider on that line of sight.
				direction = (new Vector3(arrowMovementPosition.x, layerYPos, incrementZ) - Camera.main.transform.position).normalized;
			} else {
				direction = (new Vector3(incrementX, layerYPos, arrowMovementPosition.z) - Camera.main.transform.position).normalized;
			}
	
			ray
			= new Ray(Camera.main.transform.position, direction);
			
			if(Physics.Raycast(ray, out hit, 100f, layerMask)) {

				
				// Go throuh all Enviro Floor
				if (hit.collider.name == "FloorCollider2x2" && hit.collider.tag != "DisabledFloorCollider") {



					// Check if Hit Level Connection and change the level
					if (hit.transform.gameObject.GetComponent<NextLevel> () != null) {

						LoadNextLevel ();
						// Returning skips the rest of the search, including the step cap, because
						// LoadNextLevel takes over the hero and the camera.
						return;
					}



					// Check if Hero has moved only fw/bc not left/right - wont allow to walk in same place
					hitXCorrected = hit.transform.gameObject.transform.position.x;
					hitZCorrected = hit.transform.gameObject.transform.position.z;
					// A hit on the arrow's own tile (both axes within 0.25) does nothing and the
					// search goes on. A farther tile is accepted only when it lines up with the
					// hero; otherwise the loop keeps stepping.
					if( hitXCorrected - arrowMovementPosition.x > -0.25f && hitXCorrected - arrowMovementPosition.x < 0.25f
					   && hitZCorrected - arrowMovementPosition.z > -0.25f && hitZCorrected - arrowMovementPosition.z < 0.25f) {
						
					} else if (CheckIfCanMoveToDestination(hitXCorrected, hitZCorrected, heroTransform.position.x, heroTransform.position.z)) {

						ArrowMarkManager.Instance.TransformPosition(new Vector3(hitXCorrected, hit.transform.gameObject.transform.position.y, hitZCorrected), "Floor", hero.transform.parent.name);
						
						rayHit = true;
					}
					
					
				} else if (hit.collider.name == "PatientBed" && !isOnBed) {

					// Setting isOnBed switches Update's Up and Right keys over to the
					// anti-bed-jump branch. The arrow is destroyed only while the hero still has
					// HeroMovement.
					isOnBed = true;
					
					if (hero.GetComponent<HeroMovement>() != null) {
						GameObject.Find ("ArrowMark(Clone)").GetComponent<ArrowMarkManager>().DestroySelf();
					}

					hero.AddComponent<HeroBedJump>();

					rayHit = true;
				} else if (hit.transform.gameObject.GetComponent<LookAtMe>() != null) {

					// This component disables itself, so Update stops reading input while
					// LookAtEscapePlan moves to the LookAtMe viewing position, rotation and hero
					// rotation.
					upPressedMovement = false;
					downPressedMovement = false;
					rightPressedMovement = false;
					leftPressedMovement = false;
					
					rayHit = true;
					GetComponent<CameraInputListenerIgorsRoom> ().enabled = false;
					if(gameObject.GetComponent<LookAtEscapePlan>() == null) {
						gameObject.AddComponent<LookAtEscapePlan> ();
						gameObject.GetComponent<LookAtEscapePlan> ().StartLooking (hit.collider.gameObject.GetComponent<LookAtMe> ().viewingPosition, hit.collider.gameObject.GetComponent<LookAtMe> ().viewingRotation, 
							hit.collider.gameObject.GetComponent<LookAtMe> ().heroRotation);
					}
				}
				
			} // END RAYCAST












			// Setup next increment up/down - left/right
			// z
			if (parameter == 1) {
				
				incrementZ += 0.5f;
			} else if (parameter == 2) {

				incrementZ -= 0.5f;
			} else if (parameter == 3) {

				incrementX += 0.5f;
			} else if (parameter == 4) {

				incrementX -= 0.5f;
			}


			// checkIfWorks is tested before it is incremented, so at most seven rays are cast, at
			// offsets 0 to 3.0. After the seventh the search ends and all flags are cleared.
			if (checkIfWorks > 5) {

				rayHit = true;
				upPressedMovement = false;
				downPressedMovement = false;
				rightPressedMovement = false;
				leftPressedMovement = false;
			}
			checkIfWorks++;
			
		}// END 






	}// END method2 FindNextPosition



	/// <summary>
	/// Hands the hero and camera to level-exit behaviours using the stored hit. Movement and the
	/// arrow manager's object are destroyed first, then HeroBridgeLevelEnd walks in the tile's
	/// BridgeMovementDirection and CameraGoToDoor heads to the tile's NextLevel camera values.
	/// </summary>
	private void LoadNextLevel() {

		// So that hero when loaded to Level next the Check Point wont be active
		GameManager.Instance.CheckpointIsChecked = false;

		//Destroy Movement Behaviour
		Destroy (hero.GetComponent<HeroMovement> ());
		//Arrow 
		Destroy (ArrowMarkManager.Instance.gameObject);

		// Start Hero 
		hero.AddComponent<HeroBridgeLevelEnd> ();
		hero.GetComponent<HeroBridgeLevelEnd> ().StartIt (hit.transform.gameObject.GetComponent<BridgeMovementDirection> ().MovingDirection);


		// Start Camera
		gameObject.AddComponent<CameraGoToDoor> ();
		// When ComingFromSewers is set, the destination is "Sewers" instead of the tile's
		// LevelName; the camera values come from the tile in both cases.
		if (GameManager.Instance.ComingFromSewers) {
			GetComponent<CameraGoToDoor>().SetupStuff ("Sewers", false, hit.collider.gameObject.GetComponent<NextLevel> ().CamLoc, hit.collider.gameObject.GetComponent<NextLevel> ().CamRotX, hit.collider.gameObject.GetComponent<NextLevel> ().CamRotY);
		} else {
			
			GetComponent<CameraGoToDoor>().SetupStuff (hit.collider.gameObject.GetComponent<NextLevel> ().LevelName, false, hit.collider.gameObject.GetComponent<NextLevel> ().CamLoc, hit.collider.gameObject.GetComponent<NextLevel> ().CamRotX, hit.collider.gameObject.GetComponent<NextLevel> ().CamRotY);
		}
		
	}



	/// <summary>
	/// Snaps to local position (2, 8, -2) and rotation (81, -18, 0) relative to the parent, with no
	/// animation.
	/// </summary>
	public void FocusCameraToHeroInstantly() {
		// setup camera transform - bit a hack, but for now works
		transform.localPosition = new Vector3 (2f, 8f, -2f);
		transform.localRotation = Quaternion.Euler (81f, -18f, 0f);

	}
	

}
