/*
 * Drives the camera and the hero's step-by-step movement from button input. Update reads Back,
 * Skip, ZoomMode and the direction buttons through one else-if chain. A direction press calls
 * FindNextPosition, which casts rays from the camera through points stepped half a unit apart and
 * acts on the first collider it knows by name, usually by placing an arrow mark or handing control
 * to another component. FocusCameraToHero turns the hero's local position into the target X, Y, Z,
 * and Update eases the camera toward it. The last raycast result stays in hit, and many helpers
 * read it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;

/// <summary>
/// Several branches of FindNextPosition, and StartTrap, set this component's enabled to false,
/// after which Unity stops calling its Update, so no input is read here until something else turns
/// it back on. Just before switching itself off, it starts LookAtThings, CameraPaintingController,
/// CameraInputListenerScrolling, CameraKeyMachine, CameraShowElectricGateOpen or the guardian's
/// barkOrNot. EnableCameraEffects, DisableCameraEffects, EnableCloseHint and DisableCloseHint are
/// called here but not declared in this class.
/// </summary>
public class CameraInputListener : CameraDisableEnable //atm im only listening right-left up-down keys to move camera around
{
    Ray ray;
    /// <summary>
    /// Written only by the Physics.Raycast calls in FindNextPosition, once per pass of its loop.
    /// SetCheckpoint, LoadNextLevel, SetNewLayerCoordinates, YesMoreInStairs, SolvePuzzle,
    /// StartTrap, JumpToLine, DoTeleporting and ChangeRotation all read it. They therefore act on
    /// the collider from the last ray of the latest search, which is the chosen target when the
    /// search accepted one.
    /// </summary>
    RaycastHit hit;
    /// <summary>
    /// hero and heroTransform refer to the same object, found by the name "Hero" in FindHero.
    /// Nearly every method dereferences them without a null check, so FindHero must have found the
    /// hero before Update or FocusCameraToHero runs; being public, it can also be called again from
    /// outside to refresh both.
    /// </summary>
    GameObject hero; //locate my hero object
    Transform heroTransform; //i need to focus camera to hero
    /// <summary>
    /// When true, FocusCameraToHero picks the camera target from the five custom areas and the
    /// default thresholds, and CameraIsLocked is not consulted at all. SetNewLayerCoordinates,
    /// LiftCoroutine and the Skip branch overwrite it, and SetCheckpoint copies it into
    /// GameManager.
    /// </summary>
    public bool isHugeMap;
    /// <summary>
    /// Read only when isHugeMap is false. A locked camera always targets X 0, Z -4 and Y
    /// cameraLockedY, ignoring the hero; an unlocked one follows the hero's local Z in two steps.
    /// </summary>
    public bool CameraIsLocked; //locks camera so it can focus only on hero
    /// <summary>
    /// Resolved once in Start because GameObject.Find returns only active objects, so the lookup
    /// would fail once the hatch object has been deactivated. The HatchBottom branch of
    /// FindNextPosition aims at this cached position rather than at the point the ray struck.
    /// </summary>
    Transform hatchBottom; //cant find hatch after disable it, so locate it on start and save it, i need it !
    /// <summary>
    /// Together the two zoom flags give three camera states in Update: normal following when both
    /// are false, quitting while the camera eases back to the saved target, and zoomed, where the
    /// camera's world position is pinned to X, Y, Z every frame.
    /// </summary>
    bool zoomModeIsOn; //zoom mode ON/OFF, prevents runtime issues
    bool zoomModeIsQuiting; //zoom mode is quitting
    /// <summary>
    /// X, Y and Z are the camera's target position relative to its parent layer; Update moves the
    /// camera toward them each frame, except in zoom mode, where the same three values are applied
    /// as a world position.
    /// </summary>
    float X; //camera X setter
    float Z; //camera Z setter
    float Y; //camera Y setter
    /// <summary>
    /// Hold the target at the moment zoom mode started so that leaving zoom can restore it; the
    /// quitting branch of Update also compares X and Z against tmpX and tmpZ to decide whether to
    /// keep easing back.
    /// </summary>
    float tmpX; //temporary values for zoom mode stuff
    float tmpY;
    float tmpZ;
    /// <summary>
    /// customX/customZ through customX5/customZ5 are the camera targets for the five areas. Areas 1
    /// and 5 always use Y 12, while areas 2 to 4 use customY2 to customY4. ChangeCameraCustomValues
    /// overwrites every one of these fields in a single call.
    /// </summary>
    public float customX; //custom camera positions, on to XZ,3X3,4X4 (4X and 3X square tile i call them)
    public float customZ;
    public float customX2;
    public float customZ2;
    public float customX3;
    public float customZ3;
    public float customX4;
    public float customZ4;
    public float customX5;
    public float customZ5;
    /// <summary>
    /// Each numbered area is an open box over the hero's local X and Z. The defaults of -20 for
    /// both the start and the end make the box empty, because x &gt; -20 and x &lt; -20 can never
    /// both hold, so an area stays inactive until the inspector or a NewCameraCustomValues tile
    /// gives it a real range.
    /// </summary>
    public float customXAreaStart = -20f; //custom customFocusAreaverage to put custom camera values everywhere else atm.
    public float customXAreaEnd = -20f;
    public float customZAreaStart = -20f;
    public float customZAreaEnd = -20f;
    public float customXAreaStart2 = -20f;
    public float customXAreaEnd2 = -20f;
    public float customZAreaStart2 = -20f;
    public float customZAreaEnd2 = -20f;
    public float customXAreaStart3 = -20f;
    public float customXAreaEnd3 = -20f;
    public float customZAreaStart3 = -20f;
    public float customZAreaEnd3 = -20f;
    public float customXAreaStart4 = -20f;
    public float customXAreaEnd4 = -20f;
    public float customZAreaStart4 = -20f;
    public float customZAreaEnd4 = -20f;
    /// <summary>
    /// customY2 to customY4 default to 12, the same height every other branch of FocusCameraToHero
    /// uses, so an area with no height of its own keeps the usual camera height.
    /// </summary>
    public float customY3 = 12f;
    public float customY2 = 12f;
    public float customY4 = 12f;
    public float customXAreaStart5 = -20f;
    public float customXAreaEnd5 = -20f;
    public float customZAreaStart5 = -20f;
    public float customZAreaEnd5 = -20f;

    //  X * x
    //  X X * (for example these three couple)
    //    * X x, that is done on 'FocusCameraOnHero' private void thing( -_-)
    // i didnt make a 'custom areafocus' for the rest, (basically complete them to the corner of square X=) corners are terrible, dont go there
    //(seriously though, corners are terrible, dont go there)
    float hitXCorrected; //on arrowmark scripts, i was setting arrowmark to jump classes, 
    //(lets call ray hit 'T' because its basically T shape), the jump class's both sides of the T shape and center point, 
    //basically there is beginning point, corner, ending point, to make hero jump to corner of the T shape precisely i had to correct it
    float hitZCorrected;
    /// <summary>
    /// Holds the collider's Y rotation rounded to a whole degree and wrapped into 0..359; for
    /// example 359.7 rounds to 360 and wraps to 0. Only the values 0, 90, 180 and 270 move the
    /// corrected point in the 3x2 and lift branches.
    /// </summary>
    int colliderYAngle; //yes for jump classes :P
    /// <summary>
    /// Set by each direction press before the search runs and passed to Spinner.spinToSpin, so the
    /// hero turns toward the pressed direction when a lever, wall button or wall switch is used.
    /// </summary>
    int whereWeGoing; //i assigned numbers for movement directions (1 = UP, 2=DOWN....you know)
    /// <summary>
    /// Default huge-map targets used when no custom area matches. The X pair is chosen once the
    /// hero's local x passes 3.5 either way; the Z pair is chosen at 4.5 either way or from the
    /// hero's direction of movement.
    /// </summary>
    float maxX = 6f; //max X camera value on modern section
    float minX = -6f;
    float maxZ = 4f;
    float minZ = -9f;
    /// <summary>
    /// Z targets for the small-map branch of FocusCameraToHero: maxZSmall (-1) when the hero's
    /// local z is above 0.5, minZSmall (-5) otherwise. The DifferentSmallCamera variant uses
    /// maxZSmall + 1, which is 0, and the Skip branch sets Z to maxZSmall directly.
    /// </summary>
    float maxZSmall = -1f; 
    float minZSmall = -5f;
    /// <summary>
    /// Y target whenever CameraIsLocked is in effect; SetNewLayerCoordinates, JumpToLine,
    /// LiftCoroutine and the Skip branch replace it, and SetCheckpoint records it in GameManager.
    /// </summary>
    public float cameraLockedY = 16f; //on those two big cube elevator rooms, camera Y is 16f, i mean you have no choice man (you know thats happens to me too sometimes)
    /// <summary>
    /// Camera X tilt in degrees. It is applied by FocusCameraToHeroInstantly and by the cool-effect
    /// Slerp in Update; plain MoveTowards following changes only position, so a new value shows up
    /// only through one of those two paths.
    /// </summary>
    float rotation = 78.75f; //there you go numbers for camera x rotation, i mean for isometric x rotation (thats what i am using to rotate camera)
    bool canMoveToDestination; //you cannot click '2' tile away, you cannot click another floor, no farther from first floor you clicked
    GameObject[] lineTrails; //line particle trail (i destroy it on takeoff, creating all trails on game manager, and creating new line trails every new floors, aahhh feels bad :( )
    /// <summary>
    /// Built in Start from layers 14 and 15: 1 &lt;&lt; 14 is 16384 and 1 &lt;&lt; 15 is 32768, so
    /// the mask is 49152, and the raycast in FindNextPosition ignores colliders on every other
    /// layer.
    /// </summary>
    int layerMask; //raycast layer mask
    /// <summary>
    /// Start point of a search: the existing arrow mark's world position if one is present,
    /// otherwise the hero's. The search steps away from this point along the pressed axis.
    /// </summary>
    Vector3 arrowMovementPosition; //we need UP DOWN RIGHT LEFT, so it must be parent position of arrowmark or hero
    /// <summary>
    /// Each flag is set true by its direction press and cleared by its release, by pausing, by
    /// entering zoom, by the blocked-input branch and by every search branch that stops movement.
    /// Within this class the flags are read only at the end of Update, where all four being false
    /// resets PreviousArrowMarkPosition.
    /// </summary>
    public bool upPressedMovement; //yes when u press, hero move forever, damnit even after key up, so we should include key up block in keydown
    public bool downPressedMovement; //thats why this happens
    public bool rightPressedMovement;
    public bool leftPressedMovement;
    /// <summary>
    /// The last point an arrow mark, lever, button, teleport or door action was aimed at. Each
    /// branch compares its candidate with it so that choosing the same target twice does not act
    /// twice. Update moves it to (666, 666, 666) whenever all four movement flags are false.
    /// </summary>
    public Vector3 PreviousArrowMarkPosition; //if player clicks same tile, hero shouldnt change other than his rotation, thats where this comes in hand.
    Coroutine WaitToQuit;
    Animator anim;
    /// <summary>
    /// World Y of the camera's parent layer, read at the start of each search. The aim points lie
    /// at this height, and several targets place the mark at layerYPos + 1.
    /// </summary>
    float layerYPos; //we need Y coordinate of target position
    /// <summary>
    /// While true, the whole raycast branch of FindNextPosition is skipped, so a search only runs
    /// through its passes until safeCounter ends it and clears the flags. YesMoreInStairs sets it
    /// and NoMoreInStairs clears it.
    /// </summary>
    bool isOnStairWay; //we are going up down bro, thats why this bad boy
    /// <summary>
    /// The NewCameraCustomValues of the tile just chosen. It must be assigned before
    /// ChangeCameraCustomValues runs, because that method copies every area field from it.
    /// </summary>
    NewCameraCustomValues customValues;
    /// <summary>
    /// While on, Update eases both position and rotation with Slerp, using t =
    /// coolCameraEffectSpeed * deltaTime, instead of fixed-speed MoveTowards.
    /// SetNewLayerCoordinates, JumpToLine and LiftCoroutine switch it on; an
    /// EraseCoolCameraMovement tile switches it off.
    /// </summary>
    bool coolCameraEffectIsOn;
    float coolCameraEffectSpeed;
    /// <summary>
    /// Read only by the small-map branch of FocusCameraToHero, where isHugeMap and CameraIsLocked
    /// are both false; there it raises the upper Z target from -1 to 0.
    /// </summary>
    public bool DifferentSmallCamera; //on graveyard and one end of the dungeon, it is whats it called DifferentSmallCamera (well it is different from last level camera btw, maybe ill want implement something new)
    /// <summary>
    /// Zoom-mode target copied, when zoom starts, from the ZoomOutModePosition reached through the
    /// parent's ZoomOutObject.
    /// </summary>
    float zoomOutModeX;
    float zoomOutModeZ;
    float zoomOutModeY;
    GameObject lift; //locate  lift
    /// <summary>
    /// True from GoToLift until the end of LiftCoroutine or a Skip. While it is set, direction
    /// presses are ignored, Skip becomes active, and GoToLift refuses to start a second ride.
    /// </summary>
    bool disabledHero;
    Animator liftAnim;
    /// <summary>
    /// Handle to the running LiftCoroutine, kept so the Skip branch can stop the ride partway
    /// through.
    /// </summary>
    Coroutine liftCoroutineCoroutine;
    /// <summary>
    /// Stairs and IsScifiStairs are filled by YesMoreInStairs from the chosen stair collider and
    /// read back by NoMoreInStairs, so the two calls have to pair up for the same stairway.
    /// </summary>
    GameObject Stairs;
    public bool IsScifiStairs;
    /// <summary>
    /// Camera X rotation at the moment zoom started; it is restored when zoom ends, because zoom
    /// forces a straight-down view at 90 degrees.
    /// </summary>
    float tmpRotation;
    /// <summary>
    /// Set and cleared only by the Back button. While it is true, Update clears the movement flags
    /// every frame and skips every other input branch.
    /// </summary>
    public bool pause;
    EventSystem eventSys;
    public GameObject EscDefault;
    /// <summary>
    /// eraseX and eraseZ are object-minus-hero offsets used by the facing tests of the lever, wall
    /// button and wall switch branches; wmbYRot holds the facing that those tests compare against.
    /// </summary>
    float eraseX;
    float eraseZ;
    int wmbYRot;
    Component port;

    /// <summary>
    /// Runs once before the first Update: it resolves the scene references, builds the layer mask,
    /// settles the UI fade, and then places the camera.
    /// </summary>
    void Start()
    {
        // Cached so the pause menu can set the selected button for keyboard or controller
        // navigation.
        eventSys = EventSystem.current;
        // Must come before FocusCameraToHero below, which reads heroTransform.
        FindHero();
        hatchBottom = GameObject.Find("HatchBottom").transform;

        //layer mask for clickable floor colliders
        layerMask = (1 << 14);
        layerMask |= (1 << 15);

        // The UI_Canvas animator's FadeBlack bool is cleared at once in every scene except the
        // nine master levels. In those, it is cleared only when the matching DoNotDriveML flag on
        // TemporaryManager is true; otherwise the animator is left as it is.
        anim = GameObject.Find("UI_Canvas").GetComponent<Animator>();
        if (Application.loadedLevelName == "Master Level 1")
        {
            if (TemporaryManager.Instance.DoNotDriveML01)
            {
                anim.SetBool("FadeBlack", false);
            }
        }
        else if (Application.loadedLevelName == "Master Level 2")
        {
            if (TemporaryManager.Instance.DoNotDriveML02)
            {
                anim.SetBool("FadeBlack", false);
            }
        }
        else if (Application.loadedLevelName == "Master Level 3")
        {
            if (TemporaryManager.Instance.DoNotDriveML03)
            {
                anim.SetBool("FadeBlack", false);
            }
        }
        else if (Application.loadedLevelName == "Master Level 4")
        {
            if (TemporaryManager.Instance.DoNotDriveML04)
            {
                anim.SetBool("FadeBlack", false);
            }
        }
        else if (Application.loadedLevelName == "Master Level 5")
        {
            if (TemporaryManager.Instance.DoNotDriveML05)
            {
                anim.SetBool("FadeBlack", false);
            }
        }
        else if (Application.loadedLevelName == "Master Level 6")
        {
            if (TemporaryManager.Instance.DoNotDriveML06)
            {
                anim.SetBool("FadeBlack", false);
            }
        }
        else if (Application.loadedLevelName == "Master Level 7")
        {
            if (TemporaryManager.Instance.DoNotDriveML07)
            {
                anim.SetBool("FadeBlack", false);
            }
        }
        else if (Application.loadedLevelName == "Master Level 8")
        {
            if (TemporaryManager.Instance.DoNotDriveML08)
            {
                anim.SetBool("FadeBlack", false);
            }
        }
        else if (Application.loadedLevelName == "Master Level 9")
        {
            if (TemporaryManager.Instance.DoNotDriveML09)
            {
                anim.SetBool("FadeBlack", false);
            }
        }
        else
        {
            anim.SetBool("FadeBlack", false);
        }

        // FocusCameraToHero computes X, Y and Z, and FocusCameraToHeroInstantly then snaps
        // position and tilt to them, so the first frame starts on target instead of easing in from
        // where the camera was placed in the scene.
        FocusCameraToHero();
        FocusCameraToHeroInstantly();
    }

    void Update()
    {
        //checking movement keys to clicking one of 4 positions, after that StartMoveToTargetPosition(); functions(left,right,down,up functions) gonna move hero to destination


        if (Input.GetButtonDown("Back"))
        {
            // punnel is the UI_Panels object, looked up again on every Back press; its Animator
            // and EscCanvas drive the pause menu.
            GameObject punnel = GameObject.Find("UI_Panels");
            // Update handles at most one input branch per frame, in this priority: Back, then
            // blocked input, Skip, the zoom toggles, the four direction presses, and the four
            // releases. Because the chain is else-if, a release in the same frame as a handled
            // press or another release is not seen here. The camera-follow code after the chain
            // runs every frame regardless.
            if (pause == false)
            {
                pause = true;
                upPressedMovement = false;
                downPressedMovement = false;
                rightPressedMovement = false;
                leftPressedMovement = false;
                // With timeScale at 0 every camera step below scales to nothing, since each one
                // multiplies by Time.deltaTime. WaitForSeconds coroutines such as LiftCoroutine
                // and QuitZoomMode also stall until the game is unpaused.
                Time.timeScale = 0;
                punnel.GetComponent<Animator>().SetBool("UI_EscMenu", true);
                // Selects the EscCanvas default button in the EventSystem so keyboard or pad
                // navigation starts there; TriggerTrigger is handed the same button.
                eventSys.SetSelectedGameObject(GameObject.Find("UI_Panels").GetComponent<EscCanvas>().EscReturnDefault);
                punnel.GetComponent<EscCanvas>().TriggerTrigger(GameObject.Find("UI_Panels").GetComponent<EscCanvas>().EscReturnDefault);

                // Audio keeps playing when timeScale is 0, so this level's electric box loop is
                // paused by hand; on resume it is restarted only if the lights are on.
                if (Application.loadedLevelName == "Master Level 3")
                {
                    GameObject.Find("ModernSectionElectricBox").GetComponent<AudioSource>().Pause();
                }
            }
            else
            {
                // Unpausing is refused while EscCanvas reports escDisabled, so Back then does
                // nothing and the game stays paused.
                if (punnel.GetComponent<EscCanvas>().escDisabled == false)
                {
                    pause = false;
                    upPressedMovement = false;
                    downPressedMovement = false;
                    rightPressedMovement = false;
                    leftPressedMovement = false;
                    Time.timeScale = 1;
                    // This is read before UI_EscapePlan is cleared below; if that panel was open,
                    // the song from before it is played again.
                    if (GameObject.Find("UI_Panels").GetComponent<Animator>().GetBool("UI_EscapePlan") == true)
                        MusicManager.Instance.PlayMusic(EscCanvas.SongBeforeMap);

                    // The four confirm buttons are hidden so that the yes/no pairs start out
                    // hidden the next time the menu opens. GameObject.Find returns null when the
                    // menu object is inactive, and this check covers that case.
                    if (GameObject.Find("UI_EscMenu") != null)
                    {
                        Transform buttonsEsc = GameObject.Find("UI_EscMenu").transform.FindChild("Buttons");
                        buttonsEsc.FindChild("Button_Menu_Yes").gameObject.SetActive(false);
                        buttonsEsc.FindChild("Button_Menu_No").gameObject.SetActive(false);
                        buttonsEsc.FindChild("Button_Quit_Yes").gameObject.SetActive(false);
                        buttonsEsc.FindChild("Button_Quit_No").gameObject.SetActive(false);
                    }


                    punnel.GetComponent<Animator>().SetBool("UI_EscMenu", false);
                    punnel.GetComponent<Animator>().SetBool("UI_OptionsMenu", false);
                    punnel.GetComponent<Animator>().SetBool("UI_ControlsMenu", false);
                    punnel.GetComponent<Animator>().SetBool("UI_EscapePlan", false);

                    // Resumes the electric box only in Master Level 3 with the lights on. The
                    // volume is half the master effects volume, so a MASTERSFXVolume of 0.8 gives
                    // 0.4.
                    if (Application.loadedLevelName == "Master Level 3" && GameObject.Find("ElectricSwitches").GetComponent<ElectricSwitches>().LightsOn == true)
                    {

                        GameObject.Find("ModernSectionElectricBox").GetComponent<AudioSource>().volume = 0.5f * GameManager.Instance.MASTERSFXVolume;
                        GameObject.Find("ModernSectionElectricBox").GetComponent<AudioSource>().Play();
                    }
                }
            }
        }
        else if (TemporaryManager.Instance.canMove == false || pause == true)
        {
            // Runs on every frame that input is blocked, so a held direction cannot keep the
            // movement flags true through a pause or through TemporaryManager.canMove being false.
            upPressedMovement = false;
            downPressedMovement = false;
            rightPressedMovement = false;
            leftPressedMovement = false;
        }
        else if (Input.GetButtonDown("Skip") && disabledHero == true)
        {
            // If an arrow mark exists, the walk in progress is torn down: the arrow mark manager's
            // object is destroyed, the walk animation and fog stop, and HeroMovement is removed.
            // Only then is the lift's end state forced.
            if (GameObject.Find("ArrowMark(Clone)") != null)
            {
                Destroy(ArrowMarkManager.Instance.gameObject);
                hero.GetComponent<HeroAnimationController>().StopHeroWalkAnimation();
                hero.GetComponent<HeroFog>().EndFog();
                Destroy(hero.GetComponent<HeroMovement>());


            }



            // liftCoroutineCoroutine is set by GoToLift, which is also the only place disabledHero
            // becomes true, so a handle exists whenever this branch can run.
            StopCoroutine(liftCoroutineCoroutine);

            lift = GameObject.Find("OldSectionCargoLiftBox");
            liftAnim = lift.GetComponent<Animator>();

            // ElevatorIsDown still false means the ride was heading down. The lift jumps to its
            // down-skip animation, LiftColliderDown becomes the enabled collider, and hero and
            // camera are placed in Layer22 as LiftCoroutine would leave them, but snapped rather
            // than eased.
            if (ElevatorManager.Instance.ElevatorIsDown == false)
            {
                liftAnim.SetBool("CargoLiftDown", false);
                liftAnim.SetBool("CargoLiftUp", false);
                liftAnim.SetBool("CargoLiftUpSkip", false);
                liftAnim.SetBool("CargoLiftDownSkip", true);
                GameObject.Find("LiftColliderUp").GetComponent<BoxCollider>().enabled = false;
                GameObject.Find("LiftColliderDown").GetComponent<BoxCollider>().enabled = true;

                isHugeMap = false;
                CameraIsLocked = false;
                DifferentSmallCamera = false;
                Camera.main.transform.parent = GameObject.Find("Layer22").transform;
                hero.transform.parent = GameObject.Find("Layer22").transform;
                // This is the same arrival point LiftCoroutine uses. It is a local position, so it
                // is relative to Layer22 and must be set after the reparenting above.
                hero.transform.localPosition = new Vector3(-7, 0, 2);
                ElevatorManager.Instance.ElevatorIsDown = true;
                // This matches LiftCoroutine, which also saves only on arriving at Layer22; the
                // upward branch below saves nothing.
                SetCheckpoint();
                X = 0f;
                Y = 12f;
                Z = maxZSmall;
                lift.GetComponent<LiftSound>().StopIdle();
                // X 0, Y 12 and Z maxZSmall (-1) are what the small-map branch of
                // FocusCameraToHero produces for a hero at local z 2, which is above 0.5. The snap
                // therefore lands where normal following would settle.
                FocusCameraToHeroInstantly();
            }
            else
            {
                // Upward ride: mirrors the else branch of LiftCoroutine, with a locked camera at Y
                // 16 and Z -4 in Layer51 and the hero at local (9, 0, 0).
                liftAnim.SetBool("CargoLiftDown", false);
                liftAnim.SetBool("CargoLiftUp", false);
                liftAnim.SetBool("CargoLiftDownSkip", false);
                liftAnim.SetBool("CargoLiftUpSkip", true);
                GameObject.Find("LiftColliderDown").GetComponent<BoxCollider>().enabled = false;
                GameObject.Find("LiftColliderUp").GetComponent<BoxCollider>().enabled = true;
                this.transform.parent = GameObject.Find("Layer51").transform;
                CameraIsLocked = true;
                DifferentSmallCamera = false;
                isHugeMap = false;
                cameraLockedY = 16f;
                hero.transform.parent = GameObject.Find("Layer51").transform;
                hero.transform.localPosition = new Vector3(9, 0, 0);
                ElevatorManager.Instance.ElevatorIsDown = false;
                X = 0f;
                Y = cameraLockedY;
                Z = -4f;
                lift.GetComponent<LiftSound>().StopIdle();
                FocusCameraToHeroInstantly();
            }
            // These are the same closing steps as the end of LiftCoroutine; clearing disabledHero
            // re-enables direction input and makes Skip inactive again.
            DisableCameraEffects();
            DisableCloseHint();
            disabledHero = false;
        }
        else if (Input.GetButtonDown("ZoomMode") && zoomModeIsOn == false)
        {
            // Entering zoom: the current target and tilt are saved first, because X, Y, Z and the
            // rotation are overwritten a few lines below.
            zoomModeIsOn = true;
            tmpX = X;
            tmpY = Y;
            tmpZ = Z;
            tmpRotation = this.transform.rotation.eulerAngles.x;


            // The camera's parent must carry a ZoomOutObject whose ZoomOutGO has a
            // ZoomOutModePosition, so each layer supplies its own overview point and orthographic
            // size.
            zoomOutModeX = transform.parent.gameObject.GetComponent<ZoomOutObject>().ZoomOutGO.GetComponent<ZoomOutModePosition>().ZoomX;
            zoomOutModeY = transform.parent.gameObject.GetComponent<ZoomOutObject>().ZoomOutGO.GetComponent<ZoomOutModePosition>().ZoomY;
            zoomOutModeZ = transform.parent.gameObject.GetComponent<ZoomOutObject>().ZoomOutGO.GetComponent<ZoomOutModePosition>().ZoomZ;
            // The main camera and the camera under ChildCamera get the same orthographic size and,
            // further down, the same projection, so the two views stay matched.
            GetComponent<Camera>().orthographicSize = transform.parent.gameObject.GetComponent<ZoomOutObject>().ZoomOutGO.GetComponent<ZoomOutModePosition>().ZoomSize;
            GameObject.Find("ChildCamera").GetComponentInChildren<Camera>().orthographicSize = transform.parent.gameObject.GetComponent<ZoomOutObject>().ZoomOutGO.GetComponent<ZoomOutModePosition>().ZoomSize;

            X = zoomOutModeX;
            Y = zoomOutModeY;
            Z = zoomOutModeZ;
            // Straight-down view for the overview. From the next frame on, the zoom branch at the
            // end of Update pins the world position to the zoom target.
            this.transform.rotation = Quaternion.Euler(90f, 0, 0);
            upPressedMovement = false;
            downPressedMovement = false;
            rightPressedMovement = false;
            leftPressedMovement = false;
            // The high-pass filter on the MusicManager object muffles the music during zoom. The
            // volume dip is skipped when the hero object is named shrinkedHero, and the same check
            // guards restoring the volume on exit.
            MusicManager.Instance.GetComponent<AudioHighPassFilter>().enabled = true;
            if(hero.gameObject.name != "shrinkedHero")
            {
                MusicManager.Instance.AlmostFolumeFadeZoom();
            }
            GetComponent<Camera>().orthographic = true;
            GameObject.Find("ChildCamera").GetComponentInChildren<Camera>().orthographic = true;
        }
        else if (Input.GetButtonDown("ZoomMode") && zoomModeIsOn == true)
        {
            // Leaving zoom restores the target, tilt, audio and perspective projection.
            // zoomModeIsQuiting keeps the normal follow code off while the quitting branch eases
            // the camera back.
            zoomModeIsOn = false;
            zoomModeIsQuiting = true;
            X = tmpX;
            Y = tmpY;
            Z = tmpZ;
            this.transform.rotation = Quaternion.Euler(tmpRotation, 0, 0);
            MusicManager.Instance.GetComponent<AudioHighPassFilter>().enabled = false;
            if (hero.gameObject.name != "shrinkedHero")
            {
                MusicManager.Instance.VolumeNormal();
            }
            GetComponent<Camera>().orthographic = false;
            GameObject.Find("ChildCamera").GetComponentInChildren<Camera>().orthographic = false;
            // Clears zoomModeIsQuiting after 0.5 s of scaled time, handing the camera back to the
            // normal follow branch even if it has not yet reached the target.
            StartCoroutine(QuitZoomMode());
        }
        else if (Input.GetButtonDown("Up") && zoomModeIsOn == false && disabledHero == false)
        {
            // whereWeGoing is set before FindNextPosition so the lever and button branches can
            // pass it to Spinner. The movement flags are written after the search returns, so they
            // end this frame as set here, whatever the search cleared.
            whereWeGoing = 1;
            FindNextPosition(1);
            upPressedMovement = true;
            downPressedMovement = false;
            rightPressedMovement = false;
            leftPressedMovement = false;

        }
        else if (Input.GetButtonDown("Down") && zoomModeIsOn == false && disabledHero == false)
        {
            whereWeGoing = 2;
            FindNextPosition(2);
            upPressedMovement = false;
            downPressedMovement = true;
            rightPressedMovement = false;
            leftPressedMovement = false;

        }
        else if (Input.GetButtonDown("Right") && zoomModeIsOn == false && disabledHero == false)
        {
            whereWeGoing = 3;
            FindNextPosition(3);
            upPressedMovement = false;
            downPressedMovement = false;
            rightPressedMovement = true;
            leftPressedMovement = false;
        }
        else if (Input.GetButtonDown("Left") && zoomModeIsOn == false && disabledHero == false)
        {
            whereWeGoing = 4;
            FindNextPosition(4);
            upPressedMovement = false;
            downPressedMovement = false;
            rightPressedMovement = false;
            leftPressedMovement = true;
        }
        else if (Input.GetButtonUp("Up"))
        {
            // Each release clears only its own flag, and the other directions' flags are left as
            // they were.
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


        // Once no direction flag is set, the previous-target memory is moved to (666, 666, 666),
        // so the next press can choose the tile that was last aimed at.
        if ((upPressedMovement == false && downPressedMovement == false && rightPressedMovement == false && leftPressedMovement == false))
            PreviousArrowMarkPosition = new Vector3(666, 666, 666);

        if (zoomModeIsOn == false)
        {
            // The target is recomputed only while the hero has a HeroMovement component. Otherwise
            // X, Y and Z keep whatever was last set by a helper, a zoom toggle or Skip.
            if (hero.GetComponent<HeroMovement>() != null)
                FocusCameraToHero();
        }

        if (zoomModeIsOn == false && zoomModeIsQuiting == false)
        {
            // Cool effect: both position and rotation Slerp toward the target with t = speed *
            // deltaTime. At speed 3 and 60 frames per second t is 0.05, so the camera closes in
            // gradually rather than at a fixed speed.
            if (coolCameraEffectIsOn == true)
            {
                transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(X, Y, Z), coolCameraEffectSpeed * Time.deltaTime);
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(rotation, 0, 0), coolCameraEffectSpeed * Time.deltaTime);
            }
            else
            {
                // Plain following moves at a fixed 10 units per second. At 60 frames per second a
                // step is about 0.17 units, so a 2 unit change of target takes about 0.2 s.
                // Rotation is not touched here.
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(X, Y, Z), 10f * Time.deltaTime);
            }
        }

        else if (zoomModeIsOn == false && zoomModeIsQuiting == true)
        {
            //code break fixer
            if (X == tmpX && Z == tmpZ)
            {
                // While X and Z still equal the values restored from before zoom, the camera
                // slides back with Slerp at t = 10 * deltaTime. As soon as anything else changes X
                // or Z, quitting ends and the normal branch takes over on the next frame.
                transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(X, Y, Z), 10f * Time.deltaTime);
            }
            else
            {
                zoomModeIsQuiting = false;
            }
        }

        else if (zoomModeIsOn == true)
        {
            // In zoom mode the target is applied as a world position, not a local one, and
            // directly, with no easing.
            transform.position = new Vector3(X, Y, Z);
        }
    }


    public void FindHero()
    {
        // The two references come from separate GameObject.Find("Hero") calls. If no active object
        // has that name, hero becomes null and reading .transform on the second lookup throws.
        hero = GameObject.Find("Hero");
        heroTransform = GameObject.Find("Hero").transform;
    }


    //following script checks hero positions and camera custom values, simply camera follows hero, simple as that
    public void FocusCameraToHero()
    {
        //WHEN CREATING NEW BIG-CUSTOM LEVEL JUST CHANGE FOLLOWING IF STATEMENTS, NO NEED TO ADD ANOTHER VAR, JUST CHANGE THE VALUES ON EDITOR
        if (isHugeMap == true)
        {
            // Huge-map areas are tested in order 1 to 5, and the first box containing the hero's
            // local x and z wins; all bounds are exclusive. Example: area 1 spans x -2 to 3 and z
            // 0 to 5, and the hero is at local (1, 0, 2), giving X customX, Z customZ, Y 12. The
            // same hero at x exactly 3 misses area 1 and is tested against area 2 onward.
            if (heroTransform.localPosition.x > customXAreaStart && heroTransform.localPosition.x < customXAreaEnd && heroTransform.localPosition.z > customZAreaStart && heroTransform.localPosition.z < customZAreaEnd)
            {
                X = customX;
                Z = customZ;
                Y = 12f;
            } //CUSTOM FIRST               
            else if (heroTransform.localPosition.x > customXAreaStart2 && heroTransform.localPosition.x < customXAreaEnd2 && heroTransform.localPosition.z > customZAreaStart2 && heroTransform.localPosition.z < customZAreaEnd2)
            {
                X = customX2;
                Z = customZ2;
                Y = customY2;
            }//CUSTOM SECOND
            else if (heroTransform.localPosition.x > customXAreaStart3 && heroTransform.localPosition.x < customXAreaEnd3 && heroTransform.localPosition.z > customZAreaStart3 && heroTransform.localPosition.z < customZAreaEnd3)
            {
                X = customX3;
                Z = customZ3;
                Y = customY3;
            } // ETC
            else if (heroTransform.localPosition.x > customXAreaStart4 && heroTransform.localPosition.x < customXAreaEnd4 && heroTransform.localPosition.z > customZAreaStart4 && heroTransform.localPosition.z < customZAreaEnd4)
            {
                X = customX4;
                Z = customZ4;
                Y = customY4;
            }
            else if(heroTransform.localPosition.x > customXAreaStart5 && heroTransform.localPosition.x < customXAreaEnd5 && heroTransform.localPosition.z > customZAreaStart5 && heroTransform.localPosition.z < customZAreaEnd5)
            {
                X = customX5;
                Z = customZ5;
                Y = 12f;
            }
            else
            {
                // No area matched, so X and Z follow fixed thresholds. Only Y is reset here: when
                // none of the Z cases below applies, the Z from earlier is kept.
                Y = 12f; //if  there is no custom camera values, use this one (there is only Y value, because i didnt bother whatever) (i AM bothering actually, i just didnt realize i have to bother *_* )

                // X snaps in three steps: a hero at local x 4 gives 6, at x -4 gives -6, and
                // anything from -3.5 to 3.5 gives 0.
                if (heroTransform.localPosition.x > 3.5f)
                    X = maxX;
                else if (heroTransform.localPosition.x < -3.5f)
                    X = minX;
                else
                    X = 0f;

                // At the edges Z is fixed: local z 4.5 or more gives 4, and -4.5 or less gives -9.
                // In between it depends on HeroMovement's isGoingUp and differenceIsBigEnough. At
                // z 2, going up gives 4 and going down gives -4; at z -3, going up gives -2 and
                // going down gives -9. With differenceIsBigEnough false, Z stays unchanged. These
                // middle cases read HeroMovement, so the hero needs that component whenever local
                // z lies strictly between -4.5 and 4.5.
                if (heroTransform.localPosition.z >= 4.5f)
                    Z = maxZ;
                else if (heroTransform.localPosition.z < 4.5 && heroTransform.localPosition.z > 0.5f && hero.GetComponent<HeroMovement>().isGoingUp == true && hero.GetComponent<HeroMovement>().differenceIsBigEnough == true)
                    Z = maxZ;
                else if (heroTransform.localPosition.z < 4.5 && heroTransform.localPosition.z > -2.5f && hero.GetComponent<HeroMovement>().isGoingUp == false && hero.GetComponent<HeroMovement>().differenceIsBigEnough == true)
                    Z = -4f;
                else if (heroTransform.localPosition.z < 0.5 && heroTransform.localPosition.z > -4.5f && hero.GetComponent<HeroMovement>().isGoingUp == true && hero.GetComponent<HeroMovement>().differenceIsBigEnough == true)
                    Z = -2f;
                else if (heroTransform.localPosition.z < -2.5 && heroTransform.localPosition.z > -4.5f && hero.GetComponent<HeroMovement>().isGoingUp == false && hero.GetComponent<HeroMovement>().differenceIsBigEnough == true)
                    Z = minZ;
                else if (heroTransform.localPosition.z <= -4.5f)
                    Z = minZ;

            }
        }
        else if (CameraIsLocked == false)
        {
            // Small-map follow: X 0 and Y 12 always, with Z in two steps split at local z 0.5.
            // With DifferentSmallCamera off, a hero at z 1 gives Z -1 and one at z 0 gives -5;
            // with it on, z 1 gives 0.
            X = 0f;
            Y = 12f;
            //this if is fot dungeon end (DifferentSmallCamera = false) graveyard start (DifferenSmallCamera = true) atm
            if (DifferentSmallCamera == false)
            {
                if (heroTransform.localPosition.z > 0.5f)
                    Z = maxZSmall;
                else
                    Z = minZSmall;
            }
            else
            {
                if (heroTransform.localPosition.z > 0.5f)
                    Z = (maxZSmall + 1f);
                else
                    Z = minZSmall;
            }
        }
        else
        {
            // The locked camera ignores the hero entirely; only cameraLockedY can vary.
            X = 0f;
            Y = cameraLockedY;
            Z = -4f;
        }


    }


    bool CheckIfCanMoveToDestination(float clickX, float clickZ, float heroX, float heroZ)
    {
        // Accepts a target within 0.75 of the hero on X or on Z, meaning in the hero's row or
        // column; && binds tighter than ||, so either axis alone is enough. With the hero at (0,
        // 0): (0.5, 3) passes on X, (3, -0.6) passes on Z, and (2, 3) fails. Distance along the
        // other axis is not limited here.
        if (clickX - heroX < 0.75f && clickX - heroX > -0.75f || clickZ - heroZ < 0.75f && clickZ - heroZ > -0.75f)
        {
            return true;
        }
        else
        {
            return false;
        }
    }


    /// <summary>
    /// Variant for oriented targets. The Y rotation is truncated to an int, so only exact multiples
    /// of 90 count: an angle read back as 89.99 becomes 89 and fails, like any angle outside the
    /// four. At 90 or 270 only the Z gap is checked, and at 0 or 180 only the X gap, each against
    /// 0.75.
    /// </summary>
    bool CheckIfCanMoveToDestination(float clickX, float clickZ, float heroX, float heroZ, float pwYRot) //override, its for stairs stuff, think about it :)
    {
        int yaxis = (int)pwYRot;
        if (yaxis == 90 || yaxis == 270)
        {
            if (clickZ - heroZ < 0.75f && clickZ - heroZ > -0.75f)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else if (yaxis == 0 || yaxis == 180)
        {
            if (clickX - heroX < 0.75f && clickX - heroX > -0.75f)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }


    /// <summary>
    /// Tries at most seven aim points along the pressed axis, from the current arrow mark or hero
    /// outward, in steps of 0.5, so the last aim point lies 3 units away. Each ray runs 100 units
    /// from the camera through an aim point at the layer's height, so the collider found is the
    /// first in the camera's line of sight. Parameters 1 and 2 step along +Z and -Z, and 3 and 4
    /// along +X and -X; any other value never moves the point.
    /// </summary>
    public void FindNextPosition(int parameter)
    {
        //layer * .5f = arrowmark's position, sometimes we need that value to find raycast hit ground's collider position, not arrowmark's
        layerYPos = transform.parent.position.y;

        //no arrowmark, thats first point then
        if (GameObject.Find("ArrowMark(Clone)") == null)
            arrowMovementPosition = hero.transform.position;
        else
            arrowMovementPosition = GameObject.Find("ArrowMark(Clone)").transform.position; //nextmovement position from arrowmark's position, when player press each key


        // Set by every branch that accepts a target, including ones that place no mark, such as a
        // lever approached from the wrong side; apart from safeCounter it is the loop's only exit.
        bool NextClickablePositionFound = false; //i need something to break this while loop if ray hits something

        // x and z are the moving coordinates; the fixed coordinate of each aim point always comes
        // from arrowMovementPosition.
        float z = arrowMovementPosition.z;
        float x = arrowMovementPosition.x;

        //fail safe counter, because raycast shoots very far, if before everything hero hits something like invisible wall, hero can warp,walk through it etc
        int safeCounter = 0;
        // The first pass aims at the start point itself, which is why several branches pass over a
        // target lying within 0.25 of the start.
        while (NextClickablePositionFound == false)
        {
            //change the vector 3 value according to direction, from camera's points of view,
            //thats the reason out of x and z, i use three parameters only lol, camera's point of view, (i hope you understand this very hard r-) problem easily. congrats)



            Vector3 use;
            //current starting point, always arrowmarks position, if else where there is no arrowmark, we hero's position (ex; game start, not moved yet, start position )

            if (parameter == 1 || parameter == 2)
            {
                // Up and down keep the start's X and use the stepped z; right and left keep the
                // start's Z and use the stepped x. The direction is normalized, so the ray length
                // is the 100 passed to Raycast.
                use = (new Vector3(arrowMovementPosition.x, layerYPos, z) - Camera.main.transform.position).normalized;
            }
            else
            {
                use = (new Vector3(x, layerYPos, arrowMovementPosition.z) - Camera.main.transform.position).normalized;
            }


            ray = new Ray(Camera.main.transform.position, use);


            // While the hero is on a stairway, every ray is ignored and the search only runs
            // through its passes. A miss also skips the whole block and goes straight to the step
            // code.
            if (Physics.Raycast(ray, out hit, 100f, layerMask) && isOnStairWay == false) //we dont want you to moving when hero on stair way bro.
            {
                // 2x2 floor tile: the tile's own transform position is the target. Tiles tagged
                // DisabledFloorCollider do not match this branch or any later one, so the search
                // steps on.
                if (hit.collider.name == "FloorCollider2x2" && hit.collider.tag != "DisabledFloorCollider")
                {
                    // Start-tile skip example: starting at (1, 0, 2), a tile centred at (1.1, 0,
                    // 2.0) is less than 0.25 away on both axes, so it counts as the tile under the
                    // start and the loop moves on.
                    hitXCorrected = hit.transform.gameObject.transform.position.x;
                    hitZCorrected = hit.transform.gameObject.transform.position.z;

                    //jump stop class requires correcting
                    if (hitXCorrected - arrowMovementPosition.x > -0.25f && hitXCorrected - arrowMovementPosition.x < 0.25f &&
                        hitZCorrected - arrowMovementPosition.z > -0.25f && hitZCorrected - arrowMovementPosition.z < 0.25f)
                    {
                        //do nothing, so not yet enough found, so function loops again
                    }
                    //can player moves over 1 floor in one click?,  (its same as CheckIfCanMoveToDestination override)
                    else if (CheckIfCanMoveToDestination(hitXCorrected, hitZCorrected, heroTransform.position.x, heroTransform.position.z))
                    {
                        //is it next level source?
                        if (hit.transform.gameObject.GetComponent<NextLevel>() != null)
                        {
                            // LoadNextLevel destroys the arrow mark manager, so the search
                            // ends here and places no arrow mark on this tile.
                            LoadNextLevel();
                            // The return skips the rest of the loop, including the flag clears and
                            // the step code, so the movement flags are left as they were.
                            return;
                        }

                        // The tile effects below fire when the tile is chosen as a target, not
                        // when the hero arrives. They also run before the same-target test further
                        // down, so choosing the same tile again fires them again.
                        if (hit.transform.gameObject.GetComponent<NewLayerCoordinates>() != null) //do you wanna new coordinates x z dude?
                        {
                            // Runs before the Checkpoint test below, so a tile carrying both
                            // components saves the new layer, camera lock and camera height.
                            SetNewLayerCoordinates();
                        }

                        if (hit.transform.gameObject.GetComponent<NewCameraCustomValues>() != null) //do you wanna new camera custom values man?
                        {
                            // customValues must be set first, because ChangeCameraCustomValues
                            // copies from it. Like the layer change, this comes before
                            // SetCheckpoint, so the saved areas are the new ones.
                            customValues = hit.transform.gameObject.GetComponent<NewCameraCustomValues>();
                            ChangeCameraCustomValues();

                        }


                        // The tilt is also reset at once to 78.75 degrees, because plain following
                        // never eases rotation back.
                        if (hit.transform.gameObject.GetComponent<EraseCoolCameraMovement>() != null) //would you like erase cool camera effect dude
                        {
                            coolCameraEffectIsOn = false;
                            transform.rotation = Quaternion.Euler(78.75f, 0, 0);
                        }

                        // Scanner tile: the door scan animation and sound play every time. With
                        // WearingHat06 set, the door opens and the scanner component is destroyed,
                        // so the door opens only once; without it, only a failure sound follows
                        // 1.5 s later and the scanner stays for another try.
                        if (hit.transform.gameObject.GetComponent<ParanoidSecurityScan>() != null)
                        {
                            SoundManager.Instance.PlayGregScan(GameObject.Find("LaboratoryDoor").transform.position);
                            GameObject.Find("LaboratoryDoor").GetComponent<Animator>().SetTrigger("DoorScanner");
                            if (GameManager.Instance.WearingHat06)
                            {
                                GameObject.Find("LaboratoryDoor").GetComponent<Animator>().SetBool("OpenDoor", true);
                                Destroy(hit.transform.GetComponent<ParanoidSecurityScan>());
                                // The floor collider behind the door is enabled only after 2.5 s,
                                // so the tile beyond cannot be chosen before the door has opened.
                                StartCoroutine(WaitForDoorToOpen());
                            }
                            else
                            {
                                StartCoroutine(WaitFail());
                            }

                        }

                        if (hit.transform.gameObject.GetComponent<Checkpoint>() != null)  //do you wanna save the game, you know the damn thing, to follow my progress?
                        {
                            SetCheckpoint();
                        }

                        // The teleport particle on and off tiles act only with WearingHat06 set.
                        // The barrier sound plays only if the first particle system was not
                        // already emitting, so crossing the activator again stays silent.
                        if (hit.transform.gameObject.GetComponent<GregTeleportParticleActivator>() != null && GameManager.Instance.WearingHat06)
                        {
                            if (GameObject.Find("GregPortPS").GetComponent<ParticleSystem>().enableEmission == false)
                            {
                                ExitSoundManager.Instance.PlayDisableLazerBarrier(GameObject.Find("TeleportInGreg").transform.position);
                            }
                            GameObject.Find("GregPortPS").GetComponent<ParticleSystem>().enableEmission = true;
                            GameObject.Find("GregPortPS2").GetComponent<ParticleSystem>().enableEmission = true;
                        }

                        if(hit.transform.gameObject.GetComponent<GregTeleportParticleDisablator>() != null && GameManager.Instance.WearingHat06)
                        {
                            GameObject.Find("GregPortPS").GetComponent<ParticleSystem>().enableEmission = false;
                            GameObject.Find("GregPortPS2").GetComponent<ParticleSystem>().enableEmission = false;
                        }

                        if (hit.transform.gameObject.GetComponent<PuzzleSolver>() != null)  //do you wanna solve the puzzle dude?
                        {
                            SolvePuzzle();
                        }

                        if (hit.transform.gameObject.GetComponent<VolumeUp>() != null) //do you wanna raise up volume dude?
                        {
                            GameObject.Find("MusicManager").GetComponent<MusicManager>().VolumeNormal();
                        }

                        if (hit.transform.gameObject.GetComponent<VolumeDown>() != null) //do you wanna little bit fade it so proud! (...)
                        {
                            GameObject.Find("MusicManager").GetComponent<MusicManager>().StartFadingVolume();
                        }

                        if (hit.transform.gameObject.GetComponent<ChangeCameraRotation>() != null) //shoot to the sky
                        {
                            rotation = hit.transform.gameObject.GetComponent<ChangeCameraRotation>().NewRotation;
                        }

                        // Plays the sound and turns the dialog canvas on, and calls COMP_MUST_BUY
                        // only while MUST_BUY is false. The KOSkellu tile below turns the same
                        // dialog off again.
                        if (hit.transform.gameObject.GetComponent<WakeUpSkellu>() != null)
                        {
                            SoundManager2D.Instance.PlayInsaSkellu();
                            if (GameManager.Instance.MUST_BUY == false)
                            {
                                GameManager.Instance.COMP_MUST_BUY();
                            }

                            GameObject co = GameObject.Find("DialogCanvas");
                            co.GetComponent<Animator>().SetBool("On", true);
                            co.GetComponent<Animator>().SetBool("Off", false);
                        }

                        if (hit.transform.gameObject.GetComponent<KOSkellu>() != null)
                        {
                            GameObject abi = GameObject.Find("DialogCanvas");
                            abi.GetComponent<Animator>().SetBool("On", false);
                            abi.GetComponent<Animator>().SetBool("Off", true);
                        }




                        //arrowmark sets on floor, but hatch, controlpanel set might be different,
                        //also i didnt add layer name for arrowmark, but i might need it to collider check stuff, 
                        //ive faced stupid bug, so i need to double check this time
                        //if there is no separate tag for this floor collider, we set tag as red... "Floor"
                        if (hit.collider.tag == "MattFloorCollider")
                        {
                            //thats fail safe check (even after code changes)
                            if (PreviousArrowMarkPosition != new Vector3(hitXCorrected, hit.transform.gameObject.transform.position.y + 0.2f, hitZCorrected))
                            {

                                // MattFloorCollider tiles get the mark 0.2 above the tile's Y. The
                                // same-target test compares against that raised point, so
                                // PreviousArrowMarkPosition has to be stored with the same +0.2
                                // for the test to ever match. The last argument gives
                                // ArrowMarkManager the name of the hero's current parent layer.
                                ArrowMarkManager.Instance.TransformPosition(new Vector3(hitXCorrected, hit.transform.gameObject.transform.position.y + 0.2f, hitZCorrected), "Floor", hero.transform.parent.name);
                                PreviousArrowMarkPosition = new Vector3(hitXCorrected, hit.transform.gameObject.transform.position.y + 0.2f, hitZCorrected);

                            }
                            else
                            {
                                // Same target as last time: nothing is placed, and all four
                                // movement flags are cleared.
                                upPressedMovement = false;
                                downPressedMovement = false;
                                rightPressedMovement = false;
                                leftPressedMovement = false;
                            }


                        }
                        else
                        {
                            //thats fail safe check (even after code changes)  (FAIL SAFE SCRIPT!)
                            if (PreviousArrowMarkPosition != new Vector3(hitXCorrected, hit.transform.gameObject.transform.position.y, hitZCorrected))
                            {
                                ArrowMarkManager.Instance.TransformPosition(new Vector3(hitXCorrected, hit.transform.gameObject.transform.position.y, hitZCorrected), "Floor", hero.transform.parent.name);
                                PreviousArrowMarkPosition = new Vector3(hitXCorrected, hit.transform.gameObject.transform.position.y, hitZCorrected);

                            }
                            else
                            {
                                upPressedMovement = false;
                                downPressedMovement = false;
                                rightPressedMovement = false;
                                leftPressedMovement = false;
                            }
                        }



                        // Reached only when the tile passed both the start-tile skip and the
                        // row/column test; a tile that fails either one leaves the loop running
                        // toward the next step.
                        NextClickablePositionFound = true;
                    }
                }
                else if (hit.collider.name == "FloorCollider3x2" && hit.collider.tag != "DisabledFloorCollider")
                {
                    // The rotation is rounded to a whole degree, so only 0, 90, 180 and 270 get corrected.
                    // Any other angle keeps the previous call's corrected values.
                    colliderYAngle = Mathf.RoundToInt(hit.transform.gameObject.transform.rotation.eulerAngles.y) % 360;

                    // 3x2 collider: the target is shifted half a unit from the collider's centre
                    // in a direction set by its rotation. At 0 the shift adds 0.5 to X, at 180 it
                    // subtracts 0.5, at 270 it adds 0.5 to Z, and at 90 it subtracts 0.5. A
                    // collider at X 3, Z 1 turned 90 degrees gives the target X 3, Z 0.5.
                    if (colliderYAngle == 0)
                    {
                        hitXCorrected = hit.transform.gameObject.transform.position.x + .5f;
                        hitZCorrected = hit.transform.gameObject.transform.position.z;

                    }
                    else if (colliderYAngle == 180)
                    {
                        hitXCorrected = hit.transform.gameObject.transform.position.x - .5f;
                        hitZCorrected = hit.transform.gameObject.transform.position.z;
                    }
                    else if (colliderYAngle == 270)
                    {

                        hitXCorrected = hit.transform.gameObject.transform.position.x;
                        hitZCorrected = hit.transform.gameObject.transform.position.z + .5f;
                    }
                    else if (colliderYAngle == 90)
                    {
                        hitXCorrected = hit.transform.gameObject.transform.position.x;
                        hitZCorrected = hit.transform.gameObject.transform.position.z - .5f;
                    }

                    //jump stop class requires correcting (F.S)
                    if (hitXCorrected - arrowMovementPosition.x > -0.25f && hitXCorrected - arrowMovementPosition.x < 0.25f &&
                        hitZCorrected - arrowMovementPosition.z > -0.25f && hitZCorrected - arrowMovementPosition.z < 0.25f)
                    {
                        //do nothing, so not yet enough found, so function loops again
                    }
                    //can player moves over 1 floor in one click?
                    else if (CheckIfCanMoveToDestination(hitXCorrected, hitZCorrected, heroTransform.position.x, heroTransform.position.z))
                    {
                        // Handles a smaller set of tile effects than the 2x2 branch; there is no
                        // scanner, teleport particle or dialog handling here.
                        if (hit.transform.gameObject.GetComponent<NextLevel>() != null) //is it next level?
                        {
                            LoadNextLevel();
                            return;
                        }


                        if (hit.transform.gameObject.GetComponent<VolumeUp>() != null) //Funky loud music
                        {
                            GameObject.Find("MusicManager").GetComponent<MusicManager>().VolumeNormal();
                        }

                        if (hit.transform.gameObject.GetComponent<VolumeDown>() != null)
                        {
                            GameObject.Find("MusicManager").GetComponent<MusicManager>().StartFadingVolume();
                        }

                        if (hit.transform.gameObject.GetComponent<NewLayerCoordinates>() != null) //woe are you creative dude!
                        {
                            SetNewLayerCoordinates();
                        }

                        if (hit.transform.gameObject.GetComponent<NewCameraCustomValues>() != null)
                        {
                            customValues = hit.transform.gameObject.GetComponent<NewCameraCustomValues>();
                            ChangeCameraCustomValues();

                        }

                        if (hit.transform.gameObject.GetComponent<EraseCoolCameraMovement>() != null)
                        {
                            coolCameraEffectIsOn = false;
                            transform.rotation = Quaternion.Euler(78.75f, 0, 0); //dude can you get this back to isometric angle
                        }

                        if (hit.transform.gameObject.GetComponent<Checkpoint>() != null)
                        {
                            SetCheckpoint();
                        }

                        if (hit.transform.gameObject.GetComponent<PuzzleSolver>() != null)
                        {
                            SolvePuzzle();
                        }

                        if (hit.transform.gameObject.GetComponent<ChangeCameraRotation>() != null)
                        {
                            rotation = hit.transform.gameObject.GetComponent<ChangeCameraRotation>().NewRotation;
                        }

                        //arrowmark sets on floor, but hatch, controlpanel set might be different,
                        //also i didnt add layer name for arrowmark, but i might need it to collider check stuff, 
                        //ive faced stupid bug, so i need to double check this time
                        //if there is no separate tag for this floor collider, we set tag as red... "FLOOR"
                        if (hit.collider.tag == "MattFloorCollider")
                        {
                            // The same +0.2 raise and same-target rule as in the 2x2 branch.
                            if (PreviousArrowMarkPosition != new Vector3(hitXCorrected, hit.transform.gameObject.transform.position.y + 0.2f, hitZCorrected))
                            {

                                ArrowMarkManager.Instance.TransformPosition(new Vector3(hitXCorrected, hit.transform.gameObject.transform.position.y + 0.2f, hitZCorrected), "Floor", hero.transform.parent.name);

                                PreviousArrowMarkPosition = new Vector3(hitXCorrected, hit.transform.gameObject.transform.position.y + 0.2f, hitZCorrected);
                            }
                            else
                            {
                                upPressedMovement = false;
                                downPressedMovement = false;
                                rightPressedMovement = false;
                                leftPressedMovement = false;
                            }

                        }
                        else
                        {
                            if (PreviousArrowMarkPosition != new Vector3(hitXCorrected, hit.transform.gameObject.transform.position.y, hitZCorrected))
                            {
                                ArrowMarkManager.Instance.TransformPosition(new Vector3(hitXCorrected, hit.transform.gameObject.transform.position.y, hitZCorrected), "Floor", hero.transform.parent.name);

                                PreviousArrowMarkPosition = new Vector3(hitXCorrected, hit.transform.gameObject.transform.position.y, hitZCorrected);
                            }
                            else
                            {
                                upPressedMovement = false;
                                downPressedMovement = false;
                                rightPressedMovement = false;
                                leftPressedMovement = false;
                            }
                        }


                        NextClickablePositionFound = true;
                    }


                }
                //go up hero ! (for new stair ways on level4-5 press up buuuutttoooonn timeeeeeeeeeee!)
                else if ((hit.collider.name == "GoDown" || hit.collider.name == "GoUp"))
                {
                    // Stair entries use the collider's own position, with no start-tile skip and
                    // no same-target test.
                    hitXCorrected = hit.transform.gameObject.transform.position.x;
                    hitZCorrected = hit.transform.gameObject.transform.position.z;

                    // X and Z are passed swapped here. With the oriented check, a stair turned 90
                    // or 270 degrees is therefore matched on the X gap and one at 0 or 180 on the
                    // Z gap, the reverse of the painting and guardian branches. For a stair at yaw
                    // 90 and X 2, a hero at X 2.5 passes whatever its Z.
                    if (CheckIfCanMoveToDestination(hitZCorrected, hitXCorrected, heroTransform.position.z, heroTransform.position.x, hit.transform.gameObject.transform.rotation.eulerAngles.y))
                    {

                        if (hit.transform.gameObject.GetComponent<NewLayerCoordinates>() != null)
                        {
                            SetNewLayerCoordinates();
                        }

                        if (hit.transform.gameObject.GetComponent<NewCameraCustomValues>() != null)
                        {
                            customValues = hit.transform.gameObject.GetComponent<NewCameraCustomValues>();
                            ChangeCameraCustomValues();

                        }

                        if (hit.transform.gameObject.GetComponent<EraseCoolCameraMovement>() != null)
                        {
                            coolCameraEffectIsOn = false;
                        }

                        if (hit.transform.gameObject.GetComponent<Checkpoint>() != null)
                        {
                            SetCheckpoint();
                        }

                        if (hit.transform.gameObject.GetComponent<PuzzleSolver>() != null)
                        {
                            SolvePuzzle();
                        }

                        if (hit.transform.gameObject.GetComponent<ChangeCameraRotation>() != null)
                        {
                            rotation = hit.transform.gameObject.GetComponent<ChangeCameraRotation>().NewRotation;
                        }

                        if (hit.transform.gameObject.GetComponent<VolumeUp>() != null) //Funky loud music
                        {
                            GameObject.Find("MusicManager").GetComponent<MusicManager>().VolumeNormal();
                        }

                        // Records the stairway from hit and starts its sci-fi effects. From here
                        // until NoMoreInStairs runs, every search ignores its rays.
                        YesMoreInStairs();

                        // Any walk in progress is torn down before HeroStairwayMovement is added.
                        // Destroy takes effect at the end of the frame, so the old components
                        // still exist for the rest of this call.
                        if (hero.GetComponent<HeroMovement>() != null)
                        {
                            Destroy(hero.GetComponent<HeroMovement>());
                        }
                        if (GameObject.Find("ArrowMark(Clone)") != null)
                        {
                            Destroy(GameObject.Find("ArrowMark(Clone)").gameObject);
                        }

                        // ArrowMarkManager is handed the point (666, 666, 666) with the GoUp mode;
                        // the visible marker for the stair ride is placed through
                        // ArrowMarkManagerStairs further down.
                        ArrowMarkManager.Instance.TransformPosition(new Vector3(666, 666, 666), "GoUp", "Layer1"); //set new arrowmark position X Z values (level1 for first node, no need to change before springboard arrowmark)

                        hero.AddComponent<HeroStairwayMovement>();
                        // The stair collider must carry a NewLocation with NewTransform,
                        // NewTransform2 and ArrowMarkNewTransform set. Going up passes all three
                        // positions; going down passes only NewTransform and NewTransform2.
                        Vector3 hitObjectPos = hit.transform.gameObject.GetComponent<NewLocation>().NewTransform.position;
                        Vector3 hitObjectArrowPos = hit.transform.gameObject.GetComponent<NewLocation>().ArrowMarkNewTransform.position;
                        Vector3 hitObjectArrowPos2 = hit.transform.gameObject.GetComponent<NewLocation>().NewTransform2.position;
                        if (hit.collider.name == "GoUp")
                        {
                            hero.GetComponent<HeroStairwayMovement>().SetDestinationUp(hitObjectPos, hitObjectArrowPos2, hitObjectArrowPos);
                        }
                        else
                        {
                            hero.GetComponent<HeroStairwayMovement>().SetDestinationDown(hitObjectPos, hitObjectArrowPos2);

                        }
                        ArrowMarkManagerStairs.Instance.TransformPosition(new Vector3(hitObjectArrowPos.x, hitObjectArrowPos.y, hitObjectArrowPos.z));
                        // Unlike most non-floor branches, this one leaves the movement flags
                        // untouched.
                        NextClickablePositionFound = true;

                    }
                }
                else if (hit.collider.name == "LeverTip" && GameManager.Instance.HatchOpened == false)
                {
                    //south point
                    Transform leverTipHitted = GameObject.Find("LeverTip").transform;
                    // The lever is looked up by name rather than taken from hit. Its target is one
                    // unit ahead along the tip's forward direction, flattened to Y 0, and that
                    // point must lie in the hero's row or column.
                    Vector3 newLever = new Vector3(leverTipHitted.position.x, 0, leverTipHitted.position.z) + leverTipHitted.forward;

                    if (CheckIfCanMoveToDestination(newLever.x, newLever.z, heroTransform.position.x, heroTransform.position.z))
                    {

                        if (PreviousArrowMarkPosition != new Vector3(leverTipHitted.position.x, layerYPos + 1, leverTipHitted.position.z) + leverTipHitted.forward)
                        {
                            // Facing test on LeverTurnDirection.dir: 4 needs the hero on the -X
                            // side (eraseX > 0), 3 on the -Z side, 1 on the +Z side and 2 on the
                            // +X side, each within 1 on the other axis. Example: dir 4, tip at X
                            // 2, Z 0, hero at X 0, Z 0.5 gives eraseX 2 and eraseZ -0.5, so the
                            // lever moves.
                            wmbYRot = hit.collider.gameObject.GetComponentInParent<LeverTurnDirection>().dir;
                            eraseX = leverTipHitted.position.x - hero.transform.position.x;
                            eraseZ = leverTipHitted.position.z - hero.transform.position.z;

                            if ((wmbYRot == 4 && eraseX > 0 && eraseZ < 1 && eraseZ > -1) || (wmbYRot == 3 && eraseZ > 0 && eraseX < 1 && eraseX > -1) || (wmbYRot == 1 && eraseZ < 0 && eraseX < 1 && eraseX > -1) || (wmbYRot == 2 && eraseX < 0 && eraseZ < 1 && eraseZ > -1))
                            {
                                // LeverMovement performs the pull and Spinner turns the hero
                                // toward whereWeGoing. PreviousArrowMarkPosition is updated only
                                // when the pull happens, so a refused attempt can be retried at
                                // once.
                                leverTipHitted.gameObject.AddComponent<LeverMovement>();
                                hero.GetComponent<Spinner>().spinToSpin(whereWeGoing, true);
                                PreviousArrowMarkPosition = new Vector3(leverTipHitted.position.x, layerYPos + 1, leverTipHitted.position.z) + leverTipHitted.forward;
                            }
                        }
                        // The flags are cleared and the search ends whether or not the lever
                        // moved.
                        upPressedMovement = false;
                        downPressedMovement = false;
                        rightPressedMovement = false;
                        leftPressedMovement = false;
                        NextClickablePositionFound = true;

                    }
                }
                else if (hit.collider.name == "HatchBottom" && GameManager.Instance.HatchOpened == true)
                {
                    //south point                
                    if (CheckIfCanMoveToDestination(hatchBottom.position.x, hatchBottom.position.z, heroTransform.position.x, heroTransform.position.z))
                    {

                        // Hatch: aims at the cached hatchBottom at height layerYPos + 1, and this
                        // branch only matches once GameManager reports the hatch open.
                        if (PreviousArrowMarkPosition != new Vector3(hatchBottom.position.x, layerYPos + 1, hatchBottom.position.z))
                        {
                            ArrowMarkManager.Instance.TransformPosition(new Vector3(hatchBottom.position.x, layerYPos + 1, hatchBottom.position.z), "HatchBottom", hero.transform.parent.name);
                            PreviousArrowMarkPosition = new Vector3(hatchBottom.position.x, layerYPos + 1, hatchBottom.position.z);
                        }
                        else
                        {
                            upPressedMovement = false;
                            downPressedMovement = false;
                            rightPressedMovement = false;
                            leftPressedMovement = false;
                        }
                        NextClickablePositionFound = true;

                    }
                }
                else if (hit.collider.name == "WallMoverButton" && hit.transform.gameObject.GetComponent<PlayMoveWallAnimation>().Enabled == true)
                {
                    //south point
                    Transform wmb = hit.transform;


                    if (CheckIfCanMoveToDestination(wmb.position.x, wmb.position.z, heroTransform.position.x, heroTransform.position.z))
                    {

                        if (PreviousArrowMarkPosition != new Vector3(wmb.position.x, layerYPos + 1, wmb.position.z))
                        {
                            // Same facing rules as the lever, keyed by the button's rounded yaw:
                            // 90 needs the hero on the -X side, 0 on the -Z side, 180 on the +Z
                            // side and 270 on the +X side, each within 1 on the other axis.
                            wmbYRot = Mathf.RoundToInt(wmb.rotation.eulerAngles.y) % 360;
                            eraseX = wmb.position.x - hero.transform.position.x;
                            eraseZ = wmb.position.z - hero.transform.position.z;

                            if ((wmbYRot == 90 && eraseX > 0 && eraseZ < 1 && eraseZ > -1) || (wmbYRot == 0 && eraseZ > 0 && eraseX < 1 && eraseX > -1) || (wmbYRot == 180 && eraseZ < 0 && eraseX < 1 && eraseX > -1) || (wmbYRot == 270 && eraseX < 0 && eraseZ < 1 && eraseZ > -1))
                            {
                                hero.GetComponent<Spinner>().spinToSpin(whereWeGoing, true);
                                PreviousArrowMarkPosition = new Vector3(wmb.position.x, layerYPos + 1, wmb.position.z);
                                // HeroPushButton is added only if the hero has none, so a repeat
                                // selection during a push does not stack a second one.
                                if (hero.GetComponent<HeroPushButton>() == null)
                                {
                                    hero.AddComponent<HeroPushButton>();
                                    hero.GetComponent<HeroPushButton>().StartIt(wmb);
                                }
                            }
                        }
                        upPressedMovement = false;
                        downPressedMovement = false;
                        rightPressedMovement = false;
                        leftPressedMovement = false;
                        NextClickablePositionFound = true;

                    }
                }
                else if (hit.collider.name == "WallDestroyerSwitch")
                {
                    //south point
                    Transform wmb = hit.transform;


                    if (CheckIfCanMoveToDestination(wmb.position.x, wmb.position.z, heroTransform.position.x, heroTransform.position.z))
                    {

                        if (PreviousArrowMarkPosition != new Vector3(wmb.position.x, layerYPos + 1, wmb.position.z))
                        {
                            wmbYRot = Mathf.RoundToInt(wmb.rotation.eulerAngles.y) % 360;
                            eraseX = wmb.position.x - hero.transform.position.x;
                            eraseZ = wmb.position.z - hero.transform.position.z;

                            if ((wmbYRot == 90 && eraseX > 0 && eraseZ < 1 && eraseZ > -1) || (wmbYRot == 0 && eraseZ > 0 && eraseX < 1 && eraseX > -1) || (wmbYRot == 180 && eraseZ < 0 && eraseX < 1 && eraseX > -1) || (wmbYRot == 270 && eraseX < 0 && eraseZ < 1 && eraseZ > -1))
                            {
                                hero.GetComponent<Spinner>().spinToSpin(whereWeGoing, true);
                                PreviousArrowMarkPosition = new Vector3(wmb.position.x, layerYPos + 1, wmb.position.z);
                                // Works like the wall button but with HeroJumpSwitch; this branch
                                // has no Enabled condition on the switch.
                                if (hero.GetComponent<HeroJumpSwitch>() == null)
                                {
                                    hero.AddComponent<HeroJumpSwitch>();
                                    hero.GetComponent<HeroJumpSwitch>().StartIt(wmb);
                                }
                            }
                        }
                        upPressedMovement = false;
                        downPressedMovement = false;
                        rightPressedMovement = false;
                        leftPressedMovement = false;
                        NextClickablePositionFound = true;

                    }
                }
                else if (hit.collider.name == "TeleportIn")
                {
                    //south point
                    Transform teleOBJ = hit.transform;


                    if (CheckIfCanMoveToDestination(teleOBJ.position.x, teleOBJ.position.z, heroTransform.position.x, heroTransform.position.z))
                    {
                        // Unlike floor tiles, the previous target is stored before the mark is
                        // placed. The TeleportRot mode is used when the pad also carries
                        // ChangeCameraRotation, and the pad's transform goes along as the fourth
                        // argument.
                        if (PreviousArrowMarkPosition != new Vector3(teleOBJ.position.x, layerYPos + 1, teleOBJ.position.z))
                        {
                            PreviousArrowMarkPosition = new Vector3(teleOBJ.position.x, layerYPos + 1, teleOBJ.position.z);
                            if (hit.transform.gameObject.GetComponent<ChangeCameraRotation>() != null)
                            {
                                ArrowMarkManager.Instance.TransformPosition(new Vector3(teleOBJ.position.x, layerYPos + 1, teleOBJ.position.z), "TeleportRot", hero.transform.parent.name, hit.transform); //this 'floor' is actually different from floor names on arrowmarkmanager, thnik about it
                            }
                            else
                            {
                                ArrowMarkManager.Instance.TransformPosition(new Vector3(teleOBJ.position.x, layerYPos + 1, teleOBJ.position.z), "Teleport", hero.transform.parent.name, hit.transform); //this 'floor' is actually different from floor names on arrowmarkmanager, thnik about it
                            }

                        }
                        else
                        {
                            upPressedMovement = false;
                            downPressedMovement = false;
                            rightPressedMovement = false;
                            leftPressedMovement = false;
                        }

                        // The flags are cleared on both paths, whether or not a mark was placed.
                        upPressedMovement = false;
                        downPressedMovement = false;
                        rightPressedMovement = false;
                        leftPressedMovement = false;
                        NextClickablePositionFound = true;

                    }
                }
                else if (hit.collider.name == "TeleportInGreg" && GameManager.Instance.WearingHat06)
                {
                    //south point
                    Transform teleOBJ = hit.transform;


                    // Same handling as TeleportIn, but this branch matches only while WearingHat06
                    // is set; otherwise the collider falls through to the later checks and,
                    // matching none of them, the search steps on.
                    if (CheckIfCanMoveToDestination(teleOBJ.position.x, teleOBJ.position.z, heroTransform.position.x, heroTransform.position.z))
                    {
                        if (PreviousArrowMarkPosition != new Vector3(teleOBJ.position.x, layerYPos + 1, teleOBJ.position.z))
                        {
                            PreviousArrowMarkPosition = new Vector3(teleOBJ.position.x, layerYPos + 1, teleOBJ.position.z);
                            if (hit.transform.gameObject.GetComponent<ChangeCameraRotation>() != null)
                            {
                                ArrowMarkManager.Instance.TransformPosition(new Vector3(teleOBJ.position.x, layerYPos + 1, teleOBJ.position.z), "TeleportRot", hero.transform.parent.name, hit.transform); //this 'floor' is actually different from floor names on arrowmarkmanager, thnik about it
                            }
                            else
                            {
                                ArrowMarkManager.Instance.TransformPosition(new Vector3(teleOBJ.position.x, layerYPos + 1, teleOBJ.position.z), "Teleport", hero.transform.parent.name, hit.transform); //this 'floor' is actually different from floor names on arrowmarkmanager, thnik about it
                            }

                        }
                        else
                        {
                            upPressedMovement = false;
                            downPressedMovement = false;
                            rightPressedMovement = false;
                            leftPressedMovement = false;
                        }

                        upPressedMovement = false;
                        downPressedMovement = false;
                        rightPressedMovement = false;
                        leftPressedMovement = false;
                        NextClickablePositionFound = true;

                    }
                }
                else if (hit.collider.name == "MultiportSwitch")
                {
                    // The switch is turned as soon as the ray reaches it, with no row/column test
                    // and no same-target test.
                    upPressedMovement = false;
                    downPressedMovement = false;
                    rightPressedMovement = false;
                    leftPressedMovement = false;
                    NextClickablePositionFound = true;
                    hit.transform.GetComponent<MultiportSwitchTest>().TurnMultiSwitch();
                }
                else if (hit.transform.gameObject.GetComponent<LookAtMe>() != null)
                {
                    // Any collider whose object carries LookAtMe hands the camera to LookAtThings,
                    // passing that component's viewing position, viewing rotation and hero
                    // rotation. This listener is disabled, but the current search still finishes
                    // because found is already true.
                    upPressedMovement = false;
                    downPressedMovement = false;
                    rightPressedMovement = false;
                    leftPressedMovement = false;
                    NextClickablePositionFound = true;

                    GetComponent<CameraInputListener>().enabled = false;
                    if (gameObject.GetComponent<LookAtThings>() == null)
                    {
                        gameObject.AddComponent<LookAtThings>();
                        gameObject.GetComponent<LookAtThings>().StartLooking(hit.collider.gameObject.GetComponent<LookAtMe>().viewingPosition, hit.collider.gameObject.GetComponent<LookAtMe>().viewingRotation, hit.collider.gameObject.GetComponent<LookAtMe>().heroRotation);
                    }
                }
                else if (hit.collider.name == "PaintingWall")
                {
                    //south point
                    Transform teleOBJ = hit.transform;


                    // Paintings use the oriented check: a wall turned 90 or 270 degrees must be
                    // within 0.75 on Z, and one at 0 or 180 within 0.75 on X.
                    if (CheckIfCanMoveToDestination(teleOBJ.position.x, teleOBJ.position.z, heroTransform.position.x, heroTransform.position.z, teleOBJ.rotation.eulerAngles.y))
                    {
                        upPressedMovement = false;
                        downPressedMovement = false;
                        rightPressedMovement = false;
                        leftPressedMovement = false;
                        NextClickablePositionFound = true;

                        // Starts only when CameraPaintingController is not already running. Each
                        // listed PaintingWallName reveals its art piece the first time, while its
                        // ArtNN flag is false: discovery animation, UI popup, sound, black cover
                        // hidden, sprite shown, flag set. A name with no case here still opens the
                        // painting view.
                        if (GetComponent<CameraPaintingController>().enabled == false)
                        {
                            GetComponent<CameraPaintingController>().enabled = true;
                            GetComponent<CameraPaintingController>().StartIt(hit.transform.gameObject);
                            if (teleOBJ.gameObject.GetComponent<PaintingWallName>().Name == "Rookie" && GameManager.Instance.Art01Collected == false)
                            {

                            GameObject.Find("Art_Painting_Rookie").GetComponentInChildren<Animator>().SetBool("DiscoverPainting_Modern", true);
                                GameObject.Find("UI_Canvas").transform.FindChild("ArtDiscovery").GetComponent<Animator>().SetTrigger("ArtDiscovered");
                                SoundManager2D.Instance.PlayTreeOfLife();
                                GameObject.Find("Rookie_Black").GetComponent<MeshRenderer>().enabled = false;
                                GameObject.Find("Painting_RookieSprite").GetComponent<SpriteRenderer>().enabled = true;
                                GameManager.Instance.Art01Collected = true;
                                GameObject.Find("Art_Painting_Rookie").gameObject.transform.FindChild("Paper").GetComponent<Animator>().SetBool("ShowItem", false);

                            }
                            else if (teleOBJ.gameObject.GetComponent<PaintingWallName>().Name == "BOSS" && GameManager.Instance.Art02Collected == false)
                            {

                                GameObject.Find("Art_Painting_Warden").GetComponentInChildren<Animator>().SetBool("DiscoverPainting_Modern", true);
                                GameObject.Find("UI_Canvas").transform.FindChild("ArtDiscovery").GetComponent<Animator>().SetTrigger("ArtDiscovered");
                                SoundManager2D.Instance.PlayTreeOfLife();
                                GameObject.Find("Warden_Black").GetComponent<MeshRenderer>().enabled = false;
                                GameObject.Find("Painting_WardenSprite").GetComponent<SpriteRenderer>().enabled = true;
                                GameManager.Instance.Art02Collected = true;
                                GameObject.Find("Art_Painting_Warden").gameObject.transform.FindChild("Paper").GetComponent<Animator>().SetBool("ShowItem", false);

                            }
                            else if (teleOBJ.gameObject.GetComponent<PaintingWallName>().Name == "Superior" && GameManager.Instance.Art03Collected == false)
                            {

                                GameObject.Find("Art_Painting_Superior2").GetComponentInChildren<Animator>().SetBool("DiscoverPainting_Modern", true);
                                GameObject.Find("UI_Canvas").transform.FindChild("ArtDiscovery").GetComponent<Animator>().SetTrigger("ArtDiscovered");
                                SoundManager2D.Instance.PlayTreeOfLife();
                                GameObject.Find("Senior_Black").GetComponent<MeshRenderer>().enabled = false;
                                GameObject.Find("Painting_Senior_Sprite").GetComponent<SpriteRenderer>().enabled = true;
                                GameManager.Instance.Art03Collected = true;
                                GameObject.Find("Art_Painting_Superior2").gameObject.transform.FindChild("Paper").GetComponent<Animator>().SetBool("ShowItem", false);

                            }
                            else if (teleOBJ.gameObject.GetComponent<PaintingWallName>().Name == "Badass" && GameManager.Instance.Art04Collected == false)
                            {

                                GameObject.Find("Art_Painting_Badass2").GetComponentInChildren<Animator>().SetBool("DiscoverPainting_Modern", true);
                                GameObject.Find("UI_Canvas").transform.FindChild("ArtDiscovery").GetComponent<Animator>().SetTrigger("ArtDiscovered");
                                SoundManager2D.Instance.PlayTreeOfLife();
                                GameObject.Find("Badass_Black").GetComponent<MeshRenderer>().enabled = false;
                                GameObject.Find("Painting_Badass_Sprite").GetComponent<SpriteRenderer>().enabled = true;
                                GameManager.Instance.Art04Collected = true;
                                GameObject.Find("Art_Painting_Badass2").gameObject.transform.FindChild("Paper").GetComponent<Animator>().SetBool("ShowItem", false);
                            }
                            else if (teleOBJ.gameObject.GetComponent<PaintingWallName>().Name == "Heights" && GameManager.Instance.Art06Collected == false)
                            {

                                GameObject.Find("Art_Poster_Acrophobia").GetComponentInChildren<Animator>().SetBool("DiscoverPainting_Old", true);
                                GameObject.Find("UI_Canvas").transform.FindChild("ArtDiscovery").GetComponent<Animator>().SetTrigger("ArtDiscovered");
                                SoundManager2D.Instance.PlayTreeOfLife();
                                GameObject.Find("Acrophobia_Black").GetComponent<MeshRenderer>().enabled = false;
                                GameObject.Find("acrophobia_sprite").GetComponent<SpriteRenderer>().enabled = true;
                                GameManager.Instance.Art06Collected = true;
                                GameObject.Find("Art_Poster_Acrophobia").gameObject.transform.FindChild("Paper").GetComponent<Animator>().SetBool("ShowItem", false);

                            }
                            else if (teleOBJ.gameObject.GetComponent<PaintingWallName>().Name == "Hippi")
                            {

                                // Hippi differs: the discovery is gated inside this case, and
                                // StartAnimatePainting runs on every visit.
                                if (GameManager.Instance.Art07Collected == false)
                                {
                                    GameObject.Find("Art_Painting_Warden_Young").GetComponentInChildren<Animator>().SetBool("DiscoverPainting_Old", true);
                                    GameObject.Find("UI_Canvas").transform.FindChild("ArtDiscovery").GetComponent<Animator>().SetTrigger("ArtDiscovered");
                                    SoundManager2D.Instance.PlayTreeOfLife();
                                    GameObject.Find("Painting").GetComponent<MeshRenderer>().enabled = true;
                                    GameObject.Find("Hippi_Black").GetComponent<MeshRenderer>().enabled = false;
                                    GameObject.Find("Painting_WardenYoung_Image").GetComponent<UnityEngine.UI.Image>().enabled = true;
                                    GameManager.Instance.Art07Collected = true;
                                    GameObject.Find("Art_Painting_Warden_Young").gameObject.transform.FindChild("Paper").GetComponent<Animator>().SetBool("ShowItem", false);
                                }

                                GetComponent<CameraPaintingController>().StartAnimatePainting();

                            }
                            else if (teleOBJ.gameObject.GetComponent<PaintingWallName>().Name == "Drill" && GameManager.Instance.Art08Collected == false)
                            {

                                GameObject.Find("Art_Poster_TheCareDrill").GetComponentInChildren<Animator>().SetBool("DiscoverPainting_Old", true);
                                GameObject.Find("UI_Canvas").transform.FindChild("ArtDiscovery").GetComponent<Animator>().SetTrigger("ArtDiscovered");
                                SoundManager2D.Instance.PlayTreeOfLife();                               
                                GameObject.Find("CareDrill_Black").GetComponent<MeshRenderer>().enabled = false;
                                GameObject.Find("Poster_TheCareDrill_sprite").GetComponent<SpriteRenderer>().enabled = true;
                                GameManager.Instance.Art08Collected = true;
                                GameObject.Find("Art_Poster_TheCareDrill").gameObject.transform.FindChild("Paper").GetComponent<Animator>().SetBool("ShowItem", false);
                            }
                            else if (teleOBJ.gameObject.GetComponent<PaintingWallName>().Name == "Graveyard" && GameManager.Instance.Art09Collected == false)
                            {

                                GameObject.Find("Art_Poster_Graveyard").GetComponentInChildren<Animator>().SetBool("DiscoverPainting_Old", true);
                                GameObject.Find("UI_Canvas").transform.FindChild("ArtDiscovery").GetComponent<Animator>().SetTrigger("ArtDiscovered");
                                SoundManager2D.Instance.PlayTreeOfLife();
                                GameObject.Find("Graveyard_Black").GetComponent<MeshRenderer>().enabled = false;
                                GameObject.Find("Poster_Graveyard_sprite").GetComponent<SpriteRenderer>().enabled = true;
                                GameManager.Instance.Art09Collected = true;
                                GameObject.Find("Art_Poster_Graveyard").gameObject.transform.FindChild("Paper").GetComponent<Animator>().SetBool("ShowItem", false);
                            }
                            else if (teleOBJ.gameObject.GetComponent<PaintingWallName>().Name == "Dog" && GameManager.Instance.Art10Collected == false)
                            {

                                GameObject.Find("Art_Poster_BewareDog").GetComponentInChildren<Animator>().SetBool("DiscoverPainting_Old", true);
                                GameObject.Find("UI_Canvas").transform.FindChild("ArtDiscovery").GetComponent<Animator>().SetTrigger("ArtDiscovered");
                                SoundManager2D.Instance.PlayTreeOfLife();
                                GameObject.Find("Dog_Black").GetComponent<MeshRenderer>().enabled = false;
                                GameObject.Find("Poster_BewareDog_sprite").GetComponent<SpriteRenderer>().enabled = true;
                                GameManager.Instance.Art10Collected = true;
                                GameObject.Find("Art_Poster_BewareDog").gameObject.transform.FindChild("Paper").GetComponent<Animator>().SetBool("ShowItem", false);
                            }
                            else if (teleOBJ.gameObject.GetComponent<PaintingWallName>().Name == "PONU" && GameManager.Instance.Art11Collected == false)
                            {

                                GameObject.Find("Art_Poster_PONU").GetComponentInChildren<Animator>().SetBool("DiscoverPainting_Laboratory", true);
                                GameObject.Find("UI_Canvas").transform.FindChild("ArtDiscovery").GetComponent<Animator>().SetTrigger("ArtDiscovered");
                                SoundManager2D.Instance.PlayTreeOfLife();
                                GameObject.Find("PONU_Black").GetComponent<MeshRenderer>().enabled = false;
                                GameObject.Find("Poster_PONU_sprite").GetComponent<SpriteRenderer>().enabled = true;
                                GameManager.Instance.Art11Collected = true;
                                GameObject.Find("Art_Poster_PONU").gameObject.transform.FindChild("Paper").GetComponent<Animator>().SetBool("ShowItem", false);
                            }
                            else if (teleOBJ.gameObject.GetComponent<PaintingWallName>().Name == "PONU2" && GameManager.Instance.Art12Collected == false)
                            {

                                GameObject.Find("Art_Poster_PONU_Warhol").GetComponentInChildren<Animator>().SetBool("DiscoverPainting_Laboratory", true);
                                GameObject.Find("UI_Canvas").transform.FindChild("ArtDiscovery").GetComponent<Animator>().SetTrigger("ArtDiscovered");
                                SoundManager2D.Instance.PlayTreeOfLife();
                                GameObject.Find("Warhol_Black").GetComponent<MeshRenderer>().enabled = false;
                                GameObject.Find("Poster_PONU_Warhol_sprite").GetComponent<SpriteRenderer>().enabled = true;
                                GameManager.Instance.Art12Collected = true;
                                GameObject.Find("Art_Poster_PONU_Warhol").gameObject.transform.FindChild("Paper").GetComponent<Animator>().SetBool("ShowItem", false);
                            }
                            else if (teleOBJ.gameObject.GetComponent<PaintingWallName>().Name == "RookieFigure" && GameManager.Instance.Art13Collected == false)
                            {

                                GameObject.Find("Art_Poster_Figure_Rookie").GetComponentInChildren<Animator>().SetBool("DiscoverPainting_Laboratory", true);
                                GameObject.Find("UI_Canvas").transform.FindChild("ArtDiscovery").GetComponent<Animator>().SetTrigger("ArtDiscovered");
                                SoundManager2D.Instance.PlayTreeOfLife();
                                GameObject.Find("FigureRookie_Black").GetComponent<MeshRenderer>().enabled = false;
                                GameObject.Find("Poster_Figures_Rookie").GetComponent<SpriteRenderer>().enabled = true;
                                GameManager.Instance.Art13Collected = true;
                                GameObject.Find("Art_Poster_Figure_Rookie").gameObject.transform.FindChild("Paper").GetComponent<Animator>().SetBool("ShowItem", false);
                            }
                            else if (teleOBJ.gameObject.GetComponent<PaintingWallName>().Name == "SupaFigure" && GameManager.Instance.Art14Collected == false)
                            {

                                GameObject.Find("Art_Poster_Figure_Senior").GetComponentInChildren<Animator>().SetBool("DiscoverPainting_Laboratory", true);
                                GameObject.Find("UI_Canvas").transform.FindChild("ArtDiscovery").GetComponent<Animator>().SetTrigger("ArtDiscovered");
                                SoundManager2D.Instance.PlayTreeOfLife();
                                GameObject.Find("FigureSenior_Black").GetComponent<MeshRenderer>().enabled = false;
                                GameObject.Find("Poster_Figures_Senior").GetComponent<SpriteRenderer>().enabled = true;
                                GameManager.Instance.Art14Collected = true;
                                GameObject.Find("Art_Poster_Figure_Senior").gameObject.transform.FindChild("Paper").GetComponent<Animator>().SetBool("ShowItem", false);
                            }
                            else if (teleOBJ.gameObject.GetComponent<PaintingWallName>().Name == "BadassFigure" && GameManager.Instance.Art15Collected == false)
                            {

                            GameObject.Find("Art_Poster_Figure_Badass").GetComponentInChildren<Animator>().SetBool("DiscoverPainting_Laboratory", true);
                                GameObject.Find("UI_Canvas").transform.FindChild("ArtDiscovery").GetComponent<Animator>().SetTrigger("ArtDiscovered");
                                SoundManager2D.Instance.PlayTreeOfLife();
                                GameObject.Find("FigureBadass_Black").GetComponent<MeshRenderer>().enabled = false;
                                GameObject.Find("Poster_Figures_Badass").GetComponent<SpriteRenderer>().enabled = true;
                                GameManager.Instance.Art15Collected = true;
                                GameObject.Find("Art_Poster_Figure_Badass").gameObject.transform.FindChild("Paper").GetComponent<Animator>().SetBool("ShowItem", false);
                            }
                            else if (teleOBJ.gameObject.GetComponent<PaintingWallName>().Name == "Jesus" && GameManager.Instance.Art17Collected == false)
                            {

                            GameObject.Find("Art_Painting_WardenPope").GetComponentInChildren<Animator>().SetBool("DiscoverPainting_Laboratory", true);
                                GameObject.Find("UI_Canvas").transform.FindChild("ArtDiscovery").GetComponent<Animator>().SetTrigger("ArtDiscovered");
                                SoundManager2D.Instance.PlayTreeOfLife();
                                GameObject.Find("Visions_Black").GetComponent<MeshRenderer>().enabled = false;
                                GameObject.Find("Painting_PopeWarden_sprite").GetComponent<SpriteRenderer>().enabled = true;
                                GameManager.Instance.Art17Collected = true;
                                GameObject.Find("Art_Painting_WardenPope").gameObject.transform.FindChild("Paper").GetComponent<Animator>().SetBool("ShowItem", false);
                            }



                            // Disabled after the painting view has started, so input stays with
                            // CameraPaintingController.
                            GetComponent<CameraInputListener>().enabled = false;
                        }
                    }
                }

                else if (hit.collider.name == "OldSectionDungeonGuardian")
                {
                    //includes rotation point for barkOrNot, its dangerous out there, do not walk around without direction knowledge, i have warned you!
                    Transform teleOBJ = hit.transform;


                    if (CheckIfCanMoveToDestination(teleOBJ.position.x, teleOBJ.position.z, heroTransform.position.x, heroTransform.position.z, teleOBJ.rotation.eulerAngles.y))
                    {
                        upPressedMovement = false;
                        downPressedMovement = false;
                        rightPressedMovement = false;
                        leftPressedMovement = false;
                        NextClickablePositionFound = true;
                        // The guardian is looked up by name for barkOrNot, after passing the
                        // oriented check, and input is handed off by disabling this listener.
                        GameObject.Find("OldSectionDungeonGuardian").GetComponent<DogWhisperer>().barkOrNot();
                        gameObject.GetComponent<CameraInputListener>().enabled = false;
                    }
                }
                else if (hit.collider.name == "DoorCollider")
                {
                    // Door tiles call LoadNextLevel directly, so the collider must carry
                    // NextLevel, plus BridgeMovementDirection for bridge levels. There is no
                    // start-tile skip in this branch.
                    hitXCorrected = hit.transform.gameObject.transform.position.x;
                    hitZCorrected = hit.transform.gameObject.transform.position.z;

                    //can player moves over 1 floor in one click?
                    if (CheckIfCanMoveToDestination(hitXCorrected, hitZCorrected, heroTransform.position.x, heroTransform.position.z))
                    {
                        if (PreviousArrowMarkPosition != new Vector3(hitXCorrected, hit.transform.gameObject.transform.position.y, hitZCorrected))
                        {
                            LoadNextLevel();
                            PreviousArrowMarkPosition = new Vector3(hitXCorrected, hit.transform.gameObject.transform.position.y, hitZCorrected);
                        }
                        else
                        {
                            upPressedMovement = false;
                            downPressedMovement = false;
                            rightPressedMovement = false;
                            leftPressedMovement = false;
                        }
                        NextClickablePositionFound = true;
                    }
                }
                else if (hit.collider.name == "ModernSectionElectricBox")
                {
                    Transform teleOBJ = hit.transform;


                    if (CheckIfCanMoveToDestination(teleOBJ.position.x, teleOBJ.position.z, heroTransform.position.x, heroTransform.position.z))
                    {
                        // Adds CameraElectricBox to the main camera. This branch leaves the
                        // movement flags alone and keeps this listener enabled.
                        Camera.main.gameObject.AddComponent<CameraElectricBox>();

                        NextClickablePositionFound = true;

                    }
                }
                else if (hit.collider.name == "TrapTrigger")
                {
                    // Trap triggers act as soon as the ray reaches them, with no distance or
                    // same-target test, and pass run 1 or 2 to StartTrap.
                    NextClickablePositionFound = true;
                    upPressedMovement = false;
                    downPressedMovement = false;
                    rightPressedMovement = false;
                    leftPressedMovement = false;
                    StartTrap(1);
                    GetComponent<CameraInputListener>().enabled = false;
                }
                else if (hit.collider.name == "TrapTrigger2")
                {
                    NextClickablePositionFound = true;
                    upPressedMovement = false;
                    downPressedMovement = false;
                    rightPressedMovement = false;
                    leftPressedMovement = false;
                    StartTrap(2);
                    GetComponent<CameraInputListener>().enabled = false;
                }
                else if (hit.collider.name == "KeyMachine" && GameManager.Instance.Item_KeyPickedUp == true && GameManager.Instance.KeyDoorOpened == false)
                {
                    // Matches only with the key picked up and the key door still shut; otherwise
                    // the collider falls through to the later checks.
                    Transform teleOBJ = hit.transform;


                    if (CheckIfCanMoveToDestination(teleOBJ.position.x, teleOBJ.position.z, heroTransform.position.x, heroTransform.position.z))
                    {
                        Camera.main.gameObject.AddComponent<CameraKeyMachine>();

                        NextClickablePositionFound = true;
                        GetComponent<CameraInputListener>().enabled = false;
                    }
                }
                //hero goes to lift
                else if (hit.collider.name == "LiftColliderUp" || hit.collider.name == "LiftColliderDown")
                {
                    // The same half-unit shift by rotation as the 3x2 floor branch. GoToLift
                    // starts the ride once the shifted point passes the start-tile skip and the
                    // row/column test.
                    colliderYAngle = Mathf.RoundToInt(hit.transform.gameObject.transform.rotation.eulerAngles.y) % 360;
                    if (colliderYAngle == 0)
                    {
                        hitXCorrected = hit.transform.gameObject.transform.position.x + .5f;
                        hitZCorrected = hit.transform.gameObject.transform.position.z;

                    }
                    else if (colliderYAngle == 180)
                    {
                        hitXCorrected = hit.transform.gameObject.transform.position.x - .5f;
                        hitZCorrected = hit.transform.gameObject.transform.position.z;
                    }
                    else if (colliderYAngle == 270)
                    {

                        hitXCorrected = hit.transform.gameObject.transform.position.x;
                        hitZCorrected = hit.transform.gameObject.transform.position.z + .5f;
                    }
                    else if (colliderYAngle == 90)
                    {
                        hitXCorrected = hit.transform.gameObject.transform.position.x;
                        hitZCorrected = hit.transform.gameObject.transform.position.z - .5f;
                    }


                    //jump stop class requires correcting
                    if (hitXCorrected - arrowMovementPosition.x > -0.25f && hitXCorrected - arrowMovementPosition.x < 0.25f &&
                        hitZCorrected - arrowMovementPosition.z > -0.25f && hitZCorrected - arrowMovementPosition.z < 0.25f)
                    {
                        //do nothing, so not yet enough found, so function loops again
                    }
                    //can player moves over 1 floor in one click?
                    else if (CheckIfCanMoveToDestination(hitXCorrected, hitZCorrected, heroTransform.position.x, heroTransform.position.z))
                    {
                        upPressedMovement = false;
                        downPressedMovement = false;
                        rightPressedMovement = false;
                        leftPressedMovement = false;
                        NextClickablePositionFound = true;
                        GoToLift();
                    }
                }



                else if (hit.collider.name == "LineCollider")
                {
                    // Line colliders get a Line-mode mark at their own position, with the usual
                    // start-tile skip and same-target rules.
                    hitXCorrected = hit.transform.gameObject.transform.position.x;
                    hitZCorrected = hit.transform.gameObject.transform.position.z;

                    //jump stop class requires correcting
                    if (hitXCorrected - arrowMovementPosition.x > -0.25f && hitXCorrected - arrowMovementPosition.x < 0.25f &&
                        hitZCorrected - arrowMovementPosition.z > -0.25f && hitZCorrected - arrowMovementPosition.z < 0.25f)
                    {
                        //do nothing, so not yet enough found, so function loops again
                    }
                    //can player moves over 1 floor in one click?
                    else if (CheckIfCanMoveToDestination(hitXCorrected, hitZCorrected, heroTransform.position.x, heroTransform.position.z))
                    {
                        if (PreviousArrowMarkPosition != new Vector3(hitXCorrected, hit.transform.gameObject.transform.position.y, hitZCorrected))
                        {


                            ArrowMarkManager.Instance.TransformPosition(new Vector3(hitXCorrected, hit.transform.gameObject.transform.position.y, hitZCorrected), "Line", hero.transform.parent.name);
                            PreviousArrowMarkPosition = new Vector3(hitXCorrected, hit.transform.gameObject.transform.position.y, hitZCorrected);
                        }
                        else
                        {
                            upPressedMovement = false;
                            downPressedMovement = false;
                            rightPressedMovement = false;
                            leftPressedMovement = false;
                        }
                        NextClickablePositionFound = true;
                    }
                }

                else if (hit.collider.name == "LaboratorySecurityTerminal" && TemporaryManager.Instance.KeycardPickedUp == true && TemporaryManager.Instance.KeycardDoorOpened == false)
                {
                    // The terminal reacts only while the hero's world Z is below -10. The KeyCard
                    // inventory flag is cleared as soon as the ray hits the terminal under that
                    // condition, before the skip and distance tests decide whether anything else
                    // happens.
                    if (hero.transform.position.z < -10f)
                    {
                        GameObject.Find("InventoryItem").GetComponent<Animator>().SetBool("KeyCard", false);
                        hitXCorrected = hit.transform.gameObject.transform.position.x;
                        hitZCorrected = hit.transform.gameObject.transform.position.z;

                        //jump stop class requires correcting
                        if (hitXCorrected - arrowMovementPosition.x > -0.25f && hitXCorrected - arrowMovementPosition.x < 0.25f &&
                            hitZCorrected - arrowMovementPosition.z > -0.25f && hitZCorrected - arrowMovementPosition.z < 0.25f)
                        {
                            //do nothing, so not yet enough found, so function loops again
                        }
                        //can player moves over 1 floor in one click?
                        else
                        {
                            Transform teleOBJ = hit.transform;


                            if (CheckIfCanMoveToDestination(teleOBJ.position.x, teleOBJ.position.z, heroTransform.position.x, heroTransform.position.z))
                            {
                                // Plays the keycard sound, adds CameraShowElectricGateOpen to the
                                // main camera and hands input over by disabling this listener.
                                SoundManager.Instance.PlayKeycardMachine(hit.transform.position);
                                Camera.main.gameObject.AddComponent<CameraShowElectricGateOpen>();

                                upPressedMovement = false;
                                downPressedMovement = false;
                                rightPressedMovement = false;
                                leftPressedMovement = false;
                                NextClickablePositionFound = true;
                                GetComponent<CameraInputListener>().enabled = false;
                            }
                        }
                    }
                }
                else if (hit.collider.name == "SpaceShip" && TemporaryManager.Instance.ControlUnitPickedUp == true)
                {
                    hitXCorrected = hit.transform.gameObject.transform.position.x;
                    hitZCorrected = hit.transform.gameObject.transform.position.z;
                    // As with the terminal, the ControlPanel inventory flag is cleared on every
                    // hit of the ship, before the skip and distance tests.
                    GameObject.Find("InventoryItem").GetComponent<Animator>().SetBool("ControlPanel", false);
                    //jump stop class requires correcting
                    if (hitXCorrected - arrowMovementPosition.x > -0.25f && hitXCorrected - arrowMovementPosition.x < 0.25f &&
                        hitZCorrected - arrowMovementPosition.z > -0.25f && hitZCorrected - arrowMovementPosition.z < 0.25f)
                    {
                        //do nothing, so not yet enough found, so function loops again
                    }
                    //can player moves over 1 floor in one click?
                    else if (CheckIfCanMoveToDestination(hitXCorrected, hitZCorrected, heroTransform.position.x, heroTransform.position.z))
                    {
                        //thats fail safe check (even after code changes)
                        if (PreviousArrowMarkPosition != new Vector3(hitXCorrected, hit.transform.gameObject.transform.position.y, hitZCorrected))
                        {

                            // SpaceShip-mode mark at the ship's own position, under the usual
                            // same-target rule.
                            ArrowMarkManager.Instance.TransformPosition(new Vector3(hitXCorrected, hit.transform.gameObject.transform.position.y, hitZCorrected), "SpaceShip", hero.transform.parent.name);
                            PreviousArrowMarkPosition = new Vector3(hitXCorrected, hit.transform.gameObject.transform.position.y, hitZCorrected);

                        }
                        else
                        {
                            upPressedMovement = false;
                            downPressedMovement = false;
                            rightPressedMovement = false;
                            leftPressedMovement = false;
                        }


                        NextClickablePositionFound = true;
                    }
                }

            }

            //which direction player wants to go
            if (parameter == 1)
            {
                // The step comes after each ray, so the next pass aims half a unit farther along.
                z += 0.5f; //raycast forward

            }
            else if (parameter == 2)
            {
                z -= 0.5f; //raycast back

            }
            else if (parameter == 3)
            {
                x += 0.5f; //raycast to right

            }
            else if (parameter == 4)
            {
                x -= 0.5f; //raycast to left

            }


            //do you wanna jump Kansas dude?
            if (safeCounter > 5)
            {
                // This is checked before the increment, so passes run with counter values 0 to 6,
                // seven in all. The seventh pass ends the loop even if its ray found nothing and
                // clears the movement flags.
                NextClickablePositionFound = true;
                upPressedMovement = false;
                downPressedMovement = false;
                rightPressedMovement = false;
                leftPressedMovement = false;

            }
            safeCounter++;

        }


    }


    public void FocusCameraToHeroInstantly()
    {
		// Snaps to the current target and tilt with no easing. Call FocusCameraToHero first if X,
		// Y and Z must reflect where the hero is now.
		transform.localPosition = new Vector3(X, Y, Z);
        transform.rotation = Quaternion.Euler(rotation, 0f, 0f);
    }


    /// VVVVVVVVVVVVVVV for coroutine functions VVVVVVVVVVVVVVVVVVVVVVVVVVVVVVVV ///



    IEnumerator WaitForDoorToOpen()
    {
        // The door sound plays after 1.5 s and the floor collider is enabled 1 s later; both waits
        // use scaled time, so pausing delays them.
        yield return new WaitForSeconds(1.5f);
        ExitSoundManager.Instance.PlayOpenDoor(GameObject.Find("LaboratoryDoor").transform.position);
        yield return new WaitForSeconds(1f);
        // Looked up by child names under Layer38; that path must exist and end in a BoxCollider on
        // one of the raycast layers for the tile to become selectable.
        GameObject.Find("Layer38").transform.FindChild("LaboratoryDoor").FindChild("FloorCollider2x2").GetComponent<BoxCollider>().enabled = true;
    }

    IEnumerator BackToStartMenu()
    {
        // Waits 2 s of scaled time, then loads the scene at build index 0.
        yield return new WaitForSeconds(2.0f);
        Application.LoadLevel(0);
    }



    /// VVVVVVVVVVVVVVV for custom functions VVVVVVVVVVVVVVVVVVVVVVVVVVVVVVVV ///

    //thats for stairs boooooiiiiiiiiiiiiii 4
    public void YesMoreInStairs()
    {
        // Reads the stair from hit, so it must run while hit still points at the stair collider,
        // as it does in the GoUp/GoDown branch.
        Stairs = hit.transform.gameObject;
        IsScifiStairs = Stairs.GetComponent<NewLocation>().IsScifiStairs;
        if (IsScifiStairs == true)
        {
            Stairs.GetComponent<NewLocation>().ScifiStairs.GetComponent<Animator>().SetBool("LaboratoryStairsOn", true);
            LevitationParticleManager.Instance.TransformPosition();
            MachineSoundManager.Instance.PlayScifistairway(Stairs.transform.position);
        }
        isOnStairWay = true;       
    }

    //cleans up after hero return from stair way
    public void NoMoreInStairs()
    {
        // Relies on Stairs and IsScifiStairs left by the matching YesMoreInStairs; it only clears
        // isOnStairWay when the stair was not the sci-fi kind.
        if (IsScifiStairs == true)
        {
            Stairs.gameObject.GetComponent<NewLocation>().ScifiStairs.GetComponent<Animator>().SetBool("LaboratoryStairsOn", false);
            LevitationParticleManager.Instance.DESTROYSELF();
            MachineSoundManager.Instance.StopScifiStairwaySound();
        }
        isOnStairWay = false;
    }

    //override of change camera values with intersting customValues variable (3 levels behind reason)
    private void ChangeCameraCustomValues()
    {
        // Copies all 33 area fields in one pass, so an area the new values leave at -20 and -20
        // becomes inactive even if it held a real range before.
        customX = customValues.customX;
        customZ = customValues.customZ;
        customXAreaStart = customValues.customXAreaStart;
        customXAreaEnd = customValues.customXAreaEnd; //ambiguous box pos
        customZAreaStart = customValues.customZAreaStart;
        customZAreaEnd = customValues.customZAreaEnd;
        customX2 = customValues.customX2;
        customZ2 = customValues.customZ2;
        customXAreaStart2 = customValues.customXAreaStart2;
        customXAreaEnd2 = customValues.customXAreaEnd2;
        customZAreaStart2 = customValues.customZAreaStart2;
        customZAreaEnd2 = customValues.customZAreaEnd2;
        customX3 = customValues.customX3;
        customZ3 = customValues.customZ3;
        customXAreaStart3 = customValues.customXAreaStart3;
        customXAreaEnd3 = customValues.customXAreaEnd3;
        customZAreaStart3 = customValues.customZAreaStart3;
        customZAreaEnd3 = customValues.customZAreaEnd3;
        customX4 = customValues.customX4;
        customZ4 = customValues.customZ4;
        customXAreaStart4 = customValues.customXAreaStart4;
        customXAreaEnd4 = customValues.customXAreaEnd4;
        customZAreaStart4 = customValues.customZAreaStart4;
        customZAreaEnd4 = customValues.customZAreaEnd4;
        customY3 = customValues.customY3;
        customY2 = customValues.customY2;
        customY4 = customValues.customY4;
        customX5 = customValues.customX5;
        customZ5 = customValues.customZ5;
        customXAreaStart5 = customValues.customXAreaStart5;
        customXAreaEnd5 = customValues.customXAreaEnd5;
        customZAreaStart5 = customValues.customZAreaStart5;
        customZAreaEnd5 = customValues.customZAreaEnd5;

    }

    //am i quiting zoom mode dude?
    IEnumerator QuitZoomMode()
    {
        // Runs in scaled time, so while paused the quitting state lasts until the game resumes.
        yield return new WaitForSeconds(0.5f);
        zoomModeIsQuiting = false;
    }

    //override maachine for sets new layer coordinates and stuff
    private void SetNewLayerCoordinates()
    {
        // Every setting comes from the NewLayerCoordinates on hit. Setting transform.parent keeps
        // world positions, so the camera's local position changes to match the new layer and
        // Update eases on from there.
        isHugeMap = hit.transform.gameObject.GetComponent<NewLayerCoordinates>().isBigLevel;
        CameraIsLocked = hit.transform.gameObject.GetComponent<NewLayerCoordinates>().CameraIsLocked;
        DifferentSmallCamera = hit.transform.gameObject.GetComponent<NewLayerCoordinates>().DifferentSmallCamera;
        Camera.main.transform.parent = GameObject.Find(hit.transform.gameObject.GetComponent<NewLayerCoordinates>().NewLayer).transform;
        hero.transform.parent = GameObject.Find(hit.transform.gameObject.GetComponent<NewLayerCoordinates>().NewLayer).transform;

        //wih 9 levels; when going straight up, on 9th level, camera start to focus on hero, instead going straight up the path, it corrects camera to main.
        //that's the part of this if part, oh my 9 dawg, give me a break please, that shake is hurting my eyes like heck.

        cameraLockedY = hit.transform.gameObject.GetComponent<NewLayerCoordinates>().CameraLockedY;
        // The cool effect is only ever switched on here, never off; an EraseCoolCameraMovement
        // tile is what turns it off.
        if (hit.transform.gameObject.GetComponent<NewLayerCoordinates>().PlayCoolCameraEffect == true)
        {
            coolCameraEffectSpeed = hit.transform.gameObject.GetComponent<NewLayerCoordinates>().CoolCameraEffectSpeed;
            coolCameraEffectIsOn = true;
        }

        // Recomputes the target for the new layer and mode at once, rather than waiting for the
        // next frame in which the hero has HeroMovement.
        FocusCameraToHero();
    }

    //for teleportation stuff
    public void SetNewLayerCoordinatesTrapEnder(string layerParam)
    {
        // Moves the camera and hero under the named layer and snaps the camera without recomputing
        // X, Y and Z, so the target keeps its previous values relative to the new parent.
        Camera.main.transform.parent = GameObject.Find(layerParam).transform;
        hero.transform.parent = GameObject.Find(layerParam).transform;
        FocusCameraToHeroInstantly();
    }

    //for jump to line stuff
    public void JumpToLine()
    {
        // Four-stage cycle driven by the line collider from hit. Each stage moves the camera and
        // hero to the next layer, moves the collider to its next stored position and advances
        // CurrentPos (1 to 2, 2 to 3, 3 to 4, 4 back to 1), so choosing that collider again plays
        // the next stage. Every stage locks the camera, turns the cool effect on and starts
        // HeroMovementLineJump toward a fixed local point.
        if (hit.transform.gameObject.GetComponent<NewLayerCoordinatesLine>().CurrentPos == 1) // (new Vector3(2, 0, 0));
        {
            MusicManager.Instance.PlayMusic("GraveyardWind");
            Camera.main.transform.parent = GameObject.Find("Layer2Secret").transform;
            hero.transform.parent = GameObject.Find("Layer2Secret").transform;
            hit.transform.localPosition = hit.transform.gameObject.GetComponent<NewLayerCoordinatesLine>().Pos2;
            hit.transform.gameObject.GetComponent<NewLayerCoordinatesLine>().CurrentPos = 2;
            CameraIsLocked = true;
			cameraLockedY = 16f;
            coolCameraEffectIsOn = true;
            coolCameraEffectSpeed = 3.0f;
            hero.AddComponent<HeroMovementLineJump>();
            hero.GetComponent<HeroMovementLineJump>().StartIt(new Vector3(2, 0, 4));
            rotation = 78.75f;
            // IsOnMetal is set in stage 1 and cleared again in stage 4.
            hero.GetComponent<HeroMeshRotator>().IsOnMetal = true;
        }
        else if (hit.transform.gameObject.GetComponent<NewLayerCoordinatesLine>().CurrentPos == 2) // (new Vector3(-4, 0 , 0) )
        {
            Camera.main.transform.parent = GameObject.Find("Layer2Secret5").transform;
            hero.transform.parent = GameObject.Find("Layer2Secret5").transform;
            hit.transform.localPosition = hit.transform.gameObject.GetComponent<NewLayerCoordinatesLine>().Pos3;
            hit.transform.gameObject.GetComponent<NewLayerCoordinatesLine>().CurrentPos = 3;
            CameraIsLocked = true;
			cameraLockedY = 16f;
            coolCameraEffectIsOn = true;
            coolCameraEffectSpeed = 1.0f;
            rotation = 78.75f;
            hero.AddComponent<HeroMovementLineJump>();
            hero.GetComponent<HeroMovementLineJump>().StartIt(new Vector3(-4, 0, 0));
        }
        else if (hit.transform.gameObject.GetComponent<NewLayerCoordinatesLine>().CurrentPos == 3) // (new Vector3(4, 0 , 4))
        {
            // Stage 3 also closes the dialog canvas before the jump.
            GameObject a = GameObject.Find("DialogCanvas");
            a.GetComponent<Animator>().SetBool("On", false);
            a.GetComponent<Animator>().SetBool("Off", true);

            Camera.main.transform.parent = GameObject.Find("Layer2Secret7").transform;
            hero.transform.parent = GameObject.Find("Layer2Secret7").transform;
            hit.transform.localPosition = hit.transform.gameObject.GetComponent<NewLayerCoordinatesLine>().Pos4;
            hit.transform.gameObject.GetComponent<NewLayerCoordinatesLine>().CurrentPos = 4;
            CameraIsLocked = true;
			cameraLockedY = 16f;
            coolCameraEffectIsOn = true;
            coolCameraEffectSpeed = 1.0f;
            rotation = 78.75f;
            hero.AddComponent<HeroMovementLineJump>();
            hero.GetComponent<HeroMovementLineJump>().StartIt(new Vector3(4, 0, 4));
        }
        else if (hit.transform.gameObject.GetComponent<NewLayerCoordinatesLine>().CurrentPos == 4) // (new Vector3(2, 0, 0))
        {
            MusicManager.Instance.PlayMusic("LaboratoryTheme");
            Camera.main.transform.parent = GameObject.Find("Layer2Secret8").transform;
            hero.transform.parent = GameObject.Find("Layer2Secret8").transform;
            hit.transform.localPosition = hit.transform.gameObject.GetComponent<NewLayerCoordinatesLine>().Pos1;
            hit.transform.gameObject.GetComponent<NewLayerCoordinatesLine>().CurrentPos = 1;
            CameraIsLocked = true;
			cameraLockedY = 19f;
            coolCameraEffectIsOn = true;
            coolCameraEffectSpeed = 1.0f;
            rotation = 78.75f;
            hero.AddComponent<HeroMovementLineJump>();
            hero.GetComponent<HeroMovementLineJump>().StartIt(new Vector3(2, 0, 0));


            hero.GetComponent<HeroMeshRotator>().IsOnMetal = false;
            // Stage 4 writes checkpoint fields straight into GameManager without calling
            // SaveAndLoad.SaveGame: hero rotation 270, position (2, 0, 0), layer Layer2Secret8,
            // camera locked, CameraLockedY 12.
            GameManager.Instance.HeroYRotation = 270f;
            GameManager.Instance.HeroPosition = new Vector3(2, 0, 0);
            GameManager.Instance.Layer = "Layer2Secret8";
            GameManager.Instance.CheckpointIsChecked = true;
            GameManager.Instance.CameraIsLocked = true;
            GameManager.Instance.CameraLockedY = 12f;
        }

        // Recomputes the target after the mode change; with CameraIsLocked now true the locked
        // branch applies, unless isHugeMap is still true.
        FocusCameraToHero();
    }

    //set new checkpoint on touch
    private void SetCheckpoint()
    {
        // Saves the progress, then updates the checkpoint fields. The save file holds none of
        // them: they live in GameManager for this run only.
        print("Checkpoint");
        SaveAndLoad.SaveGame();
        // The hit collider must carry a Checkpoint component, which supplies the hero's rotation,
        // position and layer. All the remaining values are this camera's state at the moment of
        // the call.
        GameManager.Instance.HeroYRotation = hit.transform.GetComponent<Checkpoint>().HeroYRotation;
        GameManager.Instance.HeroPosition = hit.transform.GetComponent<Checkpoint>().HeroPosition;
        GameManager.Instance.Layer = hit.transform.GetComponent<Checkpoint>().Layer;
        GameManager.Instance.CheckpointIsChecked = true;
        // The camera mode, every area field and cameraLockedY are snapshotted here, so callers
        // must update those first, as the tile branches do by running SetNewLayerCoordinates and
        // ChangeCameraCustomValues beforehand.
        GameManager.Instance.CameraIsLocked = CameraIsLocked;
        GameManager.Instance.IsHugeMap = isHugeMap;
        GameManager.Instance.DifferentSmallCamera = DifferentSmallCamera;
        GameManager.Instance.customX = customX;
        GameManager.Instance.customZ = customZ;
        GameManager.Instance.customXAreaStart = customXAreaStart;
        GameManager.Instance.customXAreaEnd = customXAreaEnd; //ambiguous box pos
        GameManager.Instance.customZAreaStart = customZAreaStart;
        GameManager.Instance.customZAreaEnd = customZAreaEnd;
        GameManager.Instance.customX2 = customX2;
        GameManager.Instance.customZ2 = customZ2;
        GameManager.Instance.customXAreaStart2 = customXAreaStart2;
        GameManager.Instance.customXAreaEnd2 = customXAreaEnd2;
        GameManager.Instance.customZAreaStart2 = customZAreaStart2;
        GameManager.Instance.customZAreaEnd2 = customZAreaEnd2;
        GameManager.Instance.customX3 = customX3;
        GameManager.Instance.customZ3 = customZ3;
        GameManager.Instance.customXAreaStart3 = customXAreaStart3;
        GameManager.Instance.customXAreaEnd3 = customXAreaEnd3;
        GameManager.Instance.customZAreaStart3 = customZAreaStart3;
        GameManager.Instance.customZAreaEnd3 = customZAreaEnd3;
        GameManager.Instance.customX4 = customX4;
        GameManager.Instance.customZ4 = customZ4;
        GameManager.Instance.customXAreaStart4 = customXAreaStart4;
        GameManager.Instance.customXAreaEnd4 = customXAreaEnd4;
        GameManager.Instance.customZAreaStart4 = customZAreaStart4;
        GameManager.Instance.customZAreaEnd4 = customZAreaEnd4;
        GameManager.Instance.customY3 = customY3;
        GameManager.Instance.customY2 = customY2;
        GameManager.Instance.customY4 = customY4;
        GameManager.Instance.customX5 = customX5;
        GameManager.Instance.customZ5 = customZ5;
        GameManager.Instance.customXAreaStart5 = customXAreaStart5;
        GameManager.Instance.customXAreaEnd5 = customXAreaEnd5;
        GameManager.Instance.customZAreaStart5 = customZAreaStart5;
        GameManager.Instance.customZAreaEnd5 = customZAreaEnd5;
        GameManager.Instance.CameraLockedY = cameraLockedY;
    }

    //is it door? 
    private void LoadNextLevel()
    {
        // Clears the checkpoint flag; within this class, SetCheckpoint and the last stage of
        // JumpToLine are what set it.
        GameManager.Instance.CheckpointIsChecked = false;
        MusicManager.Instance.StartFadingVolume(); //fading music volume through void update()
        // The hero is reparented to the door's parent before any exit movement is added.
        hero.transform.parent = hit.transform.parent;

        //added little but of change on ml5 (storyline wasnt appropriate for ml4-5 before, i fixed this)
        if (hit.collider.gameObject.GetComponent<NextLevel>().LevelName != "Graveyard" && hit.collider.gameObject.GetComponent<NextLevel>().LevelName != "Gallery" &&hit.collider.gameObject.GetComponent<NextLevel>().LevelName != "Dungeon" && hit.collider.gameObject.GetComponent<NextLevel>().LevelName != "Paranoid Greg's Room")
        {
            // Normal doors stop the walk and hand over to HeroDoorMovement. The four named bridge
            // levels use HeroBridgeLevelEnd instead, which needs a BridgeMovementDirection on the
            // hit object. Both paths destroy the arrow mark manager's object and the current
            // HeroMovement.
            Destroy(hero.GetComponent<HeroMovement>());
            Destroy(ArrowMarkManager.Instance.gameObject);
            hero.GetComponent<HeroAnimationController>().StopHeroWalkAnimation();
            hero.GetComponent<HeroFog>().EndFog();
            hero.AddComponent<HeroDoorMovement>();
        }
        else
        {
            Destroy(hero.GetComponent<HeroMovement>());
            Destroy(ArrowMarkManager.Instance.gameObject);
            hero.AddComponent<HeroBridgeLevelEnd>();
            hero.GetComponent<HeroBridgeLevelEnd>().StartIt(hit.transform.gameObject.GetComponent<BridgeMovementDirection>().MovingDirection);
        }

        //ML7 load levels way better idea, inspired by metroid 
        if (hit.collider.gameObject.GetComponent<NextLevel>().LevelName == "Graveyard")
        {
            // Each of the four bridge level names sets its own discovered flag on GameManager.
            GameManager.Instance.GraveyardFound = true;
        }
        if (hit.collider.gameObject.GetComponent<NextLevel>().LevelName == "Gallery")
        {
            GameManager.Instance.GalleryFound = true;
        }
        if (hit.collider.gameObject.GetComponent<NextLevel>().LevelName == "Dungeon")
        {
            GameManager.Instance.DungeonFound = true;
        }
        if (hit.collider.gameObject.GetComponent<NextLevel>().LevelName == "Paranoid Greg's Room")
        {
            GameManager.Instance.ParanoidRoomFound = true;
        }

        // CameraGoToDoor is added to this camera and receives the level name and the camera
        // location and rotation stored on the NextLevel component.
        gameObject.AddComponent<CameraGoToDoor>();
        GetComponent<CameraGoToDoor>().SetupStuff(hit.collider.gameObject.GetComponent<NextLevel>().LevelName, true, hit.collider.gameObject.GetComponent<NextLevel>().CamLoc, hit.collider.gameObject.GetComponent<NextLevel>().CamRotX, hit.collider.gameObject.GetComponent<NextLevel>().CamRotY);
    }

    //for lifts,
    private void GoToLift()
    {
        // The disabledHero guard stops a second selection of the lift from starting another ride.
        // The FloorNOT mark goes at hitXCorrected and hitZCorrected, the shifted point left by the
        // lift branch.
        if (disabledHero == false)
        {
            disabledHero = true;
            ArrowMarkManager.Instance.TransformPosition(new Vector3(hitXCorrected, hit.transform.gameObject.transform.position.y, hitZCorrected), "FloorNOT", hero.transform.parent.name);
            liftCoroutineCoroutine = StartCoroutine(LiftCoroutine());
        }
    }
    //for lifts, i know its kinda weird man
    IEnumerator LiftCoroutine()
    {
        // Timeline in scaled seconds: after 0.5 the hero joins the lift and the effects start;
        // after another 0.5 the camera retargets; after 3.25 more the hero is placed at the far
        // layer and ElevatorIsDown flips; after a final 0.25 the effects end and input returns.
        // That is about 4.5 s in all, during which Skip can jump straight to the end.
        yield return new WaitForSeconds(0.5f);
        lift = GameObject.Find("OldSectionCargoLiftBox");
        // Parenting the hero to the lift box makes it ride along with the lift's animation.
        hero.transform.parent = lift.transform;
        EnableCameraEffects();
        EnableCloseHint();
        ActivateLiftAnimationAndParticles();
        yield return new WaitForSeconds(0.5f);
        // ElevatorIsDown still holds its pre-ride value here. False means the lift is going down
        // to Layer22, with the small-map camera and a slow cool effect at 0.25; true means going
        // up to Layer51, with the camera locked at Y 16 and a faster effect at 3.
        if (ElevatorManager.Instance.ElevatorIsDown == false)
        {
            isHugeMap = false;
            CameraIsLocked = false;
            DifferentSmallCamera = false;
            Camera.main.transform.parent = GameObject.Find("Layer22").transform;
            coolCameraEffectSpeed = 0.25f;
            coolCameraEffectIsOn = true;
            FocusCameraToHero();
        }
        else
        {
            transform.parent = GameObject.Find("Layer51").transform;
            CameraIsLocked = true;
            DifferentSmallCamera = false;
            isHugeMap = false;
            cameraLockedY = 16f;
            coolCameraEffectSpeed = 3f;
            coolCameraEffectIsOn = true;
            FocusCameraToHero();
        }

        yield return new WaitForSeconds(3.25f); //lift time duration
        // The flag flips only on arrival, and only the arrival at Layer22 saves a checkpoint.
        if (ElevatorManager.Instance.ElevatorIsDown == false)
        {
            hero.transform.parent = GameObject.Find("Layer22").transform;
            hero.transform.localPosition = new Vector3(-7, 0, 2);
            ElevatorManager.Instance.ElevatorIsDown = true;
            SetCheckpoint();
        }
        else
        {

            hero.transform.parent = GameObject.Find("Layer51").transform;
            hero.transform.localPosition = new Vector3(9, 0, 0);
            ElevatorManager.Instance.ElevatorIsDown = false;
        }
        // Stops the idle sound started by ActivateLiftAnimationAndParticles.
        lift.GetComponent<LiftSound>().StopIdle();
        yield return new WaitForSeconds(0.25f);
        DisableCameraEffects();
        DisableCloseHint();
        // Clearing the flag re-enables direction input and makes the Skip branch inactive.
        disabledHero = false;
    }
    void ActivateLiftAnimationAndParticles()
    {
        // Chooses the down or up animation from the pre-ride ElevatorIsDown and clears the other
        // three bools, so only one transition is requested. A downward ride enables
        // LiftColliderDown and disables LiftColliderUp; an upward ride does the reverse.
        liftAnim = lift.GetComponent<Animator>();
        if (ElevatorManager.Instance.ElevatorIsDown == false)
        {
            liftAnim.SetBool("CargoLiftUpSkip", false);
            liftAnim.SetBool("CargoLiftDownSkip", false);
            liftAnim.SetBool("CargoLiftUp", false);
            liftAnim.SetBool("CargoLiftDown", true);
            GameObject.Find("LiftColliderUp").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("LiftColliderDown").GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            liftAnim.SetBool("CargoLiftUpSkip", false);
            liftAnim.SetBool("CargoLiftDownSkip", false);
            liftAnim.SetBool("CargoLiftDown", false);
            liftAnim.SetBool("CargoLiftUp", true);
            GameObject.Find("LiftColliderDown").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("LiftColliderUp").GetComponent<BoxCollider>().enabled = true;
        }
        lift.GetComponent<LiftSound>().PlayIdle();
    }

    /// <summary>
    /// Hands the camera to CameraInputListenerScrolling for trap run 1 or 2, after placing a
    /// TrapTrigger-mode mark at the trigger's X and Z with Y 1. For run 2, the empty spike wall
    /// object is first moved to Z 126.5.
    /// </summary>
    void StartTrap(int run)
    {

        MusicManager.Instance.PlayMusic("EPICSpikeWall");
        ArrowMarkManager.Instance.TransformPosition(new Vector3(hit.transform.gameObject.transform.position.x, 1, hit.transform.gameObject.transform.position.z), "TrapTrigger", hero.transform.parent.name);
        // The end spike walls are destroyed only if an active object with that name exists, so a
        // later run does not fail on the lookup.
        if (GameObject.Find("DestroyableEndSpikeWalls"))
        {
            Destroy(GameObject.Find("DestroyableEndSpikeWalls").gameObject);
        }
        if (run == 2)
        {
            GameObject.Find("EmptySpikeWallObject").transform.position = new Vector3(0, 0, 126.5f);
        }
        GetComponent<CameraInputListenerScrolling>().enabled = true;
        GetComponent<CameraInputListenerScrolling>().StartIt(run);
        GetComponent<CameraInputListener>().enabled = false; //deactivate camera inputlistening class, (its not important tho im pretty sure it is broken with multiple listeners)
    }

    void SolvePuzzle()
    {
        // PuzzleSolver numbers 1 to 5 set the matching flag on TNTMachineManager; any other number
        // changes nothing.
        if (hit.transform.gameObject.GetComponent<PuzzleSolver>().PuzzleNumber == 1)
        {
            TNTMachineManager.Instance.Puzzle1Solved = true;
        }
        else if (hit.transform.gameObject.GetComponent<PuzzleSolver>().PuzzleNumber == 2)
        {
            TNTMachineManager.Instance.Puzzle2Solved = true;
        }
        else if (hit.transform.gameObject.GetComponent<PuzzleSolver>().PuzzleNumber == 3)
        {
            TNTMachineManager.Instance.Puzzle3Solved = true;
        }
        else if (hit.transform.gameObject.GetComponent<PuzzleSolver>().PuzzleNumber == 4)
        {
            TNTMachineManager.Instance.Puzzle4Solved = true;
        }
        else if (hit.transform.gameObject.GetComponent<PuzzleSolver>().PuzzleNumber == 5)
        {
            TNTMachineManager.Instance.Puzzle5Solved = true;
        }
    }

    //for teleporting, of course it is good, with this we can reconsider things and creatively destroy everything 
    public void DoTeleporting()
    {
        //first particle to create on entry

        
        GameObject tpParticle = (GameObject)Instantiate(Resources.Load("TeleportParticle"));
        // Works on the pad from hit, so it must be called while hit still holds that pad. One
        // TeleportParticle appears at the pad and one at the exit, and the hero's world position
        // jumps to the exit of whichever of Teleport or Multiport is present. With neither, the
        // second particle stays where Instantiate put it and the hero does not move.
        tpParticle.transform.position = hit.transform.position;

        //second particle to create on exit
        GameObject tpParticle2 = (GameObject)Instantiate(Resources.Load("TeleportParticle"));

        // is it telep port? or is it multi port? for understanding if check
        if (hit.transform.gameObject.GetComponent<Teleport>())
        {
            hit.transform.gameObject.GetComponent<Teleport>().PlayTeleportSound();
            tpParticle2.transform.position = hit.transform.gameObject.GetComponent<Teleport>().Exit.transform.position;
            hero.transform.position = hit.transform.gameObject.GetComponent<Teleport>().Exit.transform.position;
        }
        //second particle to create on exit
        else if (hit.transform.gameObject.GetComponent<Multiport>())
        {
            hit.transform.gameObject.GetComponent<Multiport>().PlayTeleportSound();

            tpParticle2.transform.position = hit.transform.gameObject.GetComponent<Multiport>().Exit.transform.position;
            hero.transform.position = hit.transform.gameObject.GetComponent<Multiport>().Exit.transform.position;
        }

        
        // The layer change comes before the checkpoint, so the saved camera mode and area fields
        // are the ones after the teleport.
        if (hit.transform.gameObject.GetComponent<NewLayerCoordinates>() != null)
        {
            SetNewLayerCoordinates();
        }

        if (hit.transform.gameObject.GetComponent<Checkpoint>() != null)
        {
            SetCheckpoint();
        }

        // Recomputes the target so that the camera starts moving toward the exit on the next
        // Update.
        FocusCameraToHero();
    }

    //if i got lost, this is your way of finding one way! change the rotation man. :)
    public void ChangeRotation()
    {
        // Reads the new tilt from the ChangeCameraRotation on hit; it shows only through the
        // cool-effect Slerp or the next FocusCameraToHeroInstantly.
        rotation = hit.transform.gameObject.GetComponent<ChangeCameraRotation>().NewRotation;
    }

    IEnumerator WaitFail()
    {
        // Plays the failure sound 1.5 s after a refused scan, counted in scaled time.
        yield return new WaitForSeconds(1.5f);
        SoundManager2D.Instance.PlayFAILURE();
    }

   

    //opens all levels and all secret levels
    void Cheat()
    {
        // Sets each level-complete and area-found flag listed here on GameManager to true, and
        // changes nothing else.
        GameManager.Instance.level01found = true;
        GameManager.Instance.Level1Complete = true;
        GameManager.Instance.Level2Complete = true;
        GameManager.Instance.Level3Complete = true;
        GameManager.Instance.Level4Complete = true;
        GameManager.Instance.Level5Complete = true;
        GameManager.Instance.Level6Complete = true;
        GameManager.Instance.Level7Complete = true;
        GameManager.Instance.Level8Complete = true;
        GameManager.Instance.Level9Complete = true;
        GameManager.Instance.Level9Part2Complete = true;
        GameManager.Instance.DungeonFound = true;
        GameManager.Instance.GraveyardFound = true;
        GameManager.Instance.SewersFound = true;
        GameManager.Instance.GalleryFound = true;
        GameManager.Instance.AngryRoomFound = true;
        GameManager.Instance.ScytheRoomFound = true;
        GameManager.Instance.ParanoidRoomFound = true;
    }
}
