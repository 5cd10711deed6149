/*
 * Runs a falling cutscene in which the Flead character speaks lines and the player answers each
 * line by pressing a shown sequence of three arrow buttons. Start launches two timed chains:
 * FirstPhase starts the scenery motion that Update applies each frame and then spawns Flead, while
 * ActivateWings leads into the first spoken line. Each line is typed by StopSpinningStartTalking
 * or MoreTalking, and then Continue shows the next three gestures. Update checks the presses; each
 * completed set starts the next line, or, once lineCount lines are done, runs End, which fades out
 * and loads nextScene. The counters i (line), j (emotion) and gesture (input index) are shared by
 * these coroutines and Update and only move forward, except that a wrong press rewinds gesture.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TeleCutSceneScript : MonoBehaviour {

    private Animator anim;
    private GameObject heroMesh;
    private GameObject spotLight;
    private GameObject ladder;
    /// <summary>
    /// Toggled every 2 s by SwitchHeroMeshGoingDown; when true, Update moves the hero mesh up at 1
    /// unit/s, otherwise down, so it bobs through about 2 units.
    /// </summary>
    private bool heroMeshIsGoingDown = true;
    /// <summary>
    /// Toggled every 0.5 s by SwitchSpotLightGoingDown; when true, Update moves the spotlight up at
    /// 2 units/s, otherwise down, a swing of about 1 unit.
    /// </summary>
    private bool spotlightIsGoingDown = false;
    /// <summary>
    /// While true, Update skips all scenery motion; FirstPhase clears it 2 s after the start and
    /// End sets it again briefly.
    /// </summary>
    private bool firstPhaseIsOn = true;
    /// <summary>
    /// Set by End: this object sinks instead of the ladder rising, the spotlight climbs and the
    /// camera tilts.
    /// </summary>
    private bool endPhaseIsOn = false;

    public Transform flead;
    public float wingMute;
    private Coroutine VoiceCaller;
    /// <summary>
    /// Scene loaded by name as the last step of End.
    /// </summary>
    [SerializeField] string nextScene;
    string empty = string.Empty;
    string message;
    int numberOfLetters;
    int letterCounter;
    /// <summary>
    /// Index into lines of the next line to speak; compared with lineCount after each completed
    /// gesture set.
    /// </summary>
    int i = 0;
    /// <summary>
    /// Index into levelOfEmotion; it stops at the last entry, so that emotion repeats for any
    /// further lines.
    /// </summary>
    int j = 0;
    /// <summary>
    /// Set when the first line begins; TeleFlyingHeadIdleAnimator reads it from the Dropping Things
    /// object to stop playing idle clips.
    /// </summary>
    public bool timeToStartTalking;
    float drop = 1f;

    /// <summary>
    /// Number of lines to play: when a gesture set completes with i equal to this, End runs instead
    /// of another line.
    /// </summary>
    public int lineCount = 1;

    /// <summary>
    /// Cleared when a set of three gestures is complete and set again by Continue, so presses
    /// between sets are ignored.
    /// </summary>
    bool communicate = true;

    /// <summary>
    /// Index into gestures of the next expected button; it advances by one per correct press, so
    /// each line uses three entries.
    /// </summary>
    int gesture;
    /// <summary>
    /// Button names expected in order, read three at a time. Each entry must be Up, Down, Left or
    /// Right, because it serves both as an input button name and to pick a sprite. For example,
    /// lineCount 2 needs six entries: indices 0 to 2 after the first line and 3 to 5 after the
    /// second.
    /// </summary>
    public string[] gestures = new string[3];
    /// <summary>
    /// Correct presses in the current set, from 0 to 3; it also tells how far to rewind gesture on
    /// a wrong press.
    /// </summary>
    int setComplete;

    Coroutine Next;
    public Sprite Up;
    public Sprite Down;
    public Sprite Right;
    public Sprite Left;

    Transform firstImage;
    Transform secondImage;
    Transform thirdImage;

    GameObject firstImageArrowUp;
    GameObject firstImageArrowRight;
    GameObject firstImageArrowDown;
    GameObject firstImageArrowLeft;

    GameObject secondImageArrowUp;
    GameObject secondImageArrowRight;
    GameObject secondImageArrowDown;
    GameObject secondImageArrowLeft;

    GameObject thirdImageArrowUp;
    GameObject thirdImageArrowRight;
    GameObject thirdImageArrowDown;
    GameObject thirdImageArrowLeft;

    /// <summary>
    /// Emotion per line: 0 to 2 pick a speak animation and Flead's pose, and any other value plays
    /// idle. It needs at least one entry, because index j is read with no length check.
    /// </summary>
    public int[] levelOfEmotion = new int[0];
    /// <summary>
    /// Text typed for each line, indexed by i; it needs at least lineCount entries.
    /// </summary>
    public string[] lines = new string[0];

    GameObject dialogText;
    GameObject cutsceneHint;

    /// <summary>
    /// False until a line has finished typing; MoreTalking clears it again while the next line is
    /// typed.
    /// </summary>
    bool enableInputs;

    /// <summary>
    /// Wing sound volume that ActivateWings restores after its 3 s of silence.
    /// </summary>
    float wingVolume = 0.35f;

    /// <summary>
    /// When set, Update grows Flead's scale until it reaches 1.
    /// </summary>
    bool scaleFlead;
    Transform fleadTransform;
    Transform fleadWithAnimatorTransform;

    /// <summary>
    /// Counts voice calls from 1; CallVoice pairs it with the scene name to pick a clip and
    /// increments it on every call, even when no clip matches.
    /// </summary>
    int FleadSpeak = 1;

    /// <summary>
    /// Copy of the current line's emotion, which Update uses to ease Flead toward a pose.
    /// </summary>
    int voiceEmotion;
    /// <summary>
    /// Each lookup below is by exact object name, so the scene must contain these names. The two
    /// coroutines run side by side: with the waits shown, the falling sound plays at 1 s, the
    /// scenery starts moving at 2 s, Flead appears at 3 s, the wings become audible at 3 s and the
    /// first line starts at 5.5 s.
    /// </summary>
    void Start () {
        SoundManager2D.Instance.PlayFallings2();

        dialogText = GameObject.Find("DialogText");
        dialogText.GetComponent<Text>().text = empty;

        cutsceneHint = GameObject.Find("CutSceneHints");

        // FadeBlack is cleared here; End sets it again shortly before loading the next scene.
        GameObject.Find("UI_Canvas").GetComponent<Animator>().SetBool("FadeBlack", false);

        firstImage = cutsceneHint.transform.FindChild("FirstIcon").transform;
        secondImage = cutsceneHint.transform.FindChild("SecondIcon").transform;
        thirdImage = cutsceneHint.transform.FindChild("ThirdIcon").transform;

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

        heroMesh = GameObject.Find("HeroEmptyGameObject");
        spotLight = GameObject.Find("Spotlight");
        ladder = GameObject.Find("LadderStack");
        // anim drives Flead's talk and idle triggers; it is the first Animator found among Flead's
        // children.
        anim = GameObject.Find("Flead").GetComponentInChildren<Animator>();

        fleadTransform= GameObject.Find("Flead").transform;
        // Update rotates this child while it eases the position of the flead transform.
        fleadWithAnimatorTransform= GameObject.Find("FleadWithAnimator").transform;

        StartCoroutine(FirstPhase());

        StartCoroutine("ActivateWings");

        GameObject.Find("DialogCanvas").GetComponent<Animator>().SetBool("On", true);
        GameObject.Find("DialogCanvas").GetComponent<Animator>().SetBool("Off", false);
    }

    /// <summary>
    /// Applies per-frame motion from the phase flags, eases Flead by voiceEmotion, checks gesture
    /// input, and runs the end-phase camera tilt and Flead's growth.
    /// </summary>
    void Update () {

        // Scenery moves only after FirstPhase clears firstPhaseIsOn.
        if (!firstPhaseIsOn)
        {
            if (endPhaseIsOn)
            {
                // In the end phase this object itself sinks at 10 units/s and the ladder stops
                // rising.
                transform.Translate(Vector3.down * 10f * Time.deltaTime);
            }
            else
            {
                ladder.transform.Translate(Vector3.up * 10f * Time.deltaTime);
            }
            // When this flag is true the mesh moves up; the flag flips every 2 s.
            if (heroMeshIsGoingDown)
            {
                heroMesh.transform.Translate(Vector3.up * 1f * Time.deltaTime);
            }
            else
            {
                heroMesh.transform.Translate(Vector3.down * 1f * Time.deltaTime);
            }
            if (spotlightIsGoingDown)
            {
                spotLight.transform.Translate(Vector3.up * 2f * Time.deltaTime);
            }
            else
            {
                spotLight.transform.Translate(Vector3.down * 2f * Time.deltaTime);
            }
        }

        // Wraps the ladder in a 200-unit loop: rising at 10 units/s, it takes 20 s to go from -50
        // to 150 before it jumps back.
        if (ladder.transform.position.y > 150f)
        {
            ladder.transform.position = new Vector3(ladder.transform.position.x, -50f, ladder.transform.position.z);
        }

        // Each branch moves Flead a deltaTime fraction of the way to a fixed pose each frame, so
        // it approaches quickly at first and then slows. Emotion 2 eases three times as fast,
        // targets z = -5 and turns Flead -30 degrees about Y. Vector3.Slerp treats the positions
        // as directions from the origin, so the path arcs slightly.
        if (voiceEmotion == 2)
        {
            flead.position = Vector3.Slerp(flead.position, new Vector3(0.5f, 8.65f, -5f), Time.deltaTime * 3);

            fleadWithAnimatorTransform.localRotation = Quaternion.Slerp(fleadWithAnimatorTransform.localRotation, Quaternion.Euler(0, -30, 0), Time.deltaTime * 3);
        }
        else if (voiceEmotion == 1)
        {
            flead.position = Vector3.Slerp(flead.position, new Vector3(1f, 8.5f, -4f), Time.deltaTime);

            fleadWithAnimatorTransform.localRotation = Quaternion.Slerp(fleadWithAnimatorTransform.localRotation, Quaternion.Euler(0, 0, 0), Time.deltaTime);
        }
        else
        {
            flead.position = Vector3.Slerp(flead.position, new Vector3(0.5f, 8.5f, -4f), Time.deltaTime);

            fleadWithAnimatorTransform.localRotation = Quaternion.Slerp(fleadWithAnimatorTransform.localRotation, Quaternion.Euler(0, 0, 0), Time.deltaTime);
        }

        // Input is read only while a gesture set is shown (communicate) and the current line has
        // finished typing (enableInputs).
        if (communicate&& enableInputs)
        {
                    // Only the expected button counts as correct; any other arrow falls through to
                    // the rewind branch below.
                    if (Input.GetButtonDown(gestures[gesture]))
                    {
                // Each correct press plays a sound matched to its direction.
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

                        // Hides the icon for the press just made, in the order first, second,
                        // third.
                        if (setComplete == 1)
                        {
                            cutsceneHint.GetComponent<Animator>().SetBool("FirstIcon", false);
                        }
                        else if (setComplete == 2)
                        {
                            cutsceneHint.GetComponent<Animator>().SetBool("SecondIcon", false);
                        }
                        else if (setComplete == 3)
                        {
                            cutsceneHint.GetComponent<Animator>().SetBool("ThirdIcon", false);
                        }

                        // After the third press, input stops and the next step is chosen. With
                        // lineCount 2, finishing the first set leaves i at 1, so another line
                        // plays; finishing the second leaves i at 2, so End runs.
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
                            else
                            {
                                if (i == 0)
                                {
                                    StartCoroutine(StopSpinningStartTalking());
                                }

                                else
                                {
                                    StartCoroutine(MoreTalking());
                                }
                            }
                        }

                    }

            else if (Input.GetButtonDown("Up") || Input.GetButtonDown("Right") || Input.GetButtonDown("Down") || Input.GetButtonDown("Left"))
            {
                // Wrong arrow: gesture rewinds to the first entry of the current set, and all
                // three icons show again so the set restarts. For example, gesture 4 with
                // setComplete 1 goes back to 3.
                Debug.Log("crash");
                gesture = gesture - setComplete;

                SoundManager2D.Instance.PlayFAILURE();

                cutsceneHint.GetComponent<Animator>().SetBool("FirstIcon", true);
                cutsceneHint.GetComponent<Animator>().SetBool("SecondIcon", true);
                cutsceneHint.GetComponent<Animator>().SetBool("ThirdIcon", true);

                setComplete = 0;
            }
                    
            }

        // During the end phase the spotlight rises at 10 units/s, on top of its bob while the
        // scenery moves, and the main camera eases toward Euler (90, 0, 0).
        if (endPhaseIsOn)
        {
            spotLight.transform.Translate(Vector3.up* 10f * Time.deltaTime);

            GameObject.Find("Main Camera").transform.rotation = Quaternion.Slerp(GameObject.Find("Main Camera").transform.rotation, Quaternion.Euler(90, 0, 0), Time.deltaTime * 3f);

        }

        // Grows Flead by 5 units of scale per second on each axis and clamps at 1; from zero this
        // takes 0.2 s.
        if (scaleFlead)
        {
            fleadTransform.localScale += new Vector3(1, 1, 1) * Time.deltaTime * 5;

            if (fleadTransform.localScale.x > 1)
            {
                fleadTransform.localScale = new Vector3(1, 1, 1);
                scaleFlead = false;
            }
        }
        }

    
    /// <summary>
    /// Waits 1 s and plays the falling sound scaled by the master effects volume. It waits 1 s more
    /// to start the scenery motion and both bob timers, then after another second spawns Flead.
    /// </summary>
    IEnumerator FirstPhase()
    {
        yield return new WaitForSeconds(1f);
        GameObject.Find("FallingSound").GetComponent<AudioSource>().volume = 0.04f * GameManager.Instance.MASTERSFXVolume;
        GameObject.Find("FallingSound").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(1);
        firstPhaseIsOn = false;
        StartCoroutine(SwitchHeroMeshGoingDown());
        StartCoroutine(SwitchSpotLightGoingDown());
        yield return new WaitForSeconds(1);

        FleadTeleport();
        
    }

    /// <summary>
    /// Flips the hero direction every 2 s by restarting itself each time; nothing here stops it, so
    /// it runs for the life of this component.
    /// </summary>
    IEnumerator SwitchHeroMeshGoingDown()
    {
        yield return new WaitForSeconds(2);
        if (heroMeshIsGoingDown)
        {
            heroMeshIsGoingDown = false;
        }
        else
        {
            heroMeshIsGoingDown = true;
        }
        StartCoroutine(SwitchHeroMeshGoingDown());
    }

    /// <summary>
    /// The same self-restarting toggle as SwitchHeroMeshGoingDown, every 0.5 s, for the spotlight.
    /// </summary>
    IEnumerator SwitchSpotLightGoingDown()
    {
        yield return new WaitForSeconds(0.5f);
        if (spotlightIsGoingDown)
        {
            spotlightIsGoingDown = false;
        }
        else
        {
            spotlightIsGoingDown = true;
        }
        StartCoroutine(SwitchSpotLightGoingDown());

    }

    /// <summary>
    /// At once it hides the dialog and hints and mutes the falling sound; after 1 s it drops
    /// particles and starts the end phase. The scene loads about 3.05 s after End begins (1 + 0.05
    /// + 0.7 + 0.2 + 0.1 + 1).
    /// </summary>
    IEnumerator End()
    {

        // In Cutscene4 the nolaser object's DisEnabledede is called here; CallVoice calls its
        // CallEnabledede on that scene's third line.
        if (Application.loadedLevelName == "Cutscene4")
        {
            GameObject.Find("nolaser").GetComponent<NoLaserMover>().DisEnabledede();
        }

        GameObject.Find("FallingSound").GetComponent<AudioSource>().volume = 0f;

        GameObject.Find("DialogCanvas").GetComponent<Animator>().SetBool("On", false);
        GameObject.Find("DialogCanvas").GetComponent<Animator>().SetBool("Off", true);

        cutsceneHint.GetComponent<Animator>().SetBool("CutSceneHintShow", false);
        cutsceneHint.GetComponent<Animator>().SetBool("CutSceneHintHide", true);

        yield return new WaitForSeconds(1);

        GameObject.Find("Particles").transform.FindChild("ParticlesToDrop").GetComponent<DropTheParticles>().dropTheP();

        endPhaseIsOn = true;
        GameObject.Find("Dropping Things").GetComponent<Animator>().SetBool("CutSceneEnd", true);

        // firstPhaseIsOn goes true and then false again, so for about 0.9 seconds the object stops
        // sinking and the hero and spotlight stop bobbing.
        yield return new WaitForSeconds(0.05f);
        firstPhaseIsOn = true;
        yield return new WaitForSeconds(0.7f);
        GameObject.Find("UI_Canvas").GetComponent<Animator>().SetBool("FadeBlack", true);

        yield return new WaitForSeconds(0.2f);

        firstPhaseIsOn = false;

        yield return new WaitForSeconds(0.1f);
        endPhaseIsOn = false;
        GameManager.Instance.NeedToTypeText = true;

        yield return new WaitForSeconds(1f);

        SceneManager.LoadScene(nextScene);
    }

    /// <summary>
    /// Plays the first line. Unlike MoreTalking, it has no lead-in wait, and it sets
    /// timeToStartTalking, which stops Flead's idle clips. The animation trigger, voiceEmotion and
    /// voice clip are all set before typing, so pose and sound start together with the text.
    /// </summary>
    IEnumerator StopSpinningStartTalking()
    {
        timeToStartTalking = true;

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
        // Words appear whole: letters are appended in the same frame, and only a space waits 0.1 s
        // first. For example, "hi there you" shows "hi" at once, " there" after 0.1 s and " you"
        // after 0.2 s.
        foreach (char letter in message.ToCharArray())
        {
            if (letter == ' ')
            {
                yield return new WaitForSeconds(0.1f);
            }
            dialogText.GetComponent<Text>().text += letter;
        }

        // i advances after typing, so lines[i] was the line just shown; j stops at the last
        // emotion.
        i++;
        if (levelOfEmotion.Length > j + 1)
        {
            j++;
        }

        cutsceneHint.GetComponent<Animator>().SetBool("CutSceneHintShow", false);
        cutsceneHint.GetComponent<Animator>().SetBool("CutSceneHintHide", true);

        // Input opens only now, once the text is complete.
        enableInputs = true;

        Next = StartCoroutine(Continue());
    }

    /// <summary>
    /// Plays each later line: it returns Flead to idle, clears the text, closes input and waits 1
    /// s, then speaks as StopSpinningStartTalking does. It increments j before i, which gives the
    /// same result, since neither is read in between.
    /// </summary>
    IEnumerator MoreTalking()
    {
        anim.SetTrigger("FlyingHead_Idle");
        GameObject.Find("DialogText").GetComponent<Text>().text = empty;

        enableInputs = false;

        yield return new WaitForSeconds(1f);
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
                yield return new WaitForSeconds(0.1f);
            }
            GameObject.Find("DialogText").GetComponent<Text>().text += letter;
        }
        cutsceneHint.GetComponent<Animator>().SetBool("CutSceneHintShow", false);
        cutsceneHint.GetComponent<Animator>().SetBool("CutSceneHintHide", true);

        enableInputs = true;

        if (levelOfEmotion.Length > j + 1)
        {
            j++;
        }
        i++;
        Next = StartCoroutine(Continue());


    }

    /// <summary>
    /// Picks a voice clip from the scene name and how many lines have been spoken. Cutscene and
    /// Cutscene2 have four clips each and Cutscene4 has three. In any other scene, or past the last
    /// clip, nothing plays, but the counter still rises.
    /// </summary>
    void CallVoice()
    {
        if (FleadSpeak == 1 && Application.loadedLevelName == "Cutscene")
        {
            SoundManager2D.Instance.PlayFlead1();
        }
        else if (FleadSpeak == 2 && Application.loadedLevelName == "Cutscene")
        {
            SoundManager2D.Instance.PlayFlead2();
        }
        else if (FleadSpeak == 3 && Application.loadedLevelName == "Cutscene")
        {
            SoundManager2D.Instance.PlayFlead3();
        }
        else if (FleadSpeak == 4 && Application.loadedLevelName == "Cutscene")
        {
            SoundManager2D.Instance.PlayFlead4();
        }
        else if (FleadSpeak == 1 && Application.loadedLevelName == "Cutscene2")
        {
            SoundManager2D.Instance.PlayFlead5();
        }
        else if (FleadSpeak == 2 && Application.loadedLevelName == "Cutscene2")
        {
            SoundManager2D.Instance.PlayFlead6();
        }
        else if (FleadSpeak == 3 && Application.loadedLevelName == "Cutscene2")
        {
            SoundManager2D.Instance.PlayFlead7();
        }
        else if (FleadSpeak == 4 && Application.loadedLevelName == "Cutscene2")
        {
            SoundManager2D.Instance.PlayFlead8();
        }
        else if (FleadSpeak == 1 && Application.loadedLevelName == "Cutscene4")
        {


            SoundManager2D.Instance.PlayFlead13();
        }
        else if (FleadSpeak == 2 && Application.loadedLevelName == "Cutscene4")
        {
            SoundManager2D.Instance.PlayFlead14();
        }
        else if (FleadSpeak == 3 && Application.loadedLevelName == "Cutscene4")
        {
            // On Cutscene4's third line the nolaser object is switched on before the clip plays.
            GameObject.Find("nolaser").GetComponent<NoLaserMover>().CallEnabledede();

            SoundManager2D.Instance.PlayFlead15();
        }

        FleadSpeak ++;
    }

    IEnumerator ActivateWings()
    {
        GameObject.Find("SoundManagers3D").transform.FindChild("SoundManager").GetComponent<SoundManager>().rafunzelsWingVolume = 0;
        yield return new WaitForSeconds(3);
        GameObject.Find("SoundManagers3D").transform.FindChild("SoundManager").GetComponent<SoundManager>().rafunzelsWingVolume = wingVolume;
        yield return new WaitForSeconds(2.5f);

        StartCoroutine(StopSpinningStartTalking());
    }
    /// <summary>
    /// Shows the next three expected gestures, gestures[gesture] to gestures[gesture + 2], setting
    /// each icon's sprite and its matching arrow, then reopens input and shows all hint icons. With
    /// gesture 3 it shows entries 3, 4 and 5, so gestures needs at least gesture + 3 entries. An
    /// entry that matches none of the four names leaves that icon unchanged.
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
            firstImage.GetComponent<Image>().sprite =Right;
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

        communicate = true;

        cutsceneHint.GetComponent<Animator>().SetBool("CutSceneHintShow", true);
        cutsceneHint.GetComponent<Animator>().SetBool("CutSceneHintHide", false);
        cutsceneHint.GetComponent<Animator>().SetBool("FirstIcon", true);
        cutsceneHint.GetComponent<Animator>().SetBool("SecondIcon", true);
        cutsceneHint.GetComponent<Animator>().SetBool("ThirdIcon", true);

        // Everything above runs in the frame Continue starts; the wait only ends the coroutine.
        yield return new WaitForSeconds(0.1f);

    }

    /// <summary>
    /// Each of these twelve helpers turns on one arrow image of an icon and turns off its other
    /// three, so exactly one direction shows per icon.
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
    /// Spawns the KamikazeFleadStart3 prefab from Resources at (1, 10, -6) and tells Flead's idle
    /// animator it has arrived. It then starts the growth in Update and plays the spawn sound, with
    /// a head-smack 0.2 s later.
    /// </summary>
    void FleadTeleport()
    {
        GameObject fleadVision = (GameObject)Instantiate(Resources.Load("KamikazeFleadStart3"));
        GameObject.Find("Flead").GetComponent<TeleFlyingHeadIdleAnimator>().FleadIsHere();
        fleadVision.transform.position = new Vector3(1, 10, -6);

        scaleFlead = true;

        SoundManager2D.Instance.PlayFleadSpawn();
        StartCoroutine(PlayFleadHeadSmack());
    }

    IEnumerator PlayFleadHeadSmack()
    {
        yield return new WaitForSeconds(0.2f);
        SoundManager2D.Instance.PlayHeadSmack();
    }

}
