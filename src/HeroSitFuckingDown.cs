/*
 * At start, finds the object named HeroMesh and caches its Animation component. PlaySitLoop then
 * alternates the clip between Sit and Sit666, cross-fading over 0.25 s, and restarts itself every
 * 0.75 s. The loop has no exit condition of its own.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HeroSitFuckingDown : MonoBehaviour {

    GameObject heroMesh;
    Animation heroAnimation;

    public AnimationClip Idle;
    public AnimationClip Idle2;
    public AnimationClip Idle3;
    public AnimationClip Idle4;
    public AnimationClip Walk;
    public AnimationClip Bed;
    public AnimationClip Sit;
    public AnimationClip Sit666;

    int idleClip;

    public bool DEATH;

    // Use this for initialization
    void Start () {
        heroMesh = GameObject.Find("HeroMesh");
        heroAnimation = heroMesh.GetComponent<Animation>();
    }

    /// <summary>
    /// This reads heroAnimation, so Start must already have run. Any current clip other than Sit,
    /// including Sit666 or none, switches to Sit.
    /// </summary>
    public IEnumerator PlaySitLoop()
    {
        if (heroAnimation.clip == Sit)
        {
            heroAnimation.clip = Sit666;
        }
        else
        {
            heroAnimation.clip = Sit;
        }
        heroAnimation.CrossFade(heroAnimation.clip.name, 0.25f);
        yield return new WaitForSeconds(.75f);
        StartCoroutine(PlaySitLoop());
    }
}
