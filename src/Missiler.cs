/*
 * Launches one of two missile objects. An enable call activates the missile, sets its flag and
 * starts two coroutines, and Update then steers that missile toward a fixed local pose. Sound
 * slows time, reddens a light, plays warnings, and then detaches the camera and swaps its input
 * components for a fail component. PitchFader keeps asking MusicManager to fade pitch for as long
 * as this component lives.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

public class Missiler : MonoBehaviour {

	public GameObject MissileLeft;
	public GameObject MissileRight;
	public bool MissileLeftEnabled;
	public bool MissileRightEnabled;

	// Update is called once per frame
	void Update () {

		// Right is checked first, so if both flags are set only the right missile moves; each
		// travels at most 10 units and turns at most 300 degrees per second.
		if(MissileRightEnabled == true){
						MissileRight.transform.localPosition = Vector3.MoveTowards (MissileRight.transform.localPosition, new Vector3 (1f, 2.35f, -0.2f), Time.deltaTime * 10f);
						MissileRight.transform.localRotation = Quaternion.RotateTowards (MissileRight.transform.localRotation, Quaternion.Euler (60f, 270f, 0f), Time.deltaTime * 300f);
				} else if(MissileLeftEnabled == true){
						MissileLeft.transform.localPosition = Vector3.MoveTowards (MissileLeft.transform.localPosition, new Vector3 (-1f, 2.35f, -0.2f), Time.deltaTime * 10f);
						MissileLeft.transform.localRotation = Quaternion.RotateTowards (MissileLeft.transform.localRotation, Quaternion.Euler (60f, 90f, 0f), Time.deltaTime * 300f);
				}
	}

	public void EnableMissileLeft(){
		MissileLeft.SetActive (true);
		MissileLeftEnabled = true;
		StartCoroutine (Sound ());
		StartCoroutine (PitchFader ());

	}

	public void EnableMissileRight(){
		MissileRight.SetActive (true);
		MissileRightEnabled = true;
		StartCoroutine (Sound ());
		StartCoroutine (PitchFader ());
	}

	IEnumerator Sound ()
	{
				// WaitForSeconds uses scaled time, so at timeScale 0.5 the 0.25 s wait lasts about
				// 0.5 real seconds and the 1 s wait about 2.
				Time.timeScale = 0.5f;
				yield return new WaitForSeconds (0.25f);
				GameObject.Find ("AlusSpotti").GetComponent<Light> ().color = Color.red;
				SoundManager2D.Instance.PlaySinkoWarnings ();
				yield return new WaitForSeconds (1);
				Camera.main.gameObject.transform.parent = null;
			
				Destroy (Camera.main.GetComponent<CameraInputListenerScrolling> ());
				Destroy (Camera.main.GetComponent<RandomInputListener> ());
				Destroy (Camera.main.GetComponent<CameraInputListenerSpaceship> ());
				// Enabling both missiles runs Sound twice, and this check keeps a second
				// CameraFailSpaceship from being added.
				if (Camera.main.gameObject.GetComponent<CameraFailSpaceship> () == null) {
						Camera.main.gameObject.AddComponent<CameraFailSpaceship> ();
				}
		}


	IEnumerator PitchFader()
	{
		MusicManager.Instance.PitchFade ();
		// DateTime.Now is wall-clock time and ignores timeScale, so each pass waits about 0.025
		// real seconds before starting a fresh copy of itself.
		DateTime timeToRock = DateTime.Now.AddSeconds (0.025f);
		while (DateTime.Now < timeToRock) {
			yield return null;
				}
		StartCoroutine(PitchFader());
		

	}

}
