/*
 * Plays the fail cutscene for scrolling levels. Start reports the failure, freezes the hero, and
 * strips its movement scripts. It moves the hero, the scoring enemy, the darts, their effects and
 * the marked children onto layer 12, with every other object on layer 0, and drops Time.timeScale
 * to 0.05. Update first swings the camera beside the scoring officer, then follows the hero mesh,
 * and once Timer marks the hero fallen it tilts down over him. RemoveFreezing ramps the time scale
 * back up once freeze is cleared. Timer starts only through StartTimer; it topples the hero, fades
 * to black and reloads the scene, and Skip reloads at once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CameraFailMovementScrollingLevels : CameraDisableEnable
{
	Transform dart;
	Transform hero;
	Transform heroMesh;
	Transform heroAOPlane;
	Transform scoringOfficer;
	/// <summary>
	/// Set only by Timer; it switches Update from following the hero to the overhead tilt above the
	/// fallen mesh.
	/// </summary>
	bool heroIsFallen;
	Coroutine co;
	Coroutine co2;
	Coroutine co3;
	float scoringOfficerRotation;
	bool showScoringOfficer = true;
	/// <summary>
	/// Amount added to Time.timeScale on each RemoveFreezing tick; it starts at 0 and grows by
	/// 0.015 per tick, so the ramp speeds up: 0.05, 0.05, 0.065, 0.095, 0.14 and so on.
	/// </summary>
	float freezingRemoverMUlplicationer;
	/// <summary>
	/// While true, RemoveFreezing leaves the 0.05 time scale alone; FreezeCoroutine or ShowHero
	/// clears it.
	/// </summary>
	bool freeze = true;
	Animator anim;
	Transform HeroLight;

	void Start ()
	{
		GameManager.Instance.FAIL();

		HeroLight = GameObject.Find ("HeroLight").transform;

		// Runs before the dart and hero lookups, selecting objects purely by name and tag.
		DarknessSwallows();

		anim = GameObject.Find ("UI_Canvas").GetComponent<Animator> ();

		EnableCameraEffects ();
		EnableCloseHint ();

		dart = GameObject.Find ("Dart(Clone)").transform;
		hero = GameObject.Find ("HeroSeen").transform;
		heroMesh = GameObject.Find ("HeroMesh").transform;

		freezingRemoverMUlplicationer = 0;

		scoringOfficer = GameObject.FindGameObjectWithTag ("EnemyScoring").transform;

		GameObject.Find ("HeroSeen").GetComponent<HeroAnimationController>().FreezeAnimation();

		// Removing the movement scripts keeps input from moving the hero during the cutscene.
		if (GameObject.Find ("HeroSeen").GetComponent<HeroMovement>() != null)
		{
			Destroy(GameObject.Find ("HeroSeen").GetComponent<HeroMovement>());
		}
		
		if (hero.GetComponent<HeroMovementScrolling>() != null)
		{
			Destroy(hero.GetComponent<HeroMovementScrolling>());
		}

		co = StartCoroutine (ShowScoringOfficerCoroutine ());
		co2 = StartCoroutine (FreezeCoroutine());
		co3 = StartCoroutine (RemoveFreezing());

		// WaitForSeconds counts scaled time, so the 0.02s and 0.1s waits above stretch in real
		// time while the scale is this low.
		Time.timeScale = 0.05f;

		// Read once; yaw in (45,135] puts the camera at x=-3 and yaw in (225,315] at x=3, while
		// any other yaw leaves it still during the officer phase.
		scoringOfficerRotation = scoringOfficer.rotation.eulerAngles.y;

		StartCoroutine (PitchFader ());
	}

	void Update ()
	{
		HeroLight.localPosition = Vector3.Slerp (HeroLight.localPosition, new Vector3 (0f, 2f, -0.75f), Time.deltaTime * 3) ;

		if (showScoringOfficer)
		{
			if (scoringOfficerRotation > 45 && scoringOfficerRotation <= 135)
			{
				// The Slerp factor scales with deltaTime, so at a low time scale the camera closes
				// in slowly.
				transform.position = Vector3.Slerp (transform.position, new Vector3 (-3, 6, scoringOfficer.position.z - 4), 30*Time.deltaTime );
			}

			else if (scoringOfficerRotation > 225 && scoringOfficerRotation <= 315)
			{
				transform.position = Vector3.Slerp (transform.position, new Vector3 (3, 6, scoringOfficer.position.z - 4), 30*Time.deltaTime );
			}
		}

		else
		{
			if (!heroIsFallen)
			{
				transform.position = Vector3.Slerp (transform.position, new Vector3(heroMesh.position.x, 6, scoringOfficer.position.z - 4), 30*Time.deltaTime );
			}

			else
			{
				// Pitch 78.75° with the camera 4 units up, directly over the mesh, looks almost
				// straight down at the fallen hero.
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler(78.75f, 0, 0), 15*Time.deltaTime);
				transform.position = Vector3.Slerp (transform.position, new Vector3 (heroMesh.position.x, 4, heroMesh.position.z), 30*Time.deltaTime );
			}
		}

		if (Input.GetButtonDown ("Skip"))
		{
			DisableCloseHint();
			MusicManager.Instance.PitchNormal();
			Application.LoadLevel(Application.loadedLevel);
		}
	}

	/// <summary>
	/// The fall and the final reload happen only if something calls this.
	/// </summary>
	public void StartTimer ()
	{
		StartCoroutine (Timer ());
	}

	IEnumerator ShowScoringOfficerCoroutine ()
	{
		yield return new WaitForSeconds (0.1f);

		showScoringOfficer = false;
	}

	IEnumerator FreezeCoroutine ()
	{
		yield return new WaitForSeconds (0.02f);

		freeze = false;
	}

	IEnumerator Timer ()
	{
		yield return new WaitForSeconds (1.75f);

		GameObject.Find ("HeroSeen").GetComponent<HeroAnimationController>().ResetAnimation();

		// Pushes the mesh 0.9 back along world z, sets its local height to 0.5 and pitches it 90°
		// so it lies flat.
		heroMesh.Translate (Vector3.forward * -0.9f, Space.World);
		heroMesh.localPosition = new Vector3 (heroMesh.localPosition.x, 0.5f, heroMesh.localPosition.z);

		heroMesh.rotation = Quaternion.Euler (90, heroMesh.rotation.eulerAngles.y, heroMesh.rotation.eulerAngles.z);

		SoundManager2D.Instance.PlayHeadSmack ();
	
		heroIsFallen = true;
		
		Destroy (GameObject.Find ("Dart(Clone)"));

		yield return new WaitForSeconds (0.25f);

		anim.SetBool ("FadeBlack", true);
		
		yield return new WaitForSeconds (0.75f);
		
		End ();
	}

	public void ShowHero ()
	{
		showScoringOfficer = false;
		freeze = false;
	}

	IEnumerator PitchFader ()
	{
		MusicManager.Instance.PitchFade ();

		// DateTime is wall-clock time, so the 0.025s period holds whatever Time.timeScale is; each
		// pass starts a fresh copy of itself, repeating until the object goes away.
		System.DateTime timeToRock = System.DateTime.Now.AddSeconds (0.025f);
		while (System.DateTime.Now < timeToRock) 
		{
			yield return null;
		}
		StartCoroutine(PitchFader());
	}

	IEnumerator RemoveFreezing()
	{
		if (!freeze)
		{
			// Adds the growing step until the scale reaches 2, then pins it at exactly 2.
			if (Time.timeScale < 2)
			{
				Time.timeScale += freezingRemoverMUlplicationer;
			} 
			
			else
			{
				Time.timeScale = 2f;
			}
			
			freezingRemoverMUlplicationer += 0.015f;
		}

		System.DateTime timeToRock = System.DateTime.Now.AddSeconds (0.025f);
		while (System.DateTime.Now < timeToRock) 
		{
			yield return null;
		}
		
		StartCoroutine (RemoveFreezing());
	}

	/// <summary>
	/// Recursively tags every descendant "ChildToBeSaved" and puts it on layer 12.
	/// </summary>
	void markTheChildren(Transform pa)
	{
		foreach (Transform child in pa.transform)
		{
			child.tag = "ChildToBeSaved";
			child.gameObject.layer = 12;
			markTheChildren(child);
		}
	}

	public void DarknessSwallows ()
	{
		// Covers every active object; the "ChildToBeSaved" tag check keeps children that were
		// marked earlier in the same loop on layer 12.
		GameObject[] allObjects = GameObject.FindObjectsOfType<GameObject>();
		
		foreach (GameObject i in allObjects)
		{
			if (i.name == "DartHaloParticle" ||
			    i.name == "GunSmoke(Clone)" ||
			    i.name == "GunSmoke2(Clone)" ||
			    i.tag == "EnemyScoring" ||
			    i.tag == "ChildToBeSaved" ||
			    i.name == "HeroSeen" ||
			    i.name == "Dart(Clone)" ||
			    i.name == "DartMesh" ||
			    i.name == "DartHalo"||
			    i.name == "Dart2(Clone)" ||
			    i.name == "Dart3(Clone)" ||
			    i.name == "Dart2Mesh" ||
			    i.name == "Dart3Mesh")
			{
				if (i.tag == "EnemyScoring" ||i.name == "HeroSeen")
				{
					i.gameObject.layer = 12;
					
					foreach (Transform child in i.transform)
					{
						child.tag = "ChildToBeSaved";
						child.gameObject.layer = 12;
						markTheChildren(child);
					}
				}
				i.layer = 12;
			}
			
			else
			{
				i.layer = 0;
			}
		}
		
		GameObject.Find ("BlackBox").GetComponent<Animator>().SetBool("CameraBoxOn", true);
	}

	void End () 
	{
		// LoadScene finishes at the end of the frame, so the pitch reset on the next line still
		// runs.
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
		MusicManager.Instance.PitchNormal();
	}
}
