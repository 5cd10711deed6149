/*
 * Plays the electric-wall failure shot around the ShockedIgor(Clone) object. Start clears tagged
 * objects, halos and arrow marks, relayers the scene, and fixes the camera height 3 above the
 * skeleton. Update eases the camera toward a point 4 units on the skeleton's -z side; when
 * BehindBarrel is set, the point shifts 3 along x and the yaw turns to -45 degrees. Timer fades to
 * black after 1.5 s and reloads the level.
 */
using UnityEngine;
using System.Collections;
#pragma warning disable 56031

public class CameraFailMovementElectricWall : CameraDisableEnable {
	
	Transform heroSkeleton;
	float YPos;
	float ZPosMinuser;
	float speed;

	bool needToRotate;
	
	GameObject[] go;
	Animator anim;
	/// <summary>
	/// Public and not set in this class. Update reads it every frame to choose the framing.
	/// </summary>
	public bool BehindBarrel;

	GameObject[] DestroyableThings;
	
	void Start () 
	{
		GameManager.Instance.FAIL ();

		DestroyableThings = GameObject.FindGameObjectsWithTag ("DestroyableThing");
		foreach (GameObject thing in DestroyableThings)
		{
			Destroy (thing.gameObject);
		}

		DarknessSwallows ();
		heroSkeleton = GameObject.Find ("ShockedIgor(Clone)").transform;
		EnableCameraEffects ();
		EnableCloseHint ();
		
		go = GameObject.FindGameObjectsWithTag ("Halo");
		foreach (GameObject halo in go) 
		{
			Destroy (halo);
		}
		// Height is read once here, so later vertical motion of the skeleton does not move the
		// camera up or down.
		YPos = heroSkeleton.position.y + 3;
		ZPosMinuser = 4;
		speed = 3f;

		if (GameObject.Find ("ArrowMark(Clone)") != null) 
		{
			Destroy (GameObject.Find ("ArrowMark(Clone)"));
		}
		if (GameObject.Find ("ArrowMarkStairs(Clone)") != null) 
		{
			Destroy (GameObject.Find ("ArrowMarkStairs(Clone)"));
		}
		
		anim = GameObject.Find ("UI_Canvas").GetComponent<Animator> ();
		StartCoroutine (Timer ());
		StartCoroutine(PitchFader ());
	}
	
	void Update () 
	{
		if (Input.GetButtonDown ("Skip")) 
		{
			DisableCloseHint ();
			MusicManager.Instance.PitchNormal ();
			Application.LoadLevel (Application.loadedLevel);
		}

		if (!BehindBarrel)
		{
			transform.position = Vector3.Slerp (transform.position, new Vector3 (heroSkeleton.position.x, YPos, heroSkeleton.position.z - ZPosMinuser), speed * Time.deltaTime);
			// RotateTowards turns at most 250 degrees per second of scaled time, a fixed angular
			// speed, unlike the proportional Slerp used for position.
			transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.Euler (30, 0, 0), 250 * Time.deltaTime);
		}
		else
		{
			transform.position = Vector3.Slerp (transform.position, new Vector3 (heroSkeleton.position.x + 3, YPos, heroSkeleton.position.z - ZPosMinuser), speed * Time.deltaTime);
			transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.Euler (30, -45, 0), 250 * Time.deltaTime);
		}
	}
	
	IEnumerator Timer()
	{
		yield return new WaitForSeconds (1.5f);
		
		anim.SetBool ("FadeBlack", true);
		yield return new WaitForSeconds (0.75f);
		
		MusicManager.Instance.PitchNormal ();
		Application.LoadLevel (Application.loadedLevel);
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
		// Recurses depth-first, tagging and relayering each descendant of pa.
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
			// Matched objects keep their existing layer; only unmatched ones change, to layer 0.
			if (g.tag == "ChildToBeSaved" ||
				g.name == "ModernSectionAntenna666" ||
				g.name == "ShockedIgor(Clone)" ||
				g.tag == "KamikazeFleadTrigger"
			) 
			{
				if (g.name == "ShockedIgor(Clone)") 
				{
					// Only the first child's subtree is kept on layer 12; GetChild(0) needs the
					// clone to have a child.
					g.transform.GetChild (0).gameObject.layer = 12;
					g.transform.GetChild (0).gameObject.tag = "ChildToBeSaved";
					foreach (Transform child in g.transform.GetChild (0).gameObject.transform)  
					{	
						child.tag = "ChildToBeSaved";
						child.gameObject.layer = 12;
						markTheChildren (child);
					}
				}
				if (g.name == "ModernSectionAntenna666" ||
				    g.tag == "KamikazeFleadTrigger") 
				{
					// Marks the descendants of the antenna or trigger; the object itself keeps its
					// own layer.
					markTheChildren(g.transform);
				}
			} 
			else
			{
				g.layer = 0;
			}
		}
		GameObject.Find ("BlackBox").GetComponent<Animator> ().SetBool ("CameraBoxOn", true);
	}
}
