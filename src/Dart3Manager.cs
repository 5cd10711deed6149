/*
 * Handles a third dart type. A lazily spawned singleton, placed by TranformPosition, flies toward
 * the hero while spinning. On touching DartTarget it reparents to HeroMesh, slides to one of four
 * local side offsets picked by relative yaw, attaches the DartHit3 effect and removes its own
 * component after 0.75 s. There is no scoring value: the offsets depend only on whether the hero
 * was walking when Start ran.
 */
using UnityEngine;
using System.Collections;

public class Dart3Manager : MonoBehaviour {

	/// <summary>
	/// Cached component of the spawned Dart3 prefab. After AdjustDart destroys it, the reference
	/// compares equal to null, so Instance spawns a new prefab.
	/// </summary>
	private static Dart3Manager instance = null;
	private GameObject hero;
	private GameObject mainCamera;
	private Transform destination;
	private Transform rotDestination;
	private Transform mesh;
	/// <summary>
	/// Local target under HeroMesh that is chosen on the hit and approached in Update.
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
	private Transform dartHit;

	/// <summary>
	/// Height of the main camera's parent, read once in Start; the flight height and the aim are
	/// based on it.
	/// </summary>
	private float parentY;

	public static Dart3Manager Instance { get { 
			if (instance == null) {
				// Needs a prefab named Dart3 in a Resources folder that carries this component.
				GameObject go = (GameObject) Instantiate (Resources.Load("Dart3"));
				instance = go.GetComponent<Dart3Manager> ();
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
		rotDestination = GameObject.Find ("DartTarget").transform;
		mesh = GameObject.Find ("Dart3Mesh").transform;

		// Walking is sampled only once, at Start, so a later change of gait does not change the
		// offsets.
		if (GameObject.Find("HeroSeen").GetComponent<HeroAnimationController> ().GetWalking ()) {
			leftSide = new Vector3 (-0.2f, 1.05f, -0.3f);
			rightSide = new Vector3 (0.2f, 0.5f, 0.225f);
			frontSide = new Vector3 (-0.35f, 0.9f, -0.075f);
			backSide = new Vector3 (0.15f, 1.35f, -1.0f);
		} else {
			leftSide = new Vector3 (-0.52f, 0.83f, -0.18f);
			rightSide = new Vector3 (0.5f, 0.8f, 0.25f);
			frontSide = new Vector3 (-0.4f, 0.735f, 0.3f);
			backSide = new Vector3 (0.48f, 0.85f, -0.19f);
		}

		StartCoroutine (DestroyStuff ());
	}

	// Update is called once per frame
	void Update () {

		if (!adjustingDart) {
			// Flies toward the hero's x and z at parentY + 1, at most 25 units per second.
			transform.position = Vector3.MoveTowards (transform.position, new Vector3 (destination.position.x, parentY + 1.0f, destination.position.z), 25f * Time.deltaTime);
			// Aims only in yaw, because the target point is raised to the dart's own height.
			direction = (new Vector3 (rotDestination.position.x, transform.position.y, rotDestination.position.z) - transform.position).normalized;
			lookRotation = Quaternion.LookRotation (direction);
			transform.rotation = Quaternion.Slerp (transform.rotation, lookRotation, Time.deltaTime * 10f);
			// Spins the visible mesh at 5000 degrees per second about the down axis.
			mesh.Rotate (Vector3.down * Time.deltaTime * 5000);
		} else {
			// After the hit the dart is a child of HeroMesh, so this slide happens in HeroMesh's
			// local space.
			transform.localPosition = Vector3.MoveTowards (transform.localPosition, transformers, 25f * Time.deltaTime);
			// Here the aim point is always parentY + 1 above DartTarget's x and z.
			direction = (new Vector3 (rotDestination.position.x, parentY + 1.0f, rotDestination.position.z) - transform.position).normalized;
			lookRotation = Quaternion.LookRotation (direction);
			transform.rotation = Quaternion.Slerp (transform.rotation, lookRotation, Time.deltaTime * 10f);
			// Recentres the mesh on its parent at 5 units per second.
			mesh.localPosition = Vector3.MoveTowards (mesh.localPosition, new Vector3 (0.0f, 0.0f, 0.0f), 5f * Time.deltaTime);
		}
	}

	/// <summary>
	/// Places and orients the dart; unlike the other dart managers, it takes no scoring value.
	/// </summary>
	public void TranformPosition(Vector3 position, Quaternion rotation, Vector3 enemyLocation, Vector3 heroLocation){
		transform.position = position;
		transform.rotation = rotation;
		enemyPosition = enemyLocation;
		heroPosition = heroLocation;
	}

	void OnTriggerEnter(Collider collision){

		// hasPenetrated makes the hit handling run once per dart.
		if (collision.gameObject.name == "DartTarget" && !hasPenetrated) {
			hasPenetrated = true;
			OfficerSoundManager.Instance.PlaySplashDart3 (transform.position);
			// Reparenting keeps the world pose, so the yaw tests below still see the flight
			// heading.
			transform.parent = destination;

			// Sectors of 90 degrees centred on 90, 180, 270 and 0; d is the hero's sector minus
			// the dart's sector, mod 4, with 0 giving back, 1 right, 2 front and 3 left. Example:
			// dart yaw 270 and hero yaw 0 give d = 1, so rightSide.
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

			// Starts the local slide; AdjustDart ends the component 0.75 s later.
			adjustingDart = true;
			StartCoroutine (AdjustDart ());
			DartHitManager3.Instance.TranformPosition (transform.position);

			// Finds the effect by the name Unity gives an instantiated DartHit3 prefab and parents
			// it to the dart.
			dartHit = GameObject.Find ("DartHit3(Clone)").transform;
			dartHit.parent = transform;
		}
	}

	IEnumerator DestroyStuff(){

		yield return new WaitForSeconds (0.25f);

		destroyedStuff = true;
	}

	IEnumerator AdjustDart(){
		yield return new WaitForSeconds (0.75f);

		// Removes only this component; the dart stays attached to the hero.
		Destroy (GetComponent<Dart3Manager> ());
	}
}
