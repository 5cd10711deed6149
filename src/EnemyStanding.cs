using UnityEngine;
using System.Collections;

/// <summary>
/// Stationary guard that looks along one fixed direction and fires on the hero when its sight ray
/// hits the object named "Hero".
/// </summary>
public class EnemyStanding : MonoBehaviour {

	Vector3 fwd; 
	RaycastHit hit;
	Vector3 rayStartPosition;
	Vector3 dartShootPosition;
	Animation meshAnimation;

	public bool IsOnMatt;
	
	GameObject[] rookieOfficers;
	GameObject[] superiorOfficers;
	GameObject[] badasses;
	GameObject[] electricBalls;

	Transform hero;

	int idleClip;
	public AnimationClip Idle;
	public AnimationClip Idle2;
	public AnimationClip Idle3;
	public AnimationClip Idle4;
	public AnimationClip Shoot;
	public AnimationClip StunStart;
	public AnimationClip StunIdle;
	public AnimationClip StunEnd;
	public AnimationClip Munkki;

	Coroutine co;
	Coroutine co2;

	int layerMask;

	private bool canIdle = true;
	private bool isShooting;
	Quaternion lookRotation;
    Vector3 direction;

	void Start () {

		// Ray origin and direction are cached once here, so moving or rotating this guard later
		// does not move its line of sight.
		rayStartPosition = new Vector3 (transform.position.x, transform.position.y + .25f, transform.position.z);
		fwd = transform.TransformDirection (Vector3.forward);

		meshAnimation = GetComponentInChildren<Animation> ();
		if (canIdle) {
			co = StartCoroutine (PlayRandomIdleAnimation ());
		}

		hero = GameObject.Find ("Hero").transform;

		// Sight ray hits layers 0, 8 and 14 only; anything else is seen through, so walls must sit
		// on one of these layers to block sight.
		layerMask = 1 << 0;
		layerMask |= 1 << 8;
		layerMask |= 1 << 14;
	
	}

	void Update () {

		if (!isShooting) {
			if (Physics.Raycast (rayStartPosition, fwd, out hit, 100, layerMask)) {
						// Sight matches by object name, so renaming the hero to "HeroSeen" in
						// HeroIsSeen stops every guard from firing a second time.
						if (hit.collider.name == "Hero") {
								HeroIsSeen ();
						}
				}
		} else {
			// Target keeps the guard's own height so the guard turns only around its vertical axis
			// while facing the hero.
			direction = (new Vector3(hero.position.x, transform.position.y, hero.position.z) - transform.position).normalized;
			lookRotation = Quaternion.LookRotation (direction);
			// The factor of 100 saturates the Slerp at about 0.01 s per frame, so the turn is
			// close to a snap.
			transform.rotation = Quaternion.Slerp (transform.rotation, lookRotation, Time.deltaTime * 100);
		}
		
	}

	/// <summary>
	/// Public so other scripts can trigger the failure directly; it runs only once per guard
	/// because isShooting blocks the raycast afterwards.
	/// </summary>
	public void HeroIsSeen () {

		//remove the most used components
		Camera.main.GetComponent<CameraInputListener>().enabled = false;
		// Destroyed rather than disabled, so no later code can turn scrolling input back on.
		Destroy (Camera.main.GetComponent<CameraInputListenerScrolling> ());
		GameObject.Find ("Hero").name = "HeroSeen";
		if (co != null) {
			StopCoroutine (co);
		}
		if (co2 != null) {
			StopCoroutine (co2);
		}

		//shoot a hero with a dart
		PlayFire ();

		//destroy all enemy sights in the scene, so that different coroenemies cannot do different movements
		DestroyEnemySights ();

		// A guard standing on a mat is higher, so the dart leaves 0.2 higher (1.46 instead of
		// 1.26).
		if (IsOnMatt) {
			dartShootPosition = new Vector3 (transform.position.x, transform.position.y + 1.46f, transform.position.z);
		} else {
			dartShootPosition = new Vector3 (transform.position.x, transform.position.y + 1.26f, transform.position.z);
		}
		// Offsets move the muzzle to the right hand and forward: 0.785 right and 1.35 ahead of the
		// guard.
		dartShootPosition = dartShootPosition + transform.right*0.785f;
		dartShootPosition = dartShootPosition + transform.forward*1.35f;
		
		DartManager.Instance.TranformPosition (dartShootPosition, transform.rotation, transform.position, hero.position, 0, false);

		// Smoke sits 0.5 behind the dart start, at 0.85 forward from the guard.
		dartShootPosition = dartShootPosition + transform.forward*-0.5f;
		GunSmokeManager.Instance.TranformPosition(dartShootPosition, transform.rotation);

		isShooting = true;

	}

	//When hero is seen, detele all the attacking units (that is to prevent them moving in different directions).
	void DestroyEnemySights () {		
		//rookie officers are stationary. Deleting their script is enough
		gameObject.tag = "EnemyScoring";
		rookieOfficers = GameObject.FindGameObjectsWithTag("RookieOfficer");
		// This guard was retagged "EnemyScoring" just above, so the search skips it and its own
		// script is not destroyed here.
		foreach(GameObject rookie in rookieOfficers) { Destroy (rookie.GetComponent<EnemyStanding>());}
		
		//superiorOfficers are turning stationary. Also their animation must be stopped.
		superiorOfficers = GameObject.FindGameObjectsWithTag("SuperiorOfficer");
		foreach(GameObject superior in superiorOfficers) { superior.GetComponent<EnemyTurning>().StopAnimation();Destroy (superior.GetComponent<EnemyTurning>());}
		
		//badasses are walking. Also their animation and fog chasing must be stopped
		badasses = GameObject.FindGameObjectsWithTag("Badass");
		foreach(GameObject badass in badasses) { badass.GetComponent<EnemyWalking>().StopAnimation();badass.GetComponent<EnemyWalking>().EndFog();Destroy (badass.GetComponent<EnemyWalking>());}

		//electricBall are either stationary or wandering
		electricBalls = GameObject.FindGameObjectsWithTag("ElectricBall");
		foreach(GameObject ball in electricBalls) { Destroy (ball.GetComponent<ElectricBall>());}
	}

	/// <summary>
	/// Each cycle restarts itself by storing a new coroutine in co, so stopping co always stops the
	/// latest cycle.
	/// </summary>
	IEnumerator PlayRandomIdleAnimation () {
		meshAnimation.clip = Idle;
		meshAnimation.Play ();
		// Base idle lasts between 1 and 9 seconds before a variant plays.
		yield return new WaitForSeconds (Random.Range (1f, 9f));
		PlayRandomIdleClip ();
		yield return new WaitForSeconds (meshAnimation.clip.length);
		co = StartCoroutine (PlayRandomIdleAnimation ());
	}

	//play random animation different than the previous one
	void PlayRandomIdleClip () {
		
		// idleClip starts at 0, so the first roll always takes its first branch.
		int tempIdleClip = Random.Range (1, 4);//1=Idle2, 2=Idle3, 3=Idle4
		if (tempIdleClip == 1) {
			if (tempIdleClip != idleClip) {
				meshAnimation.clip = Idle2;
				idleClip = 1;
			} else {
				int otherTempIdleClip = Random.Range (1, 3);//2=Idle3, 3=Idle4
				if(otherTempIdleClip != idleClip) {
					meshAnimation.clip = Idle3;
					idleClip = 2;
				} else {
					meshAnimation.clip = Idle4;
					idleClip = 3;
				}
			}
		} else if (tempIdleClip == 2) {
			if (tempIdleClip != idleClip) {
				meshAnimation.clip = Idle3;
				idleClip = 2;
			} else {
				int otherTempIdleClip = Random.Range (1, 3);//1=Idle2, 3=Idle4
				if(otherTempIdleClip != idleClip) {
					meshAnimation.clip = Idle2;
					idleClip = 1;
				} else {
					meshAnimation.clip = Idle4;
					idleClip = 3;
				}
			}
		} else {
			if (tempIdleClip != idleClip) {
				meshAnimation.clip = Idle4;
				idleClip = 3;
			} else {
				int otherTempIdleClip = Random.Range (1, 3);//1=Idle2, 2=Idle3
				if(otherTempIdleClip != idleClip) {
					meshAnimation.clip = Idle2;
					idleClip = 1;
				} else {
					meshAnimation.clip = Idle3;
					idleClip = 2;
				}
			}
		}
		meshAnimation.CrossFade (meshAnimation.clip.name,.5f);
	}
	
	void PlayFire () {
		OfficerSoundManager.Instance.PlayPistol (transform.position);
		meshAnimation.clip = Shoot; 
		// The speed is set through the state name "RookieShoot", so the Shoot clip must carry that
		// name or the lookup fails.
		meshAnimation ["RookieShoot"].speed = 5;
		meshAnimation.Play ();
	}

	//stop endless behaviors if hero eats munkki
	public void EatMunkki () {
		if (co !=null) {
			StopCoroutine (co);
		}
		// This may be called before Start has cached the Animation component.
		if (meshAnimation == null) {
			meshAnimation = GetComponentInChildren<Animation> ();
		}
		// canIdle is read only in Start, so this stops idling only when it runs before Start.
		canIdle = false;
		meshAnimation.clip = Munkki;
		meshAnimation.Play ();
	}
	
	public void PlayIdleForLaunchTrailer () {
		if (co != null) {
			StopCoroutine (co);
		}
		meshAnimation.clip = Idle3;
		meshAnimation.Play ();
		co = StartCoroutine (PlayIdleForLaunchTrailerCor ());
	}
	
	/// <summary>
	/// After one Idle3 pass, the normal random idle loop resumes.
	/// </summary>
	IEnumerator PlayIdleForLaunchTrailerCor () {
		meshAnimation.clip = Idle3;
		meshAnimation.Play ();
		yield return new WaitForSeconds (meshAnimation.clip.length);
		co = StartCoroutine (PlayRandomIdleAnimation ());
	}

	
}
