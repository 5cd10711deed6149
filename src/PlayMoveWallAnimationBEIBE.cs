/*
 * Runs a 6-second switch sequence. PlayAction plays the assigned clip and a switch sound, then
 * Disable sets Enabled false, hides the switch and silences music. After 1.5 s it plays the audio
 * on WallMoverButtonBEIBE and shakes the camera. After 3 s more it clears the arm animator's
 * Pulled flag. After a final 1.5 s it records completion on GameManager, restores music, shows the
 * switch again and sets Enabled true.
 */
using System;
using System.Collections;
using UnityEngine;

public class PlayMoveWallAnimationBEIBE : MonoBehaviour
{

    Animation animation;
    public AnimationClip Action;

    public bool Enabled = true;

    // Use this for initialization
    void Start()
    {

        animation = GetComponentInChildren<Animation>();
        animation.clip = Action;

    }

    

    public void PlayAction()
    {

        animation.Play();

        SoundManager.Instance.PlayUnderstanderSwitch(this.transform.position);

        StartCoroutine(Disable());

    }

    IEnumerator Disable()
    {
        Enabled = false;
        GetComponentInChildren<MeshRenderer>().enabled = false;

        MusicManager.Instance.PlayMusic("Empty");

        yield return new WaitForSeconds(1.5f);

        GameObject.Find("WallMoverButtonBEIBE").GetComponent<AudioSource>().Play();

        Camera.main.GetComponent<CameraShake>().Shake(2.5f, 0.5f);

        yield return new WaitForSeconds(3f);

        GameObject.Find("arm").GetComponent<Animator>().SetBool("Pulled", false);

        SoundManager.Instance.PlayUnderstanderSwitchBack(this.transform.position);

        yield return new WaitForSeconds(1.5f);

        // Completion is recorded only while the GameManager flag is still unset, so repeat pulls
        // do not call it again.
        if(! GameManager.Instance.UNDERSTANDER_OF_EVERYTHING)
        {
            GameManager.Instance.COMP_UNDERSTANDER_OF_EVERYTHING();
        }

        MusicManager.Instance.PlayMusic("StatuesHumming");

        Enabled = true;
        GetComponentInChildren<MeshRenderer>().enabled = true;



    }
}
