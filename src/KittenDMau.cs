/*
 * Plays the attached audio source at a base volume of 0.4 scaled by the master effects volume when
 * AngryMau is called.
 */
using UnityEngine;

public class KittenDMau : MonoBehaviour
{
    private AudioSource MauSource;

    private float mauVolume = 0.4f;

    private void Start()
    {
        MauSource = GetComponent<AudioSource>();
    }

    public void AngryMau()
    {
        MauSource.volume = mauVolume * GameManager.Instance.MASTERSFXVolume;
        MauSource.Play();
    }
}
