/*
 * Takes the camera through a door to another level. Nothing happens until SetupStuff is called.
 * SetupStuff stores the target level, and, if the camera effect is on, a local destination and
 * rotation that Update eases toward. It then removes every known camera input listener so input
 * stops steering the camera, and starts GoToNextLevel. That waits 1s when the effect is on, fades
 * to black, waits 1s more and loads the level by name.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class CameraGoToDoor : CameraDisableEnable
{
	Transform hatchBottom;
	float X;
	float Z;
	int hatchBottomYRotation;
	Animator anim;
	float parentY;

	string levelName;
	Vector3 destination;
	Quaternion destirot;

	bool isNormalizing = true;
	bool cameraEffect;

	void Update ()
	{
		if (cameraEffect)
		{
			// destination is a local position, while destirot is a world rotation.
			transform.localPosition = Vector3.Slerp (transform.localPosition, destination, Time.deltaTime);
			transform.rotation = Quaternion.Slerp (transform.rotation, destirot, Time.deltaTime * 3);
		}
	}

	public void SetupStuff (string levelNameParam, bool cameraEffectParameter, Vector3 CamLoc, float RotX, float RotY)
	{
		levelName = levelNameParam;

		cameraEffect = cameraEffectParameter;

		if (cameraEffect)
		{
			destination = CamLoc;
			// Roll is always 0.
			destirot = Quaternion.Euler (RotX, RotY, 0);
		}

		// Needs the camera to have a parent; without one this line throws before the listeners are
		// removed.
		parentY = transform.parent.transform.position.y;

		if (GetComponent<CameraInputListener>() != null)
		{
			Destroy (GetComponent<CameraInputListener>());
		}

		if (GetComponent<CameraInputListenerScrolling>() != null)
		{
			Destroy (GetComponent<CameraInputListenerScrolling>());
		}

		if (GetComponent<CameraInputListenerIgorsRoom>() != null)
		{
			Destroy (GetComponent<CameraInputListenerIgorsRoom>());
		}

		if (GetComponent<CameraInputListenerRoom>() != null)
		{
			Destroy (GetComponent<CameraInputListenerRoom>());
		}

		if (GetComponent<CameraInputListenerFree>() != null)
		{
			Destroy (GetComponent<CameraInputListenerFree>());
		}
				
		anim = GameObject.Find ("UI_Canvas").GetComponent<Animator>();
		
		StartCoroutine (GoToNextLevel ());
	}
	
	IEnumerator GoToNextLevel ()
	{
		if (cameraEffect)
		{
			// Gives the camera move a second before the fade; without the effect, the fade starts
			// at once.
			yield return new WaitForSeconds (1);
		}

		anim.SetBool ("FadeBlack", true);

		yield return new WaitForSeconds (1);

		LoadLevel();
	}

	void LoadLevel ()
	{
		// Set for every destination before the load.
		GameManager.Instance.NeedToTypeText = true;
		
		// Only this level name gets checkpoint data: the flag, layer "Layer1", a hero yaw of 0 and
		// a position of (3,0,-4).
		if (levelName == "Igor's Room")
		{
			GameManager.Instance.CheckpointIsChecked = true;
			GameManager.Instance.Layer = "Layer1";
			GameManager.Instance.HeroYRotation = 0;
			GameManager.Instance.HeroPosition = new Vector3 (3,0,-4);
		}

		Application.LoadLevel (levelName);
	}
}
