/*
 * Returns the hero from shrunk to normal size on a timer. StartIt finds the HeroMesh animator,
 * plays the shrink sound and music, and doubles this object's audio pitch. It then restarts the
 * UnShrink coroutine, so calling it again resets the countdown. The coroutine later restores
 * music, pitch and mesh scale, renames this object to Hero, calls StrikeOfMidnight on the
 * RatAttackManager of ML8M, and removes this component.
 */
using System.Collections;
using UnityEngine;

public class UnShrinkTrigger : MonoBehaviour {

    GameObject mesh;
    Animator anim;

    Coroutine co;

    public void StartIt()
    {
        mesh = GameObject.Find("HeroMesh");
        anim = mesh.GetComponent<Animator>();

        MachineSoundManager.Instance.PlayShrink(this.transform.position);
        MusicManager.Instance.GetComponent<MusicManager>().LaboratoryMusicShrink();

        GetComponent<AudioSource>().pitch = 2;

        if (co != null) StopCoroutine(co);
        co = StartCoroutine(UnShrink());
    }

    IEnumerator UnShrink()
    {
        anim.SetBool("HeroNormal", false);
        anim.SetBool("HeroShrink", true);

        // The 0.1 s wait keeps HeroShrink true for a few frames before it is cleared.
        yield return new WaitForSeconds(0.1f);
        anim.SetBool("HeroShrink", false);
        // 0.1 + 2.9 + 1 = 4 seconds pass between StartIt and the shrink-end animation.
        yield return new WaitForSeconds(2.9f);

        SoundManager.Instance.PlayUnShrinkWarning(this.transform.position);
        yield return new WaitForSeconds(1f);

        anim.SetBool("HeroShrinkEnd", true);
  

        this.gameObject.name = "Hero";
       

        // An enabled high-pass filter on the music adds a volume fade after the pitch reset.
        if (MusicManager.Instance.GetComponent<AudioHighPassFilter>().enabled)
        {
            MusicManager.Instance.PitchNormal();
            MusicManager.Instance.AlmostFolumeFadeZoom();
        }
        else
        {
            MusicManager.Instance.PitchNormal();
        }

        GetComponent<AudioSource>().pitch = 1;

        MachineSoundManager.Instance.PlayUnShrink(this.transform.position);

        mesh.transform.localScale = new Vector3(1, 1, 1);
 
        GameObject.Find("ML8M").GetComponent<RatAttackManager>().StrikeOfMidnight();

        // HeroShrinkEnd stays true for 0.1 s, then is cleared just before the component removes
        // itself.
        yield return new WaitForSeconds(0.1f);

        anim.SetBool("HeroShrinkEnd", false);

        Destroy(this.GetComponent<UnShrinkTrigger>());
    }
}
