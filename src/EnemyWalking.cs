/*
 * Drives a patrolling enemy that walks a loop of local waypoints, turns at each one, can teleport
 * past some of them, and shoots the hero when a forward ray hits it. Start picks the first
 * destination and starts a self-restarting footstep coroutine whose latest handle lives in co, so
 * the turning, teleport and destroy routines can stop it. Update branches on isShooting and
 * canSee. With canSee set, it walks with the sight ray on. With canSee cleared, it turns toward
 * the next destination with the ray off until waitForTurning or waitForTurningTeleport sets canSee
 * again. With isShooting set, it plays the one-way shooting pose. A sighting fires twice, strips
 * the sight components from every tagged enemy, and removes this component after half a second.
 */
using UnityEngine;
using System.Collections;

public class EnemyWalking : MonoBehaviour
{
	private Vector3 fwd;
	private RaycastHit hit;
	private Vector3 rayStartPosition;
	private Vector3 dartShootPosition;

	public float WalkingSpeed = 5.0f;
	public bool IsOnMatt = false;
	/// <summary>
	/// Local-space patrol points; TurnRightArray, WillTeleport and TeleportLocation are read with
	/// the same index, so they need at least as many entries.
	/// </summary>
	public Vector3[] WayPointPosition;
	private Vector3 destination;
	public bool[] TurnRightArray;
	private bool turnDirectionIsRight = false;
	/// <summary>
	/// Index of the last waypoint, not the count: 4 waypoints give 3.
	/// </summary>
	private int numberOfWaypoints;
	/// <summary>
	/// Index of the waypoint most recently reached; the enemy heads to the one after it, wrapping
	/// to 0 past the last.
	/// </summary>
	private int currentWayPoint;
	private int nextWayPoint;
	private Quaternion lookRotation;
	private Vector3 direction;

    private Transform meshTransform;

	//Animations
	private Animation meshAnimation;

	public AnimationClip Walk;
	public AnimationClip TurnsRight;
	public AnimationClip TurnsLeft;
	public AnimationClip Shoot;


	//Sound Stuff and Sound Clips
	public AudioClip Step;
	public AudioClip Step2;
	public AudioClip Step3;
	public AudioClip StepMatt;
	public AudioClip Step2Matt;
	public AudioClip Step3Matt;
	public AudioClip Turn;
	public AudioClip Turn2;
	public AudioClip Turn3;
	public AudioClip TurnMatt;
	public AudioClip Turn2Matt;
	public AudioClip Turn3Matt;

	public AudioSource Source;

	private Coroutine co;

	//Enemy Sights
	private GameObject[] rookieOfficers;
	private GameObject[] superiorOfficers;
	private GameObject[] badasses;

	//Other
	private Transform hero;

	private int rotation = 0;
	private bool canSee = true;
	private int layerMask = 0;
    private bool isShooting = false;

	//Teleporting stuff
	public bool[] WillTeleport;
	public GameObject[] TeleportLocation;
	/// <summary>
	/// While true, the turning branch of Update leaves the mesh tilt alone.
	/// </summary>
	private bool isTeleporting = false;

	//Volume Stuff
	private float stepVolume = 0.3f;
	private float turnVolume = 0.6f;

	/// <summary>
	/// The shooting pose has three stages: the first pose until shootFirstTime clears after 0.025
	/// s, the second until canRotate clears 0.025 s later, then back to upright.
	/// </summary>
	private bool shootFirstTime = true;
	private bool canRotate = true;

	void Start()
	{
		numberOfWaypoints = WayPointPosition.Length - 1;


		rayStartPosition = new Vector3(transform.position.x, 0.25f, transform.position.z);
		
		// The first child is treated as the visual mesh; it is tilted and offset separately from
		// the parent, which carries position and facing.
		meshTransform = gameObject.transform.GetChild(0).transform;
		
		meshAnimation = GetComponentInChildren<Animation>();
		
		// Started before goToNextWaypoint, whose turning coroutine stops it at once and restarts
		// it after the turn.
		co = StartCoroutine(PlayStep());

		// With currentWayPoint at 0 this targets waypoint 1, so unless that one teleports the
		// enemy first walks from where it was placed to WayPointPosition[1].
		goToNextWaypoint();

		hero = GameObject.Find("Hero").transform;

		StartFog();

		// The sight ray only collides with layers 0 and 8: bit 0 gives 1, bit 8 gives 256, so the
		// mask is 257.
		layerMask = 1 << 0;
		layerMask |= 1 << 8;
    }

    void Update()
    {
		if(!isShooting)
		{
			//if it's not turning, we can make it see, all of that only when it's not shooting
			 if (canSee)
			 {
				//it's different because otherwise we're seeing his feet for some reason and the ray is not bumping into the main collider of Hero
				rayStartPosition = new Vector3(transform.position.x, transform.position.y + 0.25f, transform.position.z);
				fwd = transform.TransformDirection(Vector3.forward);

				// Any closer collider on those layers blocks the view of the hero within the
				// 100-unit range.
				if(Physics.Raycast(rayStartPosition, fwd, out hit, 100, layerMask)) 
				{
					Debug.DrawLine (rayStartPosition, hit.point, Color.cyan);

					if(hit.collider.name == "Hero")
					{
						HeroIsSeen();
					}
				}
	
				// Exact equality works because MoveTowards lands exactly on its target once the
				// remaining distance is under one step.
				if(transform.localPosition.x == destination.x && transform.localPosition.z == destination.z)
				{
					// Mark the reached waypoint as current, wrapping after the last index, then
					// pick the next target and enter the turning phase.
					if(numberOfWaypoints > currentWayPoint)
					{
						currentWayPoint++;
					}
					else
					{
						currentWayPoint = 0;
					}

                    goToNextWaypoint();
					canSee = false;
				}
				else
				{
					// On a Matt surface the mesh rides 0.2 units higher while the parent stays at
					// y = 0.
					if(IsOnMatt)
					{
						meshTransform.localPosition = new Vector3(0.0f, 0.2f, 0.0f);
					}
					else
					{
						meshTransform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
					}
	
					// Y is forced to 0 so waypoint heights never lift the parent.
					transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(destination.x, 0.0f, destination.z), WalkingSpeed * Time.deltaTime);
				}

				//this sets his rotation to zero in all cases
				meshTransform.localRotation = Quaternion.Slerp(meshTransform.localRotation, Quaternion.Euler(0.0f, 0.0f, 0.0f), Time.deltaTime * 10);
			}
            else
            {
				// Keep the current height so the body only yaws toward the next destination.
				direction = (new Vector3(destination.x, transform.localPosition.y, destination.z) - transform.localPosition).normalized;
                lookRotation = Quaternion.LookRotation(direction);
                transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * 25);
                
                // Lean the mesh 22.5 degrees on its roll axis, positive z for left turns and
                // negative for right.
                if(!turnDirectionIsRight && !isTeleporting)
				{
                    meshTransform.localRotation = Quaternion.Slerp(meshTransform.localRotation, Quaternion.Euler(0.0f, 0.0f, 22.5f), Time.deltaTime * 10);
				}
                else if(turnDirectionIsRight && !isTeleporting)
				{
                    meshTransform.localRotation = Quaternion.Slerp(meshTransform.localRotation, Quaternion.Euler(0.0f, 0.0f, -22.5f), Time.deltaTime * 10);
				}
            }
		}
		else
		{
			// isShooting is never cleared, and this component is destroyed 0.5 s after the
			// sighting.
			if(shootFirstTime)
			{
				// First shot: swing the mesh to (-22.5, 22.5, 0) and pull it back 0.25 units.
				meshTransform.localRotation = Quaternion.Slerp(meshTransform.localRotation, Quaternion.Euler (-22.5f, 22.5f, 0.0f), Time.deltaTime * 50);

				if(IsOnMatt)
				{
					meshTransform.transform.localPosition= Vector3.MoveTowards(meshTransform.transform.localPosition, new Vector3(0.0f, 0.2f, -0.25f), 10 * Time.deltaTime);
				}
				else
				{
					meshTransform.transform.localPosition= Vector3.MoveTowards(meshTransform.transform.localPosition, new Vector3(0.0f, 0.0f, -0.25f), 10 * Time.deltaTime);
				}
			}
			else
			{
				if(canRotate)
				{
					// Second shot: swing the other way and recoil to -0.5 at a faster 25 units per
					// second.
					meshTransform.localRotation = Quaternion.Slerp(meshTransform.localRotation, Quaternion.Euler (-22.5f, -22.5f, 0.0f), Time.deltaTime * 50);

					if(IsOnMatt)
					{
						meshTransform.transform.localPosition= Vector3.MoveTowards(meshTransform.transform.localPosition, new Vector3(0.0f, 0.2f, -0.5f), 25 * Time.deltaTime);
					}
					else
					{
						meshTransform.transform.localPosition= Vector3.MoveTowards(meshTransform.transform.localPosition, new Vector3(0.0f, 0.0f, -0.5f), 25 * Time.deltaTime);
					}
				}
				else
				{
					// After canRotate clears, ease the mesh back to upright.
					meshTransform.localRotation = Quaternion.Slerp(meshTransform.localRotation, Quaternion.Euler (0.0f, 0.0f, 0.0f), Time.deltaTime * 100);
				}
			}
		}
	}

	IEnumerator DestroySelf()
	{
		// Stopping co ends the footstep chain, since each PlayStep stores its successor there.
		if(co != null)
		{
			StopCoroutine (co);
		}

		yield return new WaitForSeconds(0.5f);

		// Removes only this component; the GameObject and mesh stay in the scene.
		Destroy(GetComponent<EnemyWalking>());
	}

	private void HeroIsSeen()
	{
		// Renaming the hero means the name check in Update can no longer match it.
		Camera.main.GetComponent<CameraInputListener>().enabled = false;
		GameObject.Find("Hero").name = "HeroSeen";

		PlayFire();
		DestroyEnemySights();

		// Muzzle point in world space: 1.325 up, then 0.75 along the enemy's right and 1.5 along
		// its forward.
		dartShootPosition = new Vector3(transform.position.x, transform.position.y + 1.325f, transform.position.z);
		dartShootPosition = dartShootPosition + transform.right * 0.75f;
		dartShootPosition = dartShootPosition + transform.forward * 1.5f;

		DartManager.Instance.TranformPosition(dartShootPosition, transform.rotation, transform.position, hero.position, 2, false);
		GunSmokeManager.Instance.TranformPosition(dartShootPosition, transform.rotation);

		EndFog();

		StartCoroutine(DestroySelf());
	}

	void goToNextWaypoint()
	{
		// With 4 waypoints (numberOfWaypoints 3), current 1 gives next 2 and current 3 wraps to
		// next 0.
		if(numberOfWaypoints > currentWayPoint)
		{
			nextWayPoint = currentWayPoint;
			nextWayPoint++;
		}
		else
		{
			nextWayPoint = 0;
		}
		
		destination = WayPointPosition[nextWayPoint];
		turnDirectionIsRight = TurnRightArray[nextWayPoint];

		// A teleport waypoint is jumped to at once: snap there, show particles at the teleport
		// entry and its Exit, count it as reached, and recurse to target the waypoint after it.
		if(WillTeleport[nextWayPoint])
		{
			transform.localPosition = WayPointPosition[nextWayPoint];

			GameObject teleport = (GameObject)Instantiate(Resources.Load("TeleportParticle"));
			teleport.transform.position = TeleportLocation[nextWayPoint].transform.position;
			TeleportLocation[nextWayPoint].GetComponent<Teleport>().PlayEnemyTeleportSound();

			GameObject teleport2 = (GameObject)Instantiate(Resources.Load("TeleportParticle"));
			teleport2.transform.position = TeleportLocation[nextWayPoint].GetComponent<Teleport>().Exit.transform.position;

			if(numberOfWaypoints > currentWayPoint)
			{
				currentWayPoint++;
			}
			else
			{
				currentWayPoint = 0;
			}

			// When the new target is not itself a teleport, this call starts waitForTurning, and
			// waitForTurningTeleport then stops the turn animation it began.
			goToNextWaypoint();
			canSee = false;

			isTeleporting = true;

			StartCoroutine(waitForTurningTeleport());
		}
		else
		{
			StartCoroutine(waitForTurning());
		}


	}

	/// <summary>
	/// Pauses footsteps, plays one random turn sound and a 0.5 s crossfade to the turn clip, then
	/// after 0.25 s switches to walking, reopens sight and restarts the step loop.
	/// </summary>
	IEnumerator waitForTurning()
	{
		if(co != null)
		{
			StopCoroutine (co);
		}

		if(IsOnMatt)
		{
			// Volume scales with the master SFX setting; for example, 0.6 × 0.5 = 0.3.
			PlayRandomAudio(TurnMatt, Turn2Matt, Turn3Matt, turnVolume * GameManager.Instance.MASTERSFXVolume);
		}
		else
		{
			PlayRandomAudio(Turn, Turn2, Turn3, turnVolume * GameManager.Instance.MASTERSFXVolume);
		}

		if(!turnDirectionIsRight)
		{
			meshAnimation.clip = TurnsLeft;
			meshAnimation.CrossFade(meshAnimation.clip.name, 0.5f);
		}
		else
		{
			meshAnimation.clip = TurnsRight;
			meshAnimation.CrossFade(meshAnimation.clip.name, 0.5f);
		}

		yield return new WaitForSeconds(0.25f);

		meshAnimation.clip = Walk;
		meshAnimation.Play();

		canSee = true;

		co = StartCoroutine(PlayStep());
	}

	/// <summary>
	/// Halts the animation instead of playing a turn and does not restart footsteps itself.
	/// </summary>
	IEnumerator waitForTurningTeleport()
	{
		StopCoroutine (co);

		meshAnimation.Stop();

		yield return new WaitForSeconds(0.25f);

		meshAnimation.clip = Walk;
		meshAnimation.Play();

		canSee = true;

		isTeleporting = false;
	}

	void OnTriggerEnter(Collider collision)
	{
		// The flag selects the Matt footstep and turn sounds and the 0.2 mesh lift.
		if(collision.gameObject.name == "Matt")
		{
			IsOnMatt = true;
		}
	}

	void OnTriggerExit(Collider collision)
	{
		if(collision.gameObject.name == "Matt")
		{
			IsOnMatt = false;
		}
	}

	//SOUND STUFF
	void PlayRandomAudio(AudioClip clip, AudioClip clip2, AudioClip clip3, float volume)
	{
		// Integer Random.Range excludes the maximum, so this yields 1, 2 or 3 with equal odds.
		int randomNumberSound = Random.Range(1, 4);
		
		if(randomNumberSound == 1)
		{
			Source.PlayOneShot(clip, volume);
		}
		else if(randomNumberSound == 2)
		{
			Source.PlayOneShot(clip2, volume);
		}
		else
		{
			Source.PlayOneShot(clip3, volume);
		}
	}

	/// <summary>
	/// Plays a footstep every 0.5 s by starting a fresh copy of itself and storing it in co.
	/// </summary>
	IEnumerator PlayStep()
	{
		if(IsOnMatt)
		{
			PlayRandomAudio(StepMatt, Step2Matt, Step3Matt, stepVolume * GameManager.Instance.MASTERSFXVolume);
		}
		else
		{
			PlayRandomAudio(Step, Step2, Step3, stepVolume * GameManager.Instance.MASTERSFXVolume);
		}
			
		yield return new WaitForSeconds(0.5f);
		
		co = StartCoroutine(PlayStep());
	}

	
	//crude but effective :D
	public void StopAnimation()
	{
		// Called on other walking enemies by DestroyEnemySights.
		meshAnimation.Stop();
	}


	//Not the most elegant solution to this, but works
	private void DestroyEnemySights()
	{
		// Retagging before the searches keeps this enemy out of the Badass lookup, so its own
		// component survives to finish the shot.
		gameObject.tag = "EnemyScoring";

		// Rookies lose EnemyStanding; superiors and other walkers first have their animation
		// stopped, and walkers their fog ended, before losing theirs.
		rookieOfficers = GameObject.FindGameObjectsWithTag("RookieOfficer");
		foreach(GameObject officer in rookieOfficers)
		{
			Destroy(officer.GetComponent<EnemyStanding>());
		}

		superiorOfficers = GameObject.FindGameObjectsWithTag("SuperiorOfficer");
		foreach(GameObject officer in superiorOfficers)
		{
			officer.GetComponent<EnemyTurning>().StopAnimation();
			Destroy(officer.GetComponent<EnemyTurning>());
		}

		badasses = GameObject.FindGameObjectsWithTag("Badass");
		foreach(GameObject officer in badasses)
		{
			officer.GetComponent<EnemyWalking>().StopAnimation();
			officer.GetComponent<EnemyWalking>().EndFog();

			Destroy(officer.GetComponent<EnemyWalking>());
		}
	}

	private void StartFog()
	{
		// Fog emits between 10 and 490 particles per second while active; EndFog zeroes both.
		GetComponent<ParticleEmitter>().minEmission = 10;
        GetComponent<ParticleEmitter>().maxEmission = 490;
	}

	public void EndFog()
	{
		GetComponent<ParticleEmitter>().minEmission = 0;
        GetComponent<ParticleEmitter>().maxEmission = 0;
	}

	private void PlayFire()
	{
		OfficerSoundManager.Instance.PlayRevolver(transform.position);

        // Switches Update into the shooting branch for good.
        isShooting = true;

        StartCoroutine(ShootSecondTimeCoroutine());

		meshAnimation.clip = Shoot;
        // Sets the speed of the state named BadassShoot to 10 before playing the Shoot clip.
        meshAnimation["BadassShoot"].speed = 10.0f;
		meshAnimation.Play();
	}

    IEnumerator ShootSecondTimeCoroutine()
    {
        yield return new WaitForSeconds(0.025f);
        // Clearing shootFirstTime moves Update to the second pose, and canRotate clears another
        // 0.025 s later.
        shootFirstTime = false;

        StartCoroutine(CanRotateCoroutine());

        dartShootPosition = new Vector3(transform.position.x, transform.position.y + 1.325f, transform.position.z);
		dartShootPosition = dartShootPosition + transform.right * 0.75f;
		dartShootPosition = dartShootPosition + transform.forward * 1.5f;

		// The second dart uses the same muzzle offset as HeroIsSeen but goes through Dart2Manager.
		Dart2Manager.Instance.TranformPosition(dartShootPosition, transform.rotation, transform.position, hero.position, 2);

        OfficerSoundManager.Instance.PlayRevolver(transform.position);
        
    }

    IEnumerator CanRotateCoroutine()
    {
        yield return new WaitForSeconds(0.025f);
        canRotate = false;
    }
}
