/*
 * Plays the pit failure shot. Start relayers the scene so the HeroFEILSD object, the spikes and
 * the listed props go to layer 12, then starts the fade timer and the music pitch loop. Update
 * turns the camera to look straight down and eases it over a point 1 unit on the hero's +z side
 * while its height drifts toward 6. Timer fades to black after 1.5 s and reloads the level.
 */
using UnityEngine;
using System.Collections;
#pragma warning disable 56031

public class CameraFailMovementPit : CameraDisableEnable {
	
	Transform hero;
	Animator anim;
	Transform HeroLight;
	
	void Start () 
	{
		GameManager.Instance.FAIL ();
		HeroLight = GameObject.Find ("HeroLight").transform;
		EnableCameraEffects ();
		EnableCloseHint ();
		anim = GameObject.Find ("UI_Canvas").GetComponent<Animator> ();
		hero = GameObject.Find ("HeroFEILSD").transform;
		DarknessSwallows ();
		StartCoroutine (Timer ());
		StartCoroutine(PitchFader ());
	}
	
	void Update () 
	{
		HeroLight.localPosition = Vector3.Slerp (HeroLight.localPosition, new Vector3 (0, 2f, 1), Time.deltaTime * 3);
		if (Input.GetButtonDown ("Skip")) 
		{
			DisableCloseHint ();
			MusicManager.Instance.PitchNormal ();
			Application.LoadLevel (Application.loadedLevel);
		}
		transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.Euler (90, 0, 0), Time.deltaTime * 250);
		// Two passes per frame. The first closes the horizontal gap at rate 6 while keeping the
		// current height; the second pulls the height toward 6 at rate 1. The camera centres
		// quickly and settles vertically slowly.
		transform.position = Vector3.Slerp (transform.position, new Vector3 (hero.position.x, transform.position.y, hero.position.z + 1), 6 * Time.deltaTime);
		transform.position = Vector3.Slerp (transform.position, new Vector3 (hero.position.x, 6, hero.position.z + 1), Time.deltaTime);
	}
	
	IEnumerator Timer()
	{
		// Scaled wait, so its real length depends on Time.timeScale as set elsewhere.
		yield return new WaitForSeconds (1.5f);
		
		anim.SetBool ("FadeBlack", true);
		yield return new WaitForSeconds (0.75f);
		
		MusicManager.Instance.PitchNormal ();
		Application.LoadLevel (Application.loadedLevel);
	}

	IEnumerator PitchFader () 
	{
		MusicManager.Instance.PitchFade ();
		// Wall-clock delay, independent of Time.timeScale. Each pass starts a new copy, so
		// PitchFade keeps firing until the object is gone.
		System.DateTime timeToRock = System.DateTime.Now.AddSeconds(0.025f);
		while( System.DateTime.Now < timeToRock )
			yield return null;
		StartCoroutine (PitchFader ());
	}
	
	// Mark all childs as childs to be saved
	private void markTheChildren(Transform pa)
	{
		// Tags and relayers every descendant of pa, recursively, but not pa itself.
		foreach (Transform child in pa.transform)  
		{	
			child.tag = "ChildToBeSaved";
			child.gameObject.layer = 12;
			markTheChildren(child);
		}
	}
	
	// Darkness swallows everything that should not be seen
	public void DarknessSwallows()
	{
		GameObject[] gos = FindObjectsOfType(typeof(GameObject)) as GameObject[];
		foreach (GameObject g in gos)
		{
			if (g.tag == "BearTrap" ||
				g.name == "GunSmoke(Clone)" ||
				g.name == "GunSmoke2(Clone)" ||
				g.tag == "EnemyScoring" ||
				g.tag == "ChildToBeSaved" ||
				g.name == "HeroSeen" ||
				g.name == "HeroMesh" ||
				g.name == "HeroLight" ||
				g.name == "Igor" ||
				g.name == "Hero" ||
				g.name == "HeroFEILSD" ||
				g.name == "Dart(Clone)" ||
				g.name == "DartMesh" ||
				g.name == "DartHalo" ||
				g.name == "Dart2(Clone)" ||
				g.name == "Dart3(Clone)" ||
				g.name == "Dart2Mesh" ||
				g.name == "Dart3Mesh" ||
				g.name == "OldSectionPitSpikes" ||
				g.name == "PitFog (3)"
			    ) 
			{
				if (g.name == "HeroFEILSD") 
				{
					g.gameObject.layer = 12;
					foreach (Transform child in g.transform)  
					{	
						child.tag = "ChildToBeSaved";
						child.gameObject.layer = 12;
						markTheChildren (child);
					}
				}
				if (g.name == "OldSectionPitSpikes") 
				{
					// Marks only the spike descendants; the spike object itself is set to 12 just
					// below.
					markTheChildren (g.transform);
				}
				g.layer = 12;
			} 
			else
			{
				g.layer = 0;
			}
		}
		GameObject.Find ("BlackBox").GetComponent<Animator> ().SetBool ("CameraBoxOn", true);
	}
}
