/*
 * Plays the Idle clip at a base volume of 0.25 times the master effects volume, and stops the
 * source on request.
 */
using UnityEngine;

public class LiftSound : MonoBehaviour
{
    public AudioSource Source;

    public AudioClip Idle;

    private float volume = 0.25f;

    public void PlayIdle()
    {
        Source.volume = volume * GameManager.Instance.MASTERSFXVolume;
        Source.clip = Idle;
        Source.Play();
    }

    public void StopIdle()
    {
        Source.Stop();
    }
}
