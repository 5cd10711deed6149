/*
 * Runs a one-shot lever pull as soon as the component starts. It hands the camera from input to
 * the hatch-opening view and marks the hatch opened. After 0.5 s it removes the lever's spotlight
 * and halo and flips the lever toward x = 180 with a sound. After another 0.5 s it starts the
 * hatch particles, sets the level's hatch animator flag and removes itself. EmergencyRotation
 * skips the first wait if rotation has not begun.
 */
using UnityEngine;
using System.Collections;

public class LeverMovement : MonoBehaviour
{
	private float yAngle;
	private float zAngle;
	private GameObject hero;
	private GameObject leverSpotLight;

	/// <summary>
	/// Gates the slerp in Update and tells EmergencyRotation whether the first wait has already
	/// ended.
	/// </summary>
	public bool timeToRotatate = false;

	/// <summary>
	/// Holds whichever wait coroutine is running, so EmergencyRotation can cancel the first one.
	/// </summary>
	private Coroutine co;

	// Use this for initialization
	void Start()
	{
		yAngle = transform.eulerAngles.y;
		zAngle = transform.eulerAngles.z;

		Camera.main.GetComponent<CameraInputListener>().enabled = false;
		Camera.main.GetComponent<CameraShowOpeningHatch>().enabled = true;

		GameManager.Instance.HatchOpened = true;

		hero = GameObject.Find("Hero");
		leverSpotLight = GameObject.Find("LeverSpotlight");

		co = StartCoroutine(WaitForRotation());
	}
	
	// Update is called once per frame
	void Update()
	{
		if(timeToRotatate)
		{
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (180.0f, yAngle, zAngle), Time.deltaTime*6);
		}
	}

	IEnumerator WaitForRotation()
	{
		yield return new WaitForSeconds(0.5f);
		Destroy(leverSpotLight);
		Destroy(GameObject.Find("Lever_Halo"));

		timeToRotatate = true;

		ExitSoundManager.Instance.PlayLeverMovement(transform.position);

		co = StartCoroutine(WaitForRotation2());
	}

	IEnumerator WaitForRotation2()
	{
		yield return new WaitForSeconds(0.5f);
		MoveLock();
		Destroy(GetComponent<LeverMovement>());
	}

	public void EmergencyRotation()
	{
		if(!timeToRotatate)
		{
			Destroy(leverSpotLight);
			Destroy(GameObject.Find("Lever_Halo"));
			// Cancelling the first wait stops it from destroying objects again and starting a
			// second WaitForRotation2.
			StopCoroutine(co);

			timeToRotatate = true;
		
			ExitSoundManager.Instance.PlayLeverMovement(transform.position);
			co = StartCoroutine(WaitForRotation2());
		}
	}

	private void MoveLock()
	{
		GameObject.Find("HatchParticleSystem").GetComponent<HatchParticleSystem>().StartEmitting();
		// Level names pick the animator flag: levels 1–3, 4–5 and 7–8 each use their own, and any
		// other level gets particles only.
		if(Application.loadedLevelName == "Master Level 1" || Application.loadedLevelName == "Master Level 2" || Application.loadedLevelName == "Master Level 3")
		{
			GameObject.Find("HatchBottomObject").GetComponent<Animator>().SetBool("HatchOpen_ModernSection", true);
		}
		else if(Application.loadedLevelName == "Master Level 4" || Application.loadedLevelName == "Master Level 5")
		{
			GameObject.Find("HatchBottomObject").GetComponent<Animator>().SetBool("HatchOpen_OldSection", true);
		}
		else if(Application.loadedLevelName == "Master Level 7" || Application.loadedLevelName == "Master Level 8")
		{
			GameObject.Find("HatchBottomObject").GetComponent<Animator>().SetBool("HatchOpen_Laboratory", true);
		}
	}
}
