/*
 * Moves the game into a close-up of the painting's number lock. On Start it selects the Number1 UI
 * element and hides the hero's mesh, light, child camera and helmet, and Update then glides this
 * camera to a fixed spot and facing. Pressing Skip runs StillAlive, which reverses those steps,
 * hands the camera back to CameraInputListenerRoom and removes this component.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;

public class NumberLockCamera : CameraDisableEnable {

	//HERE WE tell the game te start the locked camera at the numbers of the painting

	bool stop;
	Vector3 NumbersAreLockedAt = new Vector3 (-2.25f, 1.25f, -8f);
	Transform helmet;

	// Use this for initialization
	void Start () {


		EventSystem.current.SetSelectedGameObject (GameObject.Find ("Number1"));

		SoundManager2D.Instance.PlayWatchPainting ();
		EnableCloseHint ();

		GameObject.Find ("HeroMesh").GetComponentInChildren<SkinnedMeshRenderer> ().enabled = false;

		GameObject.Find ("Hero").transform.rotation = Quaternion.Euler (0, -90, 0);
		GameObject.Find ("HeroLight").GetComponent<Light> ().enabled = false;
		GameObject.Find ("ChildCamera").GetComponent<Camera> ().enabled = false;

		helmet = GameObject.Find ("Helmet").transform;

		foreach (Transform child in helmet) {
			if (child.GetComponent<MeshRenderer> () != null) {
				child.GetComponent<MeshRenderer> ().enabled = false;
			}
			
			HatVanisher (child);
		}

	}

	// Update is called once per frame
	void Update () {

		if (Input.GetButtonDown("Skip")) {
			StartCoroutine("StillAlive");
		}

		if (!stop) {

			// Slerp clamps its factor to 1. At 60 frames per second the position closes half the
			// remaining gap each frame (30 × 1/60 = 0.5) and the rotation 15 percent (9 × 1/60).
			// At 30 frames per second or below, the position factor reaches 1 and it snaps into
			// place.
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (0, -90, 0), 9 * Time.deltaTime);

			transform.position = Vector3.Slerp (transform.position, NumbersAreLockedAt, 30 * Time.deltaTime);

		}
	}

	/// <summary>
	/// This method contains no yield, so its whole body runs at once when StartCoroutine calls it,
	/// still inside the same Update.
	/// </summary>
	IEnumerator StillAlive ()
	{

		EventSystem.current.SetSelectedGameObject (null);											
		GameObject.Find ("SceneLoaderForMenu").GetComponent<MenuSceneLoader> ().SelectedGameobject = GameObject.Find ("UI_Panels").GetComponent<EscCanvas> ().EscDefault;

		SoundManager2D.Instance.PlayUnWatchPainting ();

		GameObject.Find ("HeroMesh").GetComponentInChildren<SkinnedMeshRenderer> ().enabled = true;

		// Because this runs inside Update before the Slerp block, stop is already true when that
		// block is reached in the same frame. The camera is therefore not pulled back toward the
		// painting after FocusCameraToHeroInstantly.
		stop = true;

		GameObject.Find ("Main Camera").GetComponent<CameraInputListenerRoom> ().enabled = true;
		GameObject.Find ("Main Camera").GetComponent<CameraInputListenerRoom> ().FocusCameraToHeroInstantly ();

		DisableCloseHint ();

		GameObject.Find ("ChildCamera").GetComponent<Camera> ().enabled = true;
		GameObject.Find ("HeroLight").GetComponent<Light> ().enabled = true;

		foreach (Transform child in helmet) {
			if (child.GetComponent<MeshRenderer> () != null) {
				child.GetComponent<MeshRenderer> ().enabled = true;
			}			

			HatShop (child);
		}


		Destroy (gameObject.GetComponent<NumberLockCamera>());

		return null;
	}



	void HatVanisher (Transform hat)
	{
		// Recurses through every level below the helmet. On an object that has both a MeshRenderer
		// and a ParticleSystem, only the renderer is switched, because of the else-if; HatShop
		// mirrors this to turn them back on.
		foreach (Transform child in hat) {
			if (child.GetComponent<MeshRenderer> () != null) {
				child.GetComponent<MeshRenderer> ().enabled = false;
				
			}  else if (child.GetComponent<ParticleSystem> () != null) {
				
				ParticleSystem.EmissionModule emission = child.GetComponent<ParticleSystem> ().emission;
				emission.enabled = false;
				
			}
			
			HatVanisher (child);
		}
		
	}

	void HatShop (Transform hat)
	{
		foreach (Transform child in hat) {
			if (child.GetComponent<MeshRenderer> () != null) {
				child.GetComponent<MeshRenderer> ().enabled = true;
				
			} else if (child.GetComponent<ParticleSystem> () != null) {
				
				ParticleSystem.EmissionModule emission = child.GetComponent<ParticleSystem> ().emission;
				emission.enabled = true;
				
			}
			
			HatShop (child);
		}
		
	}

}
