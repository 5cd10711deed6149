/*
 * Moves a top-down camera after the hero and turns direction-button presses into grid moves. Each
 * frame Update handles at most one button event. Back pauses or resumes through Time.timeScale and
 * the escape-menu animator. A direction press calls FindNextPosition, which casts rays from the
 * main camera through probe points stepping away from the arrow mark or hero, and reacts to the
 * first collider a branch accepts, mostly by handing a floor tile to ArrowMarkManager and firing
 * that tile's trigger components. While hero focus is on, FocusCameraToHero turns the hero's local
 * position, a lead offset and tile-supplied bounds into a target that Update eases toward; the
 * public FocusCameraTo methods swap in fixed poses, and SetMinMax and LoadNextLevel read the hit
 * field a raycast has just filled.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.EventSystems;

public class CameraInputListenerFree : MonoBehaviour {

	private Ray ray;
	/// <summary>
	/// Holds the latest raycast result; SetMinMax and LoadNextLevel read the tile from here, so
	/// they only make sense right after the raycast that found it.
	/// </summary>
	private RaycastHit hit;
	private GameObject hero;
	private Transform heroTransform;
	/// <summary>
	/// Cached once in Start; the HatchBottom branch aims at this transform rather than at the
	/// collider it hit.
	/// </summary>
	private Transform hatchBottom;

	/// <summary>
	/// Target camera position in the parent's local space; Update eases transform.localPosition
	/// toward (X, Y, Z). FocusCameraToHero fills X and Z while hero focus is on; otherwise a
	/// FocusCameraTo method sets them.
	/// </summary>
	private float X;
	/// <summary>
	/// Camera height target. Both hero-focus methods reset it to 12, and a FocusCameraTo argument
	/// or a tile's NewY in SetMinMax replaces it.
	/// </summary>
	public float Y = 12f;
	private float Z;

	private float tmpX;
	private float tmpY;
	private float tmpZ;	

	/// <summary>
	/// Lead offsets added to the hero's position so the camera sits ahead of travel: Right gives
	/// XExtra 2, Left −2, Down ZExtra −4, Up 0.
	/// </summary>
	private float XExtra;
	private float ZExtra;
	
	/// <summary>
	/// Code of the last pressed direction; passed to Spinner.spinToSpin when a branch turns the
	/// hero.
	/// </summary>
	private int whereWeGoing;
	
	/// <summary>
	/// Center of the last floor tile hit, taken from its transform rather than the ray's hit point,
	/// so marks land on tile centers.
	/// </summary>
	private float hitXCorrected;
	private float hitZCorrected;


	private int colliderYAngle;
	
	public bool focusActivated = false;
	private bool canMoveToDestination = false;
	
	private GameObject[] lineTrails;
	
	/// <summary>
	/// Built in Start from bits 14 and 15 (16384 | 32768 = 49152); raycasts see only those two
	/// layers.
	/// </summary>
	private int layerMask;
	
	/// <summary>
	/// Start point of the probe walk: the current arrow mark if one exists, else the hero.
	/// </summary>
	private Vector3 arrowMovementPosition;

	private Coroutine WaitToQuit;

	/// <summary>
	/// Euler angles that Update eases the rotation toward: 78.75° pitch and no yaw for hero focus,
	/// 45° pitch with a per-target yaw for the close-up views.
	/// </summary>
	private Vector3 rotationForWatchingStuff = new Vector3(78.75f, 0f, 0f);

	/// <summary>
	/// While false, Update stops recomputing X and Z from the hero, so a pose set by a
	/// FocusCameraTo method holds.
	/// </summary>
	private bool heroFocusEnabled = true;

	private Animator anim;

	public bool HigherZoomOutMode;

	/// <summary>
	/// World Y of the camera's parent. Every probe point uses it as its height, and hatch arrow
	/// marks sit one unit above it.
	/// </summary>
	private float layerYPos;

	private bool isOnStairWay;

	private NewCameraCustomValues customValues;

	/// <summary>
	/// One flag per direction. A press sets its own flag and clears the other three, releasing a
	/// button clears only its own flag, and pausing clears all four.
	/// </summary>
	public bool upPressedMovement;
	
	public bool downPressedMovement;

	public bool rightPressedMovement;
	
	public bool leftPressedMovement;

	/// <summary>
	/// Where the arrow mark was last placed, at tile height without any extra offset. If a probe
	/// lands on this same point, the mark is not placed again, no triggers fire and the four flags
	/// are cleared.
	/// </summary>
	public Vector3 PreviousArrowMarkPosition;

	private int graveNumber;


	/// <summary>
	/// Optional camera bounds that SetMinMax copies from a floor tile. Each use flag turns its
	/// limit on, and the values persist until another such tile or ComingFromSewers changes them.
	/// </summary>
	private bool useMaxX;
	private bool useMinX;
	private bool useMaxZ;
	private bool useMinZ;
	private float maxX;
	private float minX;
	private float maxZ;
	private float minZ;

	/// <summary>
	/// True while the escape menu is open; Update then ignores direction buttons and keeps the
	/// movement flags cleared.
	/// </summary>
	public bool pause;

	private EventSystem eventSys;
	public GameObject EscDefault;

	/// <summary>
	/// Looks scene objects up by name, so Hero, HatchBottom and UI_Canvas must exist when the scene
	/// starts.
	/// </summary>
	private void Start () {
		eventSys = EventSystem.current;

		heroTransform = GameObject.Find("Hero").transform;
		hero = GameObject.Find("Hero");
		hatchBottom = GameObject.Find("HatchBottom").transform;
		layerMask = 1 << 14;
		layerMask |= 1 << 15;
		anim = GameObject.Find("UI_Canvas").GetComponent<Animator>();
		anim.SetBool("FadeBlack", false);

		// When the sewers are entered again from Igor's Room, whose door leads back here once the
		// hero has left the sewers for it, the hero is placed at a fixed spawn point instead of
		// where the scene puts it.
		if (Application.loadedLevelName == "Sewers" && GameManager.Instance.ComingFromSewers) {
			GameObject.Find("Hero").transform.position = new Vector3(0, 0, -6.5f);
		}

		// Order matters: FocusCameraToHero first fills X and Z from the hero, where no bounds are
		// active yet, so they equal the hero's local x and z. The instant variant then snaps the
		// camera there at height 12. Rotation only gets a target, so it still eases in over the
		// first frames.
		FocusCameraToHero();
		FocusCameraToHeroInstantly();
	}
	
	/// <summary>
	/// Runs as one else-if chain, so at most one button event is handled per frame, with Back
	/// first. A release is only seen in a frame where no earlier branch fired. The camera easing at
	/// the end runs every frame.
	/// </summary>
	private void Update () {

		if (Input.GetButtonDown("Back"))
		{
			GameObject escManager = GameObject.Find("UI_Panels");
			
			if (!pause)
			{
				// Setting timeScale to 0 makes Time.deltaTime 0, which also freezes the easing at
				// the bottom of Update.
				pause = true;

				upPressedMovement = false;
				downPressedMovement = false;
				rightPressedMovement = false;
				leftPressedMovement = false;

				//Pause Time
				Time.timeScale = 0;
				escManager.GetComponent<Animator>().SetBool("UI_EscMenu", true);


				// The menu's default button is selected so keyboard or pad navigation starts
				// there.
				eventSys.SetSelectedGameObject(GameObject.Find("UI_Panels").GetComponent<EscCanvas>().EscReturnDefault);
				escManager.GetComponent<EscCanvas>().TriggerTrigger(GameObject.Find("UI_Panels").GetComponent<EscCanvas>().EscReturnDefault);

			}


			else if (!escManager.GetComponent<EscCanvas>().escDisabled)
			{
				// Resuming is refused while EscCanvas.escDisabled is true; Back then does nothing.
				pause = false;

				upPressedMovement = false;
				downPressedMovement = false;
				rightPressedMovement = false;
				leftPressedMovement = false;

				Time.timeScale = 1;

				// If the escape-plan panel was open, EscCanvas.SongBeforeMap is played before that
				// panel's bool is cleared below.
				if (GameObject.Find("UI_Panels").GetComponent<Animator>().GetBool("UI_EscapePlan"))
					MusicManager.Instance.PlayMusic(EscCanvas.SongBeforeMap);


				// The four confirmation buttons are switched off, so they start hidden the next
				// time the menu opens.
				if(GameObject.Find("UI_EscMenu") != null)
				{
					Transform buttonTF = GameObject.Find("UI_EscMenu").transform.FindChild("Buttons");

					buttonTF.FindChild("Button_Menu_Yes").gameObject.SetActive(false);
					buttonTF.FindChild("Button_Menu_No").gameObject.SetActive(false);
					buttonTF.FindChild("Button_Quit_Yes").gameObject.SetActive(false);
					buttonTF.FindChild("Button_Quit_No").gameObject.SetActive(false);
				}

				escManager.GetComponent<Animator>().SetBool("UI_EscMenu", false);
				escManager.GetComponent<Animator>().SetBool("UI_OptionsMenu", false);
				escManager.GetComponent<Animator>().SetBool("UI_ControlsMenu", false);
				escManager.GetComponent<Animator>().SetBool("UI_EscapePlan", false);
			}
		}
		
		else if(!TemporaryManager.Instance.canMove || pause) {
			// Outside of pause, a false TemporaryManager.canMove also blocks movement, and the
			// flags are cleared every frame while it holds.
			upPressedMovement = false;
			downPressedMovement = false;
			rightPressedMovement = false;
			leftPressedMovement = false;
		}
		
		
		else if (Input.GetButtonDown("Up")){
			
			// The codes match FindNextPosition's parameter: 1 steps +Z, 2 −Z, 3 +X, 4 −X.
			whereWeGoing = 1;
			FindNextPosition(1);
			upPressedMovement = true;
			downPressedMovement = false;
			rightPressedMovement = false;
			leftPressedMovement = false;
			
			// Set after FindNextPosition returns, so these values override any ZExtra that
			// SetMinMax took from a tile. Right and Left change only XExtra and keep whatever
			// ZExtra was last set.
			XExtra = 0;
			ZExtra = 0;
			
		}

		else if (Input.GetButtonDown("Down")){
			whereWeGoing = 2;
			FindNextPosition(2);
			upPressedMovement = false;
			downPressedMovement = true;
			rightPressedMovement = false;
			leftPressedMovement = false;
			
			XExtra = 0;
			ZExtra = -4;
			
		}
		
		else if (Input.GetButtonDown("Right")){
			whereWeGoing = 3;
			FindNextPosition(3);
			upPressedMovement = false;
			downPressedMovement = false;
			rightPressedMovement = true;
			leftPressedMovement = false;
			
			XExtra = 2;

		}
		
		else if (Input.GetButtonDown("Left")){
			whereWeGoing = 4;
			FindNextPosition(4);
			upPressedMovement = false;
			downPressedMovement = false;
			rightPressedMovement = false;
			leftPressedMovement = true;
			
			XExtra = -2;

		}
		
		else if (Input.GetButtonUp("Up"))
		{
			upPressedMovement = false;
		}
		
		else if (Input.GetButtonUp("Down"))
		{
			downPressedMovement = false;
		}
		
		else if (Input.GetButtonUp("Right"))
		{
			rightPressedMovement = false;
		}
		
		else if (Input.GetButtonUp("Left"))
		{
			leftPressedMovement = false;
		}
		

		
		// With no direction held, the remembered mark becomes a fixed far point. The next press's
		// duplicate check then does not match the old tile, unless a tile sits exactly there, so
		// that tile can be chosen again.
		if(!upPressedMovement && !downPressedMovement && !rightPressedMovement && !leftPressedMovement)
		{
			 PreviousArrowMarkPosition = new Vector3(666, 666, 666);
		}
		
		


		
		//Camera Rotation Transition Crap
		if (hero.GetComponent<HeroMovement>() != null && heroFocusEnabled){
			FocusCameraToHero();
		}


		// Each frame moves a fraction 5·deltaTime of the remaining way. At 60 frames per second
		// that is about 8%, so the camera closes in fast and then settles, at a pace that depends
		// on frame rate.
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(rotationForWatchingStuff), 5*Time.deltaTime);
		transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(X, Y, Z), 5*Time.deltaTime);


	}
	
	
	
	
	/// <summary>
	/// Each axis target is the hero's local coordinate plus its lead offset, limited by whichever
	/// bounds are on. Max is tested first, and min applies only when the value is not above max.
	/// With maxX 10 and minX −4 on: hero x 9 moving right (XExtra 2) gives 11, clamped to 10; hero
	/// x −5 moving left gives −7, raised to −4; hero x 3 gives 5, unchanged.
	/// </summary>
	private void FocusCameraToHero(){

				if (useMaxX){
		
					if (heroTransform.localPosition.x + XExtra > maxX){
						X = maxX;
					}
					else 
						if(useMinX){
							if (heroTransform.localPosition.x + XExtra < minX){
								X = minX;
							}
							else
								X = heroTransform.localPosition.x + XExtra;
							
						}
						else
							X = heroTransform.localPosition.x + XExtra;

				}
							

				else if (useMinX){
					if (heroTransform.localPosition.x + XExtra < minX){
					X = minX;
					}
					else
						X = heroTransform.localPosition.x + XExtra;
		
				}

				else
					X = heroTransform.localPosition.x + XExtra;

		
		
		
		
		
		// Z follows the same rule: after a Down press ZExtra is −4, so hero z 6 with minZ 4 on
		// gives 2, raised to 4.
		if (useMaxZ){
			
			if (heroTransform.localPosition.z + ZExtra > maxZ){
				Z = maxZ;
			}
			else 
				if(useMinZ){
					if (heroTransform.localPosition.z + ZExtra < minZ){
						Z = minZ;
					}
					else
						Z = heroTransform.localPosition.z + ZExtra;
					
				}
				else
					Z = heroTransform.localPosition.z + ZExtra;
			
		}
		
		
		else if (useMinZ){
			if (heroTransform.localPosition.z + ZExtra < minZ){
				Z = minZ;
			}
			else
				Z = heroTransform.localPosition.z + ZExtra;
			
		}


		else 
			Z = heroTransform.localPosition.z + ZExtra;
		
	}

	/// <summary>
	/// True when the target shares a column or row with the hero, meaning |dx| &lt; 0.75 or |dz|
	/// &lt; 0.75, strictly. Hero (4, 0) with target (4.5, 6) gives dx 0.5, so true; target (6, 6)
	/// gives differences of 2 on both axes, so false. Diagonal targets never pass, and only the
	/// hero's position counts, not the arrow mark's.
	/// </summary>
	private bool CheckIfCanMoveToDestination(float clickX, float clickZ, float heroX, float heroZ){
		if ((clickX - heroX < 0.75f && clickX - heroX > -0.75f) || (clickZ - heroZ < 0.75f && clickZ - heroZ > -0.75f) )
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Walks probe points away from the start point along one axis in 0.5 steps, casting a ray from
	/// the main camera through each, and stops at the first collider a branch accepts. With start z
	/// 0 and parameter 1 the points are z 0, 0.5, 1.0 … 3.0. g runs from 0 to 6 and the pass with g
	/// 6 forces the stop, so there are at most seven raycasts. A probe that hits nothing, or hits a
	/// collider no branch accepts, just moves on.
	/// </summary>
	public void FindNextPosition(int parameter){
		layerYPos = transform.parent.position.y;
		
		// The arrow mark is looked up by its instance name each call.
		if(GameObject.Find("ArrowMark(Clone)") == null)
		{
			arrowMovementPosition = hero.transform.position;
		}
		
		else
		{
			arrowMovementPosition = GameObject.Find("ArrowMark(Clone)").transform.position;
		}
		bool hitFloor = false;
		
		float newZ = arrowMovementPosition.z;
		float newX = arrowMovementPosition.x;

		

		
		int g = 0;
		
		while (!hitFloor)
		{
			
			Vector3 direction;
			
			// Up and down vary only Z and keep the start X; right and left vary only X and keep
			// the start Z.
			if (parameter == 1 || parameter == 2)
			{
				direction = (new Vector3(arrowMovementPosition.x, layerYPos, newZ) - Camera.main.transform.position).normalized;
			}
			else
			{
				direction = (new Vector3(newX, layerYPos, arrowMovementPosition.z) - Camera.main.transform.position).normalized;
			}
			
			ray = new Ray(Camera.main.transform.position, direction);
			
			if (Physics.Raycast(ray, out hit, 100, layerMask) && !isOnStairWay) 
			{
				
				// A floor tile needs this exact object name and must not carry the disabling tag.
				if (hit.collider.name == "FloorCollider2x2" && hit.collider.tag != "DisabledFloorCollider")
				{
					
					hitXCorrected = hit.transform.gameObject.transform.position.x;
					hitZCorrected = hit.transform.gameObject.transform.position.z;
					
					// A tile whose center lies within 0.25 of the start point on both axes is the
					// one under the mark or hero. It is passed over, and probing goes on to the
					// next point.
					if (hitXCorrected - arrowMovementPosition.x > -0.25f && hitXCorrected - arrowMovementPosition.x < 0.25f && hitZCorrected - arrowMovementPosition.z > -0.25f && hitZCorrected - arrowMovementPosition.z < 0.25f)
					{
						
					}
					
					else if (CheckIfCanMoveToDestination(hitXCorrected, hitZCorrected, heroTransform.position.x, heroTransform.position.z))
						
					{
						



													// Reached only when the tile lines up with the hero;
													// a tile that does not leaves hitFloor false and
													// probing continues. The trigger components below
													// are tested one after another, so a tile carrying
													// several runs each of them in this order.
													if(PreviousArrowMarkPosition != new Vector3(hitXCorrected, hit.transform.gameObject.transform.position.y, hitZCorrected))
													{

														
														// Bounds are taken as soon as the tile is targeted,
														// so the camera clamp switches to its values before
														// the hero gets there.
														if (hit.transform.gameObject.GetComponent<FreeCameraMaxPositions>() != null)
														{
															SetMinMax();
							
														}

													


														// Sets DoNotDriveML05, and also DoDriveML05Extra
														// unless DoNotDriveML05Extra is already set.
														if (hit.transform.gameObject.GetComponent<DoWeDriveExtra>() != null)
														{
							

															TemporaryManager.Instance.DoNotDriveML05 = true;
															if(!TemporaryManager.Instance.DoNotDriveML05Extra)
																TemporaryManager.Instance.DoDriveML05Extra = true;
							
							
														}


														// LoadNextLevel reads from hit, so it must run
														// before the next raycast overwrites it. It also
														// destroys HeroMovement and the arrow mark manager,
														// so the search ends there, placing no arrow mark.
														if (hit.transform.gameObject.GetComponent<NextLevel>() != null){
																LoadNextLevel();
																return;
														} 


														// Camera and hero move under the same named layer
														// object. This keeps their local coordinates
														// comparable for FocusCameraToHero, and the next
														// probe takes its height from the new layer.
														if (hit.transform.gameObject.GetComponent<NewLayerCoordinates>() != null){
															Camera.main.transform.parent = GameObject.Find(hit.transform.gameObject.GetComponent<NewLayerCoordinates>().NewLayer).transform;
															hero.transform.parent = GameObject.Find(hit.transform.gameObject.GetComponent<NewLayerCoordinates>().NewLayer).transform;
														}

														// The ghost, statue, crow, goodbye and sign tiles
														// all call the tile's
														// CameraFloorActivation.LookAtStuff, so each of them
														// also needs that component. The ghost and statue
														// tiles then notify the named graveyard objects.
														if (hit.transform.gameObject.GetComponent<SleepDownGhost>() != null){
															hit.transform.gameObject.GetComponent<CameraFloorActivation>().LookAtStuff();
															GameObject.Find("GraveyardGhostlySkull").GetComponent<GhostlyAwake>().GhostSleepWait();
														}

														if (hit.transform.gameObject.GetComponent<WakeUpGhost>() != null){
															hit.transform.gameObject.GetComponent<CameraFloorActivation>().LookAtStuff();
															GameObject.Find("GraveyardGhostlySkull").GetComponent<GhostlyAwake>().GhostWakeUp();
														}





														if (hit.transform.gameObject.GetComponent<StatueEnter>() != null){
															hit.transform.gameObject.GetComponent<CameraFloorActivation>().LookAtStuff();
															GameObject.Find("GraveyardStatueThatHasUniqueName").GetComponent<WakeUpScript>().EnterTheStatue();
														}

														if (hit.transform.gameObject.GetComponent<StatueExit>() != null){
															hit.transform.gameObject.GetComponent<CameraFloorActivation>().LookAtStuff();
															GameObject.Find("GraveyardStatueThatHasUniqueName").GetComponent<WakeUpScript>().ExitTheStatue();
															
															// Opens the shovel box once, since shovelBoxOpened
															// blocks repeats, and only after the first statue
															// talk. The shovel item is moved to a fixed spot.
															if(!TemporaryManager.Instance.shovelBoxOpened && TemporaryManager.Instance.talkedToStatueFirstTime)
															{
																GameObject.FindGameObjectWithTag("ShovelBox").GetComponent<Animator>().SetBool("Open", true);
																GameObject.FindGameObjectWithTag("ShovelBox").GetComponent<Animator>().SetBool("Close", false);
																GameObject.Find("Item_Shovel_RN").transform.position = new Vector3(15f,1f,31f);
																TemporaryManager.Instance.shovelBoxOpened = true;
															}
														}





														if (hit.transform.gameObject.GetComponent<LookAtCrow>() != null){
															hit.transform.gameObject.GetComponent<CameraFloorActivation>().LookAtStuff();
														}

														if (hit.transform.gameObject.GetComponent<DoNotLookAtCrow>() != null){
															hit.transform.gameObject.GetComponent<CameraFloorActivation>().LookAtStuff();
														}





														if (hit.transform.gameObject.GetComponent<GoodbyeEnter>() != null){
															hit.transform.gameObject.GetComponent<CameraFloorActivation>().LookAtStuff();
														}

														if (hit.transform.gameObject.GetComponent<GoodbyeExit>() != null){
															hit.transform.gameObject.GetComponent<CameraFloorActivation>().LookAtStuff();
														}


														if (hit.transform.gameObject.GetComponent<GraveyardSignEnter>() != null){
															hit.transform.gameObject.GetComponent<CameraFloorActivation>().LookAtStuff();
														}

														if (hit.transform.gameObject.GetComponent<GraveyardSignExit>() != null){
															hit.transform.gameObject.GetComponent<CameraFloorActivation>().LookAtStuff();
														}



														if (hit.transform.gameObject.GetComponent<CloseDungeonSlow>() != null){

															// Closes the dungeon doors at speed 1. The sounds
															// and effects run only while DoorTriggerer exists,
															// and it is destroyed here, so later visits only set
															// the door animator again.
															GameObject.Find("DungeonDoors").GetComponent<Animator>().SetFloat("DungeonDoorCloseSpeed", 1f);
															GameObject.Find("DungeonDoors").GetComponent<Animator>().SetBool("DungeonDoorClose", true);
															if (GameObject.Find("DoorTriggerer") != null)
															{
																SoundManager2D.Instance.PlayDungeonDoorClose();




																SoundManager.Instance.PlayDungeonWallTrigger(GameObject.Find("DoorTriggerer").transform.position);
																Destroy(GameObject.Find("DoorTriggerer").gameObject);


																// Four effect prefabs are loaded from Resources and
																// placed 2 units from (−8, 0, −6.5) on each side: x
																// −10 and −6 at z −6.5, then z −4.5 and −8.5 at x
																// −8.
																GameObject go01 = (GameObject)Instantiate(Resources.Load("DungeonTriggerParticle"));
																go01.transform.position = new Vector3(-10f, 0f, -6.5f);

																GameObject go02 = (GameObject)Instantiate(Resources.Load("DungeonTriggerParticle"));
																go02.transform.position = new Vector3(-6f, 0f, -6.5f);

																GameObject go03 = (GameObject)Instantiate(Resources.Load("DungeonTriggerParticle"));
																go03.transform.position = new Vector3(-8f, 0f, -4.5f);

																GameObject go04 = (GameObject)Instantiate(Resources.Load("DungeonTriggerParticle"));
																go04.transform.position = new Vector3(-8f, 0f, -8.5f);


																
																

															}
														}

														if (hit.transform.gameObject.GetComponent<CloseDungeonFast>() != null){
															// Works like the slow close but sets no door speed
															// and plays no 2D sound, and it places a different
															// prefab at the same four points.
															GameObject.Find("DungeonDoors").GetComponent<Animator>().SetBool("DungeonDoorClose", true);

															if (GameObject.Find("DoorTriggerer") != null)
															{

																SoundManager.Instance.PlayDungeonWallTrigger(GameObject.Find("DoorTriggerer").transform.position);
																Destroy(GameObject.Find("DoorTriggerer").gameObject);
																
																
																GameObject go05 = (GameObject)Instantiate(Resources.Load("KamikazeFleadStart2"));
																go05.transform.position = new Vector3(-10f, 0f, -6.5f);

																GameObject go06 = (GameObject)Instantiate(Resources.Load("KamikazeFleadStart2"));
																go06.transform.position = new Vector3(-6f, 0f, -6.5f);

																GameObject go07 = (GameObject)Instantiate(Resources.Load("KamikazeFleadStart2"));
																go07.transform.position = new Vector3(-8f, 0f, -4.5f);

																GameObject go08 = (GameObject)Instantiate(Resources.Load("KamikazeFleadStart2"));
																go08.transform.position = new Vector3(-8f, 0f, -8.5f);



															}

														}

														if (hit.transform.gameObject.GetComponent<FreedomGateOpen>() != null){
															GameObject.Find("freedomgate (1)").GetComponent<Animator>().SetBool("FreedomGateOpen", true);
															SoundManager2D.Instance.PlayFreedomGateOpen();
															// The component is removed once the gate opens, so
															// this tile opens the gate only on its first visit.
															Destroy(hit.transform.gameObject.GetComponent<FreedomGateOpen>());
														}


														if (hit.transform.gameObject.GetComponent<SteveGraveSeen>() != null){
															GameObject.Find("GraveyardManager").GetComponent<GraveyardStart>().VisitedStevesGrave = true;
														}








														// Tiles with this tag get the mark 1.2 higher.
														// PreviousArrowMarkPosition below still records the
														// plain tile y, so the duplicate check keeps
														// matching.
														if(hit.collider.tag == "MattFloorCollider")
														{
															
															ArrowMarkManager.Instance.TransformPosition(new Vector3(hitXCorrected, hit.transform.gameObject.transform.position.y + 1.2f, hitZCorrected), "Floor", hero.transform.parent.name);
															
														}
														
														else
														{


															ArrowMarkManager.Instance.TransformPosition(new Vector3(hitXCorrected, hit.transform.gameObject.transform.position.y, hitZCorrected), "Floor", hero.transform.parent.name);
															

														
														}
														
														

														




														// Opens the dialog canvas for the current level. In
														// Sewers it plays a sound and calls COMP_LOST once,
														// guarded by LOST. In Graveyard it uses the second
														// canvas and plays the sound only if that canvas is
														// not already on. In any other level it opens the
														// first canvas without sound.
														if (hit.transform.gameObject.GetComponent<WakeUpSkellu>() != null)
														{
															
															GameObject GORef;
															
															if (Application.loadedLevelName == "Sewers") 
															{
																GORef = GameObject.Find("DialogCanvas");

																SoundManager2D.Instance.PlayInsaSkellu();

																if (!GameManager.Instance.LOST) {
																	GameManager.Instance.COMP_LOST();
																}

															}
															else if (Application.loadedLevelName == "Graveyard")
															{
																GORef = GameObject.Find("DialogCanvas2");

																if (!GORef.GetComponent<Animator>().GetBool("On")) {
																SoundManager2D.Instance.PlayInsaSkellu();
																}

																
																if (!GameManager.Instance.BUILDING_INSPECTOR) {
																	GameManager.Instance.COMP_BUILDING_INSPECTOR();
																}
															}
															else {
																GORef = GameObject.Find("DialogCanvas");
															}
															
															GORef.GetComponent<Animator>().SetBool("On", true);
															GORef.GetComponent<Animator>().SetBool("Off", false);
															
														}

														// Switches the same canvas off, using the second
														// canvas only in Graveyard.
														if (hit.transform.gameObject.GetComponent<KOSkellu>() != null)
														{
															
															GameObject GORef;
															
															if (Application.loadedLevelName != "Graveyard") 
																GORef = GameObject.Find("DialogCanvas");
															else
																GORef = GameObject.Find("DialogCanvas2");
															
															GORef.GetComponent<Animator>().SetBool("On", false);
															GORef.GetComponent<Animator>().SetBool("Off", true);

														}




														
														// Recorded only after all triggers have run; an
														// early return from the NextLevel branch leaves it
														// unchanged.
														PreviousArrowMarkPosition = new Vector3(hitXCorrected, hit.transform.gameObject.transform.position.y, hitZCorrected);
													}
						
						
							
													else
													{
														// Same point as the last placement: no triggers fire
														// and no new mark is placed, only the flags are
														// cleared. hitFloor is still set, so the walk stops
														// here.
														upPressedMovement = false;
														downPressedMovement = false;
														rightPressedMovement = false;
														leftPressedMovement = false;
													}
						


						
													hitFloor = true;						
						
					}
	
				}
				
				else if (hit.collider.name == "GraveyardScrollInTheStone" && (GameObject.Find("GraveyardScrollDiploma").GetComponent<RandomNoteFromStone>().canYouPictIt)) {

					
					// Reached only while canYouPictIt is true on the diploma, and it is set false
					// below, so the scroll can be taken once. When the scroll is aligned with the
					// hero, the hero turns toward whereWeGoing and RN10Collected is set.
					Transform hitTransform = hit.transform;
					
					
					if (CheckIfCanMoveToDestination(hitTransform.position.x, hitTransform.position.z, heroTransform.position.x, heroTransform.position.z)){
						
						upPressedMovement = false;
						downPressedMovement = false;
						rightPressedMovement = false;
						leftPressedMovement = false;
						
						hero.GetComponent<Spinner>().spinToSpin(whereWeGoing, true);
						
						hitFloor = true;
						
						GameManager.Instance.RN10Collected = true;

						
						GameObject.Find("GraveyardScroll").GetComponent<Animator>().SetBool("GraveyardScrollOpen", true);
						GameObject.Find("GraveyardScrollDiploma").GetComponent<RandomNoteFromStone>().NonTriggerEnter();
						GameObject.Find("GraveyardScrollDiploma").GetComponent<RandomNoteFromStone>().canYouPictIt = false;

					}
				}
				
				else if (hit.transform.gameObject.GetComponent<LookAtMe>() != null){
					
					// No alignment check here: any LookAtMe collider a probe hits stops movement
					// and starts a close-up, wherever it is relative to the hero.
					upPressedMovement = false;
					downPressedMovement = false;
					rightPressedMovement = false;
					leftPressedMovement = false;
					
					hitFloor = true;
					
					// This component turns itself off, which stops its own input handling and
					// easing. LookAtThings is added only if it is absent, and it starts from the
					// LookAtMe's stored view position, view rotation and hero rotation.
					GetComponent<CameraInputListenerFree>().enabled = false;
					if (gameObject.GetComponent<LookAtThings>() == null) {
						
						
						gameObject.AddComponent<LookAtThings>();
						gameObject.GetComponent<LookAtThings>().StartLooking(hit.collider.gameObject.GetComponent<LookAtMe>().viewingPosition, hit.collider.gameObject.GetComponent<LookAtMe>().viewingRotation, hit.collider.gameObject.GetComponent<LookAtMe>().heroRotation);

						if (hit.collider.gameObject.name == "GraveyardYggdrasil") {
							SoundManager2D.Instance.PlayTreeOfLife();
						}

						if (hit.collider.gameObject.name == "GraveyardStevesGrave") {
							SoundManager2D.Instance.PlaySteveRIP();
						}


					}
					
					
					
					
				}
				
				
				else if ( hit.collider.tag == "Grave1"){ 	
					
					// Grave1 responds only while the hero's x is above −22; Grave4 below has the
					// matching limit of x under 2.
					if (hero.transform.position.x > -22f)
					{
						
						
						Transform hitTransform = hit.transform;
						
						
						if (CheckIfCanMoveToDestination(hitTransform.position.x, hitTransform.position.z, heroTransform.position.x, heroTransform.position.z)){
							
							upPressedMovement = false;
							downPressedMovement = false;
							rightPressedMovement = false;
							leftPressedMovement = false;
							
							hitFloor = true;
							
							// A grave already recorded as the first or second one dug ends
							// FindNextPosition at once. Otherwise digging starts only after the
							// statue talk and with the shovel picked up, and it hands control to
							// CameraGraveDig with the grave number while this component is
							// disabled. For example, FirstGraveDigged with FirstGrave 1 makes
							// Grave1 inert, while Graves 2 to 4 still work.
							if ((TemporaryManager.Instance.FirstGraveDigged && TemporaryManager.Instance.FirstGrave == 1)  || 
							    (TemporaryManager.Instance.SecondGraveDigged && TemporaryManager.Instance.SecondGrave == 1))
								return;
							
							else if (TemporaryManager.Instance.talkedToStatue && GameManager.Instance.Item_ShovelPickedUp) {
								
								// Only Grave1 sets CloseHintEnabled.
								GameManager.Instance.CloseHintEnabled = true;

								hero.GetComponent<HeroAnimationController>().KillCoroutines();
								
								hero.GetComponent<HeroAnimationController>().DEATH = true;
								hero.GetComponent<Spinner>().spinToSpin(whereWeGoing, true);
								
								GetComponent<CameraInputListenerFree>().enabled = false;
								if (gameObject.GetComponent<CameraGraveDig>() == null) {
									
									gameObject.AddComponent<CameraGraveDig>();
									gameObject.GetComponent<CameraGraveDig>().GraveNumber = 1;
									gameObject.GetComponent<CameraGraveDig>().StartIt();
								}
								
							}
						}
					}
				}
				
				else if ( hit.collider.tag == "Grave2"){
					
					
					// Same flow as Grave1 with number 2, but without the x limit or the hint flag.
					Transform hitTransform = hit.transform;
					
					
					if (CheckIfCanMoveToDestination(hitTransform.position.x, hitTransform.position.z, heroTransform.position.x, heroTransform.position.z)){
						
						upPressedMovement = false;
						downPressedMovement = false;
						rightPressedMovement = false;
						leftPressedMovement = false;
						
						hitFloor = true;
						
						if ((TemporaryManager.Instance.FirstGraveDigged && TemporaryManager.Instance.FirstGrave == 2)  || 
						    (TemporaryManager.Instance.SecondGraveDigged && TemporaryManager.Instance.SecondGrave == 2))
							return;
						
						else if (TemporaryManager.Instance.talkedToStatue && GameManager.Instance.Item_ShovelPickedUp) {
							
							hero.GetComponent<HeroAnimationController>().KillCoroutines();
							
							hero.GetComponent<HeroAnimationController>().DEATH = true;
							hero.GetComponent<Spinner>().spinToSpin(whereWeGoing, true);
							
							GetComponent<CameraInputListenerFree>().enabled = false;
							if (gameObject.GetComponent<CameraGraveDig>() == null) {
								
								gameObject.AddComponent<CameraGraveDig>();
								gameObject.GetComponent<CameraGraveDig>().GraveNumber = 2;
								gameObject.GetComponent<CameraGraveDig>().StartIt();
							}
							
						}
					}
				}
				
				else if ( hit.collider.tag == "Grave3"){
					
					
					
					Transform hitTransform = hit.transform;
					
					
					if (CheckIfCanMoveToDestination(hitTransform.position.x, hitTransform.position.z, heroTransform.position.x, heroTransform.position.z)){
						
						upPressedMovement = false;
						downPressedMovement = false;
						rightPressedMovement = false;
						leftPressedMovement = false;
						
						hitFloor = true;
						
						if ((TemporaryManager.Instance.FirstGraveDigged && TemporaryManager.Instance.FirstGrave == 3)  || 
						    (TemporaryManager.Instance.SecondGraveDigged && TemporaryManager.Instance.SecondGrave == 3))
							return;
						
						else if (TemporaryManager.Instance.talkedToStatue && GameManager.Instance.Item_ShovelPickedUp) {
							
							hero.GetComponent<HeroAnimationController>().KillCoroutines();
							
							
							hero.GetComponent<HeroAnimationController>().DEATH = true;
							hero.GetComponent<Spinner>().spinToSpin(whereWeGoing, true);
							
							GetComponent<CameraInputListenerFree>().enabled = false;
							if (gameObject.GetComponent<CameraGraveDig>() == null) {
								
								gameObject.AddComponent<CameraGraveDig>();
								gameObject.GetComponent<CameraGraveDig>().GraveNumber = 3;
								gameObject.GetComponent<CameraGraveDig>().StartIt();
							}
							
						}
						
					}
				}
				
				else if ( hit.collider.tag == "Grave4"){
					
					if (hero.transform.position.x < 2f)
					{
						
						Transform hitTransform = hit.transform;
						
						
						if (CheckIfCanMoveToDestination(hitTransform.position.x, hitTransform.position.z, heroTransform.position.x, heroTransform.position.z)){
							
							upPressedMovement = false;
							downPressedMovement = false;
							rightPressedMovement = false;
							leftPressedMovement = false;
							
							hitFloor = true;
							
							if ((TemporaryManager.Instance.FirstGraveDigged && TemporaryManager.Instance.FirstGrave == 4)  || 
							    (TemporaryManager.Instance.SecondGraveDigged && TemporaryManager.Instance.SecondGrave == 4))
								return;
							
							else if (TemporaryManager.Instance.talkedToStatue && GameManager.Instance.Item_ShovelPickedUp) {
								
								hero.GetComponent<HeroAnimationController>().KillCoroutines();
								
								hero.GetComponent<HeroAnimationController>().DEATH = true;
								hero.GetComponent<Spinner>().spinToSpin(whereWeGoing, true);
								
								GetComponent<CameraInputListenerFree>().enabled = false;
								if (gameObject.GetComponent<CameraGraveDig>() == null) {
									
									gameObject.AddComponent<CameraGraveDig>();
									gameObject.GetComponent<CameraGraveDig>().GraveNumber = 4;
									gameObject.GetComponent<CameraGraveDig>().StartIt();
								}
								
							}
						}
					}
				}
				
				
				else if ( hit.collider.tag == "ShovelBox"){
					
					
					// Summons the shovel note only before the shovel is picked up, before the
					// graveyard is complete and after the first statue talk. It also clears
					// talkedToStatue, which every grave branch requires.
					Transform hitTransform = hit.transform;
					
					
					if (CheckIfCanMoveToDestination(hitTransform.position.x, hitTransform.position.z, heroTransform.position.x, heroTransform.position.z)){
						
						upPressedMovement = false;
						downPressedMovement = false;
						rightPressedMovement = false;
						leftPressedMovement = false;
						
						hitFloor = true;
						
						if (!GameManager.Instance.Item_ShovelPickedUp && !TemporaryManager.Instance.GraveyardComplete && TemporaryManager.Instance.talkedToStatueFirstTime)
						{
							GameObject.Find("Item_Shovel_RN").GetComponent<RandomNote>().SummonNote();
							
							TemporaryManager.Instance.talkedToStatue = false;
						}
						
						
					}
				}
				
				else if (hit.collider.name == "FluteBox"){
					
					
					// Gives the flute once: only after GraveyardComplete, and Item_FlutePickedUp
					// is set right after the note is summoned.
					Transform hitTransform = hit.transform;
					
					
					if (CheckIfCanMoveToDestination(hitTransform.position.x, hitTransform.position.z, heroTransform.position.x, heroTransform.position.z)){
						
						upPressedMovement = false;
						downPressedMovement = false;
						rightPressedMovement = false;
						leftPressedMovement = false;
						
						hitFloor = true;
						
						if (TemporaryManager.Instance.GraveyardComplete && !GameManager.Instance.Item_FlutePickedUp)
						{
							
							hero.GetComponent<Spinner>().spinToSpin(whereWeGoing, false);
							GameObject.Find("Item_Flute_RN").GetComponent<RandomNote>().SummonNote();
							
							GameManager.Instance.Item_FlutePickedUp = true;
							
						}
						
						
					}
				}
				
				
				
				
				
				else if ( hit.collider.name == "HatchBottom") 
				{
					
					// Aims at the cached hatch transform and places the mark one unit above the
					// camera layer's height, not at the collider's height. The duplicate check and
					// flag clearing follow the floor-tile rules.
					if (CheckIfCanMoveToDestination(hatchBottom.position.x, hatchBottom.position.z, heroTransform.position.x, heroTransform.position.z))
					{
						
						if(PreviousArrowMarkPosition != new Vector3(hatchBottom.position.x, layerYPos + 1, hatchBottom.position.z))
						{
							ArrowMarkManager.Instance.TransformPosition(new Vector3(hatchBottom.position.x, layerYPos + 1f, hatchBottom.position.z), "HatchBottom", hero.transform.parent.name);
							
							PreviousArrowMarkPosition = new Vector3(hatchBottom.position.x, layerYPos + 1, hatchBottom.position.z);
						}
						
						else
						{
							upPressedMovement = false;
							downPressedMovement = false;
							rightPressedMovement = false;
							leftPressedMovement = false;
						}
						
						hitFloor = true;
						
					}
					
				}
				
				else if ( hit.collider.name == "HatchBottomFAKE") 
				{
					
					// Same as HatchBottom, but it uses the transform actually hit and passes its
					// own kind string.
					Transform hitTransform = hit.transform;
					
					if (CheckIfCanMoveToDestination(hitTransform.position.x, hitTransform.position.z, heroTransform.position.x, heroTransform.position.z))
					{
						
						
						
						
						if(PreviousArrowMarkPosition != new Vector3(hitTransform.position.x, layerYPos + 1, hitTransform.position.z))
						{
							ArrowMarkManager.Instance.TransformPosition(new Vector3(hitTransform.position.x, layerYPos + 1f, hitTransform.position.z), "HatchBottomFAKE", hero.transform.parent.name);
							
							PreviousArrowMarkPosition = new Vector3(hitTransform.position.x, layerYPos + 1, hitTransform.position.z);
						}
						
						else
						{
							upPressedMovement = false;
							downPressedMovement = false;
							rightPressedMovement = false;
							leftPressedMovement = false;
						}
						
						hitFloor = true;
						
					}
					
				}
				
			}
			
			// The probe point advances 0.5 after every raycast, whether or not it hit anything.
			if (parameter == 1)
			{
				newZ += 0.5f;
			}
			else if (parameter == 2)
			{
				newZ -= 0.5f;
			}
			else if (parameter == 3)
			{
				newX += 0.5f;
			}
			else if (parameter == 4)
			{
				newX -= 0.5f;
			}
			
			
			// On the seventh pass (g 6) the walk gives up and clears the flags; a hit accepted
			// earlier in that same pass has already been handled.
			if (g >5)
			{
				hitFloor = true;
				
				upPressedMovement = false;
				downPressedMovement = false;
				rightPressedMovement = false;
				leftPressedMovement = false;
				
			}
			
			g++;
			
		}
		
	}
	
	
	
	
	/// <summary>
	/// Turns hero focus back on and snaps the position at once to (X, 12, Z), using X and Z as last
	/// computed. Rotation still eases toward the hero-view angles, and any Y set by SetMinMax or a
	/// focus call is dropped.
	/// </summary>
	public void FocusCameraToHeroInstantly() {
		
		heroFocusEnabled = true;
		Y = 12f;
		transform.localPosition = new Vector3(X, Y, Z);
		rotationForWatchingStuff = new Vector3(78.75f, 0f, 0f);
		
	}
	
	/// <summary>
	/// Sets the same targets as the instant version but leaves the position to Update's easing.
	/// </summary>
	public void FocusCameraToHeroSmoothly() {

		heroFocusEnabled = true;
		Y = 12f;
		rotationForWatchingStuff = new Vector3(78.75f, 0f, 0f);
		


	}
	
	/// <summary>
	/// Parameters come in x, z, y order. Hero focus is switched off, so Update holds this target
	/// instead of recomputing X and Z until a hero-focus method runs again. The other FocusCameraTo
	/// methods below do the same and differ only in yaw: 0° goodbye, 60° crow and sign, 45° flead,
	/// 15° graveyard sign.
	/// </summary>
	public void FocusCameraToStatue(float focusX, float focusZ, float focusY) {
		
		heroFocusEnabled = false;
		X = focusX;
		Y = focusY;
		Z = focusZ;
		rotationForWatchingStuff = new Vector3(45f, 30f, 0f);


	}

	public void FocusCameraToGoodbye(float focusX, float focusZ, float focusY) {
		
		heroFocusEnabled = false;
		X = focusX;
		Y = focusY;
		Z = focusZ;
		rotationForWatchingStuff = new Vector3(45f, 00f, 00f);
		
	}

	public void FocusCameraToCrow(float focusX, float focusZ, float focusY) {
		
		heroFocusEnabled = false;
		X = focusX;
		Y = focusY;
		Z = focusZ;
		rotationForWatchingStuff = new Vector3(45f, 60f, 00f);
		
	}
	
	public void FocusCameraToFlead(float focusX, float focusZ, float focusY) {
		
		heroFocusEnabled = false;
		X = focusX;
		Y = focusY;
		Z = focusZ;
		rotationForWatchingStuff = new Vector3(45f, 45f, 0f);
		
	}
	
	public void FocusCameraToSign(float focusX, float focusZ, float focusY) {
		
		heroFocusEnabled = false;
		X = focusX;
		Y = focusY;
		Z = focusZ;
		rotationForWatchingStuff = new Vector3(45f, 60f, 0f);
		
	}

	public void FocusCameraToGraveyardSign(float focusX, float focusZ, float focusY) {
		
		heroFocusEnabled = false;
		X = focusX;
		Y = focusY;
		Z = focusZ;
		rotationForWatchingStuff = new Vector3(45f, 15f, 0f);
		
	}
	
	/// <summary>
	/// Waits two seconds of scaled time, so the wait does not advance while the game is paused,
	/// then loads the scene at build index 0.
	/// </summary>
	private IEnumerator BackToStartMenu(){
		yield return new WaitForSeconds(2f);
		
		Application.LoadLevel(0);
	}
	
	
	
	/// <summary>
	/// The hit tile must carry NextLevel, Checkpoint, NewLayerCoordinates and
	/// BridgeMovementDirection, all read through hit. Checkpoint and layer data are copied into
	/// GameManager and marked checked. Then hero movement and the arrow mark manager are removed,
	/// and HeroBridgeLevelEnd moves the hero in the tile's direction.
	/// </summary>
	private void LoadNextLevel(){
		
		// Sets the flag that Start checks on a later Sewers load, and calls COMP_COWARD once.
		if (Application.loadedLevelName == "Sewers" && hit.collider.gameObject.GetComponent<NextLevel>().LevelName == "Igor's Room") {
			GameManager.Instance.ComingFromSewers = true;
			
			if (!GameManager.Instance.COWARD) {
				GameManager.Instance.COMP_COWARD();
			}
			
		}
		
		
		
		GameManager.Instance.HeroPosition = hit.transform.gameObject.GetComponent<Checkpoint>().HeroPosition;
		GameManager.Instance.HeroYRotation = hit.transform.gameObject.GetComponent<Checkpoint>().HeroYRotation;
		GameManager.Instance.Layer = hit.transform.gameObject.GetComponent<Checkpoint>().Layer;
		GameManager.Instance.IsHugeMap = hit.transform.gameObject.GetComponent<NewLayerCoordinates>().isBigLevel;
		GameManager.Instance.CameraIsLocked = hit.transform.gameObject.GetComponent<NewLayerCoordinates>().CameraIsLocked;
		GameManager.Instance.CameraLockedY = hit.transform.gameObject.GetComponent<NewLayerCoordinates>().CameraLockedY;
		GameManager.Instance.CheckpointIsChecked = true;
		// Destroy takes effect at the end of the frame, so the HeroMovement check in this frame's
		// Update still passes one more time.
		Destroy(hero.GetComponent<HeroMovement>());
		Destroy(ArrowMarkManager.Instance.gameObject);
		hero.AddComponent<HeroBridgeLevelEnd>();
		hero.GetComponent<HeroBridgeLevelEnd>().StartIt(hit.transform.gameObject.GetComponent<BridgeMovementDirection>().MovingDirection);
		
		// A nonzero direction hands the camera to CameraGoToDoor; zero stops the walk animation
		// and uses CameraSewersEnd instead. Both receive the level name, false, and the tile's
		// camera location and rotations.
		if (hit.collider.gameObject.GetComponent<BridgeMovementDirection>().MovingDirection != 0) {
			gameObject.AddComponent<CameraGoToDoor>();
			GetComponent<CameraGoToDoor>().SetupStuff(hit.collider.gameObject.GetComponent<NextLevel>().LevelName, false, hit.collider.gameObject.GetComponent<NextLevel>().CamLoc, hit.collider.gameObject.GetComponent<NextLevel>().CamRotX, hit.collider.gameObject.GetComponent<NextLevel>().CamRotY);
		}
		else { hero.GetComponent<HeroAnimationController>().StopHeroWalkAnimation();
			gameObject.AddComponent<CameraSewersEnd>();
			GetComponent<CameraSewersEnd>().SetupStuff(hit.collider.gameObject.GetComponent<NextLevel>().LevelName, false, hit.collider.gameObject.GetComponent<NextLevel>().CamLoc, hit.collider.gameObject.GetComponent<NextLevel>().CamRotX, hit.collider.gameObject.GetComponent<NextLevel>().CamRotY);
		}
		
		
	}


	/// <summary>
	/// Copies all eight bound values from the tile, so a tile with every use flag off removes
	/// clamping. ZExtra is forced only when a flag asks for it, and the up value is applied last if
	/// both flags are set. NewY replaces the camera height only while no object named FirstKamikaze
	/// exists.
	/// </summary>
	private void SetMinMax(){
		
		useMaxX = hit.transform.gameObject.GetComponent<FreeCameraMaxPositions>().UseMaxX;
		useMinX = hit.transform.gameObject.GetComponent<FreeCameraMaxPositions>().UseMinX;
		useMaxZ = hit.transform.gameObject.GetComponent<FreeCameraMaxPositions>().UseMaxZ;
		useMinZ = hit.transform.gameObject.GetComponent<FreeCameraMaxPositions>().UseMinZ;
		maxX = hit.transform.gameObject.GetComponent<FreeCameraMaxPositions>().MaxX;
		minX = hit.transform.gameObject.GetComponent<FreeCameraMaxPositions>().MinX;
		maxZ = hit.transform.gameObject.GetComponent<FreeCameraMaxPositions>().MaxZ;
		minZ = hit.transform.gameObject.GetComponent<FreeCameraMaxPositions>().MinZ;

		if(hit.transform.gameObject.GetComponent<FreeCameraMaxPositions>().SetExtraZToDownValue)
			ZExtra = -4f;

		if(hit.transform.gameObject.GetComponent<FreeCameraMaxPositions>().SetExtraZToUpValue)
			ZExtra = 0f;

		if(hit.transform.gameObject.GetComponent<FreeCameraMaxPositions>().SetY)
		{
			if (GameObject.Find("FirstKamikaze") == null)
			{
				Y = hit.transform.gameObject.GetComponent<FreeCameraMaxPositions>().NewY;


			}



		}

	}


	/// <summary>
	/// Turns every bound off so FocusCameraToHero follows the hero unclamped; the limit values,
	/// offsets and height are left as they were.
	/// </summary>
	public void ComingFromSewers(){

		useMaxX = false;
		useMinX = false;
		useMaxZ = false;
		useMinZ = false;

	}
	
}
