/*
 * Drives a second dart type from launch until it sticks in the hero. A lazily created singleton is
 * placed by TranformPosition, picks four local landing offsets in Start, then flies toward the
 * hero mesh each frame while spinning. When its trigger meets the object named DartTarget, it
 * reparents itself to HeroMesh and picks one offset from the relative yaw of the dart and the
 * hero. It then slides there, takes the DartHit2 effect as a child and removes its own component
 * 0.75 s later. TranformPosition has to run before Start so that the scoring value can steer the
 * offsets.
 */
using UnityEngine;
using System.Collections;

public class Dart2Manager : MonoBehaviour {

	/// <summary>
	/// Cached component of the spawned Dart2 prefab. Once AdjustDart destroys this component,
	/// Unity's overloaded null comparison treats the reference as null, so the next Instance read
	/// spawns a fresh prefab.
	/// </summary>
	private static Dart2Manager instance = null;
	private GameObject hero;
	private GameObject mainCamera;
	/// <summary>
	/// HeroMesh transform. It is the target while the dart flies, and after the hit it is the
	/// parent whose local space the chosen side offset is measured in.
	/// </summary>
	private Transform destination;
	private Transform rotDestination;
	private Transform mesh;
	/// <summary>
	/// Local offset under HeroMesh, picked from the four sides in OnTriggerEnter. Update slides the
	/// dart to it once adjustingDart is set.
	/// </summary>
	private Vector3 transformers;
	private Quaternion lookRotation;
	private Vector3 direction;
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
	/// Set by TranformPosition. The value 3 selects a separate offset set in Start and a higher aim
	/// point in Update.
	/// </summary>
	private int scoringOfficer;

	private Transform dartHit;

	/// <summary>
	/// World height of the main camera's parent, captured once in Start. The flight height and the
	/// aim after the hit are measured from it.
	/// </summary>
	private float parentY;

	public static Dart2Manager Instance { get { 
			if (instance == null) {
				// Needs a prefab named Dart2 in a Resources folder that carries this component.
				GameObject go = (GameObject) Instantiate (Resources.Load("Dart2"));
				instance = go.GetComponent<Dart2Manager> ();
			}

			return instance;
		}
	}

	// Use this for initialization
	void Start () {

		// Throws if the main camera has no parent, because transform.parent would be null.
		parentY = Camera.main.transform.parent.transform.position.y;

		hero = GameObject.Find ("HeroSeen");
		hero.GetComponent<HeroMeshRotator>().IsFree = false;
		destination = GameObject.Find ("HeroMesh").transform;
		rotDestination = GameObject.Find ("DartTarget").transform;

		mesh = GameObject.Find ("Dart2Mesh").transform;

		leftSide = new Vector3 (-0.5f, 0.675f, 0.05f);
		rightSide = new Vector3 (0.525f, 0.875f, -0.2f);
		frontSide = new Vector3 (0.5f, 0.85f, -0.15f);
		backSide = new Vector3 (-0.25f, 1.35f, -0.9f);

		// Start reads scoringOfficer, so it reflects TranformPosition only when that call comes
		// before Unity runs Start, for example right after Instance in the same frame. The walking
		// state is also sampled only once, here.
		if (scoringOfficer != 3) {
			if (GameObject.Find("HeroSeen").GetComponent<HeroAnimationController> ().GetWalking ()) {
				leftSide = new Vector3 (-0.5f, 0.675f, 0.05f);
				rightSide = new Vector3 (0.525f, 0.875f, -0.2f);
				frontSide = new Vector3 (0.5f, 0.85f, -0.15f);
				backSide = new Vector3 (-0.25f, 1.35f, -0.9f);
			} else {
				leftSide = new Vector3 (-0.525f, 0.735f, 0.235f);
				rightSide = new Vector3 (0.525f, 0.85f, -0.16f);
				frontSide = new Vector3 (0.55f, 0.8f, 0.2f);
				backSide = new Vector3 (-0.275f, 0.8f, -0.3f);
			}
		} else {
			if (GameObject.Find("HeroSeen").GetComponent<HeroAnimationController> ().GetWalking ()) {
				leftSide = new Vector3 (-0.29f, 1.39f, -0.7f);
				rightSide = new Vector3 (0.29f, 1.39f, -0.7f);
				frontSide = new Vector3 (0.5f, 0.85f, -0.15f);
				backSide = new Vector3 (-0.25f, 1.35f, -0.9f);
			} else {
				leftSide = new Vector3 (-0.29f, 1.39f, -0.7f);
				rightSide = new Vector3 (0.25f, 1.5f, 0.45f);
				frontSide = new Vector3 (0.55f, 0.8f, 0.2f);
				backSide = new Vector3 (-0.275f, 0.8f, -0.3f);
			}
		}

		StartCoroutine (DestroyStuff ());
	}

	// Update is called once per frame
	void Update () {

		if (!adjustingDart) {
			// In flight the dart moves straight toward the hero's x and z at height parentY + 1,
			// at most 25 units per second. At 60 fps that is about 0.42 units per frame.
			transform.position = Vector3.MoveTowards (transform.position, new Vector3 (destination.position.x, parentY + 1.0f, destination.position.z), 25f * Time.deltaTime);
			// The aim point uses the dart's own height, so the look direction stays horizontal and
			// only yaw turns toward DartTarget. Slerp with deltaTime * 10 closes about a sixth of
			// the remaining angle per frame at 60 fps.
			direction = (new Vector3 (rotDestination.position.x, transform.position.y, rotDestination.position.z) - transform.position).normalized;
			lookRotation = Quaternion.LookRotation (direction);
			transform.rotation = Quaternion.Slerp (transform.rotation, lookRotation, Time.deltaTime * 10f);
			// Spins the visible mesh at 5000 degrees per second about the down axis, while the
			// root object keeps its heading.
			mesh.Rotate (Vector3.down * Time.deltaTime * 5000);
		} else {
			// After the hit the dart is a child of HeroMesh, so this moves it in that local space
			// toward the chosen side offset.
			transform.localPosition = Vector3.MoveTowards (transform.localPosition, transformers, 25f * Time.deltaTime);
			if (scoringOfficer != 3) {
				direction = (new Vector3 (rotDestination.position.x, parentY + 1.0f, rotDestination.position.z) - transform.position).normalized;
				lookRotation = Quaternion.LookRotation (direction);
				transform.rotation = Quaternion.Slerp (transform.rotation, lookRotation, Time.deltaTime * 10f);
			} else {
				// With scoring value 3 the aim point is 0.4 higher than in the other case and 0.75
				// units toward negative world z.
				direction = (new Vector3 (rotDestination.position.x, parentY + 1.4f, rotDestination.position.z) + Vector3.back * 0.75f - transform.position).normalized;
				lookRotation = Quaternion.LookRotation (direction);
				transform.rotation = Quaternion.Slerp (transform.rotation, lookRotation, Time.deltaTime * 10f);
			}
			// Pulls the spinning mesh back to its parent's origin at 5 units per second.
			mesh.localPosition = Vector3.MoveTowards (mesh.localPosition, new Vector3 (0.0f, 0.0f, 0.0f), 5f * Time.deltaTime);
		}
	}

	/// <summary>
	/// Places and orients the new dart and stores the scoring value. It is meant to be called right
	/// after Instance.
	/// </summary>
	public void TranformPosition(Vector3 position, Quaternion rotation, Vector3 enemyLocation, Vector3 heroLocation, int scoringOfficerParam){
		transform.position = position;
		transform.rotation = rotation;
		enemyPosition = enemyLocation;
		heroPosition = heroLocation;
		scoringOfficer = scoringOfficerParam;
	}

	void OnTriggerEnter(Collider collision){

		// hasPenetrated stops a second overlap from repeating the sound, the reparenting and the
		// side choice.
		if (collision.gameObject.name == "DartTarget" && !hasPenetrated) {
			hasPenetrated = true;
			OfficerSoundManager.Instance.PlaySplashDart2 (transform.position);
			// Assigning parent keeps the world pose, so the yaw read below is still the flight
			// heading.
			transform.parent = destination;

			// Both yaws are sorted into 90-degree sectors centred on 90, 180, 270 and 0; the else
			// branch takes 0, including exactly 45. Let d be the hero's sector minus the dart's
			// sector, mod 4: d 0 gives backSide, 1 gives rightSide, 2 gives frontSide and 3 gives
			// leftSide. Example: dart yaw 100 and hero yaw 200 give d = 1, so rightSide.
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

			// adjustingDart switches Update to the local slide. AdjustDart ends this component
			// after 0.75 s, which leaves the dart parented to the hero wherever it stopped.
			adjustingDart = true;
			StartCoroutine (AdjustDart ());
			DartHitManager2.Instance.TranformPosition (transform.position);

			// Finds the effect by the name Unity gives an instantiated DartHit2 prefab, then
			// parents it to the dart so that it follows.
			dartHit = GameObject.Find ("DartHit2(Clone)").transform;
			dartHit.parent = transform;
		}
	}

	IEnumerator DestroyStuff(){

		yield return new WaitForSeconds (0.25f);

		// Turns true 0.25 s after Start.
		destroyedStuff = true;
	}

	IEnumerator AdjustDart(){
		yield return new WaitForSeconds (0.75f);

		// Removes only this component; the GameObject, its parent and the attached hit effect stay
		// in place.
		Destroy (GetComponent<Dart2Manager> ());
	}
}
