/*
 * Runs a scripted cutscene in which a flying head speaks lines of dialog and the player answers
 * each line with a set of three directional button presses. Start gathers scene objects and
 * launches two coroutines: FirstPhase brings the head in after two seconds, and ActivateWings
 * types the first line after five and a half. Each typed line ends by starting Continue, which
 * shows the next three gestures as icons and reopens input. Update checks the presses, rewinds on
 * a wrong one, and after three correct ones either types the next line or runs End, which fades
 * out and loads the next scene. The counters i, j and gesture are shared by these coroutines and
 * Update, and only move forward apart from the rewind.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SewersCutSceneScript : MonoBehaviour
{
    Animator anim;
    GameObject _heroMesh;
    GameObject SpotLight;
    bool _heroMeshIsGoingDown = true;
    bool _firstPhaseIsOn = true;
    bool SpotlightIsGoingDown;
    bool EndPhaseIsOn;
    public Transform flead;
    float drop = 1;
    public AudioClip IgorLadderFall;
    public AudioSource Source;
    public float wingMute;
    [SerializeField]
    string nextScene;
    string message;
    int numberOfLetters;
    int letterCounter;
    /// <summary>
    /// Number of lines that must be shown before a finished gesture set ends the cutscene; Update
    /// compares it with i, so lines needs at least this many entries.
    /// </summary>
    public int lineCount = 1;
    /// <summary>
    /// Emotion level per line, read at index j: 0, 1 and 2 pick a speaking animation and drive the
    /// head's pose in Update, and any other value gives the idle animation.
    /// </summary>
    public int[] levelOfEmotion = new int[0];
    public string[] lines = new string[0];
    /// <summary>
    /// Index of the next line to type, which is also the count of lines already shown; it goes up
    /// by one at the end of each typing coroutine.
    /// </summary>
    private int i = 0;
    /// <summary>
    /// Index into levelOfEmotion, kept within bounds by the length check after each line.
    /// </summary>
    private int j = 0;
    string empty = string.Empty;
    /// <summary>
    /// Cleared by Update when a set of three is done and set again by Continue, so presses between
    /// those two points are ignored.
    /// </summary>
    bool communicate = true;
    /// <summary>
    /// Expected button names, consumed three per line: Continue reads entries gesture to gesture +
    /// 2 and Update advances gesture on each correct press. With lineCount lines this needs at
    /// least 3 * lineCount entries, or Continue indexes past the end and throws.
    /// </summary>
    public string[] gestures = new string[3];
    /// <summary>
    /// Position in gestures of the button the player must press next.
    /// </summary>
    int gesture = 0;
    /// <summary>
    /// Correct presses in the current set, 0 to 3; used both to hide icons in order and to rewind
    /// gesture after a mistake.
    /// </summary>
    int setComplete = 0;
    public bool timeToStartTalking = false;
    /// <summary>
    /// Target height for the head when voiceEmotion is neither 1 nor 2; StopSpinningStartTalking
    /// lowers it from 6.25 to 2.25.
    /// </summary>
    float calmHeight = 6.25f;
    /// <summary>
    /// Wing sound volume restored when talking starts; ActivateWings first sets it to zero.
    /// </summary>
    float wingVolume = 0.35f;
    Coroutine Next;
    /// <summary>
    /// Which of the four voice clips CallVoice plays next, counting from 1.
    /// </summary>
    int FleadSpeak = 1;

    public Sprite Up;
    public Sprite Down;
    public Sprite Right;
    public Sprite Left;

    Transform firstImage;
    Transform secondImage;
    Transform thirdImage;

    GameObject firstImageArrowUp, firstImageArrowRight, firstImageArrowDown, firstImageArrowLeft;
    GameObject secondImageArrowUp, secondImageArrowRight, secondImageArrowDown, secondImageArrowLeft;
    GameObject thirdImageArrowUp, thirdImageArrowRight, thirdImageArrowDown, thirdImageArrowLeft;

    GameObject dialogText, CutsceneHint;

    /// <summary>
    /// True once a line has finished typing, false during MoreTalking's pause; Update ignores
    /// presses while it is false.
    /// </summary>
    bool enableInputs;
    /// <summary>
    /// While true, Update grows fleadTransform toward unit scale.
    /// </summary>
    bool scaleFlead = false;


    void Start()
    {
        SoundManager2D.Instance.PlayFallings2();

        // Scene objects are looked up by name, so each must exist and be active, since
        // GameObject.Find skips inactive objects and the calls that follow would throw on null.
        dialogText = GameObject.Find("DialogText");
        dialogText.GetComponent<Text>().text = empty;
        CutsceneHint = GameObject.Find("CutSceneHints");
        // Clears the fade so the scene becomes visible; End sets the same flag back to true.
        GameObject.Find("UI_Canvas").GetComponent<Animator>().SetBool("FadeBlack",false);

        firstImage = CutsceneHint.transform.FindChild("FirstIcon").transform;
        secondImage = CutsceneHint.transform.FindChild("SecondIcon").transform;
        thirdImage = CutsceneHint.transform.FindChild("ThirdIcon").transform;

        firstImageArrowUp = GameObject.Find("FirstIconArrowUp");
        firstImageArrowRight = GameObject.Find("FirstIconArrowRight");
        firstImageArrowDown = GameObject.Find("FirstIconArrowDown");
        firstImageArrowLeft = GameObject.Find("FirstIconArrowLeft");

        secondImageArrowUp = GameObject.Find("SecondIconArrowUp");
        secondImageArrowRight = GameObject.Find("SecondIconArrowRight");
        secondImageArrowDown = GameObject.Find("SecondIconArrowDown");
        secondImageArrowLeft = GameObject.Find("SecondIconArrowLeft");

        thirdImageArrowUp = GameObject.Find("ThirdIconArrowUp");
        thirdImageArrowRight = GameObject.Find("ThirdIconArrowRight");
        thirdImageArrowDown = GameObject.Find("ThirdIconArrowDown");
        thirdImageArrowLeft = GameObject.Find("ThirdIconArrowLeft");

        _heroMesh = GameObject.Find("HeroEmptyGameObject");
        SpotLight = GameObject.Find("Spotlight");
        anim = (GameObject.Find("Flead").GetComponentInChildren<Animator>());
        fleadTransform = GameObject.Find("Flead").transform;
        fleadWithAnimatorTransform = GameObject.Find("FleadWithAnimator").transform;
        GameObject.Find("IgorCutScene").GetComponent<Animator>().SetBool("dontMove", true);
        // These two coroutines run side by side from the same moment, so their waits add up from
        // Start rather than from each other.
        StartCoroutine(FirstPhase());
        StartCoroutine("ActivateWings");
        GameObject.Find("DialogCanvas").GetComponent<Animator>().SetBool("On", true);
        GameObject.Find("DialogCanvas").GetComponent<Animator>().SetBool("Off", false);
    }

    /// <summary>
    /// Emotion of the line being spoken, copied from levelOfEmotion; Update picks the head's target
    /// pose from it.
    /// </summary>
    int voiceEmotion;
    Transform fleadTransform;
    Transform fleadWithAnimatorTransform;

    // Update is called once per frame
    void Update()
    {
        // Each branch eases flead part of the way toward a target pose every frame, with
        // Time.deltaTime times a speed factor as the blend, so the motion slows as it nears the
        // target and depends on frame rate; at 60 fps a factor of 3 is a blend of 0.05. Emotion 2
        // comes close and turns fast, 1 comes close slowly and faces straight, anything else
        // floats at calmHeight.
        if (voiceEmotion == 2)
        {
            flead.position = Vector3.Slerp(flead.position, new Vector3(0.5f, 2, -4), Time.deltaTime * 3);
            fleadWithAnimatorTransform.localRotation = Quaternion.Slerp(fleadWithAnimatorTransform.localRotation, Quaternion.Euler(0, 30, 0), Time.deltaTime * 9);
        }
        else if (voiceEmotion == 1)
        {
            flead.position = Vector3.Slerp(flead.position, new Vector3(0.5f, 2, -4), Time.deltaTime * 1);
            fleadWithAnimatorTransform.localRotation = Quaternion.Slerp(fleadWithAnimatorTransform.localRotation, Quaternion.Euler(0, 0, 0), Time.deltaTime * 1);
        }
        else
        {
            flead.position = Vector3.Slerp(flead.position, new Vector3(0.5f, calmHeight, -4.5f), Time.deltaTime * 1);
            fleadWithAnimatorTransform.localRotation = Quaternion.Slerp(fleadWithAnimatorTransform.localRotation, Quaternion.Euler(0, 15, 0), Time.deltaTime * 1);
        }

        // Presses are read only while a gesture set is open and the current line has finished
        // typing.
        if (communicate && enableInputs)
        {
            // The expected button is tested first, so if it is pressed in the same frame as
            // another direction the press still counts as correct.
            if (Input.GetButtonDown(gestures[gesture]))
            {
                if (gestures[gesture] == "Up")
                {
                    SoundManager2D.Instance.PlayIgorChicken();
                }
                else if (gestures[gesture] == "Down")
                {
                    SoundManager2D.Instance.PlayIgorHappy();
                }
                else if (gestures[gesture] == "Right")
                {
                    SoundManager2D.Instance.PlayIgorAngry();
                }
                else if (gestures[gesture] == "Left")
                {
                    SoundManager2D.Instance.PlayIgorSad();
                }
                gesture++;
                setComplete++;

                // Hide the icon of the gesture just matched, first, second, then third.
                if (setComplete == 1)
                {
                    CutsceneHint.GetComponent<Animator>().SetBool("FirstIcon", false);
                }
                else if (setComplete == 2)
                {
                    CutsceneHint.GetComponent<Animator>().SetBool("SecondIcon", false);
                }
                else if (setComplete == 3)
                {
                    CutsceneHint.GetComponent<Animator>().SetBool("ThirdIcon", false);
                }

                if (setComplete == 3)
                {
                    Debug.Log("bingo");
                    communicate = false;
                    setComplete = 0;
                    if (i == lineCount)
                    {
                        StartCoroutine("End");
                        anim.SetTrigger("FlyingHead_Idle");
                        
                    }
                    else if (i == 0)
                    {
                        StartCoroutine(StopSpinningStartTalking());
                    }
                    else
                    {
                        StartCoroutine(MoreTalking());
                    }
                }
            }
            else if (Input.GetButtonDown("Up")
              || Input.GetButtonDown("Right")
              || Input.GetButtonDown("Down")
              || Input.GetButtonDown("Left"))
            {
                Debug.Log("crash");
                gesture = gesture - setComplete;
                SoundManager2D.Instance.PlayFAILURE();
                CutsceneHint.GetComponent<Animator>().SetBool("FirstIcon", true);
                CutsceneHint.GetComponent<Animator>().SetBool("SecondIcon", true);
                CutsceneHint.GetComponent<Animator>().SetBool("ThirdIcon", true);
                setComplete = 0;
            }
        }
        // Once EndPhaseIsOn is set, the spotlight rises at 10 units per second and the main camera
        // eases toward pointing straight down.
        if (EndPhaseIsOn)
        {
            SpotLight.transform.Translate(Vector3.up * 10f * Time.deltaTime);
            GameObject.Find("Main Camera").transform.rotation = Quaternion.Slerp(GameObject.Find("Main Camera").transform.rotation, Quaternion.Euler(90,0,0), Time.deltaTime*3);
        }

        // Grows the head uniformly by 5 units of scale per second and clamps it to 1 as soon as x
        // passes 1; from zero scale this takes about a fifth of a second.
        if (scaleFlead)
        {
            fleadTransform.localScale += (new Vector3(1,1,1) * Time.deltaTime * 5);
            if (fleadTransform.localScale.x > 1)
            {
                fleadTransform.localScale = new Vector3(1,1,1);
                scaleFlead = false;
            }
        }
    }

    /// <summary>
    /// Waits two seconds, then starts the two endless flag toggles and brings the head in.
    /// </summary>
    IEnumerator FirstPhase()
    {
        yield return new WaitForSeconds(1);
        yield return new WaitForSeconds(1);
        _firstPhaseIsOn = false;
        StartCoroutine(SwitchHeroMeshGoingDown());
        StartCoroutine(SwitchSpotLightGoingDown());

        FleadTeleport();
    }

    /// <summary>
    /// Flips _heroMeshIsGoingDown every two seconds for as long as this component runs, by starting
    /// a fresh copy of itself after each flip.
    /// </summary>
    IEnumerator SwitchHeroMeshGoingDown()
    {
        yield return new WaitForSeconds(2);
        if (_heroMeshIsGoingDown)
        {
            _heroMeshIsGoingDown = false;
        }
        else
        {
            _heroMeshIsGoingDown = true;
        }
        StartCoroutine(SwitchHeroMeshGoingDown());
    }
    /// <summary>
    /// Same endless toggle for SpotlightIsGoingDown, every half second.
    /// </summary>
    IEnumerator SwitchSpotLightGoingDown()
    {
        yield return new WaitForSeconds(.5f);
        if (SpotlightIsGoingDown)
        {
            SpotlightIsGoingDown = false;
        }
        else
        {
            SpotlightIsGoingDown = true;
        }
        StartCoroutine(SwitchSpotLightGoingDown());
    }

    /// <summary>
    /// Closes the dialog and hint panels, then after one second fades to black, after another sets
    /// GameManager.Instance.NeedToTypeText, and after a third loads nextScene, so the scene changes
    /// about three seconds after the last set is answered.
    /// </summary>
    IEnumerator End()
    {
        GameObject.Find("DialogCanvas").GetComponent<Animator>().SetBool("On", false);
        GameObject.Find("DialogCanvas").GetComponent<Animator>().SetBool("Off", true);
        CutsceneHint.GetComponent<Animator>().SetBool("CutSceneHintShow", false);
        CutsceneHint.GetComponent<Animator>().SetBool("CutSceneHintHide", true);
        yield return new WaitForSeconds(1f);
        GameObject.Find("UI_Canvas").GetComponent<Animator>().SetBool("FadeBlack", true);
        yield return new WaitForSeconds(1f);
        GameManager.Instance.NeedToTypeText = true;
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene(nextScene);
    }

    /// <summary>
    /// Types the first line: restores the wing sound, lowers the calm height, hides the gesture
    /// hint, opens the dialog panel, then picks the speaking animation and voice for
    /// levelOfEmotion[j] and reveals lines[i]. It ends by advancing i and j, enabling input and
    /// starting Continue, which opens the first gesture set.
    /// </summary>
    IEnumerator StopSpinningStartTalking()
    {
        GameObject.Find("SoundManagers3D").transform.FindChild("SoundManager").GetComponent<SoundManager>().rafunzelsWingVolume = wingVolume;
        calmHeight = 2.25f;
        CutsceneHint.GetComponent<Animator>().SetBool("CutSceneHintShow", false);
        CutsceneHint.GetComponent<Animator>().SetBool("CutSceneHintHide", true);
        timeToStartTalking = true;
        GameObject.Find("DialogCanvas").GetComponent<Animator>().SetBool("On", true);
        GameObject.Find("DialogCanvas").GetComponent<Animator>().SetBool("Off", false);
        if (levelOfEmotion[j] == 0)
        {
            anim.SetTrigger("FlyingHead_Speak01");
        }
        else if (levelOfEmotion[j] == 1)
        {
            anim.SetTrigger("FlyingHead_Speak02");
        }
        else if (levelOfEmotion[j] == 2)
        {
            anim.SetTrigger("FlyingHead_Speak03");
        }
        else
        {
            anim.SetTrigger("FlyingHead_Idle");
        }

        dialogText.GetComponent<Text>().text = empty;
        voiceEmotion = levelOfEmotion[j];
        CallVoice();

        message = lines[i];
        // Characters are added in the same frame except at spaces, where the loop waits 0.1 s
        // before adding the space, so the line appears a word at a time; with "Hello there",
        // "Hello" shows at once and " there" a tenth of a second later.
        foreach (char letter in message.ToCharArray())
        {
            if (letter == ' ')
            {
                yield return new WaitForSeconds(.1f);
            }

            dialogText.GetComponent<Text>().text += letter;


        }
        i++;
        // j stops at the last index, so with fewer emotion entries than lines the last level is
        // reused for every remaining line.
        if (levelOfEmotion.Length > j + 1)
        {
            j++;
        }

        // Input opens only after typing has finished and i has moved on, so Update's end check
        // sees the updated count.
        enableInputs = true;

        Next = StartCoroutine(Continue());
    }

    /// <summary>
    /// Types every line after the first: clears the text, blocks input and pauses one second with
    /// the head idle, hides the hint, then speaks lines[i] the same way as
    /// StopSpinningStartTalking. Unlike that coroutine, it finds DialogText by name on each use and
    /// changes neither the wing volume nor calmHeight.
    /// </summary>
    IEnumerator MoreTalking()
    {
        anim.SetTrigger("FlyingHead_Idle");
        GameObject.Find("DialogText").GetComponent<Text>().text = "";
        enableInputs = false;
        yield return new WaitForSeconds(1);
        CutsceneHint.GetComponent<Animator>().SetBool("CutSceneHintShow", false);
        CutsceneHint.GetComponent<Animator>().SetBool("CutSceneHintHide", true);

        if (levelOfEmotion[j] == 0)
        {
            anim.SetTrigger("FlyingHead_Speak01");
        }
        else if (levelOfEmotion[j] == 1)
        {
            anim.SetTrigger("FlyingHead_Speak02");
        }
        else if (levelOfEmotion[j] == 2)
        {
            anim.SetTrigger("FlyingHead_Speak03");
        }
        else
        {
            anim.SetTrigger("FlyingHead_Idle");
        }

        voiceEmotion = levelOfEmotion[j];
        CallVoice();
        message = lines[i];
        foreach (char letter in message.ToCharArray())
        {
            if (letter == ' ')
            {
                yield return new WaitForSeconds(.1f);
            }

            GameObject.Find("DialogText").GetComponent<Text>().text += letter;
        }
        // Here j advances before i, the reverse of the first line's order; neither step depends on
        // the other.
        if (levelOfEmotion.Length > j + 1)
        {
            j++;
        }
        i++;
        enableInputs = true;
        Next = StartCoroutine(Continue());
    }

    /// <summary>
    /// Plays the four voice clips in turn on successive calls; from the fifth call FleadSpeak is
    /// above 4 and nothing plays, though it keeps counting.
    /// </summary>
    void CallVoice()
    {
        if (FleadSpeak == 1)
        {
            SoundManager2D.Instance.PlayFlead9();
        }
        else if (FleadSpeak == 2)
        {
            SoundManager2D.Instance.PlayFlead10();
        }
        else if (FleadSpeak == 3)
        {
            SoundManager2D.Instance.PlayFlead11();
        }
        else if (FleadSpeak == 4)
        {
            SoundManager2D.Instance.PlayFlead12();
        }
        FleadSpeak += 1;
    }


    /// <summary>
    /// Mutes the wing sound at once, then after five and a half seconds starts the first line;
    /// since FirstPhase runs alongside, the head arrives about three and a half seconds before it
    /// speaks.
    /// </summary>
    IEnumerator ActivateWings()
    {
        GameObject.Find("SoundManagers3D").transform.FindChild("SoundManager").GetComponent<SoundManager>().rafunzelsWingVolume = 0f;
        yield return new WaitForSeconds(3);
        yield return new WaitForSeconds(2.5f);
        StartCoroutine(StopSpinningStartTalking());
    }

    /// <summary>
    /// Prepares the next gesture set: for each of the three slots it sets the icon sprite and arrow
    /// for gestures[gesture], [gesture + 1] and [gesture + 2], then reopens input and shows the
    /// hint panel with all three icons. A name other than Up, Down, Left or Right leaves that
    /// slot's sprite and arrows as they were.
    /// </summary>
    IEnumerator Continue()
    {
        if (gestures[gesture] == "Up")
        {
            firstImage.GetComponent<Image>().sprite = Up;
            FirstImageUpArrowEnabled();
        }
        else if (gestures[gesture] == "Down")
        {
            firstImage.GetComponent<Image>().sprite = Down;
            FirstImageDownArrowEnabled();
        }
        else if (gestures[gesture] == "Left")
        {
            firstImage.GetComponent<Image>().sprite = Left;
            FirstImageLeftArrowEnabled();
        }
        else if (gestures[gesture] == "Right")
        {
            firstImage.GetComponent<Image>().sprite = Right;
            FirstImageRightArrowEnabled();
        }

        if (gestures[gesture + 1] == "Up")
        {
            secondImage.GetComponent<Image>().sprite = Up;
            SecondImageUpArrowEnabled();
        }
        else if (gestures[gesture + 1] == "Down")
        {
            secondImage.GetComponent<Image>().sprite = Down;
            SecondImageDownArrowEnabled();
        }
        else if (gestures[gesture + 1] == "Left")
        {
            secondImage.GetComponent<Image>().sprite = Left;
            SecondImageLeftArrowEnabled();
        }
        else if (gestures[gesture + 1] == "Right")
        {
            secondImage.GetComponent<Image>().sprite = Right;
            SecondImageRightArrowEnabled();
        }

        if (gestures[gesture + 2] == "Up")
        {
            thirdImage.GetComponent<Image>().sprite = Up;
            ThirdImageUpArrowEnabled();
        }
        else if (gestures[gesture + 2] == "Down")
        {
            thirdImage.GetComponent<Image>().sprite = Down;
            ThirdImageDownArrowEnabled();
        }
        else if (gestures[gesture + 2] == "Left")
        {
            thirdImage.GetComponent<Image>().sprite = Left;
            ThirdImageLeftArrowEnabled();
        }
        else if (gestures[gesture + 2] == "Right")
        {
            thirdImage.GetComponent<Image>().sprite = Right;
            ThirdImageRightArrowEnabled();
        }

        // Together with enableInputs from the typing coroutine, this lets Update accept presses
        // again.
        communicate = true;
        CutsceneHint.GetComponent<Animator>().SetBool("CutSceneHintShow", true);
        CutsceneHint.GetComponent<Animator>().SetBool("CutSceneHintHide", false);
        CutsceneHint.GetComponent<Animator>().SetBool("FirstIcon", true);
        CutsceneHint.GetComponent<Animator>().SetBool("SecondIcon", true);
        CutsceneHint.GetComponent<Animator>().SetBool("ThirdIcon", true);
        yield return new WaitForSeconds(.1f);
    }

    /// <summary>
    /// Each of the twelve helpers below enables one of the four arrow images for one icon slot and
    /// disables the other three, leaving exactly one arrow showing in that slot.
    /// </summary>
    void FirstImageUpArrowEnabled()
    {
        firstImageArrowUp.GetComponent<Image>().enabled = true;
        firstImageArrowRight.GetComponent<Image>().enabled = false;
        firstImageArrowDown.GetComponent<Image>().enabled = false;
        firstImageArrowLeft.GetComponent<Image>().enabled = false;
    }

    void FirstImageRightArrowEnabled()
    {
        firstImageArrowUp.GetComponent<Image>().enabled = false;
        firstImageArrowRight.GetComponent<Image>().enabled = true;
        firstImageArrowDown.GetComponent<Image>().enabled = false;
        firstImageArrowLeft.GetComponent<Image>().enabled = false;
    }

    void FirstImageDownArrowEnabled()
    {
        firstImageArrowUp.GetComponent<Image>().enabled = false;
        firstImageArrowRight.GetComponent<Image>().enabled = false;
        firstImageArrowDown.GetComponent<Image>().enabled = true;
        firstImageArrowLeft.GetComponent<Image>().enabled = false;
    }

    void FirstImageLeftArrowEnabled()
    {
        firstImageArrowUp.GetComponent<Image>().enabled = false;
        firstImageArrowRight.GetComponent<Image>().enabled = false;
        firstImageArrowDown.GetComponent<Image>().enabled = false;
        firstImageArrowLeft.GetComponent<Image>().enabled = true;
    }

    void SecondImageUpArrowEnabled()
    {
        secondImageArrowUp.GetComponent<Image>().enabled = true;
        secondImageArrowRight.GetComponent<Image>().enabled = false;
        secondImageArrowDown.GetComponent<Image>().enabled = false;
        secondImageArrowLeft.GetComponent<Image>().enabled = false;
    }

    void SecondImageRightArrowEnabled()
    {
        secondImageArrowUp.GetComponent<Image>().enabled = false;
        secondImageArrowRight.GetComponent<Image>().enabled = true;
        secondImageArrowDown.GetComponent<Image>().enabled = false;
        secondImageArrowLeft.GetComponent<Image>().enabled = false;
    }

    void SecondImageDownArrowEnabled()
    {
        secondImageArrowUp.GetComponent<Image>().enabled = false;
        secondImageArrowRight.GetComponent<Image>().enabled = false;
        secondImageArrowDown.GetComponent<Image>().enabled = true;
        secondImageArrowLeft.GetComponent<Image>().enabled = false;
    }

    void SecondImageLeftArrowEnabled()
    {
        secondImageArrowUp.GetComponent<Image>().enabled = false;
        secondImageArrowRight.GetComponent<Image>().enabled = false;
        secondImageArrowDown.GetComponent<Image>().enabled = false;
        secondImageArrowLeft.GetComponent<Image>().enabled = true;
    }

    void ThirdImageUpArrowEnabled()
    {
        thirdImageArrowUp.GetComponent<Image>().enabled = true;
        thirdImageArrowRight.GetComponent<Image>().enabled = false;
        thirdImageArrowDown.GetComponent<Image>().enabled = false;
        thirdImageArrowLeft.GetComponent<Image>().enabled = false;
    }

    void ThirdImageRightArrowEnabled()
    {
        thirdImageArrowUp.GetComponent<Image>().enabled = false;
        thirdImageArrowRight.GetComponent<Image>().enabled = true;
        thirdImageArrowDown.GetComponent<Image>().enabled = false;
        thirdImageArrowLeft.GetComponent<Image>().enabled = false;
    }

    void ThirdImageDownArrowEnabled()
    {
        thirdImageArrowUp.GetComponent<Image>().enabled = false;
        thirdImageArrowRight.GetComponent<Image>().enabled = false;
        thirdImageArrowDown.GetComponent<Image>().enabled = true;
        thirdImageArrowLeft.GetComponent<Image>().enabled = false;
    }

    void ThirdImageLeftArrowEnabled()
    {
        thirdImageArrowUp.GetComponent<Image>().enabled = false;
        thirdImageArrowRight.GetComponent<Image>().enabled = false;
        thirdImageArrowDown.GetComponent<Image>().enabled = false;
        thirdImageArrowLeft.GetComponent<Image>().enabled = true;
    }

    /// <summary>
    /// Spawns the KamikazeFleadStart3 prefab from Resources at (1, 10, -6), tells the head's
    /// TeleFlyingHeadIdleAnimator that it has arrived, and starts the scale-up handled in Update.
    /// </summary>
    private void FleadTeleport()
    {
        GameObject elPrefabo = (GameObject)Instantiate(Resources.Load("KamikazeFleadStart3"));
        GameObject.Find("Flead").GetComponent<TeleFlyingHeadIdleAnimator>().FleadIsHere();
        elPrefabo.transform.position = new Vector3(1, 10, -6);
        scaleFlead = true;
    }
}
