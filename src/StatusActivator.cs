/*
 * Sets the Animator bool "Activated" on Start and plays UI sounds. A click picks one of three
 * clips at random. Every sound plays through Source, with its volume scaled by
 * GameManager.Instance.MASTERSFXVolume at play time.
 */
using UnityEngine;
using System.Collections;

public class StatusActivator : MonoBehaviour
{
    public AudioSource Source;
    public AudioSource Source2;

    public AudioClip ButtonClickNormal;
    public AudioClip ButtonClickNormal2;
    public AudioClip ButtonClickNormal3;
    public AudioClip ButtonClickExit;
    public AudioClip ButtonClickExit2;
    public AudioClip ButtonClickExit3;
    public AudioClip Stamp;

    /// <summary>
    /// Base volumes are multiplied by the master SFX volume when played; for example, a master
    /// volume of 0.8 gives a normal click at 0.4.
    /// </summary>
    private float buttonClickVolume = 0.5f;
    private float buttonClickEXITVolume = 1.0f;
    private float stampVolume = 1.0f;

    void Start()
    {
        stampVolume = 1.0f;

        CallActivateSTATUS();
    }

    public void CallActivateSTATUS()
    {
        GetComponent<Animator>().SetBool("Activated", true);
    }

    IEnumerator Activeissontaim()
        {
        yield return new WaitForSeconds(0.25f);
        GetComponent<Animator>().SetBool("Activated", true);

    }

    public void DeactivateSTATUS()
    { 
        GetComponent<Animator>().SetBool("Activated", false);
    }

    public void PlayButtonClick()
    {
        PlayRandomAudio(ButtonClickNormal, ButtonClickNormal2, ButtonClickNormal3, buttonClickVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayButtonClickExit()
    {
        PlayRandomAudio(ButtonClickExit, ButtonClickExit2, ButtonClickExit3, buttonClickEXITVolume * GameManager.Instance.MASTERSFXVolume);
    }

    void PlayRandomAudio(AudioClip clip, AudioClip clip2, AudioClip clip3, float volume)
    {
        // The integer overload of Random.Range excludes its upper bound, so it returns 1, 2 or 3
        // with equal chance, and the else branch covers 3.
        int randomAudio = Random.Range(1,4);

        if(randomAudio == 1)
        {
            Source.PlayOneShot(clip, volume);
        }
        else if(randomAudio == 2)
        {
            Source.PlayOneShot(clip2, volume);
        }
        else
        {
            Source.PlayOneShot(clip3, volume);
        }
    }

    public void PlayStamp()
    {
        // The stamp uses its own base volume, also scaled by the master SFX volume.
        Source.PlayOneShot(Stamp, stampVolume * GameManager.Instance.MASTERSFXVolume);
    }
}
