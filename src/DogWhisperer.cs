/*
 * Runs the dog encounter. barkOrNot starts one of two coroutines, depending on whether the flute
 * item is held, and EndBeforeEnd and EndBeforeEndFlute cut those sequences short. While a sequence
 * runs, Update turns the hero, and a CameraShowDog or CameraShowDog2 component sits on the main
 * camera. Each ending removes that component and gives control back to CameraInputListener. The
 * stopThat flag blocks a second start, and the co handle lets the skip methods stop the running
 * coroutine. The flute path leaves the dog asleep with stairs shown and its collider off, while
 * the bark path resets so it can be tried again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DogWhisperer : CameraDisableEnable
{
    /// <summary>
    /// GameObject.Find only returns active objects, so Start captures this reference before hiding
    /// it. It is shown again only when the dog sleeps.
    /// </summary>
    private GameObject dogStairs;
    /// <summary>
    /// Polled every frame by Update; true only while a sequence is running.
    /// </summary>
    private bool turning;
    private bool stopThat;
    /// <summary>
    /// Holds the coroutine started by barkOrNot so the skip methods can stop it. It stays null
    /// until the first sequence starts.
    /// </summary>
    private Coroutine co;
    /// <summary>
    /// Makes EnableSleepParticles run its work once, since a second run would Find objects it
    /// already deactivated.
    /// </summary>
    private bool sleepParticlesEnabled;
    /// <summary>
    /// Set once Not has played the head smack, so EndBeforeEndFlute does not play it a second time.
    /// </summary>
    private bool headSmacked;
    /// <summary>
    /// Set by EndBeforeEndFlute. When true, Not skips the flute sound and the hero's flute
    /// animation.
    /// </summary>
    private bool fuckThatFlute;
    /// <summary>
    /// Scaled by the master SFX volume when the flute plays; for example, 0.75 × 0.8 gives 0.6.
    /// </summary>
    private float fluteVolume = 0.75f;

    private void Start()
    {
        dogStairs = GameObject.Find("DogStairs");
        dogStairs.SetActive(false);    
    }

    private void Update()
    {
        if (turning == true)
        {
            // Each frame this closes a fraction (6 × deltaTime) of the remaining angle toward yaw
            // 270, so the turn eases out. At 60 fps that is about 10% per frame.
            GameObject.Find("Hero").transform.rotation = Quaternion.Slerp(GameObject.Find("Hero").transform.rotation, Quaternion.Euler(0, 270, 0), 6f * Time.deltaTime);          
        }
    }

    public void barkOrNot()
    {
        // Both branches need stopThat to be false, so a call made while a sequence runs does
        // nothing.
        if (GameManager.Instance.Item_FlutePickedUp == true && stopThat == false)
        {
            EnableCameraEffects();
            EnableCloseHint();
            turning = true;
            Camera.main.gameObject.AddComponent<CameraShowDog2>();
            gameObject.GetComponent<DogSounds>().Volume = 0f;
            stopThat = true;
            co = StartCoroutine(Not());
        }
        else if (GameManager.Instance.Item_FlutePickedUp == false && stopThat == false)
        {
            EnableCameraEffects();
            EnableCloseHint();
            turning = true;
            Camera.main.gameObject.AddComponent<CameraShowDog>();
            stopThat = true;
            co = StartCoroutine(Bark());
        }
    }

    public void JustSleep()
    {
        gameObject.GetComponent<DogSounds>().Volume = 0f;
        // Started by name rather than stored in co, so the skip methods cannot stop this
        // coroutine.
        StartCoroutine("DogeSleepTime");
    }

    IEnumerator DogeSleepTime()
    {
        yield return new WaitForSeconds(0.1f);
        dogStairs.SetActive(true);
        GetComponent<DogSounds>().SleepInstantly();
        GetComponent<BoxCollider>().enabled = false;
    }

    IEnumerator Not()
    {
        // Recorded before the first wait, so it holds even if the sequence is skipped.
        TemporaryManager.Instance.dogWhispered = true;
        yield return new WaitForSeconds(0.5f);
        dogStairs.SetActive(true);
        if (fuckThatFlute == false)
        {
            GameObject.Find("FluteAudioSource").GetComponent<AudioSource>().volume = fluteVolume * GameManager.Instance.MASTERSFXVolume;
            GameObject.Find("FluteAudioSource").GetComponent<AudioSource>().Play();
            GameObject.Find("HeroMesh").GetComponentInChildren<Animator>().SetTrigger("HeroPlayFlute");
        }    
        // The full flute sequence lasts 0.5 + 3 + 2 + 0.5 + 1 = 7 seconds before cleanup.
        yield return new WaitForSeconds(3f);
        GetComponent<DogSounds>().Sleep();
        yield return new WaitForSeconds(2f);
        SoundManager2D.Instance.PlayHeadSmack();
        headSmacked = true;
        yield return new WaitForSeconds(0.5f);
        EnableSleepParticles();
        yield return new WaitForSeconds(1f);
        DisableCameraEffects();
        DisableCloseHint();
        GetComponent<BoxCollider>().enabled = false;
        turning = false;
        GameObject.Find("InventoryItem").GetComponent<Animator>().SetBool("Flute", false);
        GameObject.Find("GameManager").GetComponent<GameManager>().Item_FlutePickedUp = false;
        // Completion is granted only once, whether through this path or EndBeforeEndFlute.
        if (GameManager.Instance.DOG_WHISPERER == false)
        {
            GameManager.Instance.COMP_DOG_WHISPERER();
        }
        Destroy(Camera.main.gameObject.GetComponent<CameraShowDog2>());
        Camera.main.GetComponent<CameraInputListener>().enabled = true;
        Camera.main.GetComponent<CameraInputListener>().FocusCameraToHeroInstantly();
    }

    IEnumerator Bark()
    {
        // The bark sequence lasts 0.5 + 0.5 + 1 = 2 seconds, with the scared particles emitting
        // only during the middle half second.
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("Hero").GetComponent<HeroAnimationController>().KillCoroutines();
        SoundManager2D.Instance.PlayFAILURE();
        GameObject.Find("HeroMesh").GetComponentInChildren<Animation>().Play("IgorScared");
        GameObject.Find("PlayScared").GetComponent<ParticleSystem>().enableEmission = true;
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("PlayScared").GetComponent<ParticleSystem>().enableEmission = false;
        yield return new WaitForSeconds(1f);
        DisableCameraEffects();
        DisableCloseHint();
        turning = false;
        // Clearing stopThat lets barkOrNot start again, for example once the flute is picked up.
        stopThat = false;      
        Destroy(Camera.main.gameObject.GetComponent<CameraShowDog>()); 
        Camera.main.GetComponent<CameraInputListener>().enabled = true;
        Camera.main.GetComponent<CameraInputListener>().FocusCameraToHeroInstantly();
        GameObject.Find("Hero").GetComponent<HeroAnimationController>().PlayRandomIdleAnimation(false);
    }

    public void EndBeforeEnd()
    {
        // stopThat is set when a sequence starts and cleared by Bark and the skip methods; Not
        // never clears it, so it stays true after the flute sequence ends.
        if (stopThat == true)
        {
            if (co != null)
            {
                StopCoroutine(co);
            }
            DisableCameraEffects();
            DisableCloseHint();
            turning = false;
            stopThat = false;
            // Emission is turned off here in case the skip lands inside the half-second burst of
            // Bark.
            GameObject.Find("PlayScared").GetComponent<ParticleSystem>().enableEmission = false;
            Destroy(Camera.main.gameObject.GetComponent<CameraShowDog>());
            Camera.main.GetComponent<CameraInputListener>().enabled = true;
            Camera.main.GetComponent<CameraInputListener>().FocusCameraToHeroInstantly();
            GameObject.Find("Hero").GetComponent<HeroAnimationController>().KillCoroutines();
            GameObject.Find("Hero").GetComponent<HeroAnimationController>().PlayRandomIdleAnimation(false);
        }
    }

    public void EndBeforeEndFlute()
    {
        if (stopThat == true)
        {
            if (co != null)
            {
                StopCoroutine(co);
            }
            // If Not was stopped before its smack step, the smack is played here so the skip still
            // has it.
            if (headSmacked == false)
            {
                SoundManager2D.Instance.PlayHeadSmack();
            }
            DisableCameraEffects();
            DisableCloseHint();
            dogStairs.SetActive(true);
            turning = false;
            stopThat = false;
            GetComponent<DogSounds>().SleepInstantly();
            // Silences the flute rather than stopping it, since it may still be playing.
            GameObject.Find("FluteAudioSource").GetComponent<AudioSource>().volume = 0f;
            GetComponent<BoxCollider>().enabled = false;
            turning = false;
            GameObject.Find("InventoryItem").GetComponent<Animator>().SetBool("Flute", false);
            GameObject.Find("GameManager").GetComponent<GameManager>().Item_FlutePickedUp = false;
            // The flute's particle and mesh are hidden only when an object named Item_Flute is
            // still found.
            if (GameObject.Find("Item_Flute") != null)
            {
                GameObject.Find("PlayFluteParticle").SetActive(false);
                GameObject.Find("Item_Flute").GetComponent<MeshRenderer>().enabled = false;
            }
            fuckThatFlute = true;
            if (GameManager.Instance.DOG_WHISPERER == false)
            {
                GameManager.Instance.COMP_DOG_WHISPERER();
            }
            Destroy(Camera.main.gameObject.GetComponent<CameraShowDog2>());
            Camera.main.GetComponent<CameraInputListener>().enabled = true;
            Camera.main.GetComponent<CameraInputListener>().FocusCameraToHeroInstantly();
        }
    }

    public void EnableSleepParticles()
    {
        // The eye particle objects are deactivated here, and GameObject.Find would not find them
        // on a later call, so the flag gates this block.
        if (sleepParticlesEnabled == false)
        {
            GameObject.Find("EyeHaloParticle1").SetActive(false);
            GameObject.Find("EyeHaloParticle2").SetActive(false);
            GameObject.Find("EyeHaloParticle3").SetActive(false);
            GameObject.Find("EyeHaloParticle4").SetActive(false);
            GameObject.Find("EyeHaloParticle5").SetActive(false);
            GameObject.Find("EyeSmokeParticle1").SetActive(false);
            GameObject.Find("EyeSmokeParticle2").SetActive(false);
            GameObject.Find("EyeSmokeParticle3").SetActive(false);
            GameObject.Find("EyeSmokeParticle4").SetActive(false);
            GameObject.Find("EyeSmokeParticle5").SetActive(false);
            GameObject.Find("SleepParticleOrange").GetComponent<ParticleSystem>().enableEmission = true;
            GameObject.Find("SleepParticleGreen").GetComponent<ParticleSystem>().enableEmission = true;
        }
        sleepParticlesEnabled = true;
    }
}
