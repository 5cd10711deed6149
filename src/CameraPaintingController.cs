/*
 * Switches the camera into a painting-viewing mode and back. StartIt saves the game, records the
 * wall's rounded yaw and the parent's height, and attaches HeroWatchPainting to the hero. It also
 * hides the child camera, the hero mesh, every hat mesh under Helmet and the particle objects of
 * the worn hat, and dims HeroLight. Update then eases the camera in front of the wall each frame
 * until Skip calls End. End reverses those changes, checks achievements and disables this
 * component, so StartIt must run before Update reads paintingWall and pWRot.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CameraPaintingController : CameraDisableEnable {

    Transform paintingWall;
    Transform helmet;
	GameObject hero;
	int pWRot;

	/// <summary>
	/// Parent height taken once in StartIt; the camera target height is always this plus 1.25,
	/// whatever the wall's own height.
	/// </summary>
	float layerYPos;

	GameObject TVParticles;
	GameObject HardHatHalo;
	GameObject HardHatParticles;
	GameObject PopeParticles;
	GameObject PopeParticles2;
	GameObject PopeParticles3;
	GameObject PopeLight;

    public void StartIt (GameObject paintingWallParameter) {
		SaveAndLoad.SaveGame();

		SoundManager2D.Instance.PlayWatchPainting();

		layerYPos = transform.parent.position.y;

        paintingWall = paintingWallParameter.transform;
		GameObject.Find("ChildCamera").GetComponent<Camera>().enabled = false;

		// Whichever hero object is present is used; "Hero" wins if both exist.
		if(GameObject.Find("Hero")){
			hero = GameObject.Find("Hero");
		} else {
			hero = GameObject.Find("shrinkedHero");
		}

		// The wall's yaw is rounded to a whole degree so it can be compared with 0, 90 and 180 in
		// Update; any other value takes the last branch.
		pWRot = Mathf.RoundToInt(paintingWall.rotation.eulerAngles.y) % 360;

		// The component is added here and destroyed in End, so each StartIt/End pair leaves the
		// hero as it found it.
		hero.AddComponent<HeroWatchPainting>();

		hero.GetComponent<HeroWatchPainting>().StartIt(paintingWallParameter);

		GameObject.Find("HeroLight").GetComponent<Light>().intensity = 0.25f;

		helmet = GameObject.Find("Helmet").transform;

		// Only the direct children of Helmet are handled here; HatVanisher recurses into each
		// child, so every MeshRenderer below Helmet is hidden, but Helmet's own renderer is left
		// alone.
		foreach (Transform funnyHat in helmet) {
			if(funnyHat.GetComponent<MeshRenderer>() != null){
				funnyHat.GetComponent<MeshRenderer>().enabled = false;
			}

			HatVanisher(funnyHat);
		}

		VanishHatParticles();

		GameObject.Find("HeroMesh").GetComponentInChildren<SkinnedMeshRenderer>().enabled = false;

		EnableCloseHint();
	}

	// Update is called once per frame
	private void Update () {
		// Target is 2.25 units in front of the wall on the side set by its yaw; with the wall at
		// (4, y, 10), layerYPos 0 and yaw 0 the target is (4, 1.25, 7.75), with yaw 90 it is
		// (1.75, 1.25, 10). Any yaw other than 0, 90 or 180 uses the x+2.25 branch.
		if(pWRot == 0){
			// t is 30 * deltaTime, about 0.5 at 60 fps, so half the remaining gap closes each
			// frame; Slerp clamps t at 1, so at 30 fps or below the camera snaps to the target.
			transform.position =  Vector3.Slerp(transform.position, new Vector3(paintingWall.position.x, layerYPos + 1.25f,paintingWall.position.z-2.25f), 30.0f * Time.deltaTime);
		} else if(pWRot == 90){
			transform.position =  Vector3.Slerp(transform.position, new Vector3(paintingWall.position.x-2.25f, layerYPos + 1.25f,paintingWall.position.z), 30.0f * Time.deltaTime);
		} else if(pWRot == 180){
			transform.position =  Vector3.Slerp(transform.position, new Vector3(paintingWall.position.x, layerYPos + 1.25f,paintingWall.position.z+2.25f), 30.0f * Time.deltaTime);
		} else {
			transform.position =  Vector3.Slerp(transform.position, new Vector3(paintingWall.position.x+2.25f, layerYPos + 1.25f,paintingWall.position.z), 30.0f * Time.deltaTime);
		}

		// Rotation eases more slowly (9 * deltaTime) to face the wall's yaw with no pitch or roll.
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0,pWRot,0), Time.deltaTime * 9);

		if(Input.GetButtonDown("Skip")){
			End();
		}
	}

	private void End(){
		CheckAchievements();
		SoundManager2D.Instance.PlayUnWatchPainting();
		// The hero is moved to its destination before its viewing component is removed.
		hero.GetComponent<HeroWatchPainting>().FastFixDestination();
		Destroy(hero.GetComponent<HeroWatchPainting>());

		GameObject.Find("HeroMesh").GetComponentInChildren<SkinnedMeshRenderer>().enabled = true;

		if(GameObject.Find("OldSectionDungeonGuardMesh") != null){
			GameObject.Find("OldSectionDungeonGuardMesh").GetComponent<SkinnedMeshRenderer>().enabled = true;
		}

		// Which listener the camera carries decides the restored pitch: 78.75 degrees for
		// CameraInputListener, 60 for CameraInputListenerRoom.
		if(GetComponent<CameraInputListener>() != null) {
			transform.rotation = Quaternion.Euler(78.75f, 0, 0);
			GetComponent<CameraInputListener>().enabled = true;
			GetComponent<CameraInputListener>().FocusCameraToHeroInstantly();
		} else {
			transform.rotation = Quaternion.Euler(60, 0, 0);
			GetComponent<CameraInputListenerRoom>().enabled = true;
			GetComponent<CameraInputListenerRoom>().FocusCameraToHeroInstantly();
		}
		DisableCloseHint();

		GameObject.Find("ChildCamera").GetComponent<Camera>().enabled = true;

		// Mirrors the hiding loop in StartIt, with HatShop re-enabling every renderer below each
		// child.
		foreach (Transform funnyHat in helmet) {
			if(funnyHat.GetComponent<MeshRenderer>() != null){
				funnyHat.GetComponent<MeshRenderer>().enabled = true;
			}

			HatShop(funnyHat);
		}

		UnVanishHatParticles();

		GameObject.Find("HeroLight").GetComponent<Light>().intensity = 1.25f;
        // Disabling this component stops Update, so Skip is no longer read and the camera is left
        // to the re-enabled listener.
        GetComponent<CameraPaintingController>().enabled = false;
	}

	public void StartAnimatePainting(){
		StartCoroutine(AnimatePainting());
	}

	/// <summary>
	/// Waits one second, then clears PaintingIdle on the MovingPainting animator.
	/// </summary>
	IEnumerator AnimatePainting(){
		yield return new WaitForSeconds(1);
		GameObject.Find("MovingPainting").GetComponent<Animator>().SetBool("PaintingIdle", false);
	}

	void HatVanisher(Transform hat){
		foreach (Transform funnyHat in hat) {
			if(funnyHat.GetComponent<MeshRenderer>() != null){
				funnyHat.GetComponent<MeshRenderer>().enabled = false;
			}

			HatVanisher(funnyHat);
		}
	}

	void HatShop(Transform hat){
		foreach (Transform funnyHat in hat) {
			if(funnyHat.GetComponent<MeshRenderer>() != null){
				funnyHat.GetComponent<MeshRenderer>().enabled = true;
			}

			HatShop(funnyHat);
		}
	}

	/// <summary>
	/// Only the first worn hat among 03, 04 and 07 is handled. The objects are kept in fields
	/// because GameObject.Find cannot find them once they are inactive, so UnVanishHatParticles
	/// reactivates them only through these references.
	/// </summary>
	void VanishHatParticles(){
		if(GameManager.Instance.WearingHat03){
			TVParticles = GameObject.Find("TVElectricityParticle");
			TVParticles.SetActive(false);
		} else if(GameManager.Instance.WearingHat04){
			HardHatHalo = GameObject.Find("HardHatHalo");
			HardHatParticles = GameObject.Find("HardHatParticles");
			HardHatHalo.SetActive(false);
			HardHatParticles.SetActive(false);
		} else if(GameManager.Instance.WearingHat07){
			PopeParticles = GameObject.Find("PopePS");
			PopeParticles2 = GameObject.Find("PopePS2");
			PopeParticles3 = GameObject.Find("PopePS3");
			PopeLight = GameObject.Find("PopePL");
			PopeParticles.SetActive(false);
			PopeParticles2.SetActive(false);
			PopeParticles3.SetActive(false);
			PopeLight.SetActive(false);
		}
	}

	void UnVanishHatParticles(){
		if(GameManager.Instance.WearingHat03){
			TVParticles.SetActive(true);
		} else if(GameManager.Instance.WearingHat04){
			HardHatHalo.SetActive(true);
			HardHatParticles.SetActive(true);
		} else if(GameManager.Instance.WearingHat07){
			PopeParticles.SetActive(true);
			PopeParticles2.SetActive(true);
			PopeParticles3.SetActive(true);
			PopeLight.SetActive(true);
		}
	}

	/// <summary>
	/// HIPSTER is granted once, when Art flags 01–04, 06–15 and 17 are all set.
	/// </summary>
	void CheckAchievements(){
		if(GameManager.Instance.Art01Collected &&
			GameManager.Instance.Art02Collected &&
			GameManager.Instance.Art03Collected &&
			GameManager.Instance.Art04Collected && //Missing 05

			GameManager.Instance.Art06Collected &&
			GameManager.Instance.Art07Collected &&
			GameManager.Instance.Art08Collected &&
			GameManager.Instance.Art09Collected &&
			GameManager.Instance.Art10Collected &&
			GameManager.Instance.Art11Collected &&
			GameManager.Instance.Art12Collected &&
			GameManager.Instance.Art13Collected &&
			GameManager.Instance.Art14Collected &&
			GameManager.Instance.Art15Collected && //Missing 16

			GameManager.Instance.Art17Collected && //Missing 18

			!GameManager.Instance.HIPSTER){
			GameManager.Instance.COMP_HIPSTER();
		}

		// Runs after the HIPSTER check, so a HIPSTER earned in this same call already counts
		// toward CONTROL_FREAK.
		if(!GameManager.Instance.CONTROL_FREAK &&
			GameManager.Instance.FUNNY_HAT_HOARDER &&
			GameManager.Instance.STALKER &&
			GameManager.Instance.HIPSTER){
			GameManager.Instance.COMP_CONTROL_FREAK();
		}
	}
}
