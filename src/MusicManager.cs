using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the music track on Source, looking tracks up by name in Resources. The music volume is
/// MASTERMusicVolume times a share that the fades and dips lower. The zoom mode's high-pass
/// filter, also on this object, is switched by its callers.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class MusicManager : MonoBehaviour
{
    private static MusicManager instance;

    /// <summary>
    /// Saved and loaded with the settings and set by the Settings slider.
    /// </summary>
    public float MASTERMusicVolume = 1f;

    //VOLUME MUST BE HERE
    // Share of MASTERMusicVolume that plays now: 1 normally, lowered by the dips and the fade.
    private float volumeShare = 1.0f;
    private float almostFadeVolume = 0.3f;
    private float almostFadeZoomVolume = 0.5f;
    // Share lost per second of game time, so a fade from full volume takes 2 s.
    private float fadeSpeed = 0.5f;

    //PITCH
    // PitchFade is called about every 25 ms, so 0.01 a step reaches the floor of 0.3 in 1.75 s.
    private float pitchFadeStep = 0.01f;
    private float pitchFadeMin = 0.3f;
    // PitchAntiFade raises the pitch to this ceiling in about 40 steps, about 1 s.
    private float pitchAntiFadeMax = 1.5f;
    private float pitchAntiFadeSteps = 40f;
    // 1 until SetPitchAntiFaderMultiplier runs, so an early PitchAntiFade changes nothing.
    private float pitchAntiFaderMultiplier = 1f;
    private float shrinkPitch = 1.5f;

    private Coroutine fader;

    public static MusicManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<MusicManager>();
            }

            return instance;
        }
    }

    /// <summary>
    /// Keeps a single manager across scene loads, as SoundManager does, so the music goes on
    /// playing through a load.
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
    /// The music source. EscCanvas reads its clip name to restore the track after the map.
    /// </summary>
    public AudioSource Source;
    /// <summary>
    /// Compared with Source.clip by CameraInputListenerRoom. It must be the same asset as the
    /// Resources clip named StatuesHumming.
    /// </summary>
    public AudioClip StatuesHumming;

    /// <summary>
    /// Switches to the Resources clip of that name at full music volume. A track that is already
    /// on keeps playing from where it is, so stepping on the same music tile or reloading a level
    /// does not restart it. A null or empty name, which EscCanvas passes when no track was on as
    /// the map opened, stops the music and clears the clip, as it was then.
    /// </summary>
    public void PlayMusic(string clipName)
    {
        if (string.IsNullOrEmpty(clipName))
        {
            Source.Stop();
            Source.clip = null;
            return;
        }

        // A fade started before a scene load is cancelled here by the next level's music.
        SetVolumeShare(1f);
        if (Source.clip == null || Source.clip.name != clipName)
        {
            Source.clip = Resources.Load(clipName, typeof(AudioClip)) as AudioClip;
            Source.Play();
        }
    }

    public void UpdateMusicVolume()
    {
        Source.volume = volumeShare * MASTERMusicVolume;
    }

    /// <summary>
    /// One step down, for the fail cameras' slow motion.
    /// </summary>
    public void PitchFade()
    {
        Source.pitch -= pitchFadeStep;
        if (Source.pitch < pitchFadeMin)
        {
            Source.pitch = pitchFadeMin;
        }
    }

    public void PitchNormal()
    {
        Source.pitch = 1f;
    }

    /// <summary>
    /// Sets the factor that PitchAntiFade multiplies the pitch by, so that the pitch goes from
    /// where it is now up to pitchAntiFadeMax in pitchAntiFadeSteps steps.
    /// </summary>
    public void SetPitchAntiFaderMultiplier()
    {
        pitchAntiFaderMultiplier = (float)System.Math.Pow(pitchAntiFadeMax / Source.pitch, 1.0 / pitchAntiFadeSteps);
    }

    /// <summary>
    /// One step up, the reverse of PitchFade, for CameraTrapEnding's slow motion. It stops at
    /// pitchAntiFadeMax until PitchNormal.
    /// </summary>
    public void PitchAntiFade()
    {
        Source.pitch *= pitchAntiFaderMultiplier;
        if (Source.pitch > pitchAntiFadeMax)
        {
            Source.pitch = pitchAntiFadeMax;
        }
    }

    /// <summary>
    /// Fades the music out over fadeSpeed. VolumeNormal, a dip or the next PlayMusic stop it.
    /// </summary>
    public void StartFadingVolume()
    {
        if (fader != null) StopCoroutine(fader);
        fader = StartCoroutine(FadeVolume());
    }

    public void VolumeNormal()
    {
        SetVolumeShare(1f);
    }

    /// <summary>
    /// Dips the music while the electric box view is open.
    /// </summary>
    public void AlmostFolumeFade()
    {
        SetVolumeShare(almostFadeVolume);
    }

    /// <summary>
    /// Dips the music in zoom mode. The callers switch the high-pass filter themselves.
    /// </summary>
    public void AlmostFolumeFadeZoom()
    {
        SetVolumeShare(almostFadeZoomVolume);
    }

    /// <summary>
    /// Speeds the music up while the hero is shrunk, until UnShrinkTrigger calls PitchNormal. The
    /// volume goes back to full, because zoom mode neither dips nor restores it while the hero is
    /// shrunk; UnShrinkTrigger dips it again if zoom mode is still on.
    /// </summary>
    public void LaboratoryMusicShrink()
    {
        Source.pitch = shrinkPitch;
        SetVolumeShare(1f);
    }

    private void SetVolumeShare(float share)
    {
        if (fader != null)
        {
            StopCoroutine(fader);
            fader = null;
        }
        volumeShare = share;
        UpdateMusicVolume();
    }

    IEnumerator FadeVolume()
    {
        while (volumeShare > 0f)
        {
            volumeShare -= fadeSpeed * Time.deltaTime;
            if (volumeShare < 0f)
            {
                volumeShare = 0f;
            }
            UpdateMusicVolume();
            yield return null;
        }
        fader = null;
    }
}
