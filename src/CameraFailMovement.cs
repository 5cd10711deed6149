/*
 * Stages the slow-motion failure shot. Start relayers the scene through DarknessSwallows, strips
 * the hero's movement and drops Time.timeScale to 0.025. It then launches coroutines that end the
 * freeze and ramp time back up. Update moves the camera in three phases chosen by two flags: a
 * view of the scoring officer while showScoringOfficer is set, a chase of the dart until
 * heroIsFallen, then a close-up of the fallen hero. The fall, fade and reload start only through
 * the public StartTimer, and Timer finishes them through End. PitchFader and RemoveFreezing each
 * re-arm themselves on a wall-clock delay.
 */
using UnityEngine;
using System.Collections;
#pragma warning disable 56031
// Probably most complex camera in all the game.

public class CameraFailMovement : CameraDisableEnable {

	Transform dart;
	Transform hero;
	Transform heroMesh;
	Transform heroAOPlane;
	Transform scoringOfficer;

	bool showScoringOfficer;
	bool freeze;
	bool heroIsFallen;

	/// <summary>
	/// Amount added to Time.timeScale on each RemoveFreezing tick once freeze is false. It starts
	/// at 0 and grows by 0.015 per tick, so the speed-up accelerates.
	/// </summary>
	float freezingRemoverMUlplicationer;

	Coroutine co;
	Coroutine co2;
	Coroutine co3;

	/// <summary>
	/// Officer yaw is read once in Start, so the quadrant chosen in Update does not follow later
	/// turns of the officer.
	/// </summary>
	float scoringOfficerRotation;

	Animator anim;
	Transform HeroLight;

	GameObject[] DestroyableThings;

	void Start () 
	{
		GameManager.Instance.FAIL ();

		DestroyableThings = GameObject.FindGameObjectsWithTag ("DestroyableThing");
		foreach (GameObject go in DestroyableThings)
		{
			Destroy (go.gameObject);
		}

		HeroLight = GameObject.Find ("HeroLight").transform;

		DarknessSwallows ();

		anim = GameObject.Find ("UI_Canvas").GetComponent<Animator> ();
		GetComponent<Camera> ().orthographic = false;
		GetComponent<UnityStandardAssets.ImageEffects.ScreenSpaceAmbientOcclusion> ().enabled = true;

		GameObject.Find ("ChildCamera").GetComponentInChildren<Camera> ().orthographic = false;

		dart = GameObject.Find ("Dart(Clone)").transform;
		hero = GameObject.Find ("HeroSeen").transform;
		heroMesh = GameObject.Find ("HeroMesh").transform;
		// While freeze is true, RemoveFreezing leaves the time scale alone; FreezeCoroutine clears
		// it.
		freeze = true;
		freezingRemoverMUlplicationer = 0;

		co3 = StartCoroutine (RemoveFreezing ());

		// Time scale controls how fast do characters run and time machanism works
		Time.timeScale = 0.025f;
		EnableCameraEffects ();
		EnableCloseHint ();
		showScoringOfficer = true;
		scoringOfficer = GameObject.FindGameObjectWithTag ("EnemyScoring").transform;
		scoringOfficerRotation = scoringOfficer.rotation.eulerAngles.y;
		GameObject.Find ("HeroSeen").GetComponent<HeroAnimationController> ().FreezeAnimation ();


		// Hero should not move at all during the final camera movement.
		if (GameObject.Find ("HeroSeen").GetComponent<HeroMovement> () != null) 
		{
			Destroy (GameObject.Find ("HeroSeen").GetComponent<HeroMovement> ());
		}
		if (hero.GetComponent<HeroMovementScrolling> () != null) 
		{
			Destroy (hero.GetComponent<HeroMovementScrolling> ());
		}
		if (GameObject.Find ("ArrowMark(Clone)") != null) 
		{
			Destroy (GameObject.Find ("ArrowMark(Clone)"));
		}


		// Both waits use scaled time, so at timeScale 0.025 the 0.01 s freeze lasts about 0.4 s of
		// real time, and the officer view lasts until the ramp speeds time up.
		co = StartCoroutine (ShowScoringOfficerCoroutine ());
		co2 = StartCoroutine (FreezeCoroutine ());

		StartCoroutine (PitchFader ());
	}

	void Update () 
	{
		// Vector3.Slerp clamps t to 1, so the light eases toward this fixed local offset at a rate
		// tied to scaled frame time.
		HeroLight.localPosition = Vector3.Slerp (HeroLight.localPosition, new Vector3 (0, 2, -0.75f), Time.deltaTime * 3);


		if (showScoringOfficer)
		{
			// A little bit complicated: in case scoring officer looks outwards from his fort,
			// camera sees it with it's back, which is not good found. 
			// That's why we have if-tree here
			if (scoringOfficerRotation > 45 && scoringOfficerRotation <= 135)
			{
				// At timeScale 0.025 and 60 fps, deltaTime is about 0.0004, so 300 * deltaTime
				// gives t ≈ 0.125 and the camera closes about an eighth of the gap each frame.
				transform.position = Vector3.Slerp (transform.position, new Vector3 (scoringOfficer.position.x + 1.5f, transform.parent.position.y + 6, scoringOfficer.position.z - 1), 300 * Time.deltaTime);
			}
			else if (scoringOfficerRotation > 135 && scoringOfficerRotation <= 225)
			{
				transform.position = Vector3.Slerp (transform.position, new Vector3 (scoringOfficer.position.x, transform.parent.position.y + 6, scoringOfficer.position.z - 2), 300 * Time.deltaTime);
			}
			else if (scoringOfficerRotation > 225 && scoringOfficerRotation <= 315)
			{
				transform.position = Vector3.Slerp (transform.position, new Vector3 (scoringOfficer.position.x - 1.5f, transform.parent.position.y + 6, scoringOfficer.position.z - 1), 300 * Time.deltaTime);
			}
			else
			{
				// eulerAngles.y lies in [0, 360), so this branch covers yaw of 45 or less and
				// above 315 and puts the camera directly over the officer.
				transform.position = Vector3.Slerp (transform.position, new Vector3 (scoringOfficer.position.x, transform.parent.position.y + 6, scoringOfficer.position.z), 300 * Time.deltaTime);
			}
		}
		else if (heroIsFallen == false)
		{
			// Camera follows hero as long as he is not fallen
			// Follows from the behind, gradually turning so it always looked at hero, not his back
			transform.position = Vector3.Slerp (transform.position, new Vector3 (dart.position.x, transform.parent.position.y + 6, dart.position.z - 1), 6 * Time.deltaTime);

			// Eases the hero's yaw toward the nearest of 0, 90, 180 or 270. This keeps the framing
			// below the same as the four camera offsets.
			if (hero.rotation.eulerAngles.y > 45 && hero.rotation.eulerAngles.y <= 135)
			{
				hero.transform.rotation = Quaternion.Slerp (hero.transform.rotation, Quaternion.Euler (0, 90, 0), Time.deltaTime * 6);
			}
			else if (hero.rotation.eulerAngles.y > 135 && hero.rotation.eulerAngles.y <= 225)
			{
				hero.transform.rotation = Quaternion.Slerp (hero.transform.rotation, Quaternion.Euler (0, 180, 0), Time.deltaTime * 6);
			}
			else if (hero.rotation.eulerAngles.y > 225 && hero.rotation.eulerAngles.y <= 315)
			{
				hero.transform.rotation = Quaternion.Slerp (hero.transform.rotation, Quaternion.Euler (0, 270, 0), Time.deltaTime * 6);
			}
			else
			{
				hero.transform.rotation = Quaternion.Slerp (hero.transform.rotation, Quaternion.Euler (0, 0, 0), Time.deltaTime * 6);
			}
		}
		else
		{
			// The camera that takes sholt of headshoting hero.

			if (hero.rotation.eulerAngles.y > 45 && hero.rotation.eulerAngles.y <= 135)
			{
				// Same quadrant scheme as the officer view, with the offsets roughly halved and a
				// height of parent y + 4. The chase already eased the hero's yaw to a cardinal
				// angle, so one branch stays selected.
				transform.position = Vector3.Slerp (transform.position, new Vector3 (heroMesh.position.x + 0.45f, transform.parent.position.y + 4, heroMesh.position.z - 0.9f), 30 * Time.deltaTime);
			}
			else if (hero.rotation.eulerAngles.y > 135 && hero.rotation.eulerAngles.y <= 225)
			{
				transform.position = Vector3.Slerp (transform.position, new Vector3 (heroMesh.position.x, transform.parent.position.y + 4, heroMesh.position.z - 1.8f), 30 * Time.deltaTime);
			}
			else if (hero.rotation.eulerAngles.y > 225 && hero.rotation.eulerAngles.y <= 315)
			{
				transform.position = Vector3.Slerp (transform.position, new Vector3 (heroMesh.position.x - 0.45f, transform.parent.position.y + 4, heroMesh.position.z - 0.9f), 30 * Time.deltaTime);
			}
			else
			{
				transform.position = Vector3.Slerp (transform.position, new Vector3 (heroMesh.position.x, transform.parent.position.y + 4, heroMesh.position.z), 30 * Time.deltaTime);
			}
		}

		// Skip bypasses Timer and End, so it resets the pitch and camera effects itself before
		// reloading.
		if (Input.GetButtonDown ("Skip"))
		{
			MusicManager.Instance.PitchNormal ();
			DisableCameraEffects ();
			DisableCloseHint ();
			Application.LoadLevel (Application.loadedLevel);
		}

	}

	/// <summary>
	/// Only entry point for Timer.
	/// </summary>
	public void StartTimer()
	{
		StartCoroutine (Timer ());
	}

	// Mark all childs as childs to be saved
	private void markTheChildren(Transform pa)
	{
		// Recurses depth-first through every descendant of pa, tagging and relayering each one; pa
		// itself is left unchanged.
		foreach (Transform child in pa.transform)  
		{
			child.tag = "ChildToBeSaved";
			child.gameObject.layer = 12;
			markTheChildren (child);
		}
	}

	// Darkness swallows everything that should not be seen
	public void DarknessSwallows()
	{
		// FindObjectsOfType returns active objects only, so inactive ones keep their current
		// layer.
		GameObject[] gos = FindObjectsOfType (typeof(GameObject)) as GameObject[];
		foreach (GameObject g in gos) 
		{
			// The ChildToBeSaved tag in this list keeps already-marked children on layer 12
			// whether the loop reaches them before or after their parent, so the result does not
			// depend on iteration order.
			if (g.name == "DartHaloParticle" ||
				g.name == "GunSmoke(Clone)" ||
				g.name == "GunSmoke2(Clone)" ||
				g.tag == "EnemyScoring" ||
				g.tag == "ChildToBeSaved" ||
				g.name == "HeroSeen" ||
				g.name == "Dart(Clone)" ||
				g.name == "DartMesh" ||
				g.name == "DartHalo" ||
				g.name == "Dart2(Clone)" ||
				g.name == "Dart3(Clone)" ||
				g.name == "Dart2Mesh" ||
				g.name == "Dart3Mesh"
			) 
			{
				// For the officer and the hero the whole hierarchy goes to layer 12 and is tagged,
				// so children that fail the name checks are not set to 0.
				if (g.tag == "EnemyScoring" ||
					g.name == "HeroSeen") 
				{
					g.gameObject.layer = 12;
					foreach (Transform child in g.transform)  
					{	
						child.tag = "ChildToBeSaved";
						child.gameObject.layer = 12;
						markTheChildren (child);
					}
				}
				g.layer = 12;
			} 
			else
			{
				// Every object that matched nothing goes to layer 0.
				g.layer = 0;
			}
		}
		GameObject.Find ("BlackBox").GetComponent<Animator> ().SetBool ("CameraBoxOn", true);
	}

	/// <summary>
	/// Scaled wait. When it ends, Update leaves the officer view for the dart chase.
	/// </summary>
	IEnumerator ShowScoringOfficerCoroutine()
	{
		yield return new WaitForSeconds (0.1f);
		showScoringOfficer = false;
	}

	IEnumerator FreezeCoroutine()
	{
		yield return new WaitForSeconds (0.01f);
		freeze = false;
	}

	/// <summary>
	/// Waits are scaled; at the capped time scale of 2, the 1.75 s wait is about 0.875 s of real
	/// time.
	/// </summary>
	IEnumerator Timer()
	{
		yield return new WaitForSeconds (1.75f);
		GameObject.Find ("HeroSeen").GetComponent<HeroAnimationController> ().ResetAnimation ();
		// Moves the mesh 0.9 back along its own forward axis, fixes its local height at 0.5 and
		// pitches it to 90 degrees so it lies flat.
		heroMesh.Translate (Vector3.forward * -0.9f, Space.Self);
		heroMesh.localPosition = new Vector3 (heroMesh.localPosition.x, 0.5f, heroMesh.localPosition.z);
		heroMesh.rotation = Quaternion.Euler (90, heroMesh.rotation.eulerAngles.y, heroMesh.rotation.eulerAngles.z);
		SoundManager2D.Instance.PlayHeadSmack ();
		// Set before the darts are destroyed. From the next frame Update reads only heroMesh, not
		// dart.
		heroIsFallen = true;
		Destroy (GameObject.Find ("Dart(Clone)"));
		// There might be other darts on the screen, so all may be destroyed
		if (GameObject.Find ("Dart2(Clone)") != null)
		{
			Destroy (GameObject.Find ("Dart2(Clone)"));
		}
		if (GameObject.Find ("Dart3(Clone)") != null)
		{
			Destroy (GameObject.Find ("Dart3(Clone)"));
		}

		yield return new WaitForSeconds (0.25f);
		anim.SetBool ("FadeBlack", true);
		yield return new WaitForSeconds (0.75f);

		End ();
	}

	public void ShowHero()
	{
		showScoringOfficer = false;
		freeze = false;
	}

	/// <summary>
	/// Calls PitchFade about every 0.025 s of wall-clock time, regardless of Time.timeScale. Each
	/// pass starts a fresh copy of itself, so the chain never ends on its own.
	/// </summary>
	IEnumerator PitchFader () 
	{
		MusicManager.Instance.PitchFade ();
		System.DateTime timeToRock = System.DateTime.Now.AddSeconds(0.025f);
		while( System.DateTime.Now < timeToRock )
			yield return null;
		StartCoroutine (PitchFader ());
	}

	// Freeze-time unfreezer :-P
	IEnumerator RemoveFreezing () 
	{
		// Trace: ticks add 0, 0.015, 0.03, and so on, so the scale goes 0.025, 0.025, 0.04, 0.07,
		// 0.115. A tick that starts below 2 can push it past 2; the next tick sets it to exactly
		// 2.
		if (!freeze) 
		{
			if (Time.timeScale < 2)
			{
				Time.timeScale += freezingRemoverMUlplicationer;
			}
			else
			{
				Time.timeScale = 2;
			}
			freezingRemoverMUlplicationer += 0.015f;
		}
		// DateTime.Now keeps the step in real time. A scaled 0.025 s wait would last about 1 s at
		// the starting 0.025 scale.
		System.DateTime timeToRock = System.DateTime.Now.AddSeconds(0.025f);
		while( System.DateTime.Now < timeToRock )
			yield return null;
		StartCoroutine (RemoveFreezing ());
	}

	private void End()
	{
		// Reloads the active scene by name; the pitch reset runs right after the load call, in the
		// same frame.
		UnityEngine.SceneManagement.SceneManager.LoadScene (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		MusicManager.Instance.PitchNormal ();
	}
}
