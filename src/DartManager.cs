/*
 * Runs the main dart, which drives the fail sequence besides flying, sticking and choosing a side.
 * TranformPosition places the dart and adds a camera fail-movement component chosen by level type.
 * On the first DartTarget contact the dart starts that component's timer, removes any ArrowMark
 * clone and plays a splash picked by the scoring value. It then stops the hero animation, shows
 * the hero and attaches the DartHit effect. DestroyStuff also clears the ArrowMark 0.25 s after
 * Start, and the component removes itself 0.75 s after the hit.
 */
using UnityEngine;
using System.Collections;

public class DartManager : MonoBehaviour {

	/// <summary>
	/// Cached component of the spawned Dart prefab. It reads as null after AdjustDart destroys the
	/// component, so Instance spawns again.
	/// </summary>
	private static DartManager instance = null;
	private GameObject hero;
	private Transform destination;
	private Transform rotDestination;
	private Transform mesh;
	private Vector3 transformers;
	private Quaternion lookRotation;
	private Vector3 direction;
	/// <summary>
	/// Set by DestroyStuff after it has cleared the ArrowMark; until then, OnTriggerEnter clears
	/// the ArrowMark itself.
	/// </summary>
	private bool destroyedStuff = false;
	private bool adjustingDart = false;
	private Vector3 enemyPosition;
	private Vector3 heroPosition;
	private Vector3 leftSide;
	private Vector3 rightSide;
	private Vector3 frontSide;
	private Vector3 backSide;
	private bool hasPenetrated = false;
	/// <summary>
	/// 0 picks the plain splash sound; 3 picks separate offsets and a higher aim point.
	/// </summary>
	private int scoringOfficer;
	private Transform dartHit;
	/// <summary>
	/// Found in TranformPosition and read in OnTriggerEnter, so TranformPosition must run before
	/// any hit or that lookup throws.
	/// </summary>
	private GameObject mainCamera;
	private bool isScrollingLevel = false;

	/// <summary>
	/// Here it sets only the aim after the hit, because the flight height follows HeroMesh instead.
	/// </summary>
	private float parentY;

	public static DartManager Instance { get { 
			if (instance == null) {
				// Needs a prefab named Dart in a Resources folder that carries this component.
				GameObject go = (GameObject) Instantiate (Resources.Load("Dart"));
				instance = go.GetComponent<DartManager> ();
			}

			return instance;
		}
	}

	// Use this for initialization
	void Start () {

		// Throws if the main camera has no parent.
		parentY = Camera.main.transform.parent.transform.position.y;

		hero = GameObject.Find ("HeroSeen");
		hero.GetComponent<HeroMeshRotator>().IsFree = false;
		destination = GameObject.Find ("HeroMesh").transform;
		// Turns the DartTarget collider on so that OnTriggerEnter can fire.
		GameObject.Find ("DartTarget").GetComponent<Collider> ().enabled = true;
		rotDestination = GameObject.Find ("DartTarget").transform;
		mesh = GameObject.Find ("DartMesh").transform;

		// Reads scoringOfficer and the walking state once, so TranformPosition must be called
		// before Start runs for value 3 to take effect.
		if (scoringOfficer != 3) {
			if (GameObject.Find("HeroSeen").GetComponent<HeroAnimationController> ().GetWalking ()) {
				leftSide = new Vector3 (-0.35f, 0.925f, -0.1f);
				rightSide = new Vector3 (0.375f, 0.675f, 0.1f);
				frontSide = new Vector3 (0.3f, 0.725f, 0.1f);
				backSide = new Vector3 (0.025f, 1.5f, -0.85f);
			} else {
				leftSide = new Vector3 (-0.775f, 0.775f, 0.05f);
				rightSide = new Vector3 (0.75f, 0.825f, 0.075f);
				frontSide = new Vector3 (-0.125f, 0.775f, 0.4f);
				backSide = new Vector3 (0.015f, 0.85f, -0.33f);
			}
		} else {
			if (GameObject.Find("HeroSeen").GetComponent<HeroAnimationController> ().GetWalking ()) {
				leftSide = new Vector3 (-0.25f, 1.25f, -0.45f);
				rightSide = new Vector3 (0.25f, 1.25f, -0.45f);
				frontSide = new Vector3 (0.3f, 0.725f, 0.1f);
				backSide = new Vector3 (0.025f, 1.5f, -0.85f);
			} else {
				leftSide = new Vector3 (-0.25f, 1.25f, -0.45f);
				rightSide = new Vector3 (0.25f, 1.5f, 0.45f);
				frontSide = new Vector3 (-0.125f, 0.775f, 0.4f);
				backSide = new Vector3 (0.015f, 0.85f, -0.33f);
			}
		}

		StartCoroutine (DestroyStuff ());
	}

	// Update is called once per frame
	void Update () {

		if (!adjustingDart) {
			// Flight height is HeroMesh's own y + 1, not parentY; the speed is at most 25 units
			// per second.
			transform.position = Vector3.MoveTowards (transform.position, new Vector3 (destination.position.x, destination.transform.position.y + 1.0f, destination.position.z), 25f * Time.deltaTime);
			// Yaw-only aim: the target point is raised to the dart's height, and Slerp closes
			// about a sixth of the angle per frame at 60 fps.
			direction = (new Vector3 (rotDestination.position.x, transform.position.y, rotDestination.position.z) - transform.position).normalized;
			lookRotation = Quaternion.LookRotation (direction);
			transform.rotation = Quaternion.Slerp (transform.rotation, lookRotation, Time.deltaTime * 10f);
			// Spins the visible mesh at 5000 degrees per second.
			mesh.Rotate (Vector3.down * Time.deltaTime * 5000);
		} else {
			// Slides in HeroMesh's local space toward the chosen side offset.
			transform.localPosition = Vector3.MoveTowards (transform.localPosition, transformers, 25f * Time.deltaTime);
			if (scoringOfficer != 3) {
				direction = (new Vector3 (rotDestination.position.x, parentY + 1.0f, rotDestination.position.z) - transform.position).normalized;
				lookRotation = Quaternion.LookRotation (direction);
				transform.rotation = Quaternion.Slerp (transform.rotation, lookRotation, Time.deltaTime * 10f);
			} else {
				// With value 3 the aim point is 0.4 higher and 0.75 units toward negative world z.
				direction = (new Vector3 (rotDestination.position.x, parentY + 1.4f, rotDestination.position.z) + Vector3.back * 0.75f - transform.position).normalized;
				lookRotation = Quaternion.LookRotation (direction);
				transform.rotation = Quaternion.Slerp (transform.rotation, lookRotation, Time.deltaTime * 10f);
			}
			// Recentres the mesh at 5 units per second.
			mesh.localPosition = Vector3.MoveTowards (mesh.localPosition, new Vector3 (0.0f, 0.0f, 0.0f), 5f * Time.deltaTime);
		}
	}

	/// <summary>
	/// Places the dart, stores the scoring data and adds one camera fail component. The parameter,
	/// not the field of the same name, chooses which component. Each call adds another component to
	/// the camera.
	/// </summary>
	public void TranformPosition(Vector3 position, Quaternion rotation, Vector3 enemyLocation, Vector3 heroLocation, int scoringOfficerParam, bool isScrollingLevel){
		transform.position = position;
		transform.rotation = rotation;
		enemyPosition = enemyLocation;
		heroPosition = heroLocation;
		scoringOfficer = scoringOfficerParam;
		mainCamera = GameObject.Find ("Main Camera");
		if (isScrollingLevel) {
			mainCamera.AddComponent<CameraFailMovementScrollingLevels> ();
		} else {
			mainCamera.AddComponent<CameraFailMovement> ();
		}
	}

	void OnTriggerEnter(Collider collision){

		if (collision.gameObject.name == "DartTarget" && !hasPenetrated) {
			hasPenetrated = true;
			// Whichever of the two fail components exists gets the timer call; if neither is
			// present, the else branch throws.
			if (mainCamera.GetComponent<CameraFailMovement> () != null) {
				mainCamera.GetComponent<CameraFailMovement> ().StartTimer ();
			} else {
				mainCamera.GetComponent<CameraFailMovementScrollingLevels> ().StartTimer ();
			}

			// Covers a hit earlier than 0.25 s after Start, before DestroyStuff has removed the
			// ArrowMark.
			if (!destroyedStuff && GameObject.Find ("ArrowMark(Clone)") != null) {
				ArrowMarkManager.Instance.DestroySelf ();
			}

			// Scoring value 0 plays PlaySplash; any other value plays PlaySplashDart.
			if (scoringOfficer == 0) {
				OfficerSoundManager.Instance.PlaySplash(transform.position);
			} else {
				OfficerSoundManager.Instance.PlaySplashDart(transform.position);
			}
			// Reparenting keeps the world pose, so the yaw tests below still read the flight
			// heading.
			transform.parent = destination;

			// Sectors of 90 degrees centred on 90, 180, 270 and 0; d is the hero's sector minus
			// the dart's sector, mod 4, with 0 giving back, 1 right, 2 front and 3 left. Example:
			// dart yaw 180 and hero yaw 90 give d = 3, so leftSide.
			if (transform.eulerAngles.y > 45 && transform.eulerAngles.y <= 135) {
				if (destination.eulerAngles.y > 45 && destination.eulerAngles.y <= 135) {
					transformers = backSide;
				} else if (destination.eulerAngles.y > 135 && destination.eulerAngles.y <= 225) {
					transformers = rightSide;
				} else if (destination.eulerAngles.y > 225 && destination.eulerAngles.y <= 315) {
					transformers = frontSide;
				} else {
					transformers = leftSide;
				}
			} else if (transform.eulerAngles.y > 135 && transform.eulerAngles.y <= 225) {
				if (destination.eulerAngles.y > 45 && destination.eulerAngles.y <= 135) {
					transformers = leftSide;
				} else if (destination.eulerAngles.y > 135 && destination.eulerAngles.y <= 225) {
					transformers = backSide;
				} else if (destination.eulerAngles.y > 225 && destination.eulerAngles.y <= 315) {
					transformers = rightSide;
				} else {
					transformers = frontSide;
				}
			} else if (transform.eulerAngles.y > 225 && transform.eulerAngles.y <= 315) {
				if (destination.eulerAngles.y > 45 && destination.eulerAngles.y <= 135) {
					transformers = frontSide;
				} else if (destination.eulerAngles.y > 135 && destination.eulerAngles.y <= 225) {
					transformers = leftSide;
				} else if (destination.eulerAngles.y > 225 && destination.eulerAngles.y <= 315) {
					transformers = backSide;
				} else {
					transformers = rightSide;
				}
			} else {
				if (destination.eulerAngles.y > 45 && destination.eulerAngles.y <= 135) {
					transformers = rightSide;
				} else if (destination.eulerAngles.y > 135 && destination.eulerAngles.y <= 225) {
					transformers = frontSide;
				} else if (destination.eulerAngles.y > 225 && destination.eulerAngles.y <= 315) {
					transformers = leftSide;
				} else {
					transformers = backSide;
				}
			}

			// Switches Update to the local slide; AdjustDart removes the component 0.75 s later.
			adjustingDart = true;

			StartCoroutine (AdjustDart ());

			// The hero animation stop and ShowHero come after the slide has begun, on the same
			// hit.
			hero.GetComponent<HeroAnimationController>().StartWaitAndStopAnimation();
			if (mainCamera.GetComponent<CameraFailMovement> () != null) {
				Camera.main.GetComponent<CameraFailMovement> ().ShowHero ();
			} else {
				Camera.main.GetComponent<CameraFailMovementScrollingLevels> ().ShowHero ();
			}
			// Creates the DartHit effect on first use and moves it to the dart.
			DartHitManager.Instance.TranformPosition (transform.position);

			// Finds the effect by its clone name and parents it so that it follows the dart.
			dartHit = GameObject.Find ("DartHit(Clone)").transform;
			dartHit.parent = transform;
		}
	}

	IEnumerator DestroyStuff(){

		yield return new WaitForSeconds (0.25f);

		// Removes any ArrowMark that is still present 0.25 s after Start.
		if (GameObject.Find ("ArrowMark(Clone)") != null) {
			ArrowMarkManager.Instance.DestroySelf ();
		}

		destroyedStuff = true;
	}

	IEnumerator AdjustDart(){
		yield return new WaitForSeconds (0.75f);

		// Removes only this component; the dart and the hit effect stay attached to the hero.
		Destroy (GetComponent<DartManager> ());
	}
}
