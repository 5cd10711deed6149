/*
 * Plays one of three crow clips, chosen at random, through the shared AudioSource at 0.55 times
 * the global SFX volume. PlayOneShot lets repeated calls overlap.
 */
using UnityEngine;

public class CrowSound : MonoBehaviour {

    public AudioSource Source;

    public AudioClip Crow;
    public AudioClip Crow2;
    public AudioClip Crow3;

    private float crowVolume = 0.55f;

    private void PlayRandomAudio(AudioClip clip, AudioClip clip2, AudioClip clip3, float volume)
    {
        // Random.Range(1, 4) yields 1 to 3, one value per clip.
        int randomAudio = Random.Range(1, 4);

        if (randomAudio == 1)
        {
            Source.PlayOneShot(clip, volume);
        }
        else if (randomAudio == 2)
        {
            Source.PlayOneShot(clip2, volume);
        }
        else
        {
            Source.PlayOneShot(clip3, volume);
        }
    }

    public void PlayCrow()
    {
        PlayRandomAudio(Crow, Crow2, Crow3, crowVolume * GameManager.Instance.MASTERSFXVolume);
    }
}
