/*
 * Handles sound and hatch events for the exit: a random electric crackle at a low fixed volume,
 * ladder and hatch-open sounds sent to ExitSoundManager at this object's position, and adding
 * HatchMovement to a hatch top. Start chooses that hatch top according to whether this object is
 * the fake bottom, so OpenHatch depends on Start having run.
 */
using UnityEngine;

public class ExitSignSoundEffect : MonoBehaviour
{
    public AudioClip ElectricEffect;
    public AudioClip ElectricEffect2;
    public AudioClip ElectricEffect3;
    public AudioSource Source;
    private Animator anim;
    private GameObject hatch;

    private float electricEffectVolume = 0.1f;

    private void Start()
    {
        anim = GameObject.Find("ExitGloomMesh").GetComponent<Animator>();
        if(gameObject.name == "HatchBottomObjectFAKE")
        {
            hatch = GameObject.Find("HatchTopFAKE");
        }
        else
        {
            hatch = GameObject.Find("HatchTop");
        }        
        
    }

    public void PlayRandomAudio()
    {        
        // The integer Range excludes 4, so each of the three clips has an equal chance.
        int random = UnityEngine.Random.Range(1, 4);
        if (random == 1)
        {
            // The volume is the product of the two values; with a master SFX level of 0.5, the
            // crackle plays at 0.05.
            Source.PlayOneShot(ElectricEffect, electricEffectVolume * GameManager.Instance.MASTERSFXVolume);
        }
        else if(random == 2)
        {
            Source.PlayOneShot(ElectricEffect2, electricEffectVolume * GameManager.Instance.MASTERSFXVolume);
        }
        else
        {
            Source.PlayOneShot(ElectricEffect3, electricEffectVolume * GameManager.Instance.MASTERSFXVolume);
        }
    }

    public void PlayLaddeRise()
    {
        ExitSoundManager.Instance.PlayLadderRise(transform.position);
    }

    public void PlayLadderHit()
    {
        ExitSoundManager.Instance.PlayLadderHit(transform.position);
        // CallEnd is called only when the main camera carries a CameraShowOpeningHatch.
        if(Camera.main.GetComponent<CameraShowOpeningHatch>())
        {
            Camera.main.GetComponent<CameraShowOpeningHatch>().CallEnd();        
        }        
    }

    public void OpenHatch()
    {
        ExitSoundManager.Instance.PlayHatchOpen(transform.position);
        // Each call adds another HatchMovement component to the hatch top chosen in Start.
        hatch.AddComponent<HatchMovement>();
    }
}
