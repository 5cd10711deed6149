/*
 * Drives the hero's fog particle emission and picks footstep sounds by the floor the hero stands
 * on, read from the surface flags on the HeroMeshRotator on the same object. HeroMovement calls
 * StartFog when a walk begins and calls PlayFootstep repeatedly. Each PlayFootstep call draws one
 * of six variants and scales the volume by the master SFX level from GameManager. EnterGalleryMaze
 * and ExitGalleryMaze toggle IsAtGalleryMaze, which gives metal steps a random pitch and switches
 * the vignette and fisheye effects on the object named ChildCamera.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class HeroFog : MonoBehaviour {


	public AudioSource Source;
	public AudioClip Footstep;
	public AudioClip Footstep2;
	public AudioClip Footstep3;
	public AudioClip Footstep4;
	public AudioClip Footstep5;
	public AudioClip Footstep6;
	public AudioClip FootstepMatt;
	public AudioClip FootstepMatt2;
	public AudioClip FootstepMatt3;
	public AudioClip FootstepMatt4;
	public AudioClip FootstepMatt5;
	public AudioClip FootstepMatt6;
	public AudioClip FootstepWood;
	public AudioClip FootstepWood2;
	public AudioClip FootstepWood3;
	public AudioClip FootstepWood4;
	public AudioClip FootstepWood5;
	public AudioClip FootstepWood6;
	public AudioClip FootstepMetal;
	public AudioClip FootstepMetal2;
	public AudioClip FootstepMetal3;
	public AudioClip FootstepDirt;
	public AudioClip FootstepDirt2;
	public AudioClip FootstepDirt3;
	public AudioClip FootstepDirt4;
	public AudioClip FootstepDirt5;
	public AudioClip FootstepDirt6;
	
	
	/// <summary>
	/// Per-surface volume factors, multiplied by GameManager.Instance.MASTERSFXVolume before each
	/// step. Wood is twice the others, so at a master level of 0.8 wood plays at 0.8 and every
	/// other surface at 0.4.
	/// </summary>
	float footStepVolume = 0.5f;

    float woodStepVolume = 1f;

    float metalStepVolume = 0.5f;

    float dirtStepVolume = 0.5f;

	/// <summary>
	/// Changed here only by EnterGalleryMaze and ExitGalleryMaze; while it is true, metal footsteps
	/// get a random pitch.
	/// </summary>
	public bool IsAtGalleryMaze;

	


	/// <summary>
	/// Sets the emission range of the legacy ParticleEmitter on this object; EndFog zeroes both
	/// bounds so no new particles are emitted.
	/// </summary>
	public void StartFog(){
		GetComponent<ParticleEmitter>().minEmission = 10;
		GetComponent<ParticleEmitter>().maxEmission = 490; 
		
	}

	public void EndFog(){
		GetComponent<ParticleEmitter>().minEmission = 0;
		GetComponent<ParticleEmitter>().maxEmission = 0; 
		
	}




	public void PlayFootstep(){
	
	// Random.Range with int arguments excludes the upper bound, so rand is 1 to 6 and the final
	// else in each branch covers 6.
	int rand = Random.Range(1, 7);
	
	// The plain floor is used only when all four flags are false; if several flags are true, the
	// first match in the order matt, wood, metal, dirt wins.
	if(!GetComponent<HeroMeshRotator>().IsOnMatt && !GetComponent<HeroMeshRotator>().IsOnWood && !GetComponent<HeroMeshRotator>().IsOnMetal && !GetComponent<HeroMeshRotator>().IsOnDirt){
		Source.volume = footStepVolume * GameManager.Instance.MASTERSFXVolume;
		if(rand == 1){
			Source.PlayOneShot(Footstep);	
		}else if(rand == 2){
			Source.PlayOneShot(Footstep2);
		}else if(rand == 3){
			Source.PlayOneShot(Footstep3);
		}else if(rand == 4){
			Source.PlayOneShot(Footstep4);
		}else if(rand == 5){
			Source.PlayOneShot(Footstep5);
		}else{
			Source.PlayOneShot(Footstep6);	
		}
	}else if(GetComponent<HeroMeshRotator>().IsOnMatt){
		Source.volume = footStepVolume * GameManager.Instance.MASTERSFXVolume;
			if(rand == 1){
				Source.PlayOneShot(FootstepMatt);	
			}else if(rand == 2){
				Source.PlayOneShot(FootstepMatt2);
			}else if(rand == 3){
				Source.PlayOneShot(FootstepMatt3);
			}else if(rand == 4){
				Source.PlayOneShot(FootstepMatt4);
			}else if(rand == 5){
				Source.PlayOneShot(FootstepMatt5);
			}else{
				Source.PlayOneShot(FootstepMatt6);	
			}
		}else if(GetComponent<HeroMeshRotator>().IsOnWood){
		Source.volume = woodStepVolume * GameManager.Instance.MASTERSFXVolume;
			if(rand == 1){
				Source.PlayOneShot(FootstepWood);	
			}else if(rand == 2){
				Source.PlayOneShot(FootstepWood2);
			}else if(rand == 3){
				Source.PlayOneShot(FootstepWood3);
			}else if(rand == 4){
				Source.PlayOneShot(FootstepWood4);
			}else if(rand == 5){
				Source.PlayOneShot(FootstepWood5);
			}else{
				Source.PlayOneShot(FootstepWood6);	
			}
		}else if(GetComponent<HeroMeshRotator>().IsOnMetal){
			// Pitch is set on the shared Source and stays for every later step on any surface
			// until ExitGalleryMaze puts it back to 1.
			if(IsAtGalleryMaze){
				Source.pitch = Random.Range(0.25f,1.75f);
			}
		Source.volume = metalStepVolume * GameManager.Instance.MASTERSFXVolume;
			// Only three metal clips exist, so rolls 4 to 6 reuse them, and each clip has a
			// one-in-three chance.
			if(rand == 1){
				Source.PlayOneShot(FootstepMetal);	
			}else if(rand == 2){
				Source.PlayOneShot(FootstepMetal2);
			}else if(rand == 3){
				Source.PlayOneShot(FootstepMetal3);
			}else if(rand == 4){
				Source.PlayOneShot(FootstepMetal);
			}else if(rand == 5){
				Source.PlayOneShot(FootstepMetal2);
			}else{
				Source.PlayOneShot(FootstepMetal3);	
			}
		}else if(GetComponent<HeroMeshRotator>().IsOnDirt){
		Source.volume = dirtStepVolume * GameManager.Instance.MASTERSFXVolume;
			if(rand == 1){
				Source.PlayOneShot(FootstepDirt);	
			}else if(rand == 2){
				Source.PlayOneShot(FootstepDirt2);
			}else if(rand == 3){
				Source.PlayOneShot(FootstepDirt3);
			}else if(rand == 4){
				Source.PlayOneShot(FootstepDirt4);
			}else if(rand == 5){
				Source.PlayOneShot(FootstepDirt5);
			}else{
				Source.PlayOneShot(FootstepDirt6);	
			}
		}
  
  
  }


public void EnterGalleryMaze(){
	// The device sound is muted on every call, even when already in the maze; only the first entry
	// plays the sound and enables the camera effects.
	GameObject.Find("masterdevice_ani").GetComponent<MasterDeviceSound>().Mute();
	if(!IsAtGalleryMaze){
		IsAtGalleryMaze=true;
		SoundManager2D.Instance.PlayMazeEnter();
		GameObject.Find("ChildCamera").GetComponent<VignetteAndChromaticAberration>().enabled = true;
		GameObject.Find("ChildCamera").GetComponent<Fisheye>().enabled = true;
	}
}
public void ExitGalleryMaze(){
	if(IsAtGalleryMaze){
		IsAtGalleryMaze=false;
		// Leaving plays the same sound as entering, and the pitch is reset so steps on other
		// surfaces sound normal again.
		SoundManager2D.Instance.PlayMazeEnter();
		Source.pitch = 1;
		GameObject.Find("ChildCamera").GetComponent<VignetteAndChromaticAberration>().enabled = false;
		GameObject.Find("ChildCamera").GetComponent<Fisheye>().enabled = false;
	}
}





}
