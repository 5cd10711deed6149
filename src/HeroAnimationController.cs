/*
 * Drives the legacy Animation component on HeroMesh through walking, the Bed clip, sitting and a
 * looping idle cycle. The idle cycle plays Idle, waits a random time, then plays one of three
 * variant clips. Start picks the first state from the loaded level name and two manager flags. The
 * idle and level-9 sequences share the coroutine handle co, which methods stop before switching
 * state, so at most one of them runs. Several methods also set flags on HeroMeshRotator or end the
 * fog in HeroFog.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeroAnimationController : MonoBehaviour
{
    private GameObject heroMesh;
    private Animation heroAnimation;
    public AnimationClip Idle;
    public AnimationClip Idle2;
    public AnimationClip Idle3;
    public AnimationClip Idle4;
    public AnimationClip Walk;
    public AnimationClip Bed;
    public AnimationClip Sit;
    public AnimationClip Sit666;
    /// <summary>
    /// Holds the last idle variant played: 0 for none yet, 1 for Idle2, 2 for Idle3, 3 for Idle4.
    /// It keeps the same variant from playing twice in a row.
    /// </summary>
    private int idleClip;
    public bool DEATH;
    private Coroutine co;
    private void Start()
    {
        heroMesh = GameObject.Find("HeroMesh");
        heroAnimation = heroMesh.GetComponent<Animation>();

        // Level 9 gets a scripted opening idle unless DoNotDriveML09 is set, and part 2 starts
        // seated. Other levels idle only once level01found is set, and otherwise play the Bed
        // clip.
        if(Application.loadedLevelName == "Master Level 9" && !TemporaryManager.Instance.DoNotDriveML09)
        {
            co = StartCoroutine(PlayIdleLevel9());
        }
        else if(Application.loadedLevelName == "Master Level 9 part 2")
        {
            SitDown();
        }
        else
        {
            if (GameManager.Instance.level01found)
            {
                idleClip = 0;
                this.PlayRandomIdleAnimation(false);
            }
            else
            {
                JustBreathe();
            }
        }
    }

    public void PlayHeroWalkAnimation()
    {
        if (co != null)
        {
            StopCoroutine(co);
        }

        if (co != null)
        {
            StopCoroutine(co);
        }

        // Any running idle coroutine is stopped first, otherwise it would crossfade back to an
        // idle clip during the walk.
        GetComponent<HeroMeshRotator>().IsWalking = true;
        heroAnimation.clip = Walk;
        heroAnimation.CrossFade(heroAnimation.clip.name, .5f);
    }

    public void StopHeroWalkAnimation()
    {
        GetComponent<HeroMeshRotator>().IsWalking = false;

        // Only objects with these two names return to idling; any other object keeps the walk
        // clip.
        if (gameObject.name == "Hero" || gameObject.name == "shrinkedHero")
        {
            this.PlayRandomIdleAnimation(true);
        }
    }

    public void PlayRandomIdleAnimation(bool crossFades)
    {
        if (!DEATH)
        {
            if (co != null)
            {
                StopCoroutine(co);
            }

            co = StartCoroutine(PlayRandomIdleAnimationCor(crossFades));
        }
    }

    private IEnumerator PlayRandomIdleAnimationCor(bool crossFade)
    {
        heroAnimation.clip = Idle;

        if (crossFade)
        {
            heroAnimation.CrossFade(heroAnimation.clip.name, .15f);
        }
        else
        {
            heroAnimation.Play();
        }

        yield return new WaitForSeconds(Random.Range(1f, 9f));

        this.PlayRandomIdleClip();
        // Waits one full length of the variant chosen by PlayRandomIdleClip, then hands over to a
        // fresh coroutine. The cycle repeats until co is stopped or DEATH is set.
        yield return new WaitForSeconds(heroAnimation.clip.length);

        this.PlayRandomIdleAnimation(false);
    }

    private void PlayRandomIdleClip()
    {
        if (!DEATH)
        {
            // Integer Random.Range excludes its upper bound, so rand is 1, 2 or 3. When rand
            // matches the last variant, a second draw of 1 or 2 picks one of the other two. For
            // example, with idleClip 1 and rand 1, a rand2 of 2 gives Idle3 and a rand2 of 1 gives
            // Idle4.
            int rand = Random.Range(1, 4);

            if (rand == 1)
            {
                if (rand != idleClip)
                {
                    heroAnimation.clip = Idle2;
                    idleClip = 1;
                }
                else
                {
                    int rand2 = Random.Range(1, 3);

                    if (rand2 != idleClip)
                    {
                        heroAnimation.clip = Idle3;
                        idleClip = 2;
                    }
                    else
                    {
                        heroAnimation.clip = Idle4;
                        idleClip = 3;
                    }
                }
            }

            else if (rand == 2)
            {
                if (rand != idleClip)
                {
                    heroAnimation.clip = Idle3;
                    idleClip = 2;
                }
                else
                {
                    int rand2 = Random.Range(1, 3);

                    if (rand2 != idleClip)
                    {
                        heroAnimation.clip = Idle2;
                        idleClip = 1;
                    }
                    else
                    {
                        heroAnimation.clip = Idle4;
                        idleClip = 3;
                    }
                }
            }

            else //3
            {
                if (rand != idleClip)
                {
                    heroAnimation.clip = Idle4;
                    idleClip = 3;
                }
                else
                {
                    // Here idleClip is 3 and rand2 is only 1 or 2, so this test always passes and
                    // Idle2 is chosen.
                    int rand2 = Random.Range(1, 3);

                    if (rand2 != idleClip)
                    {
                        heroAnimation.clip = Idle2;
                        idleClip = 1;
                    }
                    else
                    {
                        heroAnimation.clip = Idle3;
                        idleClip = 2;
                    }
                }
            }
            heroAnimation.CrossFade(heroAnimation.clip.name, .5f);
        }
    }

    public void FreezeAnimation()
    {
        if(co != null)
        {
            StopCoroutine(co);
        }

        // Stopping co halts the idle cycle, but the current clip is not stopped here.
        // HeroMeshRotator is flagged only when that clip is Walk.
        if(heroAnimation.clip == Walk)
        {
            GetComponent<HeroMeshRotator>().isResetingAnimation = true;
        }

        GetComponent<HeroFog>().EndFog();
    }

    public void ResetAnimation()
    {
        heroAnimation.clip = Idle;
        heroAnimation.clip.SampleAnimation(heroMesh, 100f);
    }

    public void StartWaitAndStopAnimation()
    {
        GetComponent<HeroMeshRotator>().isResetingAnimation = false;
        heroAnimation.clip.SampleAnimation(heroMesh, 1544);
        heroAnimation.Stop();
    }

    public bool GetWalking()
    {
        // Checks the current clip, not whether it plays, so this stays true while PauseWalking has
        // slowed the walk.
        if(heroAnimation.clip != Walk)
        {
            return false;
        }

        return true;
    }

    public void PauseWalking()
    {
        // Slows the walk to a fifth of its speed instead of stopping it, and clears IsWalking;
        // PlayWalking restores both.
        heroAnimation["IgorWalk"].speed = 0.2f;
        GetComponent<HeroMeshRotator>().IsWalking = false;
    }

    public void PlayWalking()
    {
        heroAnimation["IgorWalk"].speed = 1f;
        GetComponent<HeroMeshRotator>().IsWalking = true;
    }

    public void StopWalking()
    {
        heroAnimation.Stop();
        heroAnimation.clip = Idle;
        heroAnimation.clip.SampleAnimation(heroMesh, 100f);
        GetComponent<HeroMeshRotator>().isResetingAnimation = true;
        GetComponent<HeroMeshRotator>().bearTrapped = true;
        GetComponent<HeroMeshRotator>().IsWalking = false;
        GetComponent<HeroFog>().EndFog();
    }

    public void JustBreathe()
    {
        if (co != null)
        {
            StopCoroutine(co);
        }
        // Bed is crossfaded with no coroutine after it, so the hero stays on this clip until
        // another method changes it.
        heroAnimation.clip = Bed;
        heroAnimation.CrossFade(heroAnimation.clip.name, .25f);
    }

    public void CanIdleNormally()
    {
        PlayRandomIdleAnimation(true);
    }

    public void StopWalkingFunny()
    {
        heroAnimation.Stop();

        GetComponent<HeroMeshRotator>().IsWalking = false;
        GetComponent<HeroFog>().EndFog();
    }

    public void KillCoroutines()
    {
        if(co != null)
        {
            StopCoroutine(co);
        }
        GetComponent<HeroMeshRotator>().IsWalking = false;
    }

    public void SitDown()
    {
        if (co != null)
        {
            StopCoroutine(co);
        }
        heroAnimation.clip = Sit;
        // PlaySitLoop flips Sit to Sit666 first, so Sit666 is the first clip shown. Its handle is
        // not stored in co, so the StopCoroutine(co) calls in this class do not end it.
        StartCoroutine(PlaySitLoop());
    }

    public void PauseAnimation()
    {
        heroAnimation.Stop();
    }

    private IEnumerator PlayIdleLevel9()
    {
        heroAnimation.clip = Idle;
        // Plays Idle for a fixed 9 seconds and Idle2 once before joining the random cycle.
        // idleClip is left at 0 here, so Idle2 may be picked again next.
        heroAnimation.Play();

        yield return new WaitForSeconds(9f);

        heroAnimation.clip = Idle2;
        heroAnimation.CrossFade(heroAnimation.clip.name, .25f);
        yield return new WaitForSeconds(heroAnimation.clip.length);
        this.PlayRandomIdleAnimation(false);
    }

    public IEnumerator PlaySitLoop()
    {
        // Alternates Sit and Sit666 every 0.75 seconds by starting a new copy of itself after each
        // wait.
        if (heroAnimation.clip == Sit)
        {
            heroAnimation.clip = Sit666;
        }
        else
        {
            heroAnimation.clip = Sit;
        }

        heroAnimation.CrossFade(heroAnimation.clip.name, .25f);
        yield return new WaitForSeconds(0.75f);
        StartCoroutine(PlaySitLoop());
    }
}
