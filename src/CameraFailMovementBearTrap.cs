/*
 * Plays the bear-trap failure shot. Start relayers the scene, turns on the camera effects and
 * hint, and starts three coroutines. Update eases the camera toward a point above the HeroFEILSD
 * object built from YPos, ZPosMinuser and speed, and eases its pitch. Timer2 swaps those values
 * for the close-up, while Timer raises the time scale, fades to black and reloads the level.
 */
using UnityEngine;
using System.Collections;
#pragma warning disable 56031

/// <summary>
/// Bear trap fail shot. It starts wide, then after 0.5 s it moves closer, lower and flatter.
/// </summary>
public class CameraFailMovementBearTrap : CameraDisableEnable {

	Transform hero;
	/// <summary>
	/// Target height, the offset subtracted from the hero's z, and the Slerp rate; Timer2 rewrites
	/// all three.
	/// </summary>
	float YPos;
	float ZPosMinuser;
	float speed;

	bool needToRotate;

	GameObject[] go;
	Animator anim;
	Transform HeroLight;
	
	void Start () 
	{
		GameManager.Instance.FAIL ();
		HeroLight = GameObject.Find ("HeroLight").transform;
		DarknessSwallows ();
		anim = GameObject.Find ("UI_Canvas").GetComponent<Animator> ();
		EnableCameraEffects ();
		EnableCloseHint ();
		hero = GameObject.Find ("HeroFEILSD").transform;
		YPos = 4;
		// Subtracting -6 puts the target 6 units on the hero's +z side; Timer2 later moves it to
		// 3.
		ZPosMinuser = -6f;
		speed = 3f;
		StartCoroutine (Timer ());
		// Timer and Timer2 both wait 0.5 s from the same frame, so the faster time scale and the
		// close-up begin together.
		StartCoroutine (Timer2 ());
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
		// The target is rebuilt every frame from the hero's current x and z, so tracking continues
		// while Timer2 changes the values.
		transform.position = Vector3.Slerp (transform.position, new Vector3 (hero.position.x, YPos, hero.position.z - ZPosMinuser), speed * Time.deltaTime);

		// Camera rotates on a long close-up to make an impresssion that hero is trying to remove his leg from bearrap jaws
		if (needToRotate) 
		{
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (15, 180, 0), 6 * Time.deltaTime);
		} 
		else
		{
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (60, 180, 0), 3 * Time.deltaTime);
		}
	}

	IEnumerator Timer()
	{
		yield return new WaitForSeconds (0.5f);
		// From here on, scaled waits run at double speed: the next 2 s wait is about 1 s of real
		// time.
		Time.timeScale = 2;
		yield return new WaitForSeconds (2f);

		anim.SetBool ("FadeBlack", true);
		yield return new WaitForSeconds (0.75f);

		MusicManager.Instance.PitchNormal ();
		Application.LoadLevel (Application.loadedLevel);
	}

	IEnumerator Timer2()
	{
		yield return new WaitForSeconds (0.5f);
		// Halo-tagged objects are removed only at the cut to the close-up.
		go = GameObject.FindGameObjectsWithTag ("Halo");
		foreach (GameObject halo in go) 
		{
			Destroy (halo);
		}
		YPos = 2;
		ZPosMinuser = -3;
		speed = 6;
		needToRotate = true;
	}

	IEnumerator PitchFader () 
	{
		MusicManager.Instance.PitchFade ();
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
			// Matching objects end on layer 12 and all others on 0. ChildToBeSaved in the list
			// keeps marked children on 12 whatever the loop order.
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
				g.name == "Dart3Mesh"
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
				// TriggeredBearTrap is not in the name list above, so this branch reaches it only
				// if it matched another way, such as a BearTrap tag. GetChild(0) needs at least
				// one child.
				if (g.tag == "EnemyScoring" ||
					g.name == "TriggeredBearTrap") 
				{
					g.transform.GetChild (0).gameObject.layer = 12;
					g.transform.GetChild (0).gameObject.tag = "ChildToBeSaved";
					foreach (Transform child in g.transform.GetChild (0).gameObject.transform)  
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
				g.layer = 0;
			}
		}
		GameObject.Find ("BlackBox").GetComponent<Animator> ().SetBool ("CameraBoxOn", true);
	}
}
