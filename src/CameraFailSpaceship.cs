/*
 * Plays the fail cutscene in which the spaceship explodes. Start resets the time scale and
 * destroys the flame wall and every "Cable2" object. It then swaps "LaboratorySpaceship" for an
 * explosion prefab loaded from Resources and runs DarknessSwallows, which lifts the explosion's
 * first four children and "NYTVITTUSAATANA" onto layer 12. Update eases the camera toward a point
 * 6 up and 12 behind the explosion while pitching to 15°. EndCoroutine fades to black at 1.5s and
 * reloads 0.75s later, and Skip reloads at once.
 */
using UnityEngine;
using System.Collections;

public class CameraFailSpaceship : CameraDisableEnable
{
	Animator anim;
	Transform hero;
	Vector3 pos;
	GameObject[] Cable2;
	GameObject EXPLOSION;
	bool thereIsExplosion;

	void Start ()
	{
		GameManager.Instance.FAIL();
		
		// Forces normal speed so EndCoroutine's 1.5s and 0.75s waits pass in real seconds.
		Time.timeScale = 1;
		
		EnableCameraEffects();
		EnableCloseHint();
		
		// Destroy only takes effect at frame end, so DarknessSwallows below still finds these
		// objects and puts them on layer 0.
		DestroyStuffOutOfSight();
		
		anim = GameObject.Find ("UI_Canvas").GetComponent<Animator>();
		hero = GameObject.Find ("LaboratorySpaceship").transform;
		pos = hero.transform.position;
		
		// Called before DarknessSwallows, so that pass finds the explosion it spawns and keeps it on
		// layer 12.
		TurnIgorToExlosedIgor();
		
		DarknessSwallows();
		
		StartCoroutine (PitchFader ());
		
		StartCoroutine (EndCoroutine ());
	}

	void Update ()
	{
		if (thereIsExplosion)
		{
			// Runs once TurnIgorToExlosedIgor has set the flag; factor 6·deltaTime eases the
			// camera in over a fraction of a second.
			transform.position = Vector3.Slerp (transform.position, new Vector3 (EXPLOSION.transform.position.x, 6, EXPLOSION.transform.position.z - 12), Time.deltaTime * 6);
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (15 , 0, 0), Time.deltaTime * 6);
		}
		
		if (Input.GetButtonDown ("Skip"))
		{
			DisableCloseHint();
			End();
		}
	}
	
	void DestroyStuffOutOfSight ()
	{
		// Find returns null when no active object has this name, and the .gameObject access then
		// throws, ending Start early.
		Destroy (GameObject.Find ("FlameWallMovableCenter").gameObject);
		
		Cable2 = GameObject.FindGameObjectsWithTag ("Cable2");
		
		foreach (GameObject cable in Cable2)
		{
			Destroy (cable.gameObject);
		}
	}
	
	IEnumerator EndCoroutine ()
	{
		yield return new WaitForSeconds (1.5f);
		
		anim.SetBool ("FadeBlack", true);
		
		yield return new WaitForSeconds (0.75f);
		
		End();
	}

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
		GameObject[] allObjects = GameObject.FindObjectsOfType<GameObject>();
		
		foreach (GameObject i in allObjects)
		{
			if (i.name == "EXPLOSIONSPACESHIP(Clone)")
			{
				i.layer = 12;
				
				// Assumes the prefab has at least four children; with fewer, GetChild throws.
				i.transform.GetChild(0).gameObject.layer = 12;
				i.transform.GetChild(1).gameObject.layer = 12;
				i.transform.GetChild(2).gameObject.layer = 12;
				i.transform.GetChild(3).gameObject.layer = 12;
				
				i.layer = 12;
			}
			
			else if (i.name == "NYTVITTUSAATANA")
			{
				// Descendants are tagged and set to layer 12 here, though ones the loop reaches
				// later still pass through the layer-0 branch below.
				i.gameObject.layer = 12;
				
				foreach (Transform child in i.transform)
				{
					child.tag = "ChildToBeSaved";
					child.gameObject.layer = 12;
					markTheChildren(child);
				}
				
				i.layer = 12;
			}
			
			// The explosion's four parts, set above, keep layer 12 whichever comes first.
			else if (i.transform.parent == null || i.transform.parent.name != "EXPLOSIONSPACESHIP(Clone)" || i.transform.GetSiblingIndex() >= 4)
			{
				i.layer = 0;
			}
		}
		
		GameObject.Find ("BlackBox").GetComponent<Animator>().SetBool("CameraBoxOn", true);
	}
	
	void TurnIgorToExlosedIgor ()
	{
		EXPLOSION = (GameObject)Instantiate (Resources.Load ("EXPLOSIONSPACESHIP"));
		// Placed under the ship's x and z at a fixed height of -3, with the ship's rotation.
		EXPLOSION.transform.position = new Vector3 (hero.position.x, -3, hero.position.z);
		EXPLOSION.transform.rotation = hero.transform.rotation;
		thereIsExplosion = true;
		EXPLOSIONSoundManager.Instance.PlayEXPLOSION (EXPLOSION.transform.position);
		
		// Destroy takes effect at frame end, so DarknessSwallows still sees the ship this frame.
		Destroy (hero.gameObject);
	}

	void End () 
	{
		MusicManager.Instance.PitchNormal();
		// Resets pitch, then reloads the current level by index.
		Application.LoadLevel(Application.loadedLevel);
	}

	IEnumerator PitchFader ()
	{
		MusicManager.Instance.PitchFade ();
		
		// Wall-clock period of 0.025s, unaffected by Time.timeScale; each pass starts a fresh copy
		// of itself.
		System.DateTime timeToRock = System.DateTime.Now.AddSeconds (0.025f);
		while (System.DateTime.Now < timeToRock) 
		{
			yield return null;
		}
		StartCoroutine(PitchFader());
	}
}
