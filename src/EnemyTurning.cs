using UnityEngine;
using System.Collections;

/// <summary>
/// Guard that alternates between two yaw angles every Interval seconds, and is blind while it tilts
/// during each turn.
/// </summary>
public class EnemyTurning : MonoBehaviour {

	/// <summary>
	/// TurnDirection1 and TurnDirection2 are world Y angles in degrees.
	/// </summary>
	public float Interval = 2;//every rotation will last approx 2 seconds
	public int TurnDirection1;
	private bool turnDirectionIs1;
	public int TurnDirection2 = 90;
	Vector3 fwd; 
	RaycastHit hit;
	Vector3 rayStartPosition;
	Vector3 dartShootPosition;
	private bool canSee = true;
	Animation meshAnimation;
	public AnimationClip Idle;
	public AnimationClip TurnRight;
	public AnimationClip TurnLeft;
	public AnimationClip Fire;
	public bool TurnDirectionIsRight;
	Coroutine co;
	Coroutine co2;
	private float turnVolume = 0.6f;
	public bool IsOnMatt;
	public AudioClip Turn;
	public AudioClip Turn2;
	public AudioClip Turn3;
	public AudioSource Source;
	
	Transform meshTransform;
	
	GameObject[] rookieOfficers;
	GameObject[] superiorOfficers;
	GameObject[] badasses;
	
	Transform hero;
	
	int layerMask;
	
	private bool isShooting;

	//allow heartParticles when shooting
	public bool HeartTurnDirection1;
	public bool HeartTurnDirection2;
	
	void Start () {
		
		meshAnimation = GetComponentInChildren<Animation> ();
		meshTransform = gameObject.transform.GetChild (0).transform;
		co = StartCoroutine (RotateToTurnDirection1 ());
		hero = GameObject.Find ("Hero").transform;
		PlayIdle ();
		
		layerMask = 1 << 0;
		layerMask |= 1 << 8;
		layerMask |= 1 << 14;
		// Layer 16 also blocks sight for this guard, unlike the standing guards.
		layerMask |= 1 << 16;
	}
	
	void Update () {
		
		if (!isShooting) {
			
			//rotate from direction1 to direction2
			if (turnDirectionIs1) {
				// Slerp toward the target each frame at rate 10 gives an eased turn that takes a
				// fraction of a second.
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (new Vector3 (0, TurnDirection1, 0)), Time.deltaTime * 10);
			} else {
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (new Vector3 (0, TurnDirection2, 0)), Time.deltaTime * 10);
			}
			
			//seek for hero
			if (canSee) {
				rayStartPosition = new Vector3 (transform.position.x, transform.position.y + .25f, transform.position.z);
				fwd = transform.TransformDirection (Vector3.forward);
				// Origin and direction are recomputed each frame because the guard rotates.
				if (Physics.Raycast (rayStartPosition, fwd, out hit, 100, layerMask)) {
					Debug.DrawLine (new Vector3 (transform.position.x, transform.position.y + .5f, transform.position.z), hit.point, Color.cyan);
					if (hit.collider.name == "Hero") {
						HeroIsSeen ();
					}
				}
				
				//roll back mesh tilting to original rotation
				meshTransform.localRotation = Quaternion.Slerp (meshTransform.localRotation, Quaternion.Euler (new Vector3 (0, 0, 0)), Time.deltaTime * 10);
				
				//roll back mesh tilting to original position
				meshTransform.transform.localPosition = Vector3.MoveTowards (meshTransform.transform.localPosition, new Vector3 (0, 0, 0), 10 * Time.deltaTime);
				
				
			} else if (TurnDirectionIsRight) {
				//right tilt
				meshTransform.localRotation = Quaternion.Slerp (meshTransform.localRotation, Quaternion.Euler (new Vector3 (-22.5f, 22.5f, 0)), Time.deltaTime * 10);
				
				//right tilt position
				meshTransform.transform.localPosition = Vector3.MoveTowards (meshTransform.transform.localPosition, new Vector3 (0, .5f, 0), 10 * Time.deltaTime);
				
			} else {
				//left tilt rotation
				meshTransform.localRotation = Quaternion.Slerp (meshTransform.localRotation, Quaternion.Euler (new Vector3 (-22.5f, -22.5f, 0)), Time.deltaTime * 10);
				
				//left tilt position
				meshTransform.transform.localPosition = Vector3.MoveTowards (meshTransform.transform.localPosition, new Vector3 (0, .5f, 0), 10 * Time.deltaTime);
				
			}

			//if shooting at hero
		} else {
			//rotate from direction1 to direction2
			if (turnDirectionIs1) {
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (new Vector3 (0, TurnDirection1, 0)), Time.deltaTime * 10);
			} else {
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (new Vector3 (0, TurnDirection2, 0)), Time.deltaTime * 10);
			}

			//only stay still
			//roll back mesh tilting to original rotation
			meshTransform.localRotation = Quaternion.Slerp (meshTransform.localRotation, Quaternion.Euler (new Vector3 (0, 0, 0)), Time.deltaTime * 10);
			//roll back mesh tilting to original position
			meshTransform.transform.localPosition = Vector3.MoveTowards (meshTransform.transform.localPosition, new Vector3 (0, 0, -.5f), 10 * Time.deltaTime);

		}
		

		
	}

	/// <summary>
	/// Direction coroutines call each other through co, so stopping co ends the loop and co2 ends
	/// the blind phase.
	/// </summary>
	IEnumerator RotateToTurnDirection1 () {
		turnDirectionIs1 = true;
		DisableHeartParticles ();
		if (HeartTurnDirection1) {
			ActivateHeartParticles ();
		}
		yield return new WaitForSeconds (Interval);
		// Blind phase starts at the same moment the rotation target switches.
		co2 = StartCoroutine (CannotSee ());
		co = StartCoroutine (RotateToTurnDirection2 ());
	}
	
	IEnumerator RotateToTurnDirection2 () {
		turnDirectionIs1 = false;
		DisableHeartParticles ();
		if (HeartTurnDirection2) {
			ActivateHeartParticles ();
		}
		yield return new WaitForSeconds (Interval);
		co2 = StartCoroutine (CannotSee ());
		co = StartCoroutine (RotateToTurnDirection1 ());
	}
	
	/// <summary>
	/// The guard is blind for 0.5 s; the tilt side flips afterward, so turns alternate right and
	/// left.
	/// </summary>
	IEnumerator CannotSee () {
		//start playing tilt sound
		PlayRandomAudio (Turn, Turn2, Turn3, turnVolume * GameManager.Instance.MASTERSFXVolume);
		canSee = false;
		if (TurnDirectionIsRight) {
			meshAnimation.clip = TurnRight;
		} else {
			meshAnimation.clip = TurnLeft;
		}
		meshAnimation.Play ();
		yield return new WaitForSeconds (.5f);
		if (TurnDirectionIsRight) {
			TurnDirectionIsRight = false;
		} else {
			TurnDirectionIsRight = true; 
		}
		//revert back to idle
		PlayIdle ();
		canSee = true;
	}
	
	/// <summary>
	/// The 0.25 s delay lets the shooting rotation and mesh offset run before this component is
	/// removed.
	/// </summary>
	IEnumerator DestroySelf () {
		if (co != null) {
			StopCoroutine (co);
		}
		if (co2 != null) {
			StopCoroutine (co2);
		}
		yield return new WaitForSeconds (.25f);
		Destroy (GetComponent<EnemyTurning>());
	}

	/// <summary>
	/// The guard fires three darts: the main one, then two more 0.25 behind it.
	/// </summary>
	private void HeroIsSeen () {
		//remove the most used components
		Camera.main.GetComponent<CameraInputListener>().enabled = false;
		Destroy (Camera.main.GetComponent<CameraInputListenerScrolling> ());
		GameObject.Find ("Hero").name = "HeroSeen";
		
		//shoot a hero with a dart
		PlayFire ();
		
		//destroy all enemy sights in the scene, so that different coroenemies cannot do different movements
		DestroyEnemySights ();
		
		if (IsOnMatt) {
			dartShootPosition = new Vector3 (transform.position.x, transform.position.y + 1.2f, transform.position.z);
		} else {
			dartShootPosition = new Vector3 (transform.position.x, transform.position.y + 1f, transform.position.z);
		}
		dartShootPosition = dartShootPosition + transform.right*.4f;
		dartShootPosition = dartShootPosition + transform.forward*1.7f;
		DartManager.Instance.TranformPosition (dartShootPosition, transform.rotation, transform.position, hero.position, 1, false);
		Dart2Manager.Instance.TranformPosition (dartShootPosition + transform.forward*-.25f, transform.rotation, transform.position, hero.position, 1);
		Dart3Manager.Instance.TranformPosition (dartShootPosition + transform.forward*-.25f, transform.rotation, transform.position, hero.position);
		
		
		dartShootPosition = dartShootPosition + transform.forward*-0.5f;
		GunSmokeManager.Instance.TranformPosition(dartShootPosition, transform.rotation);
		
		// DestroyEnemySights retagged this guard "EnemyScoring" before searching for
		// "SuperiorOfficer", so this component is not queued there and DestroySelf runs.
		StartCoroutine (DestroySelf());
		
	}

	void PlayRandomAudio (AudioClip clip, AudioClip clip2, AudioClip clip3, float volume) {
		// Range(1, 4) with integers returns 1, 2 or 3, so each clip has the same chance.
		int tempIntVariable = Random.Range (1, 4);
		if (tempIntVariable == 1) {
			Source.PlayOneShot (clip, volume);
		} else if (tempIntVariable == 2) {
			Source.PlayOneShot (clip2, volume);
		} else {
			Source.PlayOneShot (clip3, volume);
		}
	}
	
	public void StopAnimation () {
		meshAnimation.Stop ();
	}
	
	//When hero is seen, detele all the attacking units (that is to prevent them moving in different directions).
	void DestroyEnemySights () {		
		//rookie officers are stationary. Deleting their script is enough
		gameObject.tag = "EnemyScoring";
		rookieOfficers = GameObject.FindGameObjectsWithTag("RookieOfficer");
		foreach(GameObject rookie in rookieOfficers) { Destroy (rookie.GetComponent<EnemyStanding>());}
		
		//superiorOfficers are turning stationary. Also their animation must be stopped.
		superiorOfficers = GameObject.FindGameObjectsWithTag("SuperiorOfficer");
		foreach(GameObject superior in superiorOfficers) { superior.GetComponent<EnemyTurning>().StopAnimation();Destroy (superior.GetComponent<EnemyTurning>());}
		
		//badasses are walking. Also their animation and fog chasing must be stopped
		badasses = GameObject.FindGameObjectsWithTag("Badass");
		foreach(GameObject badass in badasses) { badass.GetComponent<EnemyWalking>().StopAnimation();badass.GetComponent<EnemyWalking>().EndFog();Destroy (badass.GetComponent<EnemyWalking>());}
	}
	
	private void PlayIdle () {
		meshAnimation.clip = Idle;
		meshAnimation.Play ();
	}
	
	private void PlayFire () {
		OfficerSoundManager.Instance.PlayShotgun (transform.position);
		// isShooting is set before the animation changes, so Update switches to shooting behaviour
		// on the next frame.
		isShooting = true;
		meshAnimation.clip = Fire;
		// The state must be named "SuperiorShoot" or this lookup fails.
		meshAnimation ["SuperiorShoot"].speed = 5;
		meshAnimation.Play ();
	}
	
	private void ActivateHeartParticles () {
		// Only the first ParticleSystem among the children is toggled.
		GetComponentInChildren<ParticleSystem> ().enableEmission = true;
	}
	
	private void DisableHeartParticles () {
		GetComponentInChildren<ParticleSystem> ().enableEmission = false;
	}

}
