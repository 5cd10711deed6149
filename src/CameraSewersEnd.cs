/*
 * Plays the end-of-sewers transition. SetupStuff starts the music fade, stores the next level name
 * and optional camera target, removes the free-camera listener, and starts a coroutine. After 3
 * seconds that coroutine sets FadeBlack on the UI canvas animator, then after one more second sets
 * NeedToTypeText and loads the level. Meanwhile Update keeps easing the camera toward local (-16,
 * 32, 64) looking straight down.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CameraSewersEnd : CameraDisableEnable {
	private Transform hatchBottom;
	private float X;
	private float Z;
	private int hatchBottomYRotation;
	private Animator anim;
	private float parentY;
	string levelName;
	Vector3 destination;
	Quaternion destirot;
	bool cameraEffect;

	bool isNormalizing = true;

	// Update is called once per frame
	private void Update () {
		// t is deltaTime, so about 1/60 of the remaining gap closes per frame at 60 fps; rotation
		// closes three times faster.
		transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(-16f,32f,64), Time.deltaTime);
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(90f,0,0), Time.deltaTime * 3);
	}

	public void SetupStuff(string levelNameParam, bool cameraEffectParameter, Vector3 CamLoc, float RotX, float RotY){
		GameObject.Find("MusicManager").GetComponent<MusicManager>().StartFadingVolume();
		levelName = levelNameParam;
		cameraEffect = cameraEffectParameter;

		if(cameraEffect){
			destination = CamLoc;
			destirot = Quaternion.Euler(RotX, RotY, 0);
		}

		parentY = transform.parent.transform.position.y;

		Destroy(GetComponent<CameraInputListenerFree>());
		anim = GameObject.Find("UI_Canvas").GetComponent<Animator>();
		StartCoroutine(GoToNextLevel());
	}

	IEnumerator GoToNextLevel(){
		yield return new WaitForSeconds(3);
		anim.SetBool("FadeBlack", true);
		yield return new WaitForSeconds(1);
		LoadLevel();
	}

	void LoadLevel(){
		GameManager.Instance.NeedToTypeText = true;
		Application.LoadLevel(levelName);
	}
}
