/*
 * Plays one idle flourish for Flead when FleadIsHere is called and returns to the plain idle after
 * 1.25 s, skipping either step once the cutscene has started talking.
 */
using UnityEngine;
using System.Collections;

public class TeleFlyingHeadIdleAnimator : MonoBehaviour {

    private Animator anim;
    private int idleClip;

    private GameObject droppings;

    void Start () {
        droppings = GameObject.Find("Dropping Things");

    }

    /// <summary>
    /// Checking the flag again after the wait keeps the idle trigger from cutting across a speak
    /// animation begun meanwhile.
    /// </summary>
    IEnumerator PlayRandomIdleAnimation()
    {
        if (!TalkingHasStarted())
        {
            PlayRandomIdleClip();
            yield return new WaitForSeconds(1.25f);
            if (!TalkingHasStarted())
            {
                anim.SetTrigger("FlyingHead_Idle");
            }
        }
        
    }

    /// <summary>
    /// The sewers cutscene has its own script and no "Dropping Things", so its flag is read there.
    /// </summary>
    bool TalkingHasStarted()
    {
        SewersCutSceneScript sewers = FindObjectOfType<SewersCutSceneScript>();
        return sewers != null ? sewers.timeToStartTalking : droppings.GetComponent<TeleCutSceneScript>().timeToStartTalking;
    }

    public void PlayRandomIdleClip()
    {
        anim.SetTrigger("FlyingHead_Idle04");
    }

    /// <summary>
    /// anim stays unset until this call, so PlayRandomIdleClip needs it to have run first.
    /// </summary>
    public void FleadIsHere()
    {
        anim = GetComponentInChildren<Animator>();
        GetComponentInChildren<Animator>().SetBool("FlyingHead_Idle", false);
        idleClip = 0;
        StartCoroutine(PlayRandomIdleAnimation());
    }
}
