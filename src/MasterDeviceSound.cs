using UnityEngine;

/// <summary>
/// The looping hum of the Gallery's master device, on the object named masterdevice_ani. Its
/// AudioSource plays the idle clip from the scene start, with Loop ticked in the Inspector.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class MasterDeviceSound : MonoBehaviour
{
    //VOLUME MUST BE HERE
    private float deviceVolume = 0.5f;

    private void Awake()
    {
        if (Source == null) Source = GetComponent<AudioSource>();
    }

    public AudioSource Source;
    public AudioClip Scanning;
    public AudioClip Idle;

    /// <summary>
    /// Silences the device but keeps it playing, for the note wall and the gallery maze. Calling
    /// it again while muted changes nothing.
    /// </summary>
    public void Mute()
    {
        Source.volume = 0f;
    }

    public void UnMute()
    {
        Source.volume = deviceVolume * GameManager.Instance.MASTERSFXVolume;
    }

    /// <summary>
    /// Pauses the device while the Esc menu is open, because sources play on when timeScale is 0.
    /// </summary>
    public void StopDeviceSound()
    {
        Source.Pause();
    }

    /// <summary>
    /// Play on a paused source resumes it where it paused.
    /// </summary>
    public void ContinueDeviceSound()
    {
        Source.Play();
    }

    /// <summary>
    /// Switches the loop to the scan while the hero sits in the pope chair. A mute stays on.
    /// </summary>
    public void PlayScanning()
    {
        Source.clip = Scanning;
        Source.Play();
    }

    public void PlayIdle()
    {
        Source.clip = Idle;
        Source.Play();
    }
}
