/*
 * Drives the camera and the engine sound for a spaceship sequence. Start mutes the
 * "LaboratorySpaceship" audio source and parents the camera to "EmptySpaceShipObject". Update
 * eases toward one of three poses: the ending pose takes priority over the starting pose, and
 * otherwise a default overhead pose is used. EndThisShit runs the closing sequence: the engine
 * sound fades in, and after six seconds time slows and the screen fades. Then manager objects are
 * destroyed, progress is saved and the "Freedom" scene loads.
 */
using UnityEngine;
using System.Collections;

public class CameraInputListenerSpaceship : MonoBehaviour
{
	public bool IsFarAway;

	bool isEnding;
	bool isStarting;
	bool isUpdatingVolume;

	float spaceShipVolume;

	AudioSource Source;

	void Start ()
	{
		spaceShipVolume = 0;
		Source = GameObject.Find ("LaboratorySpaceship").GetComponent<AudioSource> ();
		Source.volume = spaceShipVolume;
		this.transform.parent = GameObject.Find ("EmptySpaceShipObject").transform;
	}

	void Update ()
	{
		if (isEnding) {
			// The 0.3 rate makes the ending camera drift in slowly.
			this.transform.localPosition = Vector3.Slerp (this.transform.localPosition, new Vector3 (0, 3, -6), Time.deltaTime * .3f);
			this.transform.rotation = Quaternion.Slerp (this.transform.rotation, Quaternion.Euler (15, 0, 0), Time.deltaTime * .3f);
		} else if (isStarting) {
			this.transform.localPosition = Vector3.Slerp (this.transform.localPosition, new Vector3 (0, 5, -15), Time.deltaTime * 1.0f);
			this.transform.rotation = Quaternion.Slerp (this.transform.rotation, Quaternion.Euler (30, 0, 0), Time.deltaTime * .3f);
		} else {
			this.transform.localPosition = Vector3.Slerp (this.transform.localPosition, new Vector3 (0, 12, -3), Time.deltaTime * 3.0f);
			this.transform.rotation = Quaternion.Slerp (this.transform.rotation, Quaternion.Euler (45, 0, 0), Time.deltaTime * 1.0f);
		}
	}

	/// <summary>
	/// The fog distances change at once, while the coroutine handles the timed steps.
	/// </summary>
	public void EndThisShit ()
	{
		StartCoroutine (EndThisShitCoroutine ());
		RenderSettings.fogStartDistance = 40;
		RenderSettings.fogEndDistance = 80;
		isEnding = true;
	}

	IEnumerator EndThisShitCoroutine ()
	{
		Source.Play ();
		isUpdatingVolume = true;
		StartCoroutine (VolumeUpCor ());
		yield return new WaitForSeconds (6);
		Time.timeScale = .25f;
		GameObject.Find ("UI_Canvas").GetComponent<Animator> ().SetBool ("FadeBlack", true);
		MusicManager.Instance.PlayMusic ("Empty");
		// WaitForSeconds runs on scaled time, so with timeScale at 0.25 this one-second wait lasts
		// about four real seconds before normal speed returns.
		yield return new WaitForSeconds (1);
		Time.timeScale = 1;

		GameManager.Instance.CheckpointIsChecked = false;
		GameManager.Instance.NeedToTypeText = true;
		// Each manager singleton is destroyed only if an object with that name exists in the
		// scene.
		if (GameObject.Find ("ElectricSwitches") != null) {
			Destroy (ElectricSwitches.Instance.gameObject);
		}
		if (GameObject.Find ("TNTMachineManager") != null) {
			Destroy (TNTMachineManager.Instance.gameObject);
		}
		if (GameObject.Find ("DungeonManager") != null) {
			Destroy (DungeonManager.Instance.gameObject);
		}
		if (GameObject.Find ("TemporaryManager") != null) {
			Destroy (TemporaryManager.Instance.gameObject);
		}

		GameManager.Instance.Level9Part2Complete = true;
		SaveAndLoad.SaveGame ();
		Application.LoadLevel ("Freedom");
	}

	public void StartThisShit ()
	{
		StartCoroutine (StartThisShitCoroutine ());
		isStarting = true;
	}

	IEnumerator StartThisShitCoroutine ()
	{
		yield return new WaitForSeconds (1);
		isStarting = false;
	}

	/// <summary>
	/// Adds 0.1 to the volume every 0.1 s by starting itself again as a new coroutine. Once the
	/// value passes 0.9 it is clamped to 0.95 and the loop stops, after roughly one second. The
	/// volume that is applied is scaled by the master SFX volume.
	/// </summary>
	IEnumerator VolumeUpCor ()
	{
		spaceShipVolume += .1f;
		if (spaceShipVolume > .9f) {
			spaceShipVolume = .95f;
			isUpdatingVolume = false;
		}
		Source.volume = spaceShipVolume * GameManager.Instance.MASTERSFXVolume;
		yield return new WaitForSeconds (.1f);
		if (isUpdatingVolume) {
			StartCoroutine (VolumeUpCor ());
		}
	}

	public void EnableBloomAndShit ()
	{
		GameObject.Find ("ChildCamera").GetComponent <UnityStandardAssets.ImageEffects.Bloom> ().enabled = true;
		GameObject.Find ("LaboratorySpaceship").GetComponent <SpaceShipMovement> ().EEEENND ();
		StartCoroutine (BloomCor ());
	}

	/// <summary>
	/// Adds 0.1 to the bloom intensity every 0.1 s with no stop condition. It keeps running until
	/// this component is destroyed or the scene changes.
	/// </summary>
	IEnumerator BloomCor ()
	{
		yield return new WaitForSeconds (.1f);
		GameObject.Find ("ChildCamera").GetComponent <UnityStandardAssets.ImageEffects.Bloom> ().bloomIntensity += .1f;
		StartCoroutine (BloomCor ());
	}
}
