/*
 * Runs a guard that watches straight ahead with three rays and, once one of them hits the object
 * named Hero, shoots a dart at it, stops the level's other enemy behaviour and turns to follow the
 * hero. Until then an endless chain of coroutines plays idle clips. HeroIsSeen stops that chain,
 * fires, and sets isShooting so Update switches from ray checks to turning. EatMunkki replaces the
 * idle loop with a single clip.
 */
using UnityEngine;
using System.Collections;

public class EnemyStandingForScrollingLevels : MonoBehaviour {

	Vector3 fwd; 
	RaycastHit hit;
	Vector3 rayStartPosition;
	Vector3 rayStartPosition2;
	Vector3 rayStartPosition3;
	Vector3 dartShootPosition;
	Animation meshAnimation;

	public bool IsOnMatt;
	
	GameObject[] rookieOfficers;
	GameObject[] superiorOfficers;
	GameObject[] badasses;
	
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
		
		// Ray origins and their direction are captured once, at fixed world heights of 1, 2.25 and
		// 1.75, so they do not follow later moves or turns of the guard.
		rayStartPosition = new Vector3 (transform.position.x, 1, transform.position.z);
		rayStartPosition2 = new Vector3 (transform.position.x, 2.25f, transform.position.z);
		rayStartPosition3 = new Vector3 (transform.position.x, 1.75f, transform.position.z);
		fwd = transform.TransformDirection (Vector3.forward);
		
		meshAnimation = GetComponentInChildren<Animation> ();
		if (canIdle) {
			co = StartCoroutine (PlayRandomIdleAnimation ());
		}
		
		hero = GameObject.Find ("Hero").transform;
		
		// Rays only stop on colliders in layers 0, 8 and 14.
		layerMask = 1 << 0;
		layerMask |= 1 << 8;
		layerMask |= 1 << 14;
	
	}
	
	void Update () {

		//should not check raycasts if shooting but be rotating. Also is wastefull
		if (!isShooting) {

			//positron eyes height
			if (Physics.Raycast (rayStartPosition, fwd, out hit, 100, layerMask)) {
				Debug.DrawLine (rayStartPosition, hit.point, Color.cyan);
				if (hit.collider.name == "Hero") {
					HeroIsSeen ();
				}
			}

			//body height
			if (Physics.Raycast (rayStartPosition2, fwd, out hit, 100, layerMask)) {
				Debug.DrawLine (rayStartPosition2, hit.point, Color.cyan);
				if (hit.collider.name == "Hero") {
					HeroIsSeen ();
				}
			}

			//face height
			if (Physics.Raycast (rayStartPosition3, fwd, out hit, 100, layerMask)) {
				Debug.DrawLine (rayStartPosition3, hit.point, Color.cyan);
				if (hit.collider.name == "Hero") {
					HeroIsSeen ();
				}
			}

		} else {
			// Slerp clamps its factor to 1. At 60 fps, 0.0167*100 = 1.67, so the guard faces the
			// hero within one frame; the turn only spreads over several frames above 100 fps.
			direction = (new Vector3(hero.position.x, 0, hero.position.z) - transform.position).normalized;
			lookRotation = Quaternion.LookRotation (direction);
			transform.rotation = Quaternion.Slerp (transform.rotation, lookRotation, Time.deltaTime * 100);
		}
		
	}
	
	public void HeroIsSeen () {
		
		//remove the most used components
		Destroy (Camera.main.GetComponent<CameraInputListenerScrolling> ());
		// After the rename, Find("Hero") no longer finds this object, and a ray hitting a collider
		// on it no longer matches the name "Hero".
		GameObject.Find ("Hero").name = "HeroSeen";
		if (co != null) {
			StopCoroutine (co);
		}
		if (co2 != null) {
			StopCoroutine (co2);
		}
		
		PlayFire ();
		DestroyEnemySights ();

		if (IsOnMatt) {
			dartShootPosition = new Vector3 (transform.position.x, 1.46f, transform.position.z);
		} else {
			dartShootPosition = new Vector3 (transform.position.x, 1.26f, transform.position.z);
		}
		// The muzzle point is at a fixed world height of 1.46 on a mat or 1.26 otherwise, then
		// moved 0.785 to the guard's right and 1.35 ahead; the smoke below uses the same point.
		dartShootPosition = dartShootPosition + transform.right*0.785f;
		dartShootPosition = dartShootPosition + transform.forward*1.35f;
		
		DartManager.Instance.TranformPosition (dartShootPosition, transform.rotation, transform.position, hero.position, 0, true);

		GunSmokeManager.Instance.TranformPosition(dartShootPosition, transform.rotation);

		hero.gameObject.AddComponent<HeroFailMovementScrolling> ();
		GameObject[] spikeWallPieces = GameObject.FindGameObjectsWithTag ("SpikeWallActivePiece");
		foreach (GameObject piece in spikeWallPieces) {
			piece.GetComponent<SpikeWall>().NullifyParentingForFailing();
		}
		
		// From the next frame, Update casts no rays and only turns toward the hero.
		isShooting = true;
		
	}
	
	void DestroyEnemySights () {		
		// Retagging first keeps this guard out of the RookieOfficer search. GetComponent results
		// are used without checks, so every SuperiorOfficer needs an EnemyTurning and every Badass
		// an EnemyWalking.
		gameObject.tag = "EnemyScoring";
		rookieOfficers = GameObject.FindGameObjectsWithTag("RookieOfficer");
		foreach(GameObject rookie in rookieOfficers) { Destroy (rookie.GetComponent<EnemyStanding>());}
		
		//superiorOfficers are turning. Also their animation must be stopped.
		superiorOfficers = GameObject.FindGameObjectsWithTag("SuperiorOfficer");
		foreach(GameObject superior in superiorOfficers) { superior.GetComponent<EnemyTurning>().StopAnimation();Destroy (superior.GetComponent<EnemyTurning>());}
		
		//badasses are walking. Also their animation and fog chasing must be stopped
		badasses = GameObject.FindGameObjectsWithTag("Badass");
		foreach(GameObject badass in badasses) { badass.GetComponent<EnemyWalking>().StopAnimation();badass.GetComponent<EnemyWalking>().EndFog();Destroy (badass.GetComponent<EnemyWalking>());}
	}

	IEnumerator PlayRandomIdleAnimation () {
		meshAnimation.clip = Idle;
		meshAnimation.Play ();
		yield return new WaitForSeconds (Random.Range (1f, 9f));
		PlayRandomIdleClip ();
		yield return new WaitForSeconds (meshAnimation.clip.length);
		// Each pass starts a fresh copy and stores it in co, so StopCoroutine(co) reaches the copy
		// that is running.
		co = StartCoroutine (PlayRandomIdleAnimation ());
	}
	
	//play random animation different than the previous one
	void PlayRandomIdleClip () {
		
		// Integer Random.Range excludes its top, so this draws 1 to 3. idleClip starts at 0, so
		// the first draw is kept. On a repeat, a second draw of 1 or 2 picks one of the other
		// clips: with Idle2 (1) last, drawing 2 gives Idle3 and drawing 1 gives Idle4. The new
		// clip never equals the previous one.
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
		// The state named RookieShoot runs at five times speed; Play() starts the default clip,
		// which was just set to Shoot.
		meshAnimation ["RookieShoot"].speed = 5;
		meshAnimation.Play ();
	}
	
	//to stop idle crap
	public void EatMunkki () {
		if (co !=null) {
			StopCoroutine (co);
		}
		// Start may not have cached the Animation yet. Clearing canIdle then stops a later Start
		// from beginning the idle loop.
		if (meshAnimation == null) {
			meshAnimation = GetComponentInChildren<Animation> ();
		}
		canIdle = false;
		meshAnimation.clip = Munkki;
		meshAnimation.Play ();
	}
	
}
