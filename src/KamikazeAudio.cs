/*
 * Plays this object's sounds, each scaled by GameManager's MASTERSFXVolume. On Start it plays one
 * of three kamikaze clips through Source2 in the Sewers level; in any other level it hands off to
 * SoundManager2D instead. PlayRandomAudio plays one of three flap clips through Source whenever it
 * is called.
 */
using UnityEngine;

public class KamikazeAudio : MonoBehaviour {

	float volume = 0.5f;
	float kamikazeVolume = 0.35f;
	public AudioSource Source;
	public AudioClip Flap;
	public AudioClip Flapati;
	public AudioClip Flappa;

	public AudioSource Source2;
	public AudioClip Kamikazee;
	public AudioClip Kamikazee2;
	public AudioClip Kamikazee3;
 

    // Use this for initialization
    void Start () {

		if (Application.loadedLevelName == "Master Level 9") {
			volume = 0.5f;
		}

		if (Application.loadedLevelName == "Sewers") {
			PlayRandomKamikazeAudio();
		}else {
			PlayKamikazeAudio();
		}


    }

	public void PlayRandomAudio ()
    {
		// Random.Range with int arguments excludes the upper bound, so r is 1, 2 or 3 and each
		// clip has a one-in-three chance.
		int r = Random.Range (1, 4);
		
		if (r == 1) {
			Source.PlayOneShot (Flap, volume * GameManager.Instance.MASTERSFXVolume);
		} else if (r == 2) {
			Source.PlayOneShot (Flapati, volume * GameManager.Instance.MASTERSFXVolume);
		} else {
			Source.PlayOneShot (Flappa, volume * GameManager.Instance.MASTERSFXVolume);
		}
    }

	void PlayRandomKamikazeAudio ()
	{
		int r = Random.Range (1, 4);

		// The volume is set on the source because Play, unlike PlayOneShot, takes no volume. It is
		// read once here, so a later change to MASTERSFXVolume leaves a playing clip as it is.
		Source2.volume = kamikazeVolume * GameManager.Instance.MASTERSFXVolume;

				if (r == 1) {
						Source2.clip = Kamikazee;
				} else if (r == 2) {
						Source2.clip = Kamikazee2;
				} else {
						Source2.clip = Kamikazee3;
				}

		Source2.Play ();
	}

	void PlayKamikazeAudio ()
	{
		SoundManager2D.Instance.PlayYOUMUSTNOTESCAPE ();

	}

	//cuv WE NEED OTHER PITCHES
	public void LowerPitch ()
	{
		Source.pitch = 1f;
		Source2.pitch = 1f;
	}
}
