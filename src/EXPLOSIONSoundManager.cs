using UnityEngine;

/// <summary>
/// Plays the explosion at a position, like SoundManager. It persists across scene loads, so an
/// explosion just before a reload is heard to its end.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class EXPLOSIONSoundManager : MonoBehaviour
{
    private static EXPLOSIONSoundManager instance;

    //VOLUME MUST BE HERE
    private float explosionVolume = 1.0f;

    public static EXPLOSIONSoundManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<EXPLOSIONSoundManager>();
            }

            return instance;
        }
    }

    /// <summary>
    /// Keeps a single manager across scene loads, as SoundManager does. A later copy removes
    /// itself.
    /// </summary>
    private void Awake()
    {
        if (Source == null) Source = GetComponent<AudioSource>();
        if (instance == null || instance == this)
        {
            instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != instance)
            {
                Destroy(this.gameObject);
            }
        }
    }

    /// <summary>
    /// Must reference the AudioSource on this object, because the Play methods move this transform
    /// to position the sound.
    /// </summary>
    public AudioSource Source;
    public AudioClip EXPLOSION;

    public void PlayEXPLOSION(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(EXPLOSION, explosionVolume * GameManager.Instance.MASTERSFXVolume);
    }
}
