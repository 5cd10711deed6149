/*
 * Plays the fail cutscene for a wall hit. Start reports the failure and shows the effects and
 * close hint. It puts "Hail", "HeroFEILSD", their descendants and anything tagged "ChildToBeSaved"
 * on layer 12, with all else on layer 0. Timer fades to black after 1.5s and reloads the level
 * 0.75s later. Skip reloads at once, and PitchFader calls PitchFade every 25ms of wall-clock time.
 */
using UnityEngine;
using System.Collections;

public class CameraFailMovementWallHit : CameraDisableEnable
{
	Animator anim;
	
	void Start ()
	{
		GameManager.Instance.FAIL();
		EnableCameraEffects();
		EnableCloseHint ();
		DarknessSwallows();
		anim = GameObject.Find ("UI_Canvas").GetComponent<Animator> ();
		StartCoroutine (Timer ());
		StartCoroutine (PitchFader ());
	}

	void Update ()
	{
		if (Input.GetButtonDown ("Skip"))
		{
			DisableCloseHint();
			MusicManager.Instance.PitchNormal();
			Application.LoadLevel(Application.loadedLevel);
		}
	}

	IEnumerator Timer ()
	{
		// Scaled time, but this script never changes Time.timeScale.
		yield return new WaitForSeconds (1.5f);
		
		anim.SetBool ("FadeBlack", true);
		
		yield return new WaitForSeconds (0.75f);
		
		MusicManager.Instance.PitchNormal();
		// Reloads the current level by index.
		Application.LoadLevel(Application.loadedLevel);
	}

	IEnumerator PitchFader ()
	{
		MusicManager.Instance.PitchFade ();
		
		// Uses wall-clock time, so the period holds whatever Time.timeScale is; each pass
		// schedules a fresh copy of itself.
		System.DateTime timeToRock = System.DateTime.Now.AddSeconds (0.025f);
		while (System.DateTime.Now < timeToRock) 
		{
			yield return null;
		}
		StartCoroutine(PitchFader());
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
			// The tag test keeps descendants that were already marked earlier in this loop on
			// layer 12.
			if (i.tag == "ChildToBeSaved" ||
			    i.name == "Hail" ||
			    i.name == "HeroFEILSD")
			{
				if (i.name == "HeroFEILSD" || i.name == "Hail")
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
}
