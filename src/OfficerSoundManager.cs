/*
 * Keeps one persistent manager, reached through Instance, that plays one-shot clips from a single
 * AudioSource. Every Play method scales a fixed per-clip volume by
 * GameManager.Instance.MASTERSFXVolume, so GameManager must exist before any call. Since all calls
 * share one transform, each call moves the source away from the previous sound's position.
 */
using UnityEngine;

/// <summary>
/// Positional sounds of the officers' guns and of darts, spikes and falls hitting the hero. Like
/// SoundManager, each Play method moves this object to the position, then plays on Source.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class OfficerSoundManager : MonoBehaviour
{
    /// <summary>
    /// Set by Awake, or by the getter when the getter runs first; Unity reports it as null again
    /// once that manager is destroyed.
    /// </summary>
    private static OfficerSoundManager instance;

    //VOLUME MUST BE HERE
    private float pistolVolume = 1.0f;
    private float revolverVolume = 1.0f;
    private float shotgunVolume = 1.0f;
    private float bazookaVolume = 1.0f;
    private float splashVolume = 0.8f;
    private float splashDartVolume = 0.8f;
    private float splashDart2Volume = 0.8f;
    private float splashDart3Volume = 0.8f;

    public static OfficerSoundManager Instance
    {
        get
        {
            // FindObjectOfType finds only active managers; when there is none, Instance stays null
            // and searches again on the next access.
            if (instance == null)
            {
                instance = FindObjectOfType<OfficerSoundManager>();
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
        // RequireComponent guarantees an AudioSource on this object, so an unassigned Source takes
        // that one.
        if (Source == null) Source = GetComponent<AudioSource>();
        // The getter may have stored this object before its Awake runs, so instance == this also
        // counts as being the first manager.
        if (instance == null || instance == this)
        {
            instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != instance)
            {
                // Removes the duplicate's whole GameObject, not only this component.
                Destroy(this.gameObject);
            }
        }
    }

    public AudioSource Source;
    public AudioClip Pistol;
    public AudioClip Revolver;
    public AudioClip Shotgun;
    public AudioClip Bazooka;
    public AudioClip Splash;
    public AudioClip SplashDart;
    public AudioClip SplashDart2;
    public AudioClip SplashDart3;

    public void PlayPistol(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(Pistol, pistolVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayRevolver(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(Revolver, revolverVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayShotgun(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(Shotgun, shotgunVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlayBazooka(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(Bazooka, bazookaVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlaySplash(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(Splash, splashVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlaySplashDart(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(SplashDart, splashDartVolume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlaySplashDart2(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(SplashDart2, splashDart2Volume * GameManager.Instance.MASTERSFXVolume);
    }

    public void PlaySplashDart3(Vector3 position)
    {
        this.transform.position = position;
        Source.PlayOneShot(SplashDart3, splashDart3Volume * GameManager.Instance.MASTERSFXVolume);
    }
}
