using UnityEngine;
using System.Collections;
#pragma warning disable 56031

/// <summary>
/// Rat fail shot, added by RatController when the rat catches the shrunken hero. The rat has just
/// tagged itself "EnemyScoring"; the camera looks down at it, fades out after 1.5 s and reloads the
/// level.
/// </summary>
public class CameraFailMovementRat : CameraDisableEnable {

	Transform rat;
	Animator anim;

	void Start () 
	{
		GameManager.Instance.FAIL ();
		EnableCameraEffects ();
		EnableCloseHint ();
		anim = GameObject.Find ("UI_Canvas").GetComponent<Animator> ();
		rat = GameObject.FindGameObjectWithTag ("EnemyScoring").transform;
		SoundManager.Instance.PlayRatEat (rat.position);
		DarknessSwallows ();
		StartCoroutine (Timer ());
		StartCoroutine (PitchFader ());
	}

	void Update () 
	{
		if (Input.GetButtonDown ("Skip")) 
		{
			DisableCloseHint ();
			MusicManager.Instance.PitchNormal ();
			Application.LoadLevel (Application.loadedLevel);
		}
		transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (60, 0, 0), 3 * Time.deltaTime);
		transform.position = Vector3.Slerp (transform.position, new Vector3 (rat.position.x, rat.position.y + 3, rat.position.z - 1.75f), 3 * Time.deltaTime);
	}

	IEnumerator Timer()
	{
		yield return new WaitForSeconds (1.5f);

		anim.SetBool ("FadeBlack", true);
		yield return new WaitForSeconds (0.75f);

		MusicManager.Instance.PitchNormal ();
		Application.LoadLevel (Application.loadedLevel);
	}

	/// <summary>
	/// Re-arms itself every 0.025 real seconds until the reload.
	/// </summary>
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
		foreach (Transform child in pa.transform)  
		{	
			child.tag = "ChildToBeSaved";
			child.gameObject.layer = 12;
			markTheChildren(child);
		}
	}

	/// <summary>
	/// Only the rat and everything under it stay on the lit layer 12.
	/// </summary>
	public void DarknessSwallows()
	{
		GameObject[] gos = FindObjectsOfType(typeof(GameObject)) as GameObject[];
		foreach (GameObject g in gos)
		{
			if (g.tag == "EnemyScoring" ||
				g.tag == "ChildToBeSaved")
			{
				if (g.tag == "EnemyScoring") 
				{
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
