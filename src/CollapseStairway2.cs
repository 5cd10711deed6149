/*
 * Scripts the hero's fall once he enters the trigger: it removes stair movement and fog, waits,
 * slides the hero downward each frame, fades the UI to black and loads the next scene. The trigger
 * starts the GoToSewers coroutine, which sets the flag that Update reads. End is public so other
 * code can jump straight to the scene load.
 */
using UnityEngine;
using System.Collections;

public class CollapseStairway2 : MonoBehaviour
{
    GameObject hero;
    bool isCollided = false;

    Animator anim;

    void Start()
    {
        hero = GameObject.Find("Hero");
        anim = GameObject.Find("UI_Canvas").GetComponent<Animator>();
    }

    // We simulate failling
    private void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.name == "Hero")
        {
            // Restores normal speed, since the slow-motion trigger halves the time scale.
            Time.timeScale = 1f;
            Destroy(hero.GetComponent<HeroStairwayMovement>());
            hero.GetComponent<HeroAnimationController>().StopWalkingFunny();
            hero.GetComponent<HeroMeshRotator>().IsOnStairs = false;
            hero.GetComponent<HeroFog>().EndFog();
            StartCoroutine(GoToSewers());
        }
    }

    void Update()
    {
        if (isCollided)
        {
            hero.transform.Translate(Vector3.down * (Time.deltaTime * 25f));
        }
    }

    IEnumerator GoToSewers()
    {
        yield return new WaitForSeconds(1.5f);
        isCollided = true;
        yield return new WaitForSeconds(1f);
        anim.SetBool("FadeBlack", true);
        yield return new WaitForSeconds(0.75f);
        End();
    }
    // We go to sewers
    public void End()
    {
        GameManager.Instance.CheckpointIsChecked = false;
        Application.LoadLevel("DumpsterCutScene");
    }
}
