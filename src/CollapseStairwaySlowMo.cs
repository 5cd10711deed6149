/*
 * Starts the slow-motion collapse when the hero enters. Camera input is handed to a mover, time
 * runs at half speed, and a looping coroutine keeps fading the music pitch. Setting isTriggered
 * arms the skip button, which jumps to the scene load in CollapseStairway2.
 */
using UnityEngine;
using System.Collections;

public class CollapseStairwaySlowMo : CameraDisableEnable
{
    bool isTriggered;

    // We start SlowMo coroutine
    private void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.name == "Hero")
        {
            EnableCameraEffects();

            Camera.main.GetComponent<CameraInputListener>().enabled = false;
            Camera.main.gameObject.AddComponent<CameraStairWayCollapseMover>();

            Time.timeScale = 0.5f;
            isTriggered = true;

            StartCoroutine(PitchFader());
        }
    }

    // We change music pitch
    IEnumerator PitchFader()
    {
        MusicManager.Instance.PitchFade();

        // Waits about 25 ms of wall-clock time, which the halved time scale does not affect, then
        // restarts itself.
        System.DateTime timeToRock = System.DateTime.Now.AddSeconds(0.025f);
        while (System.DateTime.Now < timeToRock)
            yield return null;

        StartCoroutine(PitchFader());
    }

    // We skip the scene to get to the sewers :

    void Update()
    {
        // Skip
        if (Input.GetButtonDown("Skip") == true && isTriggered == true)
        {
            Time.timeScale = 1f;
            GameObject.Find("CollapseStairway2").GetComponent<CollapseStairway2>().End();
        }
    }
}
