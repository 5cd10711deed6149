/*
 * Plays a failure cutscene after the hero explodes. Start reports the fail, puts the explosion
 * alone on layer 12, swaps the hero for an exploded model, and starts two coroutines. Update moves
 * the camera to a top-down view six units above where the hero stood. After 1.5 s EndCoroutine
 * fades to black and 0.75 s later reloads the level, and Skip reloads at once.
 */
using UnityEngine;
using System;
using System.Collections;


public class CameraFailKamikazeFlead : CameraDisableEnable {

	Animator anim;

	Transform hero;
	Vector3 pos;

	private void Start () {
		GameManager.Instance.FAIL ();

		EnableCameraEffects ();
		EnableCloseHint ();

		anim = GameObject.Find ("UI_Canvas").GetComponent<Animator> ();
		hero = GameObject.Find ("Hero").transform;
		// Saved before TurnIgorToExlosedIgor destroys the hero, because Update keeps using this
		// position.
		pos = hero.transform.position;

		DarknessSwallows ();
		TurnIgorToExlosedIgor ();

		if(GameObject.Find("ArrowMark(Clone)") != null){
			Destroy(GameObject.Find("ArrowMark(Clone)"));
		}

		StartCoroutine (PitchFader ());
		StartCoroutine (EndCoroutine ());
	}
	
	private void Update () {
		transform.position = Vector3.Slerp (transform.position, new Vector3 (pos.x, 6, pos.z), Time.deltaTime * 6);
		transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (90, 0, 0),
		                                       Time.deltaTime * 6);

		if (Input.GetButtonDown ("Skip")) {
			DisableCloseHint ();
			End ();
		}
	}


	private IEnumerator EndCoroutine(){
		yield return new WaitForSeconds (1.5f);
		anim.SetBool ("FadeBlack", true);
		yield return new WaitForSeconds (0.75f);
		End ();
	}

	

	private void markTheChildren(Transform pa){
		foreach(Transform child in pa.transform){
			child.tag = "ChildToBeSaved";
			child.gameObject.layer = 12;
			markTheChildren(child);
		}
	}

	/// <summary>
	/// Puts the explosion clone and its first four children on layer 12 and every other object on
	/// layer 0. GetChild expects at least four children and throws if there are fewer.
	/// </summary>
	public void DarknessSwallows(){
		GameObject[] obs = FindObjectsOfType<GameObject>();

		foreach (GameObject item in obs) {
			if(item.name == "EXPLOSIONFLEAD(Clone)"){
				item.layer = 12;
				item.transform.GetChild(0).gameObject.layer = 12;
				item.transform.GetChild(1).gameObject.layer = 12;
				item.transform.GetChild(2).gameObject.layer = 12;
				item.transform.GetChild(3).gameObject.layer = 12;
				item.layer = 12;
			}else if(item.transform.parent == null || item.transform.parent.name != "EXPLOSIONFLEAD(Clone)" || item.transform.GetSiblingIndex() >= 4){
				item.layer = 0;
			}
		}
		
		GameObject.Find("BlackBox").GetComponent<Animator>().SetBool("CameraBoxOn",true);
		
	}

	private void TurnIgorToExlosedIgor(){
		GameObject explodedIgor = (GameObject)Instantiate(Resources.Load("ExplosedIgor"));
		explodedIgor.transform.position = new Vector3(hero.position.x,hero.position.y,hero.position.z);
		explodedIgor.transform.rotation = hero.transform.rotation;
		Destroy (hero.gameObject);
	}

	private void End () {
		MusicManager.Instance.PitchNormal ();
		Application.LoadLevel(Application.loadedLevel);
	}

	/// <summary>
	/// Calls PitchFade about every 25 ms by restarting itself. This continues until the level
	/// reloads.
	/// </summary>
	private IEnumerator PitchFader(){
		MusicManager.Instance.PitchFade ();
		DateTime timeToRock = DateTime.Now.AddSeconds(25f/1000);
		while (DateTime.Now < timeToRock) {
			yield return null;
		}
		StartCoroutine(PitchFader());
	}
}
