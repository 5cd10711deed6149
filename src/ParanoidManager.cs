/*
 * Marks the paranoid room as found and restores it. It removes the pope hat if already found, then
 * either shows the number lock solved or starts the electric sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParanoidManager : MonoBehaviour {
	void Start () {

		GameManager.Instance.ParanoidRoomFound = true;
		
			if(GameManager.Instance.Hat07Found == true){
			GameObject.Find("Item_HatPope").GetComponent<RibbonSelfDestruction>().selfDestruction();
		}
		
		
		if(GameManager.Instance.AlienFreed)
		{
			// With the alien freed, the lock is marked solved and its four digit labels are set to
			// fixed values.
			GameObject.Find("NumberLockCanvas").GetComponent<Numberlock>().PuzzleSolved();
			GameObject.Find("Number1").GetComponent<Text>().text = "3";
			GameObject.Find("Number2").GetComponent<Text>().text = "4";
			GameObject.Find("Number3").GetComponent<Text>().text = "7";
			GameObject.Find("Number4").GetComponent<Text>().text = "2";
			
			
		}
		else
		{
			PlayElectricSounds();
		}
	}

	public void PlayElectricSounds(){
		if(GameManager.Instance.AlienFreed == false){
			// Volume is 0.05 times the master SFX volume; for example, a master of 0.5 gives
			// 0.025.
			GameObject.Find("ElectricSounds").GetComponent<AudioSource>().volume = 0.05f *GameManager.Instance.MASTERSFXVolume;
			GameObject.Find("ElectricSounds").GetComponent<AudioSource>().Play();
		}
	}
	
	/// <summary>
	/// Stops the clip without checking the alien flag.
	/// </summary>
	public void StopElectricSounds(){

		GameObject.Find("ElectricSounds").GetComponent<AudioSource>().Stop();
	}

}
