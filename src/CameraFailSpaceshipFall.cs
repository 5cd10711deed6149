/*
 * Plays the fail cutscene in which the spaceship falls. Start reports the failure, restores normal
 * speed and destroys the flame wall and cables. It adds SpaceShipFall to "LaboratorySpaceship",
 * detaches the ship from its parent, and moves the ship onto layer 12 while other objects go to
 * layer 0. The camera stays put. The fade comes at 1.5s and the reload 0.75s later, and Skip
 * reloads at once.
 */
using UnityEngine;
using System.Collections;

public class CameraFailSpaceshipFall : CameraDisableEnable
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
		Time.timeScale = 1;
		EnableCameraEffects();
		EnableCloseHint();
		DestroyStuffOutOfSight();
		anim = GameObject.Find ("UI_Canvas").GetComponent<Animator>();
		hero = GameObject.Find ("LaboratorySpaceship").transform;
		// The ship's motion from here on comes from SpaceShipFall.
		hero.gameObject.AddComponent<SpaceShipFall>();
		// Setting parent to null keeps the world position but frees the ship from its former
		// parent's movement.
		hero.parent = null;
		pos = hero.transform.position;
		DarknessSwallows();
		StartCoroutine (PitchFader ());
		StartCoroutine (EndCoroutine ());
	}
	
	void Update ()
	{
		if (Input.GetButtonDown ("Skip"))
		{
			DisableCloseHint();
			End();
		}
	}
	
	void DestroyStuffOutOfSight ()
	{
		// If no active object has this name, Find returns null and .gameObject throws, stopping
		// Start before the ship is found.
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
			// Compares against the reference from Start, so hero has to be assigned before this
			// method runs.
			if (i == hero.gameObject)
			{
				i.gameObject.layer = 12;
				
				foreach (Transform child in i.transform)
				{
					child.tag = "ChildToBeSaved";
					child.gameObject.layer = 12;
					markTheChildren(child);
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

	void TurnIgorToExlosedIgor ()
	{
		// Nothing in this file calls this method.
		EXPLOSION = (GameObject)Instantiate (Resources.Load ("EXPLOSIONSPACESHIP"));
		EXPLOSION.transform.position = new Vector3 (hero.position.x, -3, hero.position.z);
		EXPLOSION.transform.rotation = hero.transform.rotation;
		thereIsExplosion = true;
		EXPLOSIONSoundManager.Instance.PlayEXPLOSION (EXPLOSION.transform.position);

		Destroy (hero.gameObject);
	}
	
	void End () 
	{
		// Resets pitch, then reloads the current level by index.
		MusicManager.Instance.PitchNormal();
		Application.LoadLevel(Application.loadedLevel);
	}
	
	IEnumerator PitchFader ()
	{
		MusicManager.Instance.PitchFade ();
		
		// Wall-clock period of 0.025s regardless of Time.timeScale; each pass starts a fresh copy
		// of itself.
		System.DateTime timeToRock = System.DateTime.Now.AddSeconds (0.025f);
		while (System.DateTime.Now < timeToRock) 
		{
			yield return null;
		}
		StartCoroutine(PitchFader());
	}
}
