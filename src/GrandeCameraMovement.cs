/*
 * Runs a timed camera sequence: the Phaser coroutine advances a phase counter on a fixed schedule,
 * and Update moves the camera each frame toward the point for the current phase. Phaser also swaps
 * which of the three Igor sprites is visible, starts curtains and a character moving through their
 * Mover flags, and starts the music and the book. Skip has no effect until the schedule has
 * finished. After that it starts End, which fades to black, grants the dream-chaser completion if
 * it is not already set, and loads the main menu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class GrandeCameraMovement : CameraDisableEnable
{
    private Animator anim;
    
    /// <summary>
    /// 0 keeps the camera still, and 1 to 8 select pos1 to pos8 in Update. Only Phaser changes it.
    /// </summary>
    int phase = 0;
    /// <summary>
    /// Stays false until the end of Phaser, so Skip is ignored during the sequence. It is cleared
    /// again after the first press so End starts only once.
    /// </summary>
    bool inputEnabled = false;

    private SpriteRenderer Igor1;
    private SpriteRenderer Igor2;
    private SpriteRenderer Igor3;

    float speed = 1.0f;
    Vector3 pos1 = new Vector3(-16, -8, -20);
    Vector3 pos2 = new Vector3(-13, -15, -20);
    Vector3 pos3 = new Vector3(-10, -15, -20);
    Vector3 pos4 = new Vector3(-7, -12, -18);
    Vector3 pos5 = new Vector3(-1, -7, -20);
    Vector3 pos6 = new Vector3(2, -8, -20);
    Vector3 pos7 = new Vector3(5, -6, -26);
    Vector3 pos8 = new Vector3(10, 3, -29);

    void Start()
    {
        // With no recorded failures, MasoBook is shown in place of GrandeBook.
        if (GameManager.Instance.FAILCount == 0)
        {
            GameObject.Find("GrandeBook").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("MasoBook").GetComponent<SpriteRenderer>().enabled = true;
        }

        anim = GameObject.Find("UI_Canvas").GetComponent<Animator>();
        // Clears the fade flag so the scene starts visible; End sets it again to fade out.
        anim.SetBool("FadeBlack", false);

        Igor1 = GameObject.Find("Igor1").GetComponent<SpriteRenderer>();
        Igor2 = GameObject.Find("Igor2").GetComponent<SpriteRenderer>();
        Igor3 = GameObject.Find("Igor3").GetComponent<SpriteRenderer>();
        // Only the third sprite is visible at the start.
        Igor3Enabled();

        StartCoroutine(Phaser());
    }

	void Update ()
    {
        // Cleared on every frame while this component runs.
        GameManager.Instance.CheckpointIsChecked = false;

        // MoveTowards caps each frame's step at speed times deltaTime, so at speed 1 a 3-second
        // phase covers at most 3 units. pos1 to pos2 is about 7.6 units, so the next phase starts
        // from wherever the camera stopped.
        if (phase == 1)
            transform.position = Vector3.MoveTowards(transform.position, pos1, speed * Time.deltaTime);

        if (phase == 2)
            transform.position = Vector3.MoveTowards(transform.position, pos2, speed * Time.deltaTime);

        if (phase == 3)
            transform.position = Vector3.MoveTowards(transform.position, pos3, speed * Time.deltaTime);

        if (phase == 4)
            transform.position = Vector3.MoveTowards(transform.position, pos4, speed * Time.deltaTime); 

        if (phase == 5)
            transform.position = Vector3.MoveTowards(transform.position, pos5, speed * Time.deltaTime);
        if (phase == 6)
            transform.position = Vector3.MoveTowards(transform.position, pos6, speed * Time.deltaTime);
        if (phase == 7)
            transform.position = Vector3.MoveTowards(transform.position, pos7, speed * Time.deltaTime);
        if (phase == 8)
            transform.position = Vector3.MoveTowards(transform.position, pos8, speed * Time.deltaTime);

        if (Input.GetButtonDown("Skip") && inputEnabled)
        {
            StartCoroutine(End());
            inputEnabled = false;
        }
    }

    IEnumerator Phaser()
    {
        yield return new WaitForSeconds(2f);

        GameObject.Find("BlackCurtainRight").GetComponent<Mover>().Right = true;
        GameObject.Find("BlackCurtainLeft").GetComponent<Mover>().Left = true;

        yield return new WaitForSeconds(2f);

        GameObject.Find("GrandeIgor").GetComponent<Mover>().Right = true;

        GameObject.Find("Music").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(4f);

        // Movement begins 8 seconds after Start, once the curtains have opened and the character
        // has started moving.
        phase = 1;
        
        yield return new WaitForSeconds(3f);

        Igor2Enabled();

        phase = 2;

        yield return new WaitForSeconds(3f);

        phase = 3;

        yield return new WaitForSeconds(3f);
        
        phase = 4;

        yield return new WaitForSeconds(3f);

        Igor3Enabled();

        phase = 5;

        yield return new WaitForSeconds(6f);

        Igor1Enabled();

        phase = 6;

        yield return new WaitForSeconds(3f);

        phase = 7;

        // At speed 3, the 1.5-second phase moves up to 4.5 units toward pos7.
        speed = 3f;

        yield return new WaitForSeconds(1.5f);

        Igor2Enabled();

        // At speed 2, the 3 second wait plus the 5 second wait give up to 16 units, enough for the
        // distance from pos7 to pos8 of about 10.7 units.
        phase = 8;

        speed = 2f;

        yield return new WaitForSeconds(3f);

        Igor3Enabled();

        yield return new WaitForSeconds(5f);

        GameObject.Find("GrandeBook").GetComponent<BookMover>().SetTriggered();

        yield return new WaitForSeconds(1);

        EnableCloseHint();

        // Reached about 39.5 seconds after Start, which is the sum of every wait above.
        inputEnabled = true;

        yield return new WaitForSeconds(1);

        yield return new WaitForSeconds(5f);

        Igor2Enabled();
    }

    IEnumerator End()
    {
        anim.SetBool("FadeBlack", true);

        // Gives the fade one second before the scene is replaced.
        yield return new WaitForSeconds(1f);

        if (!GameManager.Instance.DREAM_CHASER)
        {
            GameManager.Instance.COMP_DREAM_CHASER();
        }

        Application.LoadLevel("MainMenu"); // Main Menu
    }

    /// <summary>
    /// Each of the three helpers shows exactly one sprite and hides the other two.
    /// </summary>
    void Igor1Enabled()
    {
        Igor1.enabled = true; 
        Igor2.enabled = false; 
        Igor3.enabled = false; 
    }
    void Igor2Enabled()
    { 
        Igor1.enabled = false; 
        Igor2.enabled = true; 
        Igor3.enabled = false; 
    }
    void Igor3Enabled()
    { 
        Igor1.enabled = false; 
        Igor2.enabled = false; 
        Igor3.enabled = true; 
    }
}
