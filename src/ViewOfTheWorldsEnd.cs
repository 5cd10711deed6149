/*
 * Turns the object this is on into a fixed view of a distant point. On start it plays a sound,
 * shows the close hint and hides the hero mesh, light and child camera. It also hides every
 * renderer and particle emission under Helmet. Update then eases the view toward a set position
 * and tilt. Pressing Skip undoes each hide, returns control to the free camera listener focused on
 * the hero, and removes this component.
 */
using UnityEngine;
using System.Collections;

public class ViewOfTheWorldsEnd : CameraDisableEnable {
	private bool stop;
	/// <summary>
	/// This world-space target position is what Update eases toward until stop is set.
	/// </summary>
	private Vector3 treeView = new Vector3 (5f, 5f, 33f);
	private Transform helmet;

	// Use this for initialization
	void Start () {
		SoundManager2D.Instance.PlayWatchPainting ();
		//Enable Interaction hint
		this.EnableCloseHint ();

		//Vanish the helmet
		GameObject.Find ("HeroMesh").GetComponentInChildren<SkinnedMeshRenderer> ().enabled = false;
		// The hero's rotation is reset to identity, and the restore steps do not put the old
		// rotation back.
		GameObject.Find ("Hero").transform.rotation = Quaternion.Euler(0f,0f,0f);
		GameObject.Find ("HeroLight").GetComponent<Light> ().enabled = false;
		GameObject.Find ("ChildCamera").GetComponent<Camera> ().enabled = false;

		helmet = GameObject.Find ("Helmet").transform;
		// Direct children have their MeshRenderer turned off here, while HatVanisher handles
		// everything deeper.
		foreach (Transform child in helmet) {
			if (child.GetComponent<MeshRenderer>() != null) {
				child.GetComponent<MeshRenderer>().enabled = false;
			}
			HatVanisher (child);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetButtonDown("Skip")) {
			// StillAlive runs to its end at once and destroys this script, so the restore steps
			// run only once.
			StartCoroutine ("StillAlive");
		}
		if (!stop) {
			// Both Slerps use a factor of 5 × deltaTime, so at 60 fps each frame closes about a
			// twelfth of the remaining gap.
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (45f, 0f, 0f), 5f * Time.deltaTime);
			transform.position = Vector3.Slerp (transform.position, treeView, 5f * Time.deltaTime);
		}
	}

	IEnumerator StillAlive () {
		SoundManager2D.Instance.PlayUnWatchPainting ();
		//Enable helmet,
		GameObject.Find ("HeroMesh").GetComponentInChildren<SkinnedMeshRenderer> ().enabled = true;

		// Setting stop first keeps Update from pulling the view back toward treeView while
		// FocusCameraToHeroSmoothly moves the camera.
		stop = true;

		GameObject.Find ("Main Camera").GetComponent<CameraInputListenerFree> ().enabled = true;
		GameObject.Find ("Main Camera").GetComponent<CameraInputListenerFree> ().FocusCameraToHeroSmoothly ();
		
		this.DisableCloseHint ();
		GameObject.Find ("ChildCamera").GetComponent<Camera> ().enabled = true;

		//Show helmet
		GameObject.Find ("HeroLight").GetComponent<Light> ().enabled = true;

		foreach (Transform child in helmet) {
			if (child.GetComponent<MeshRenderer>() != null) {
				child.GetComponent<MeshRenderer>().enabled = true;
			}
			HatShop (child);
		}

		//and destroy this script
		Destroy (this);

		// There is no yield here, so this is an ordinary method that returns null after the
		// restore steps.
		return null;
	}

	/// <summary>
	/// Walks the whole hierarchy under hat depth first; a child with both a MeshRenderer and a
	/// ParticleSystem has only its renderer turned off.
	/// </summary>
	private void HatVanisher (Transform hat) {
		foreach (Transform child in hat) {
			if (child.GetComponent<MeshRenderer> () != null) {
				child.GetComponent<MeshRenderer> ().enabled = false;
			}
			else if (child.GetComponent<ParticleSystem> () != null) {
				ParticleSystem.EmissionModule _em = child.GetComponent<ParticleSystem> ().emission;
				_em.enabled = false;
			}
			HatVanisher (child);
		}
	}
	/// <summary>
	/// Mirrors HatVanisher, turning renderers and particle emission back on in the same order.
	/// </summary>
	private void HatShop (Transform hat) {
		foreach (Transform child in hat) {
			if (child.GetComponent<MeshRenderer> () != null) {
				child.GetComponent<MeshRenderer> ().enabled = true;
			}
			else if (child.GetComponent<ParticleSystem> () != null) {
				ParticleSystem.EmissionModule _em = child.GetComponent<ParticleSystem> ().emission;
				_em.enabled = true;
			}
			HatShop (child);
		}
	}
}
