/*
 * Plays one of three step clips at random through Source, at 0.55 times the master SFX volume read
 * on each call, or at zero volume when Muted is set.
 */
using UnityEngine;

public class AlienStep : MonoBehaviour 
{
	public AudioClip Step;
	public AudioClip Step2;
	public AudioClip Step3;
	
	public AudioSource Source;
	
	private float fakeVolume;
	private float realVolume;
	
	public bool Muted;
	
	void Start()
	{
		fakeVolume = 0.55f;
		realVolume = fakeVolume * GameManager.Instance.MASTERSFXVolume;
	}
	
	public void alienStep()
	{
		if(!Muted)
		{
			realVolume = fakeVolume * GameManager.Instance.MASTERSFXVolume;
		}
		else
		{
			realVolume = 0.0f;
		}

		PlayRandomAudio(Step, Step2, Step3, realVolume);
	}
	
	
	private void PlayRandomAudio(AudioClip clip, AudioClip clip2, AudioClip clip3, float volume)
	{
		// The integer Random.Range excludes its upper bound, so rand is 1, 2 or 3.
		int rand = Random.Range(1, 4);
		if(rand == 1)
		{
			Source.PlayOneShot(clip, volume);
		}
		else if(rand == 2)
		{
			Source.PlayOneShot(clip2, volume);
		}
		else
		{
			Source.PlayOneShot(clip3, volume);
		}
	}
}
