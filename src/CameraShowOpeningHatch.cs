/*
 * Frames the hatch after a lever is pulled. Start enables effects and the close hint, records the
 * main camera parent's height and the HatchBottom yaw, and starts CanMoveTrigger. After 1 second
 * Update eases the camera to 4 units behind the hatch at height parentY + 12 and pitch 60. After 2
 * seconds it moves back to 6 units at pitch 45, more slowly. Skip forces the lever and hero
 * animations to finish and ends at once, while CallEnd ends after half a second.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CameraShowOpeningHatch : CameraDisableEnable {
	private Transform hatchBottom;
	private int hatchBottomRotation;
	private bool canMove;
	private bool canZoomMore;
	private bool mustResetRotation;
	private bool mustResetRotation2;
	private GameObject hero;
	private float parentY;

	void Start () {
		EnableCameraEffects();
		EnableCloseHint();
		// Height of the main camera's parent, so the framing height follows the current floor.
		parentY = Camera.main.transform.parent.transform.position.y;
		hatchBottom = GameObject.Find("HatchBottom").transform;
		// The yaw is rounded to a whole degree; only 0, 90, 180 and 270 move the camera, and any
		// other value leaves it still.
		hatchBottomRotation = Mathf.RoundToInt(hatchBottom.rotation.eulerAngles.y) % 360;
		StartCoroutine(CanMoveTrigger());
		if(GameObject.Find("Hero")){
			hero = GameObject.Find("Hero");
		} else {
			hero = GameObject.Find("shrinkedHero");
		}
	}

	// Update is called once per frame
	private void Update () {
		if (canMove && !canZoomMore) {
			// The side offset follows the yaw; with the hatch at (10, y, 20), parentY 0 and yaw
			// 90, the first target is (6, 12, 20) and the zoomed-out one (4, 12, 20). Any other
			// yaw leaves the camera where it is.
			if (hatchBottomRotation == 0){
				transform.position =  Vector3.Slerp(transform.position, new Vector3(hatchBottom.position.x,parentY + 12,hatchBottom.position.z-4), 6 * Time.deltaTime);
			} else if (hatchBottomRotation == 270){
				transform.position =  Vector3.Slerp(transform.position, new Vector3(hatchBottom.position.x+4,parentY + 12,hatchBottom.position.z), 6 * Time.deltaTime);
			} else if (hatchBottomRotation == 90){
				transform.position =  Vector3.Slerp(transform.position, new Vector3(hatchBottom.position.x-4,parentY + 12,hatchBottom.position.z), 6 * Time.deltaTime);
			}else if (hatchBottomRotation == 180){
				transform.position =  Vector3.Slerp(transform.position, new Vector3(hatchBottom.position.x,parentY + 12,hatchBottom.position.z+4), 6 * Time.deltaTime);
			}

			// The turn rate grows with the yaw, 3, 6 or 9 times deltaTime, so the larger turns to
			// 90, 180 or 270 degrees take a comparable time.
			if(hatchBottomRotation == 0){
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(60, hatchBottomRotation, 0), 3 * Time.deltaTime);
			} else if(hatchBottomRotation == 90 || hatchBottomRotation == 270) {
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(60, hatchBottomRotation, 0), 6 * Time.deltaTime);
			} else if(hatchBottomRotation == 180) {
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(60, hatchBottomRotation, 0), 9 * Time.deltaTime);
			}
		} else if (canMove && canZoomMore) {
			if (hatchBottomRotation == 0){
				transform.position =  Vector3.Slerp(transform.position, new Vector3(hatchBottom.position.x,parentY + 12,hatchBottom.position.z-6), 3 * Time.deltaTime);
			} else if (hatchBottomRotation == 270){
				transform.position =  Vector3.Slerp(transform.position, new Vector3(hatchBottom.position.x+6,parentY + 12,hatchBottom.position.z), 3 * Time.deltaTime);
			} else if (hatchBottomRotation == 90){
				transform.position =  Vector3.Slerp(transform.position, new Vector3(hatchBottom.position.x-6,parentY + 12,hatchBottom.position.z), 3 * Time.deltaTime);
			}else if (hatchBottomRotation == 180){
				transform.position =  Vector3.Slerp(transform.position, new Vector3(hatchBottom.position.x,parentY + 12,hatchBottom.position.z+6), 3 * Time.deltaTime);
			}

			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(45, hatchBottomRotation, 0), 1 * Time.deltaTime);
		}

		// Skip is read from the first frame, even before canMove is set.
		if(Input.GetButtonDown("Skip")){
			if(hero.GetComponent<HeroTurnLever>() != null){
				hero.GetComponent<HeroTurnLever>().EmergencyExit();
			}
			// The lever is only forced round when it exists and has not started rotating on its
			// own.
			if(GameObject.Find("LeverTip").GetComponent<LeverMovement>() != null && GameObject.Find("LeverTip").GetComponent<LeverMovement>().timeToRotatate == false){
				GameObject.Find("LeverTip").GetComponent<LeverMovement>().EmergencyRotation();
			}
			// The hero's running animation coroutines are stopped before an idle animation is
			// chosen, so the skipped sequence cannot resume.
			hero.GetComponent<HeroAnimationController>().KillCoroutines();

			hero.GetComponent<HeroAnimationController>().PlayRandomIdleAnimation(false);
			End();
		}
	}

	IEnumerator CanMoveTrigger(){
		yield return new WaitForSeconds(1);
		canMove = true;
		yield return new WaitForSeconds(1);
		canZoomMore = true;

	}

	IEnumerator EndCoroutine(){
		yield return new WaitForSeconds(0.5f);
		End();
	}

	void End (){
		DisableCameraEffects();
		DisableCloseHint();

		transform.rotation = Quaternion.Euler(78.75f, 0, 0);
		// In the "Dungeon" level no listener is re-enabled; only the pitch is reset.
		if(Application.loadedLevelName != "Dungeon"){
		GetComponent<CameraInputListener>().enabled = true;
		GetComponent<CameraInputListener>().FocusCameraToHeroInstantly();
		}
		// Removes the instance on Camera.main, which is expected to be this camera.
		Destroy(Camera.main.GetComponent<CameraShowOpeningHatch>());
	}

	public void CallEnd(){
		StartCoroutine(EndCoroutine());
	}
}
