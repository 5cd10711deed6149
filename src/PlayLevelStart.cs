/*
 * Sets up a freshly loaded level. Start resets the hatch flag, time scale and music pitch, then
 * plays LevelMusic. When GameManager.Instance reports a checkpoint and the scene is not one of
 * four excluded names, it first restores the hero and camera from the values saved on that
 * singleton. The DestroySelf coroutine optionally plays the level-start sound, waits half a
 * second, saves the game and removes this object, so each level start saves once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayLevelStart: MonoBehaviour { 

	public string LevelMusic;
	public bool NeedsToPlayLevelStart;
	private GameObject hero;
	
	void Start () {
		GameManager.Instance.HatchOpened = false;
		// The coroutine runs up to its first yield right here, so the level-start sound plays
		// before the checkpoint restore and the music.
		StartCoroutine (DestroySelf ());
		// Time.timeScale is global and WaitForSeconds uses scaled time, so a scale of 0 left by an
		// earlier scene would stall DestroySelf. Resetting it lets the half-second wait finish.
		Time.timeScale = 1;
		MusicManager.Instance.GetComponent<AudioSource>().pitch = 1;
		// Scene names are compared as exact strings, spaces included. Any other scene restores the
		// checkpoint when the flag is set.
		if(GameManager.Instance.CheckpointIsChecked
		   && Application.loadedLevelName != "GrandeFinale"
		   && Application.loadedLevelName != "MainMenu" 
		   && Application.loadedLevelName != "Sewers"
		   && Application.loadedLevelName != "Master Level 9 part 2") {
			CheckCheckpoint();
		}

		MusicManager.Instance.PlayMusic (LevelMusic);
	}
	
	IEnumerator DestroySelf () {
		if(NeedsToPlayLevelStart) {
			SoundManager2D.Instance.PlayLevelStart();
		}
		yield return new WaitForSeconds (0.5f);
		// The save runs only if this object survives the full half second, because destroying it
		// earlier also stops the coroutine.
		SaveAndLoad.SaveGame();
		Destroy (gameObject);
	}

	/// <summary>
	/// Both the object named "Hero" and the object named by GameManager.Instance.Layer must exist.
	/// GameObject.Find returns null for a missing name, and the next line would then throw.
	/// </summary>
	void CheckCheckpoint() {
		hero = GameObject.Find ("Hero");
		// The parent is set before the local position, so HeroPosition is measured from the layer
		// object.
		hero.transform.parent = GameObject.Find (GameManager.Instance.Layer).transform;
		hero.transform.localPosition = GameManager.Instance.HeroPosition;
		
		// Only the yaw is restored, and it is set as a world rotation with zero pitch and roll.
		hero.transform.rotation = Quaternion.Euler(0, GameManager.Instance.HeroYRotation, 0);

		// Without a CameraInputListener the hero is still restored, but the camera keeps its scene
		// placement.
		if(Camera.main.GetComponent<CameraInputListener>() != null) {
			Camera.main.GetComponent<CameraInputListener>().CameraIsLocked = GameManager.Instance.CameraIsLocked;
			Camera.main.GetComponent<CameraInputListener>().isHugeMap = GameManager.Instance.IsHugeMap;
			Camera.main.GetComponent<CameraInputListener>().DifferentSmallCamera = GameManager.Instance.DifferentSmallCamera;

			Camera.main.transform.parent = GameObject.Find (GameManager.Instance.Layer).transform;
			// The camera is placed 24 units above the layer's origin before the focus calls below
			// run.
			Camera.main.transform.localPosition = new Vector3(0,24,0);

			// Each saved camera field is copied one-for-one, so any new saved field needs its own
			// assignment here.
			Camera.main.GetComponent<CameraInputListener>().customX = GameManager.Instance.customX;
			Camera.main.GetComponent<CameraInputListener>().customZ = GameManager.Instance.customZ;

			Camera.main.GetComponent<CameraInputListener>().customXAreaStart = GameManager.Instance.customXAreaStart;
			Camera.main.GetComponent<CameraInputListener>().customXAreaEnd = GameManager.Instance.customXAreaEnd;
			Camera.main.GetComponent<CameraInputListener>().customZAreaStart = GameManager.Instance.customZAreaStart;
			Camera.main.GetComponent<CameraInputListener>().customZAreaEnd = GameManager.Instance.customZAreaEnd;

			Camera.main.GetComponent<CameraInputListener>().customX2 = GameManager.Instance.customX2;
			Camera.main.GetComponent<CameraInputListener>().customZ2 = GameManager.Instance.customZ2;
			
			Camera.main.GetComponent<CameraInputListener>().customXAreaStart2 = GameManager.Instance.customXAreaStart2;
			Camera.main.GetComponent<CameraInputListener>().customXAreaEnd2 = GameManager.Instance.customXAreaEnd2;
			Camera.main.GetComponent<CameraInputListener>().customZAreaStart2 = GameManager.Instance.customZAreaStart2;
			Camera.main.GetComponent<CameraInputListener>().customZAreaEnd2 = GameManager.Instance.customZAreaEnd2;

			Camera.main.GetComponent<CameraInputListener>().customX3 = GameManager.Instance.customX3;
			Camera.main.GetComponent<CameraInputListener>().customZ3 = GameManager.Instance.customZ3;
			
			Camera.main.GetComponent<CameraInputListener>().customXAreaStart3 = GameManager.Instance.customXAreaStart3;
			Camera.main.GetComponent<CameraInputListener>().customXAreaEnd3 = GameManager.Instance.customXAreaEnd3;
			Camera.main.GetComponent<CameraInputListener>().customZAreaStart3 = GameManager.Instance.customZAreaStart3;
			Camera.main.GetComponent<CameraInputListener>().customZAreaEnd3 = GameManager.Instance.customZAreaEnd3;

			Camera.main.GetComponent<CameraInputListener>().customX4 = GameManager.Instance.customX4;
			Camera.main.GetComponent<CameraInputListener>().customZ4 = GameManager.Instance.customZ4;
			
			Camera.main.GetComponent<CameraInputListener>().customXAreaStart4 = GameManager.Instance.customXAreaStart4;
			Camera.main.GetComponent<CameraInputListener>().customXAreaEnd4 = GameManager.Instance.customXAreaEnd4;
			Camera.main.GetComponent<CameraInputListener>().customZAreaStart4 = GameManager.Instance.customZAreaStart4;
			Camera.main.GetComponent<CameraInputListener>().customZAreaEnd4 = GameManager.Instance.customZAreaEnd4;

			Camera.main.GetComponent<CameraInputListener>().customY3 = GameManager.Instance.customY3;
			Camera.main.GetComponent<CameraInputListener>().customY2 = GameManager.Instance.customY2;
			Camera.main.GetComponent<CameraInputListener>().customY4 = GameManager.Instance.customY4;

			Camera.main.GetComponent<CameraInputListener>().customX5 = GameManager.Instance.customX5;
			Camera.main.GetComponent<CameraInputListener>().customZ5 = GameManager.Instance.customZ5;
			
			Camera.main.GetComponent<CameraInputListener>().customXAreaStart5 = GameManager.Instance.customXAreaStart5;
			Camera.main.GetComponent<CameraInputListener>().customXAreaEnd5 = GameManager.Instance.customXAreaEnd5;
			Camera.main.GetComponent<CameraInputListener>().customZAreaStart5 = GameManager.Instance.customZAreaStart5;
			Camera.main.GetComponent<CameraInputListener>().customZAreaEnd5 = GameManager.Instance.customZAreaEnd5;

			Camera.main.GetComponent<CameraInputListener>().cameraLockedY = GameManager.Instance.CameraLockedY;

			// These calls come after every field is copied, so the hero lookup and the focusing
			// run with the restored settings.
			Camera.main.GetComponent<CameraInputListener>().FindHero();
			Camera.main.GetComponent<CameraInputListener>().FocusCameraToHero();
			Camera.main.GetComponent<CameraInputListener>().FocusCameraToHeroInstantly ();
		}
	}
	
}
