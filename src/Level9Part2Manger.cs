/*
 * Plays the attached AudioSource at half the master SFX volume, read again at each play, or pauses
 * it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Level9Part2Manger : MonoBehaviour {



	public void PlayHeartBeat(){


		GetComponent<AudioSource>().volume = 0.5f * GameManager.Instance.MASTERSFXVolume;
		GetComponent<AudioSource>().Play();
	}
	public void PauseHeartBeat(){
		GetComponent<AudioSource>().Pause();
	}
}
