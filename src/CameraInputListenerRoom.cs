/*
 * Drives the room camera. It reads the pause and direction buttons, and it eases the camera toward
 * a preset position and rotation chosen by the floor tile the hero is heading to. Each direction
 * press calls FindNextPosition. That method casts rays from the main camera through points stepped
 * along one axis until it finds a floor tile or an interactive collider. A floor tile moves the
 * shared arrow mark and fires whatever trigger components that tile carries, such as light zones,
 * music, dialogs, drawers or a level exit. Interactive colliders instead stop movement and hand
 * control to another camera component by disabling this one. Start must run first, because it
 * caches the hero, the dialog canvas and the initial camera target that FindNextPosition and
 * Update rely on.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.ImageEffects;
using UnityEngine.EventSystems;
using UnityEngine.UI;


/// <summary>
/// Handing control to another camera component is done by setting this component's enabled flag to
/// false. That stops Update, which halts both input handling and the camera easing, until something
/// sets enabled back to true.
/// </summary>
public class CameraInputListenerRoom : MonoBehaviour {

	/// <summary>
	/// Both fields are overwritten by every cast in FindNextPosition. LoadNextLevel reads hit, so
	/// it only sees the right tile when it is called straight after the raycast that found the
	/// NextLevel tile.
	/// </summary>
	private Ray ray;
	private RaycastHit hit;
	private GameObject hero;
	private Transform heroTransform;
	/// <summary>
	/// These hold the hit tile's transform position, not the ray's contact point. That way the
	/// arrow snaps to the tile's center wherever on the tile the ray landed.
	/// </summary>
	private float hitXCorrected;
	private float hitZCorrected;
	private int colliderYAngle;
	private bool canMoveToDestination = false;
	/// <summary>
	/// Starts as layer 14 only. Start ORs in layer 15, so rays only see colliders on those two
	/// layers.
	/// </summary>
	private int layerMask = 1 << 14;
	/// <summary>
	/// This is the search origin for FindNextPosition: the live arrow mark if one exists, otherwise
	/// the hero's position.
	/// </summary>
	private Vector3 arrowMovementPosition;
	private Coroutine WaitToQuit;
	private Animator anim;
	/// <summary>
	/// Set from the parent's world y on every search. It is used as the height of the point each
	/// ray aims at.
	/// </summary>
	private float layerYPos;

	/// <summary>
	/// Pos, RotX and RotY are parallel arrays indexed by camera slot. Start reads index 0, and
	/// ChangePosition uses CameraPosForRoom.Pos as the index. All three must therefore hold at
	/// least the largest slot number plus one.
	/// </summary>
	public Vector3[] Pos;

	/// <summary>
	/// This is the target that Update eases the camera's local position toward. Only Start and
	/// ChangePosition assign it.
	/// </summary>
	private Vector3 currentPos;

	/// <summary>
	/// Which direction key is currently in effect. Whenever movement has to stop, all four are
	/// cleared together.
	/// </summary>
	public bool upPressedMovement;
	public bool downPressedMovement;
	public bool rightPressedMovement;
	public bool leftPressedMovement;

	/// <summary>
	/// The last tile the arrow was sent to. A search rejects a tile at exactly this position, so
	/// repeating a press does not resend the arrow to the same spot.
	/// </summary>
	public Vector3 PreviousArrowMarkPosition;

	public float[] RotX;
	public float[] RotY;

	private Quaternion currentRot;
	/// <summary>
	/// Set when this script opens each office drawer. DrawerClose tiles and the chair branch read
	/// them to decide which animator bool to reset and which sound position to use.
	/// </summary>
	private bool drawerNr1Openend = false;
	private bool drawerNr2Openend = false;

	/// <summary>
	/// True while the escape menu is open. While it is set, Update holds all movement flags false.
	/// </summary>
	public bool pause;


	private EventSystem eventSys;
	public GameObject EscDefault;

	/// <summary>
	/// These arrays and TorchLights are filled only when the Gallery scene loads. DisableTorches
	/// and EnableTorches iterate over them.
	/// </summary>
	private ParticleSystem[] TorchParticles;
	private ParticleSystem[] GoldParticles;

	private Light[] TorchLights;

	/// <summary>
	/// True while the torches are lit. EnableTorches checks it so the lighting runs once per lit
	/// period.
	/// </summary>
	public bool Insanious = false;

	/// <summary>
	/// Cached in Start. Several dialog branches in FindNextPosition instead look up a canvas into a
	/// local variable of the same name, which shadows this field inside those blocks.
	/// </summary>
	private GameObject dialogCanvas;

	


    /// <summary>
    /// Every GameObject.Find here must return an object. Otherwise the chained member access throws
    /// and the rest of Start is skipped.
    /// </summary>
    void Start()
    {

        dialogCanvas = GameObject.Find("DialogCanvas").gameObject;

        eventSys = EventSystem.current;
		heroTransform = GameObject.Find ("Hero").transform;
		hero = GameObject.Find ("Hero");

		// Widens the raycast mask to layers 14 and 15.
		layerMask |= 1 << 15;
		anim = GameObject.Find ("UI_Canvas").GetComponent<Animator> ();
		// Clears the fade-to-black flag on the UI canvas animator when the scene starts.
		anim.SetBool ("FadeBlack", false);


		// The camera starts aiming at slot 0. The first Update frames then ease toward it from
		// wherever the camera was placed.
		currentPos = Pos[0];
		currentRot = Quaternion.Euler(RotX[0], RotY[0], 0);


		// Only the Gallery scene has torch and sparkle objects, so the arrays stay null in other
		// scenes.
		if (Application.loadedLevelName == "Gallery") {
			TorchParticles = GameObject.Find ("Torches").GetComponentsInChildren<ParticleSystem> ();
			GoldParticles = GameObject.Find ("NewSparkles").GetComponentsInChildren<ParticleSystem> ();
			TorchLights = GameObject.Find ("Torches").GetComponentsInChildren<Light> ();
			// Leaves the Gallery with torches dark and Insanious false until a SecretLights tile
			// is stepped on.
			DisableTorches ();

		}

		// The intro text is typed once. The flag is cleared right away so later loads of a room
		// don't retype it.
		if (GameManager.Instance.NeedToTypeText) {
			GameObject.Find ("UI_Canvas").transform.Find ("Text").GetComponent<AutoType> ().startTyping ();
			GameManager.Instance.NeedToTypeText = false;
            
		}


    }


	/// <summary>
	/// Back handling and direction handling are exclusive. On a frame where Back is pressed, no
	/// direction input is read. The camera easing at the end runs every frame either way.
	/// </summary>
	void Update () {
	
		if (Input.GetButtonDown ("Back")) {
			GameObject UI_Panels = GameObject.Find ("UI_Panels");

			// Pausing: scene-specific sounds are silenced first, then movement stops, time freezes
			// and the escape menu opens.
			if (!pause) {
				if (Application.loadedLevelName == "Scythe Greg's Room") {
					GameObject.Find ("GramophoneInner").GetComponent<AudioSource> ().Pause ();
				} else if (Application.loadedLevelName == "Angry Greg's Room") {
					GameObject.Find ("GM").GetComponent<AngryGregManager> ().PauseSounds ();
				} else if (Application.loadedLevelName == "Paranoid Greg's Room") {
					GameObject.Find ("Layer1").GetComponent<ParanoidManager> ().StopElectricSounds ();
				} else if (Application.loadedLevelName == "Gallery") {
					GameObject.Find ("ProbelSound").GetComponent<AudioSource> ().volume = 0;
					GameObject.Find ("masterdevice_ani").GetComponent<MasterDeviceSound> ().StopDeviceSound ();
				}

				pause = true;
				upPressedMovement = false;
				downPressedMovement = false;
				rightPressedMovement = false;
				leftPressedMovement = false;
				// With timeScale at 0, Time.deltaTime is 0, so the two slerps at the end of Update
				// stop moving the camera for as long as the game is paused.
				Time.timeScale = 0;
				UI_Panels.GetComponent<Animator> ().SetBool ("UI_EscMenu", true);


				// Keyboard and gamepad focus starts on the escape menu's default button. The same
				// button is then passed to TriggerTrigger.
				eventSys.SetSelectedGameObject (GameObject.Find ("UI_Panels").GetComponent<EscCanvas> ().EscReturnDefault);
				GameObject.Find ("UI_Panels").GetComponent<EscCanvas> ().TriggerTrigger (GameObject.Find ("UI_Panels").GetComponent<EscCanvas> ().EscReturnDefault);

			} else if (!UI_Panels.GetComponent<EscCanvas> ().escDisabled) {
				// Resuming only happens when EscCanvas.escDisabled is false. Otherwise Back is
				// ignored while paused. Each scene's sounds are restored in the same
				// scene-by-scene pattern used to pause them.
				if (Application.loadedLevelName == "Scythe Greg's Room") {
					GameObject.Find ("Layer1").GetComponent<ScytheRoomManager> ().PlayGramophone ();
				} else if (Application.loadedLevelName == "Angry Greg's Room") {
					GameObject.Find ("GM").GetComponent<AngryGregManager> ().PlaySounds ();
				} else if (Application.loadedLevelName == "Paranoid Greg's Room") {
					GameObject.Find ("Layer1").GetComponent<ParanoidManager> ().PlayElectricSounds ();
				} else if (Application.loadedLevelName == "Gallery") {
					// The ambient sound comes back only if the Lights animator is in the Lobby
					// state. Its volume matches the 0.15 times master SFX volume that LobbyLights
					// tiles set.
					if (GameObject.Find ("Lights").GetComponent<Animator> ().GetBool ("Lobby")) {
						GameObject.Find ("ProbelSound").GetComponent<AudioSource> ().volume = 0.15f * GameManager.Instance.MASTERSFXVolume;
					}
					GameObject.Find ("masterdevice_ani").GetComponent<MasterDeviceSound> ().ContinueDeviceSound ();
				}
				pause = false;
				upPressedMovement = false;
				downPressedMovement = false;
				rightPressedMovement = false;
				leftPressedMovement = false;
				Time.timeScale = 1;
				// If the escape plan panel was open, the music that played before the map is
				// restored.
				if (UI_Panels.GetComponent<Animator> ().GetBool ("UI_EscapePlan")) {
					MusicManager.Instance.PlayMusic (EscCanvas.SongBeforeMap);
				}

				// Hides the yes/no confirmation buttons, so the menu reopens without a pending
				// confirmation.
				if (GameObject.Find ("UI_EscMenu") != null) {
					Transform Buttons = GameObject.Find ("UI_EscMenu").transform.Find ("Buttons");
					Buttons.Find ("Button_Menu_Yes").gameObject.SetActive (false);
					Buttons.Find ("Button_Menu_No").gameObject.SetActive (false);
					Buttons.Find ("Button_Quit_Yes").gameObject.SetActive (false);
					Buttons.Find ("Button_Quit_No").gameObject.SetActive (false);
				}

				// All four panel bools are cleared, whichever panel was showing.
				UI_Panels.GetComponent<Animator> ().SetBool ("UI_EscMenu", false);
				UI_Panels.GetComponent<Animator> ().SetBool ("UI_OptionsMenu", false);
				UI_Panels.GetComponent<Animator> ().SetBool ("UI_ControlsMenu", false);
				UI_Panels.GetComponent<Animator> ().SetBool ("UI_EscapePlan", false);
			}
		} else {

			// While movement is globally blocked or the game is paused, the flags are forced false
			// every frame. Key presses in that time start no search.
			if (!TemporaryManager.Instance.canMove || pause) {
				upPressedMovement = false;
				downPressedMovement = false;
				rightPressedMovement = false;
				leftPressedMovement = false;
			} else {

				// The chain is else-if, so only one key event is handled per frame. A second
				// direction pressed on the same frame is ignored, and releases are only seen on
				// frames with no new press.
				if (Input.GetButtonDown ("Up")) {
					FindNextPosition (1);
					// The flag is written after FindNextPosition returns. The pressed direction
					// therefore ends up true even when the search itself cleared all four flags.
					upPressedMovement = true;
					downPressedMovement = false;
					rightPressedMovement = false;
					leftPressedMovement = false;

				} else if (Input.GetButtonDown ("Down")) {
					FindNextPosition (2);
					upPressedMovement = false;
					downPressedMovement = true;
					rightPressedMovement = false;
					leftPressedMovement = false;
				} else if (Input.GetButtonDown ("Right")) {
					FindNextPosition (3);
					upPressedMovement = false;
					downPressedMovement = false;
					rightPressedMovement = true;
					leftPressedMovement = false;
				} else if (Input.GetButtonDown ("Left")) {
					FindNextPosition (4);
					upPressedMovement = false;
					downPressedMovement = false;
					rightPressedMovement = false;
					leftPressedMovement = true;
				} else if (Input.GetButtonUp ("Up")) {
					// A release clears only that key's flag and starts no search.
					upPressedMovement = false;
				} else if (Input.GetButtonUp ("Down")) {
					downPressedMovement = false;
				} else if (Input.GetButtonUp ("Right")) {
					rightPressedMovement = false;
				} else if (Input.GetButtonUp ("Left")) {
					leftPressedMovement = false;
				}
			}
		}

		if (!upPressedMovement && !downPressedMovement && !rightPressedMovement && !leftPressedMovement) {
			// With no direction held, the remembered target is reset to this fixed vector. The
			// next press then compares candidate tiles against it instead of the last tile.
			PreviousArrowMarkPosition = new Vector3 (666, 666, 666);
		}

		// The interpolation factor is deltaTime times 3. At 60 fps that is about 0.05, so each
		// frame covers roughly 5% of the remaining distance: the camera eases out and approaches
		// the target without a fixed arrival time.
		transform.localPosition = Vector3.Slerp(transform.localPosition, currentPos, Time.deltaTime * 3);
		transform.rotation = Quaternion.Slerp(transform.rotation, currentRot, Time.deltaTime * 3);
	}

	/// <summary>
	/// Returns true when the tile is strictly within 0.75 of the hero on X or on Z, meaning it lies
	/// in the hero's row band or column band. Example: hero at x=10, z=5 and tile at x=10.5, z=9
	/// gives an X gap of 0.5, so true even though Z is 4 away. A tile at x=12, z=7 has gaps of 2
	/// and 2, so false.
	/// </summary>
	private bool CheckIfCanMoveToDestination(float clickX, float clickZ, float heroX, float heroZ){
		if (clickX - heroX < 0.75f && clickX - heroX > -0.75f || clickZ - heroZ < 0.75f && clickZ - heroZ > -0.75f) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// The wall's Y angle is truncated to an int. At 90 or 270 only the Z gap is tested, at 0 or
	/// 180 only the X gap, and any other angle returns false. Example: 270.0 becomes 270 and uses
	/// Z, while 89.99 truncates to 89 and always fails.
	/// </summary>
	private bool CheckIfCanMoveToDestination(float clickX, float clickZ, float heroX, float heroZ, float pwYRot){
		int pwYRotationInt = (int)pwYRot;
		if (pwYRotationInt == 90 || pwYRotationInt == 270) {
			if (clickZ - heroZ < 0.75f && clickZ - heroZ > -0.75f) {
				return true;
			} else {
				return false;
			}
		} else if (pwYRotationInt == 0 || pwYRotationInt == 180) {
			if (clickX - heroX < 0.75f && clickX - heroX > -0.75f) {
				return true;
			} else {
				return false;
			}
		} else {
			return false;
		}
	}

	/// <summary>
	/// parameter selects the axis and sign: 1 is +Z, 2 is -Z, 3 is +X, 4 is -X. A probe point
	/// starts at the search origin and advances 0.5 per pass. Each pass casts one ray from the main
	/// camera toward the probe point at the parent's height. The search stops on a floor tile other
	/// than the arrow's own, on a handled interactive collider, or at the pass cap.
	/// </summary>
	public void FindNextPosition(int parameter){

		// Each ray aims at a point level with the parent, so the first collider along that line is
		// what gets hit. That can be a wall or an object standing in front of the floor.
		layerYPos = transform.parent.position.y;

		// The arrow is found by its instantiated clone name. If it has not been spawned yet, the
		// hero's position is the origin.
		if (GameObject.Find ("ArrowMark(Clone)") == null) {
			arrowMovementPosition = hero.transform.position;
		} else {
			arrowMovementPosition = GameObject.Find ("ArrowMark(Clone)").transform.position;
		}


		bool findNewTarget = false;

		// Only one of these changes per search. The other keeps the origin's value through the
		// aiming logic below.
		float probeZ = arrowMovementPosition.z;
		float probeX = arrowMovementPosition.x;

		/* when a collider is disabled, it gets a new tag. 
		 *  ray doesn't hit the collider with "DisabledFloorCollider" tag
		 */


		int loopNr = 0;

		// Passes that end with findNewTarget still false fall through to the probe step and cast
		// again. That includes a miss, an unhandled collider, the arrow's own tile, or a gated
		// interactive collider.
		while (!findNewTarget) {
			Vector3 direction;
			// Up and Down vary Z while keeping the origin's X. Right and Left vary X while keeping
			// the origin's Z, so the probe slides along a straight line.
			if (parameter == 1 || parameter == 2) {
				direction = new Vector3 (arrowMovementPosition.x, layerYPos, probeZ) - Camera.main.transform.position;
			} else {
				direction = new Vector3 (probeX, layerYPos, arrowMovementPosition.z) - Camera.main.transform.position;
			}
			direction = direction.normalized;

			ray = new Ray(Camera.main.transform.position, direction);

			// The range is 100 units, masked to layers 14 and 15. A miss changes nothing and the
			// probe steps on.
			if (Physics.Raycast (ray, out hit, 100f, layerMask)) {
				// Floor tiles are recognized by collider name. The tag test drops tiles marked
				// disabled even though they keep that name, so the probe moves past them.
				if (hit.collider.name == "FloorCollider2x2" && hit.collider.tag!= "DisabledFloorCollider"){
				
					hitXCorrected = hit.transform.gameObject.transform.position.x;
					// Next the center is compared with the search origin. If both axes differ by
					// less than 0.25, this is the tile the arrow already sits on, and the empty
					// branch leaves findNewTarget false so the probe steps further.
					hitZCorrected = hit.transform.gameObject.transform.position.z;


					//checks if there's a need to change arrowmark postion
					if (hitXCorrected - arrowMovementPosition.x > -0.25f && hitXCorrected - arrowMovementPosition.x < 0.25f &&
					    hitZCorrected - arrowMovementPosition.z > -0.25f && hitZCorrected - arrowMovementPosition.z < 0.25f) {

					} else {
						/*the arrow moves in intervals, check if hero is really close to the arrow*/
						if (CheckIfCanMoveToDestination (hitXCorrected, hitZCorrected, heroTransform.position.x, heroTransform.position.z)) {

							/*check if arrow is not moving to the same spot it was in the previous loop*/
							if (PreviousArrowMarkPosition != new Vector3 (hitXCorrected, hit.transform.gameObject.transform.position.y, hitZCorrected)) {


								// Reached only for a new tile that passes the hero row/column test
								// and differs from PreviousArrowMarkPosition. All trigger checks
								// below run in order on that one tile, so a tile can fire several.
								// NextLevel is first and returns at once, leaving the arrow and
								// flags as they were.
								if (hit.transform.gameObject.GetComponent<NextLevel> () != null) {
									LoadNextLevel ();
									return;
								}


								// Closes drawer 1 if it is open, otherwise drawer 2. A single step
								// therefore closes at most one drawer. The hero's forced turn is
								// removed in either case.
								if (hit.transform.gameObject.GetComponent<DrawerClose> () != null) {
									if (drawerNr1Openend) {
										Destroy (hero.GetComponent<HeroForceTurn> ());

										GameObject.Find ("GalleryOfficeTable01").GetComponent<Animator> ().SetBool ("OpenRight", false);
										drawerNr1Openend = false;
										SoundManager.Instance.PlayDrawer (GameObject.Find ("GalleryOfficeTableBox (3)").transform.position);
									} else if (drawerNr2Openend) {
										Destroy (hero.GetComponent<HeroForceTurn> ());



										GameObject.Find ("GalleryOfficeTable01").GetComponent<Animator> ().SetBool ("OpenLeft", false);
										drawerNr2Openend = false;
										SoundManager.Instance.PlayDrawer (GameObject.Find ("GalleryOfficeTableBox").transform.position);
									}
								}

								// Each light-zone branch below writes all nine area bools on the
								// Lights animator: eight false and its own one true. After any of
								// them runs, only that area is on. Each also sets whether the
								// alien's steps are muted, but only once the alien has been freed.
								if (hit.transform.gameObject.GetComponent<EntranceLights> () != null) {
									// start changing lights

									if (GameManager.Instance.AlienFreed) {
										GameObject.Find ("AlienMesh").GetComponent<AlienStep> ().Muted = true;
									}
		

									// The entrance mutes the device sound and the ambient sound.
									// It also switches the StartCheck object to its other layer
									// and hides the notes.
									GameObject.Find ("masterdevice_ani").GetComponent<MasterDeviceSound> ().Mute ();

									GameObject.Find ("StartCheck").GetComponent<GalleryHangingThing> ().ChangeToLambLayer ();
									GameObject.Find ("StartCheck").GetComponent<GalleryHangingThing> ().HideRandomNotes ();

									GameObject.Find ("ProbelSound").GetComponent<AudioSource> ().volume = 0f;
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("Lobby", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("DressingRoom", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("Office", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("ModernSection", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("OldSection", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("Laboratory", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("LaboratoryToyRoom", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("SecretRoom", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("LobbyEntrance", true);
								}

								// Returning to the lobby restores the default layer, hides all
								// three themed exhibit sets and raises the ambient sound again.
								if (hit.transform.gameObject.GetComponent<LobbyLights> () != null) {
									if (GameManager.Instance.AlienFreed) {
										GameObject.Find ("AlienMesh").GetComponent<AlienStep> ().Muted = false;
									}
	

									GameObject.Find ("StartCheck").GetComponent<GalleryHangingThing> ().ChangeToDefaultLayer ();
									GameObject.Find ("StartCheck").GetComponent<GalleryHangingThing> ().HideModernThings ();
									GameObject.Find ("StartCheck").GetComponent<GalleryHangingThing> ().HideOldThings ();
									GameObject.Find ("StartCheck").GetComponent<GalleryHangingThing> ().HideScifiThings ();


									// Uses the same 0.15 times master SFX volume that pause resume
									// applies in the Lobby state.
									GameObject.Find ("ProbelSound").GetComponent<AudioSource> ().volume = 0.15f * GameManager.Instance.MASTERSFXVolume;
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("LobbyEntrance", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("DressingRoom", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("Office", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("ModernSection", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("OldSection", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("Laboratory", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("LaboratoryToyRoom", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("SecretRoom", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("Lobby", true);

								}

								// Besides the lights, this branch sets the DressingRoom flag on
								// TemporaryManager.
								if (hit.transform.gameObject.GetComponent<DressingRoomLights> () != null) {
									// start changing lights
									if (GameManager.Instance.AlienFreed) {
										GameObject.Find ("AlienMesh").GetComponent<AlienStep> ().Muted = true;
									}

									TemporaryManager.Instance.DressingRoom = true;
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("LobbyEntrance", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("Lobby", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("Office", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("ModernSection", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("OldSection", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("Laboratory", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("LaboratoryToyRoom", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("SecretRoom", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("DressingRoom", true);
								}

								// In the Gallery, slots 5, 8 and 16 are skipped while the hero's z
								// is above -13. This branch reads CameraPosForRoom without a null
								// test, so an OfficeLights tile must also carry one.
								if (hit.transform.gameObject.GetComponent<OfficeLights> () != null) {
									if (hit.transform.gameObject.GetComponent<CameraPosForRoom> ().Pos == 5 && hero.transform.position.z > -13f && Application.loadedLevelName == "Gallery" ||
									    hit.transform.gameObject.GetComponent<CameraPosForRoom> ().Pos == 8 && hero.transform.position.z > -13f && Application.loadedLevelName == "Gallery" ||
									    hit.transform.gameObject.GetComponent<CameraPosForRoom> ().Pos == 16 && hero.transform.position.z > -13f && Application.loadedLevelName == "Gallery") {
										// do not change the camera
									} else {
										GameObject.Find ("StartCheck").GetComponent<GalleryHangingThing> ().HideScifiThings ();
										GameObject.Find ("StartCheck").GetComponent<GalleryHangingThing> ().HideScifiThings2 ();
										GameObject.Find ("StartCheck").GetComponent<GalleryHangingThing> ().ChangeToDefaultLayer ();
										GameObject.Find ("StartCheck").GetComponent<GalleryHangingThing> ().ShowRandomNotes ();


										// Entering the office zone takes the hero out of maze mode
										// and unmutes the device sound.
										hero.GetComponent<HeroFog> ().ExitGalleryMaze ();
										// start changing lights
										GameObject.Find ("masterdevice_ani").GetComponent<MasterDeviceSound> ().UnMute ();
										if (GameManager.Instance.AlienFreed) {
											GameObject.Find ("AlienMesh").GetComponent<AlienStep> ().Muted = true;
										}

										GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("LobbyEntrance", false);
										GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("Lobby", false);
										GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("DressingRoom", false);
										GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("ModernSection", false);
										GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("OldSection", false);
										GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("Laboratory", false);
										GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("LaboratoryToyRoom", false);
										GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("SecretRoom", false);
										GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("Office", true);
									}
								}

								// The modern wing shows its exhibits and silences the ambient
								// sound.
								if (hit.transform.gameObject.GetComponent<ModernLights> () != null) {
									// start changing lights
									if (GameManager.Instance.AlienFreed) {
										GameObject.Find ("AlienMesh").GetComponent<AlienStep> ().Muted = true;
									}
									GameObject.Find ("StartCheck").GetComponent<GalleryHangingThing> ().ShowModernThings ();

									GameObject.Find ("ProbelSound").GetComponent<AudioSource> ().volume = 0f;

									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("LobbyEntrance", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("Lobby", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("DressingRoom", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("Office", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("OldSection", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("Laboratory", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("LaboratoryToyRoom", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("SecretRoom", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("ModernSection", true);
								}


								// The old wing does the same for its own exhibits.
								if (hit.transform.gameObject.GetComponent<OldLights> () != null) {
									// start changing lights

									if (GameManager.Instance.AlienFreed) {
										GameObject.Find ("AlienMesh").GetComponent<AlienStep> ().Muted = true;
									}
									GameObject.Find ("StartCheck").GetComponent<GalleryHangingThing> ().ShowOldThings ();

									GameObject.Find ("ProbelSound").GetComponent<AudioSource> ().volume = 0f;

									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("LobbyEntrance", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("Lobby", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("DressingRoom", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("Office", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("ModernSection", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("Laboratory", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("LaboratoryToyRoom", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("SecretRoom", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("OldSection", true);
								}

								// The laboratory shows the first sci-fi set and hides the second.
								// Of the light zones, only here, in LobbyLights and in
								// ToyRoomLights are the alien's steps unmuted.
								if (hit.transform.gameObject.GetComponent<LaboratoryLights> () != null) {
									// start changing lights

									if (GameManager.Instance.AlienFreed) {
										GameObject.Find ("AlienMesh").GetComponent<AlienStep> ().Muted = false;
									}
									GameObject.Find ("StartCheck").GetComponent<GalleryHangingThing> ().ShowScifiThings ();
									GameObject.Find ("StartCheck").GetComponent<GalleryHangingThing> ().HideScifiThings2();

									GameObject.Find ("ProbelSound").GetComponent<AudioSource> ().volume = 0f;

									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("LobbyEntrance", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("Lobby", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("DressingRoom", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("Office", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("ModernSection", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("OldSection", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("LaboratoryToyRoom", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("SecretRoom", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("Laboratory", true);
								}

								// The toy room reverses the laboratory's choice: the first sci-fi
								// set is hidden and the second shown.
								if (hit.transform.gameObject.GetComponent<ToyRoomLights> () != null) {
									if (GameManager.Instance.AlienFreed) {
										GameObject.Find ("AlienMesh").GetComponent<AlienStep> ().Muted = false;
									}
									GameObject.Find ("StartCheck").GetComponent<GalleryHangingThing> ().HideScifiThings ();
									GameObject.Find ("StartCheck").GetComponent<GalleryHangingThing> ().ShowScifiThings2();

									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("LobbyEntrance", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("Lobby", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("DressingRoom", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("Office", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("ModernSection", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("OldSection", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("Laboratory", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("SecretRoom", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("LaboratoryToyRoom", true);

								}


								// The secret room is the only zone that lights the torches.
								if (hit.transform.gameObject.GetComponent<SecretLights> () != null) {
									// start changing lights
									if (GameManager.Instance.AlienFreed) {
										GameObject.Find ("AlienMesh").GetComponent<AlienStep> ().Muted = true;
									}

									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("LobbyEntrance", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("Lobby", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("DressingRoom", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("Office", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("ModernSection", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("OldSection", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("Laboratory", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("LaboratoryToyRoom", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("SecretRoom", true);

									EnableTorches ();


								}

								// Leaves the secret room for the Office state and darkens the
								// torches again. That undoes SecretLights even when the two tiles
								// are stepped on in quick succession.
								if (hit.transform.gameObject.GetComponent<AlmostSecretLights> () != null) {
									hero.GetComponent<HeroFog> ().ExitGalleryMaze ();
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("LobbyEntrance", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("Lobby", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("DressingRoom", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("ModernSection", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("OldSection", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("Laboratory", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("LaboratoryToyRoom", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("SecretRoom", false);
									GameObject.Find ("Lights").GetComponent<Animator> ().SetBool ("Office", true);
									DisableTorches ();
									if (GameManager.Instance.AlienFreed) {
										GameObject.Find ("AlienMesh").GetComponent<AlienStep> ().Muted = true;
									}
								}

								// The maze is entered only when the hero's z is below -14. The
								// same tile does nothing when approached from the other side.
								if (hit.transform.gameObject.GetComponent<EnterMaze> () != null) {
									if (hero.transform.position.z < -14f) {
										GameObject.Find ("Hero").GetComponent<HeroFog> ().EnterGalleryMaze ();
									}
								}

								// These two tiles show and hide the medication sprite. Stepping on
								// either sets a fixed state, so repeats are harmless.
								if (hit.transform.gameObject.GetComponent<MediacationYES> () != null) {
									GameObject.Find ("Medication").GetComponent<SpriteRenderer>().enabled = true;
								}
								if (hit.transform.gameObject.GetComponent<MedicationNO> () != null) {
									GameObject.Find ("Medication").GetComponent<SpriteRenderer>().enabled = false;
								}
								// Runs only while the humming clip is playing. It switches the
								// music to "Empty" and raises the gorilla's own source to 0.9 of
								// the master music volume. MonkeyNo reverses this, and the clip
								// checks keep repeated steps from restarting either sound.
								if (hit.transform.gameObject.GetComponent<MonkeyYes> () != null) {
									if(MusicManager.Instance.GetComponent<AudioSource>().clip == MusicManager.Instance.StatuesHumming){
										MusicManager.Instance.PlayMusic ("Empty");
                                        GameObject.Find("M3_Gorilla").GetComponent<AudioSource>().volume = 0.9f * MusicManager.Instance.MASTERMusicVolume;
									}
								}
								if (hit.transform.gameObject.GetComponent<MonkeyNo> () != null) {
									if(MusicManager.Instance.GetComponent<AudioSource>().clip != MusicManager.Instance.StatuesHumming){
										MusicManager.Instance.PlayMusic ("StatuesHumming");
                                        GameObject.Find("M3_Gorilla").GetComponent<AudioSource>().volume = 0;
									}
								}
                        


								// Picks the camera slot for the tile. Two kinds of exceptions keep
								// the current view: some slots in the Gallery depending on the
								// hero's z, and slot 5 in the Paranoid room.
								if (hit.transform.gameObject.GetComponent<CameraPosForRoom> () != null) {
                                


									// Slot 7 is skipped while the hero's z is above -6, and slots
									// 5, 8 and 16 while it is above -13. Example: slot 8 with hero
									// z at -10 keeps the camera, while hero z at -15 moves it.
									if (hit.transform.gameObject.GetComponent<CameraPosForRoom> ().Pos == 7 && hero.transform.position.z > -6f && Application.loadedLevelName == "Gallery" ||
									    hit.transform.gameObject.GetComponent<CameraPosForRoom> ().Pos == 5 && hero.transform.position.z > -13f && Application.loadedLevelName == "Gallery" ||
									    hit.transform.gameObject.GetComponent<CameraPosForRoom> ().Pos == 8 && hero.transform.position.z > -13f && Application.loadedLevelName == "Gallery" ||
									    hit.transform.gameObject.GetComponent<CameraPosForRoom> ().Pos == 16 && hero.transform.position.z > -13f && Application.loadedLevelName == "Gallery") {
										// do not change the camera

									} else {
										// Slot 5 is skipped while the hero's z is above 4. Slot 3
										// turns Bloom on, slot 2 turns it off, and other slots
										// leave Bloom as it was before the camera moves.
										if (Application.loadedLevelName == "Paranoid Greg's Room") {
											if (hit.transform.gameObject.GetComponent<CameraPosForRoom> ().Pos == 5 && hero.transform.position.z > 4f) {
												//skip setting camera possition
											} else {
												//bloom here for post effects
												if (hit.transform.gameObject.GetComponent<CameraPosForRoom> ().Pos == 3 && Application.loadedLevelName == "Paranoid Greg's Room") {
													GameObject.Find ("ChildCamera").GetComponent<Bloom> ().enabled = true;
												} else if (hit.transform.gameObject.GetComponent<CameraPosForRoom> ().Pos == 2 && Application.loadedLevelName == "Paranoid Greg's Room") {
													GameObject.Find ("ChildCamera").GetComponent<Bloom> ().enabled = false;
												}

												ChangePosition (hit.transform.gameObject.GetComponent<CameraPosForRoom> ().Pos);
											}
										} else {
											//changing camera position! mostly normal stuffs
											ChangePosition (hit.transform.gameObject.GetComponent<CameraPosForRoom> ().Pos);
										}
									}
								}

								// Uses the same Gallery slot and z exceptions as OfficeLights, and
								// likewise reads CameraPosForRoom from the tile, so a MusicDJ tile
								// must carry one.
								if (hit.transform.gameObject.GetComponent<MusicDJ> () != null) {
									if (hit.transform.gameObject.GetComponent<CameraPosForRoom> ().Pos == 5 && hero.transform.position.z > -13f && Application.loadedLevelName == "Gallery" ||
									    hit.transform.gameObject.GetComponent<CameraPosForRoom> ().Pos == 8 && hero.transform.position.z > -13f && Application.loadedLevelName == "Gallery" ||
									    hit.transform.gameObject.GetComponent<CameraPosForRoom> ().Pos == 16 && hero.transform.position.z > -13f && Application.loadedLevelName == "Gallery") {
										// do not change the music
									} else {
										//changing music
										MusicManager.Instance.PlayMusic (hit.transform.gameObject.GetComponent<MusicDJ> ().music);
									}
								}


								// Closes the statue dialog only if it is currently showing and the
								// statue exists. The statue is then put back to sleep.
								if (hit.transform.gameObject.GetComponent<KOGalleryStatue> () != null && dialogCanvas.GetComponent<Animator>().GetBool("On") && GameObject.Find("GalleryStatue") != null) {
                                   //KO Statue
                                    GameObject.Find("DialogCanvas").GetComponent<Animator>().SetBool("On", false);
                                    GameObject.Find("DialogCanvas").GetComponent<Animator>().SetBool("Off", true);

                                    GameObject.Find("GalleryStatue").transform.Find("GraveyardStatue01").GetComponent<Animator>().SetBool("Sleep", true);
								}
								// Unlike the statue, this closes the dialog without checking
								// whether it is showing.
								if (hit.transform.gameObject.GetComponent<KOAlien> () != null && GameObject.Find("GalleryStatue") != null) {
									//KO Alien
									GameObject.Find ("DialogCanvas").GetComponent<Animator> ().SetBool ("On", false);
									GameObject.Find ("DialogCanvas").GetComponent<Animator> ().SetBool ("Off", true);
								}


								// Fires only south of z -6 and only while the dialog is closed.
								// Stepping back and forth while it is open neither replays the
								// sound nor rebuilds the text.
								if (hit.transform.gameObject.GetComponent<WakeUpGalleryStatue> () != null) {
									if (GameObject.Find ("Hero").transform.position.z < -6f && !dialogCanvas.GetComponent<Animator> ().GetBool ("On")) {

						
										SoundManager.Instance.PlayStatueSleep (hit.transform.position);

                                        // One point per found hat, giving 0 to 8.
                                        int hatCount = 0;

                                        if (GameManager.Instance.Hat01Found)
                                        {
                                            hatCount++;
                                        }

                                        if (GameManager.Instance.Hat02Found)
                                        {
                                            hatCount++;
                                        }
                                        if (GameManager.Instance.Hat03Found)
                                        {
                                            hatCount++;
                                        }
                                        if (GameManager.Instance.Hat04Found)
                                        {
                                            hatCount++;
                                        }
                                        if (GameManager.Instance.Hat05Found)
                                        {
                                            hatCount++;
                                        }
                                        if (GameManager.Instance.Hat06Found)
                                        {
                                            hatCount++;
                                        }
                                        if (GameManager.Instance.Hat07Found)
                                        {
                                            hatCount++;
                                        }
                                        if (GameManager.Instance.Hat08Found)
                                        {
                                            hatCount++;
                                        }

                                        // The art and note counts come from GalleryManager.
                                        int artCount = GameObject.Find("StartCheck").GetComponent<GalleryManager>().artCollected;
                                        float rnCount = (float)GameObject.Find("StartCheck").GetComponent<GalleryManager>().rnCollected;
                                        // 38 is the sum of the maxima printed below: 15 notes, 15
                                        // pieces of art and 8 hats. Example: 4 hats, 10 art and 5
                                        // notes give 19/38, which is 50, so 50 is shown. The int
                                        // cast truncates, so 37/38 shows 97.
                                        float completePlayingPerc = (((float)hatCount + (float)artCount + rnCount) / 38f) * 100f;
                                        int completePlayingInt = (int)completePlayingPerc;

                                        // "BREAK" marks line breaks and is replaced by newlines
                                        // before the text is shown.
                                        string fullText = "Found you have " + completePlayingInt + " % of" + "BREAK" + "things:" + "BREAK" +
                                            "    - Random Notes: " + rnCount + "/15" + "BREAK" +
                                            "    - Fine Pieces of Art: " + artCount + "/15" + "BREAK" +
                                            "    - Funny Hats: " + hatCount + "/8" + "BREAK" +
                                            "BREAK" + "Failed you have " + GameManager.Instance.FAILCount + " times.";

                                        GameObject.Find("DialogCanvas").transform.Find("DialogText").GetComponent<Text>().text = fullText.Replace("BREAK", "\n");
                                        dialogCanvas.GetComponent<Animator>().SetBool("On", true);
                                        dialogCanvas.GetComponent<Animator>().SetBool("Off", false);
                                        // The float compare is exact, so it is true only when all
                                        // 38 items are found.
                                        if (completePlayingPerc == 100f)
                                        {
                                            StartCoroutine(GreatSuccess());
                                        }
                                        GameObject.Find("GalleryStatue").transform.Find("GraveyardStatue01").GetComponent<Animator>().SetBool("Sleep", false);
									}
								}

								// Fires north... only when the hero's z is below 4 and the gallery
								// statue exists. The local dialogCanvas here shadows the field.
								// The BELIEVER completion is called only while that flag is still
								// false.
								if (hit.transform.gameObject.GetComponent<WakeUpAlien> () != null) {
									if (GameObject.Find ("Hero").transform.position.z < 4f && GameObject.Find ("GalleryStatue") != null) {
										GameObject dialogCanvas = GameObject.Find ("DialogCanvas");
										dialogCanvas.GetComponent<Animator> ().SetBool ("On", true);
										dialogCanvas.GetComponent<Animator> ().SetBool ("Off", false);
										GameObject.Find ("Alien").GetComponent<AlienController> ().SayHello ();
										if (!GameManager.Instance.BELIEVER) {
											GameManager.Instance.COMP_BELIEVER ();
										}
									}
								}


								// Opens the shared dialog and has Angry Greg greet. KOAngryGreg
								// below closes it.
								if (hit.transform.gameObject.GetComponent<WakeUpAngryGreg> () != null) {
									//WakeUp AngryGreg
									GameObject dialogCanvas = GameObject.Find ("DialogCanvas");
									dialogCanvas.GetComponent<Animator> ().SetBool ("On", true);
									dialogCanvas.GetComponent<Animator> ().SetBool ("Off", false);

									GameObject.Find ("AngryGreg").GetComponent<GregController> ().SayHello ();
								}

								if (hit.transform.gameObject.GetComponent<KOAngryGreg> () != null) {
									GameObject.Find ("DialogCanvas").GetComponent<Animator> ().SetBool ("On", false);
									GameObject.Find ("DialogCanvas").GetComponent<Animator> ().SetBool ("Off", true);
								}


								// The same open/greet pattern as Angry Greg, for Scythe Greg.
								if (hit.transform.gameObject.GetComponent<WakeUpScytheGreg> () != null) {
									//WakeUp ScytheGreg
									GameObject dialogCanvas = GameObject.Find ("DialogCanvas");
									dialogCanvas.GetComponent<Animator> ().SetBool ("On", true);
									dialogCanvas.GetComponent<Animator> ().SetBool ("Off", false);

										GameObject.Find ("ScytheGreg").GetComponent<ScytheGregController> ().SayHello ();
								}

								if (hit.transform.gameObject.GetComponent<KOScytheGreg> () != null) {
									GameObject.Find ("DialogCanvas").GetComponent<Animator> ().SetBool ("On", false);
									GameObject.Find ("DialogCanvas").GetComponent<Animator> ().SetBool ("Off", true);
								}


								// The Paranoid Greg and Skellu dialogs use the second canvas, so
								// they can be open independently of the first.
								if (hit.transform.gameObject.GetComponent<WakeUpParanoidGreg> () != null) {
									GameObject dialogCanvas = GameObject.Find ("DialogCanvas2");
									dialogCanvas.GetComponent<Animator> ().SetBool ("On", true);
									dialogCanvas.GetComponent<Animator> ().SetBool ("Off", false);

									GameObject.Find ("ParanoidGreg").GetComponent<ParaGregController> ().SayHello ();
								}

								if (hit.transform.gameObject.GetComponent<KOParanoidGreg> () != null) {
									GameObject.Find ("DialogCanvas2").GetComponent<Animator> ().SetBool ("On", false);
									GameObject.Find ("DialogCanvas2").GetComponent<Animator> ().SetBool ("Off", true);
								}

								// In the Gallery, the sound plays only when the dialog was closed.
								// The canvas is set open every time.
								if (hit.transform.gameObject.GetComponent<WakeUpSkellu> () != null) {
									GameObject dialogCanvas = GameObject.Find ("DialogCanvas2");
									if (Application.loadedLevelName == "Gallery") {
										if (!dialogCanvas.GetComponent<Animator> ().GetBool ("On")) {
											SoundManager2D.Instance.PlayInsaSkellu ();
										}
									}
									dialogCanvas.GetComponent<Animator> ().SetBool ("On", true);
									dialogCanvas.GetComponent<Animator> ().SetBool ("Off", false);

								}

								if (hit.transform.gameObject.GetComponent<KOSkellu> () != null) {
									GameObject.Find ("DialogCanvas2").GetComponent<Animator> ().SetBool ("On", false);
									GameObject.Find ("DialogCanvas2").GetComponent<Animator> ().SetBool ("Off", true);
								}
                            

								// Moves the arrow to the tile center at the tile's own height.
								// Remembering that position immediately means the next press is
								// compared against it.
								ArrowMarkManager.Instance.TransformPosition (new Vector3 (hitXCorrected, hit.transform.gameObject.transform.position.y, hitZCorrected), "Floor", hero.transform.parent.name);
								PreviousArrowMarkPosition = new Vector3 (hitXCorrected, hit.transform.gameObject.transform.position.y, hitZCorrected);
							}
						} else {
							/*hero isn't close to arrow, stop the movement*/

							upPressedMovement = false;
							// The tile is outside the hero's row and column bands. All movement
							// stops and the arrow stays where it was, but the search still ends
							// below.
							downPressedMovement = false;
							rightPressedMovement = false;
							leftPressedMovement = false;
						}
					
						// Any tile other than the arrow's own ends the search: moved, repeated or
						// out of reach.
						findNewTarget = true;
					}
				} else if (hit.collider.name == "PaintingWall") {
			
					// Paintings are checked with the wall's facing, so only the axis the wall
					// faces is compared with the hero.
					Transform hitObject = hit.transform;

					if (CheckIfCanMoveToDestination (hitObject.position.x, hitObject.position.z, heroTransform.position.x, heroTransform.position.z, hitObject.rotation.eulerAngles.y)) {
                    
						upPressedMovement = false;
						downPressedMovement = false;
						rightPressedMovement = false;
						leftPressedMovement = false;
						findNewTarget = true;
						// The painting camera is started only if it is not already running. This
						// component then disables itself and hands over.
						if (GetComponent<CameraPaintingController> ().enabled == false) {
							GetComponent<CameraPaintingController> ().enabled = true;

							GetComponent<CameraPaintingController> ().StartIt (hit.transform.gameObject);
                            
							// The painting named "Hippi" also gets its animation started.
							if (hit.transform.gameObject.GetComponent<PaintingWallName> ().Name == "Hippi") {
								GetComponent<CameraPaintingController> ().StartAnimatePainting ();
							}

                        



							GetComponent<CameraInputListenerRoom> ().enabled = false;
						}
					}
				} else if (hit.collider.name == "NumberLock") {

					// The number lock ends the search and disables this component. A
					// NumberLockCamera is added only if the camera doesn't already have one.
					Debug.Log ("Locked");
					upPressedMovement = false;
					downPressedMovement = false;
					rightPressedMovement = false;
					leftPressedMovement = false;
					findNewTarget = true;
					GetComponent<CameraInputListenerRoom> ().enabled = false;
					if (gameObject.GetComponent<NumberLockCamera> () == null) {
						gameObject.AddComponent<NumberLockCamera> ();
					}
				} else if (hit.transform.gameObject.GetComponent<LookAtMe> () != null) {
					//interactable collider
					upPressedMovement = false;
					// Matched by component rather than name, and only after the earlier name tests
					// fail. The viewing position, rotation and hero rotation come from the hit
					// LookAtMe.
					downPressedMovement = false;
					rightPressedMovement = false;
					leftPressedMovement = false;
					findNewTarget = true;
					GetComponent<CameraInputListenerRoom> ().enabled = false;

					// In the Scythe room, the first look triggers the art discovery animation, the
					// failure sound and the ANTI_HIPSTER completion once.
					if (Application.loadedLevelName == "Scythe Greg's Room" && !GameManager.Instance.ANTI_HIPSTER) {
						GameObject.Find ("UI_Canvas").transform.Find ("ArtDiscovery").GetComponent<Animator> ().SetTrigger ("ArtDiscovered");

						SoundManager2D.Instance.PlayFAILURE ();


						GameManager.Instance.COMP_ANTI_HIPSTER ();
					}

					// LookAtThings is added and started only if the camera doesn't already have
					// one. A second look while one exists just leaves this component disabled.
					if (gameObject.GetComponent<LookAtThings> () == null) {
						gameObject.AddComponent<LookAtThings> ();
						gameObject.GetComponent<LookAtThings> ().StartLooking (hit.collider.gameObject.GetComponent<LookAtMe> ().viewingPosition, hit.collider.gameObject.GetComponent<LookAtMe> ().viewingRotation,
						                                                      hit.collider.gameObject.GetComponent<LookAtMe> ().heroRotation);
					}

				} else if (hit.collider.name == "RandomNotes") {

					//interactable collider
					if (heroTransform.position.z < -14f) {
						// Active only when the hero's z is below -14 and the note camera is not
						// already running. Otherwise nothing is set and the probe continues past
						// the wall.
						if (!GetComponent<NoteWallCamera> ().enabled) {
							upPressedMovement = false;
							downPressedMovement = false;
							rightPressedMovement = false;
							leftPressedMovement = false;
							findNewTarget = true;

							GetComponent<NoteWallCamera> ().enabled = true;
							GetComponent<NoteWallCamera> ().StartNotes ();
							GetComponent<CameraInputListenerRoom> ().enabled = false;
						}
					}

				} else if (hit.collider.name == "DroorNro01") {
					// Opens only from x above 12 and only if not already open. HeroForceTurn is
					// added to the hero, and a DrawerClose tile later removes it.
					if (hero.transform.position.x > 12f && !drawerNr1Openend) {
						upPressedMovement = false;
						downPressedMovement = false;
						rightPressedMovement = false;
						leftPressedMovement = false;
						findNewTarget = true;
						hero.AddComponent<HeroForceTurn> ();

						// open drawer

						GameObject.Find ("GalleryOfficeTable01").GetComponent<Animator> ().SetBool ("OpenRight", true);
						drawerNr1Openend = true;
						SoundManager.Instance.PlayDrawer (GameObject.Find ("GalleryOfficeTableBox (3)").transform.position);

					}
				} else if (hit.collider.name == "DroorNro02") {
					if (hero.transform.position.x > 12f && !drawerNr2Openend) {
						upPressedMovement = false;
						downPressedMovement = false;
						rightPressedMovement = false;
						leftPressedMovement = false;
						findNewTarget = true;
                        // If the second hat isn't found yet, opening this drawer summons it and
                        // moves it and ItemParticle onto layers 9 and 12.
                        if (!GameManager.Instance.Hat02Found)
                        {
                            GameObject.Find("Item_HatWardenGlasses").GetComponent<RandomNote>().SummonNote();
                            GameObject.Find("Item_HatWardenGlasses").layer = 9;
                            GameObject.Find("ItemParticle").layer = 12;
                        }
						
						hero.AddComponent<HeroForceTurn> ();

						// open drawer
						GameObject.Find ("GalleryOfficeTable01").GetComponent<Animator> ().SetBool ("OpenLeft", true);
						drawerNr2Openend = true;
						SoundManager.Instance.PlayDrawer (GameObject.Find ("GalleryOfficeTableBox").transform.position);
					}
				} else if (hit.collider.name == "WallMoverButtonBEIBE") {
					//button in beibe room which triggers wallMove

					if (hit.transform.gameObject.GetComponent<PlayMoveWallAnimationBEIBE> ().Enabled) {
						// The button reacts only while its animation component is Enabled.
						// Otherwise the ray's hit is ignored and probing continues.
						Transform hitObject = hit.transform;

						// The guard keeps the push from starting twice. The movement flags below
						// are cleared either way.
						if (hero.GetComponent<HeroPushButtonBEIBE> () == null) {
							hero.GetComponent<HeroAnimationController>().DEATH = true;
							hero.AddComponent<HeroPushButtonBEIBE> ().StartIt (hitObject);
							GameManager.Instance.CloseHintEnabled = true;
							hero.GetComponent<Spinner>().spinToSpin(1, true);
							GetComponent<CameraInputListenerRoom> ().enabled = false;
						}

						upPressedMovement = false;
						downPressedMovement = false;
						rightPressedMovement = false;
						leftPressedMovement = false;
						findNewTarget = true;
					}
				} else if (hit.collider.name == "GalleryOfficeChair01") {
					// The jump happens only from local z below -20 and x above 12.
					if (hero.transform.localPosition.z < -20f) {
						if (hero.transform.localPosition.x > 12f) {
                            if (hero.GetComponent<JumpToPopeChair>() == null)
                            {
                                // If a drawer turn is active, it is removed and the left drawer is
                                // closed before the jump. This path always resets the drawer 2
                                // state.
                                if (hero.GetComponent<HeroForceTurn>() != null)
                                {
                                    Destroy(hero.GetComponent<HeroForceTurn>());

                                    // close drawer


                                    GameObject.Find("GalleryOfficeTable01").GetComponent<Animator>().SetBool("OpenLeft", false);
                                    drawerNr2Openend = false;
                                    SoundManager.Instance.PlayDrawer(GameObject.Find("GalleryOfficeTableBox").transform.position);
                                }
                                hero.AddComponent<JumpToPopeChair>();
                                // Disables the main camera's listener, which is this component
                                // when it sits on the main camera.
                                Camera.main.GetComponent<CameraInputListenerRoom>().enabled = false;
                            }
                            upPressedMovement = false;
							downPressedMovement = false;
							rightPressedMovement = false;
							leftPressedMovement = false;
							findNewTarget = true;
							
						
						}
					}
				}
			}

			//1=Up, 2=Down, 3=Right, 4=Left
			if (parameter == 1) {
				// Advances the probe half a unit. Any parameter other than 1 to 4 leaves the probe
				// fixed, so the same point is cast again until the cap.
				probeZ += 0.5f;
			} else if (parameter == 2) {
				probeZ -= 0.5f;
			} else if (parameter == 3) {
				probeX += 0.5f;
			} else if (parameter == 4) {
				probeX -= 0.5f;
			}

			//if loop is not breaking for any reason

			if (loopNr > 5) {
				// loopNr is tested before it is incremented, so passes run with loopNr 0 to 6.
				// That is seven casts, reaching 3.0 units past the origin. The seventh pass clears
				// the flags even if it found a tile.
				findNewTarget = true;

				upPressedMovement = false;
				downPressedMovement = false;
				rightPressedMovement = false;
				leftPressedMovement = false;
			}
			loopNr++;
		}

	}

    /// <summary>
    /// Copies the exit tile's checkpoint data into GameManager. It then tears down normal movement
    /// and hands off to the bridge walk and the door camera. The tile must carry Checkpoint,
    /// NewLayerCoordinates, BridgeMovementDirection and NextLevel, all read through the shared hit.
    /// </summary>
    void LoadNextLevel(){
        GameManager.Instance.HeroPosition = hit.transform.gameObject.GetComponent<Checkpoint>().HeroPosition;
        GameManager.Instance.HeroYRotation = hit.transform.gameObject.GetComponent<Checkpoint>().HeroYRotation;
        GameManager.Instance.Layer = hit.transform.gameObject.GetComponent<Checkpoint>().Layer;
        GameManager.Instance.IsHugeMap = hit.transform.gameObject.GetComponent<NewLayerCoordinates>().isBigLevel;
        GameManager.Instance.CameraIsLocked = hit.transform.gameObject.GetComponent<NewLayerCoordinates>().CameraIsLocked;
        GameManager.Instance.CameraLockedY = hit.transform.gameObject.GetComponent<NewLayerCoordinates>().CameraLockedY;

		// Marks the checkpoint as taken, so GameManager holds the hero position, rotation and
		// layer copied above.
		GameManager.Instance.CheckpointIsChecked = true;


        // Hero movement and the arrow manager object are destroyed before HeroBridgeLevelEnd takes
        // over the hero.
        Destroy(hero.GetComponent<HeroMovement>());
        Destroy(ArrowMarkManager.Instance.gameObject);

        hero.AddComponent<HeroBridgeLevelEnd>();
        hero.GetComponent<HeroBridgeLevelEnd>().StartIt(hit.transform.gameObject.GetComponent<BridgeMovementDirection>().MovingDirection);
        // CameraGoToDoor is added first so that SetupStuff below can fetch it with GetComponent.
        gameObject.AddComponent<CameraGoToDoor>();

		TemporaryManager.Instance.PaaviMachined = false;

        GetComponent<CameraGoToDoor>().SetupStuff(hit.collider.gameObject.GetComponent<NextLevel>().LevelName, false, hit.collider.gameObject.GetComponent<NextLevel>().CamLoc,
                                                      hit.collider.gameObject.GetComponent<NextLevel>().CamRotX, hit.collider.gameObject.GetComponent<NextLevel>().CamRotY);
    }

	/// <summary>
	/// Only sets the targets. Update eases toward them over the following frames. An index at or
	/// beyond any of the three array lengths throws.
	/// </summary>
	private void ChangePosition(int newPos){
		currentPos = Pos [newPos];
		currentRot = Quaternion.Euler (RotX [newPos], RotY [newPos], 0);
	}

	/// <summary>
	/// Snaps straight to the stored target, skipping the easing in Update.
	/// </summary>
	public void FocusCameraToHeroInstantly(){
		transform.localPosition = currentPos;
		transform.localRotation = currentRot;
		

	}

	/// <summary>
	/// Always runs, even if the torches are already dark. It needs the arrays filled in Start, so
	/// it is only usable in the Gallery.
	/// </summary>
	private void DisableTorches(){
		Insanious = false;
		GameObject.Find ("TorchLights").GetComponent<Animator> ().SetBool ("TorchesOn", false);
		foreach (ParticleSystem ps in TorchParticles) {
			ps.enableEmission = false;
		}

		foreach (ParticleSystem ps in GoldParticles) {
			ps.enableEmission = false;
		}

		foreach (Light l in TorchLights) {
			l.enabled = false;
		}
	}
	/// <summary>
	/// The Insanious guard makes repeated SecretLights steps do nothing until DisableTorches resets
	/// it.
	/// </summary>
	private void EnableTorches(){
		if (!Insanious) {
			Insanious = true;
			GameObject.Find ("TorchLights").GetComponent<Animator> ().SetBool ("TorchesOn", true);
			foreach (ParticleSystem ps in TorchParticles) {
				ps.enableEmission = true;
			}

			foreach (ParticleSystem ps in GoldParticles) {
				ps.enableEmission = true;
			}

			foreach (Light l in TorchLights) {
				l.enabled = true;
			}
		}
	}




    /// <summary>
    /// The 0.5 second wait uses scaled time, so while the game is paused the sound is held until
    /// play resumes.
    /// </summary>
    IEnumerator GreatSuccess()
    {
        yield return new WaitForSeconds(0.5f);
        SoundManager2D.Instance.PlayGraveyardComplete();
    }
}
