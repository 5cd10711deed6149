/*
 * Shows a collected note, hat or item, waits for the "Skip" button, then applies what collecting
 * it means and removes itself. The code that adds the component must first pass in the picked-up
 * object through SendGameobjectInformation. Start then reads that object's number and sets up the
 * matching UI label, pick-up animation and any one-off story effects. Update waits for the "Skip"
 * button press, plays a sound, undoes the display and records the pick-up in GameManager or
 * TemporaryManager. It then calls one of the two End overloads, which save, check achievements,
 * destroy the shown object, hand input back to another camera listener and destroy this component.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Expected to sit on the main camera: both End overloads destroy the CameraInputListenerPaper
/// found on Camera.main, not this instance directly. EnableCloseHint and DisableCloseHint come from
/// the base class.
/// </summary>
public class CameraInputListenerPaper : CameraDisableEnable
{
    #region Local Variables
    Ray ray;
    RaycastHit hit;
    GameObject Paper;
    /// <summary>
    /// The picked-up object being displayed, set by SendGameobjectInformation. Start, Update and
    /// End read it without a null check, so it must be assigned before Start runs.
    /// </summary>
    GameObject RN;
    /// <summary>
    /// Chooses every branch below. Below 100 is a note, 101 to 109 a hat, and above 200 an item.
    /// After both blueprint halves are held, Update switches 61 or 62 to 63. If RN carries neither
    /// RandomNote nor RandomNoteFromStone, it stays 0.
    /// </summary>
    int noteNumber;
    /// <summary>
    /// While true, Update ignores the Skip button. Start clears it, and the blueprint-joining
    /// branches set it; nothing in this class clears it again.
    /// </summary>
    public bool IsDisabled;
    public bool doNotDestroy;
    #endregion

    #region UnityEngine
    /// <summary>
    /// Reads the note number from whichever note component RN carries and uses it to pick a
    /// discovery animation, story effects and the label shown beside the item. Also shows the close
    /// hint.
    /// </summary>
    void Start()
    {
        IsDisabled = false;
        EnableCloseHint();
        // RandomNote is checked first, so if RN carried both components, its number would win.
        if (RN.GetComponent<RandomNote>() != null)
        { noteNumber = RN.GetComponent<RandomNote>().NoteNumber; }
        else if (RN.GetComponent<RandomNoteFromStone>() != null)
        { noteNumber = RN.GetComponent<RandomNoteFromStone>().NoteNumber; }

        #region Art Discovery Animations
        // Bounds are exclusive: 150 triggers "HatCollected" and 203 "ItemAcquired". The values 100
        // and 200 match neither test and fall through to "NoteCollected", like ordinary notes such
        // as 5 or 61.
        if (noteNumber > 100 && 200 > noteNumber) { GameObject.Find("ArtDiscovery").GetComponent<Animator>().SetTrigger("HatCollected"); }
        else if (200 < noteNumber) { GameObject.Find("ArtDiscovery").GetComponent<Animator>().SetTrigger("ItemAcquired"); }
        else { GameObject.Find("ArtDiscovery").GetComponent<Animator>().SetTrigger("NoteCollected"); }
        #endregion

        #region Generating DOGs or CreatingDOGs at the End of Sad Story

        // Runs in addition to the 203 label set further down, because this is a separate if and
        // not part of the label chain.
        if (noteNumber == 203)
        {
            GameObject.Find("GraveyardStatueThatHasUniqueName").GetComponent<WakeUpScript>().ExitTheStatue();
            GameObject.Find("DOGDESTROY").GetComponent<DOGDESTROYMOVER>().Shutdown();
        }
        // Turns off the two ChildCamera image effects while note 16 is displayed. Update's note 16
        // branch turns them back on when the note is closed.
        if (noteNumber == 16)
        {
            GameObject.Find("ChildCamera").GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>().enabled = false;
            GameObject.Find("ChildCamera").GetComponent<UnityStandardAssets.ImageEffects.Fisheye>().enabled = false;

            SoundManager2D.Instance.PlayInsaSkellu();

            // The UNKNOWN flag keeps COMP_UNKNOWN to one call; later pickups of note 16 skip it.
            if (!GameManager.Instance.UNKNOWN) { GameManager.Instance.COMP_UNKNOWN(); }
        }
        #endregion

        #region Hats

        // One else-if chain runs from here through the Items region, so at most one label is set.
        // Hats 101 to 108 enable a per-hat Image. 109 and the items 201 to 205 write their name
        // into the shared HatName text. Notes and 206 set nothing.
        if (noteNumber == 101) { GameObject.Find("RookieCapText").GetComponent<Image>().enabled = true; }
        else if (noteNumber == 102) { GameObject.Find("GogglesText").GetComponent<Image>().enabled = true; }
        else if (noteNumber == 103) { GameObject.Find("AngryTVText").GetComponent<Image>().enabled = true; }
        else if (noteNumber == 104) { GameObject.Find("HardHatText").GetComponent<Image>().enabled = true; }
        else if (noteNumber == 105) { GameObject.Find("HelmetText").GetComponent<Image>().enabled = true; }
        else if (noteNumber == 106) { GameObject.Find("DefenderText").GetComponent<Image>().enabled = true; }
        else if (noteNumber == 107) { GameObject.Find("VisionsText").GetComponent<Image>().enabled = true; }
        else if (noteNumber == 108) { GameObject.Find("ScytheText").GetComponent<Image>().enabled = true; }
        else if (noteNumber == 109) { GameObject.Find("HatName").GetComponent<Text>().text = "Hat That Is\nNot Funny";
            // Picking up hat 109 completes HAT_HOARDER on its own. It does not feed the eight-hat
            // check in CheckAchievements.
            if(!GameManager.Instance.HAT_HOARDER) { GameManager.Instance.COMP_HAT_HOARDER(); }
        }
        #endregion

        #region Items

        else if(noteNumber == 201) { GameObject.Find("HatName").GetComponent<Text>().text = "Generic\nGolden Key"; }
        else if(noteNumber == 202) { GameObject.Find("HatName").GetComponent<Text>().text = "Gravedigger"; }
        else if (noteNumber == 203) { GameObject.Find("HatName").GetComponent<Text>().text = "Ancient Dream\nWhisperer"; }
        else if (noteNumber == 204) { GameObject.Find("HatName").GetComponent<Text>().text = "Security Key B3"; }
        else if (noteNumber == 205) { GameObject.Find("HatName").GetComponent<Text>().text = "Spaceship\nControl Panel"; }


        #endregion
    }
    /// <summary>
    /// Once per frame, checks for a Skip press. On a press, it plays a sound for the category, then
    /// runs the branch for the exact note number. Most branches end by calling End, which destroys
    /// this component.
    /// </summary>
    void Update()
    {
        // GetButtonDown is true only on the frame the button goes down, so holding it does not
        // repeat the branch.
        if (Input.GetButtonDown("Skip") && !IsDisabled)
        {            
            #region Play Sound if Is note

            // The sound depends on range only. For example, 15 plays the paper sound, 100 and 108
            // the hat sound, and 203 the item sound. A number with no branch below still plays its
            // sound but leaves this listener in place.
            if (noteNumber < 100)
            {
                SoundManager2D.Instance.PlayPaper();
            }
            else if (noteNumber < 200)
            {
                SoundManager2D.Instance.PlayHat();
            }
            else { SoundManager2D.Instance.PlayItemPickUp(); }

            #endregion

            #region if Is note
            // Each plain note follows the same steps: hide the "Paper" child's display animation,
            // mark that note collected for CheckAchievements, then End(). End() must come last
            // because it destroys RN and this component.
            if (noteNumber == 1)
            {
                RN.transform.FindChild("Paper").GetComponent<Animator>().SetBool("ShowItem", false);

                //Achievements
                GameManager.Instance.RN01Collected = true;
                End();

            }
            else if (noteNumber == 2)
            {
                RN.transform.FindChild("Paper").GetComponent<Animator>().SetBool("ShowItem", false);

                //Achievements
                GameManager.Instance.RN02Collected = true;
                End();
            }
            else if (noteNumber == 3)
            {
                RN.transform.FindChild("Paper").GetComponent<Animator>().SetBool("ShowItem", false);

                //Achievements
                GameManager.Instance.RN03Collected = true;
                End();
            }
            else if (noteNumber == 4)
            {
                RN.transform.FindChild("Paper").GetComponent<Animator>().SetBool("ShowItem", false);

                //Achievements
                GameManager.Instance.RN04Collected = true;
                End();
            }
            else if (noteNumber == 5)
            {
                RN.transform.FindChild("Paper").GetComponent<Animator>().SetBool("ShowItem", false);

                //Achievements
                GameManager.Instance.RN05Collected = true;
                End();
            }
            else if (noteNumber == 61)
            {
                // The blueprint comes in two halves, 61 and 62. Whichever half is read second
                // finds the other flag already set. For example, after 62 is read, reading 61
                // takes the joining path; otherwise the half closes like an ordinary note.
                GameManager.Instance.RN061Collected = true;

                if (GameManager.Instance.RN062Collected)
                {
                    // The joining path plays the blueprint animation, removes the note object and
                    // blocks input. It switches the number to 63, so once input is unblocked, the
                    // next Skip takes the 63 branch.
                    GameObject.Find("UI_BlueprintFix").GetComponent<Animator>().SetTrigger("BlueprintFix");
                    DisableCloseHint();
                    RN.GetComponent<RandomNote>().DestroySelf(true);
                    IsDisabled = true;
                    noteNumber = 63;
                }
                else { RN.transform.FindChild("Paper").GetComponent<Animator>().SetBool("ShowItem", false); End(); }                                                
            }
            else if (noteNumber == 62)
            {
                // Mirrors the 61 branch with the halves swapped, so collection order does not
                // matter.
                GameManager.Instance.RN062Collected = true;

                if (GameManager.Instance.RN061Collected)
                {
                    GameObject.Find("UI_BlueprintFix").GetComponent<Animator>().SetTrigger("BlueprintFix");
                    DisableCloseHint();
                    RN.GetComponent<RandomNote>().DestroySelf(true);
                    IsDisabled = true;
                    noteNumber = 63;
                }
                else
                {
                    RN.transform.FindChild("Paper").GetComponent<Animator>().SetBool("ShowItem", false);

                End();
            }
        }
            else if (noteNumber == 63)
                {
                    // Reached only after the 61 and 62 joining path has rewritten noteNumber to 63
                    // and IsDisabled has been cleared elsewhere. It sets no achievement flag;
                    // End() still calls DestroySelf on RN.
                    RN.transform.FindChild("Paper").GetComponent<Animator>().SetBool("ShowItem", false);

                End();
            }
            else if (noteNumber == 7)
            {
                RN.transform.FindChild("Paper").GetComponent<Animator>().SetBool("ShowItem", false);

                //Achievements
                GameManager.Instance.RN07Collected = true;
                End();
            }
            else if (noteNumber == 8)
            {
                RN.transform.FindChild("Paper").GetComponent<Animator>().SetBool("ShowItem", false);

                //Achievements
                GameManager.Instance.RN08Collected = true;
                End();
            }
            else if (noteNumber == 9)
            {
                RN.transform.FindChild("Paper").GetComponent<Animator>().SetBool("ShowItem", false);

                //Achievements
                GameManager.Instance.RN09Collected = true;
                End();
            }
            else if (noteNumber == 10)
            {
                RN.transform.FindChild("Paper").GetComponent<Animator>().SetBool("ShowItem", false);

                //Achievements
                GameManager.Instance.RN10Collected = true;
                End();
            }
            else if (noteNumber == 11)
            {
                RN.transform.FindChild("Paper").GetComponent<Animator>().SetBool("ShowItem", false);

                //Achievements
                GameManager.Instance.RN11Collected = true;
                End();
            }
            else if (noteNumber == 12)
            {
                RN.transform.FindChild("Paper").GetComponent<Animator>().SetBool("ShowItem", false);

                //Achievements
                GameManager.Instance.RN12Collected = true;
                End();
            }
            else if (noteNumber == 13)
            {
                RN.transform.FindChild("Paper").GetComponent<Animator>().SetBool("ShowItem", false);

                //Achievements
                GameManager.Instance.RN13Collected = true;
                End();
            }
            else if (noteNumber == 14)
            {
                RN.transform.FindChild("Paper").GetComponent<Animator>().SetBool("ShowItem", false);

                //Achievements
                GameManager.Instance.RN14Collected = true;
                End();
            }
            else if (noteNumber == 15)
            {
                RN.transform.FindChild("Paper").GetComponent<Animator>().SetBool("ShowItem", false);

                //Achievements
                GameManager.Instance.RN15Collected = true;
                End();
            }
            else if (noteNumber == 16)
            {
                // Note 16 also undoes the effect changes Start made for it, and it sets
                // RN16Collected. RN16Collected is not among the flags CheckAchievements tests for
                // STALKER.
                RN.transform.FindChild("Paper").GetComponent<Animator>().SetBool("ShowItem", false);

                //Achievements
                GameManager.Instance.RN16Collected = true;

                // These are the same two ChildCamera effects that Start disabled for note 16.
                GameObject.Find("ChildCamera").GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>().enabled = true;
                GameObject.Find("ChildCamera").GetComponent<UnityStandardAssets.ImageEffects.Fisheye>().enabled = true;
                GameObject.Find("Note16").transform.localPosition = new Vector3(13.5f,1.25f,-15.05f);

                End();
            }
            #endregion

            #region Item
            else if (noteNumber == 101)
            {
                // Each hat branch hides the label Start enabled, hides the item display, and marks
                // the hat found. It then makes it the only worn hat, both in GameManager and in
                // the Helmet animator.
                GameObject.Find("RookieCapText").GetComponent<Image>().enabled = false;

                RN.transform.FindChild("ItemObject").GetComponent<Animator>().SetBool("ShowItem", false);
                GameManager.Instance.Hat01Found = true;

                // The eight WearingHat flags are written together so that exactly one is true
                // after any hat pickup.
                GameManager.Instance.WearingHat01 = true;
                GameManager.Instance.WearingHat02 = false;
                GameManager.Instance.WearingHat03 = false;
                GameManager.Instance.WearingHat04 = false;
                GameManager.Instance.WearingHat05 = false;
                GameManager.Instance.WearingHat06 = false;
                GameManager.Instance.WearingHat07 = false;
                GameManager.Instance.WearingHat08 = false;

                // Helmet animator parameters do not follow the hat numbers. 101 sets Helm07, 105
                // sets Helm01, 106 sets Helm05, 107 sets Helm06, while 102, 103, 104 and 108 match
                // their own digit.
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm01", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm02", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm03", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm04", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm05", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm06", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm07", true);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm08", false);

                // Plays at the Hero object's position, through SoundManager rather than the
                // SoundManager2D used for the Skip sound.
                SoundManager.Instance.PlayWearHat(GameObject.Find("Hero").transform.position);

                End();
            }
            else if (noteNumber == 102)
            {
                GameObject.Find("GogglesText").GetComponent<Image>().enabled = false;

                RN.transform.FindChild("ItemObject").GetComponent<Animator>().SetBool("ShowItem", false);
                GameManager.Instance.Hat02Found = true;

                GameManager.Instance.WearingHat01 = false;
                GameManager.Instance.WearingHat02 = true;
                GameManager.Instance.WearingHat03 = false;
                GameManager.Instance.WearingHat04 = false;
                GameManager.Instance.WearingHat05 = false;
                GameManager.Instance.WearingHat06 = false;
                GameManager.Instance.WearingHat07 = false;
                GameManager.Instance.WearingHat08 = false;

                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm01", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm02", true);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm03", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm04", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm05", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm06", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm07", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm08", false);

                SoundManager.Instance.PlayWearHat(GameObject.Find("Hero").transform.position);

                End();
            }
            else if (noteNumber == 103)
            {
                GameObject.Find("AngryTVText").GetComponent<Image>().enabled = false;

                RN.transform.FindChild("ItemObject").GetComponent<Animator>().SetBool("ShowItem", false);
                GameManager.Instance.Hat03Found = true;
                 // Removes the scene effect attached to this hat once it is taken; hats 104 and
                 // 107 do the same for their own effects.
                 Destroy(GameObject.Find("TVElectricityParticle"));

                GameManager.Instance.WearingHat01 = false;
                GameManager.Instance.WearingHat02 = false;
                GameManager.Instance.WearingHat03 = true;
                GameManager.Instance.WearingHat04 = false;
                GameManager.Instance.WearingHat05 = false;
                GameManager.Instance.WearingHat06 = false;
                GameManager.Instance.WearingHat07 = false;
                GameManager.Instance.WearingHat08 = false;

                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm01", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm02", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm03", true);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm04", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm05", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm06", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm07", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm08", false);

                SoundManager.Instance.PlayWearHat(GameObject.Find("Hero").transform.position);

                End();
            }
            else if (noteNumber == 104)
            {
                GameObject.Find("HardHatText").GetComponent<Image>().enabled = false;

                RN.transform.FindChild("ItemObject").GetComponent<Animator>().SetBool("ShowItem", false);
                GameManager.Instance.Hat04Found = true;
                Destroy(GameObject.Find("HardHatHalo"));
                Destroy(GameObject.Find("HardHatParticles"));

                GameManager.Instance.WearingHat01 = false;
                GameManager.Instance.WearingHat02 = false;
                GameManager.Instance.WearingHat03 = false;
                GameManager.Instance.WearingHat04 = true;
                GameManager.Instance.WearingHat05 = false;
                GameManager.Instance.WearingHat06 = false;
                GameManager.Instance.WearingHat07 = false;
                GameManager.Instance.WearingHat08 = false;

                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm01", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm02", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm03", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm04", true);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm05", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm06", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm07", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm08", false);

                SoundManager.Instance.PlayWearHat(GameObject.Find("Hero").transform.position);

                End();
            }
            else if (noteNumber == 105)
            {
                GameObject.Find("HelmetText").GetComponent<Image>().enabled = false;


                RN.transform.FindChild("ItemObject").GetComponent<Animator>().SetBool("ShowItem", false);
                GameManager.Instance.Hat05Found = true;

                GameManager.Instance.WearingHat01 = false;
                GameManager.Instance.WearingHat02 = false;
                GameManager.Instance.WearingHat03 = false;
                GameManager.Instance.WearingHat04 = false;
                GameManager.Instance.WearingHat05 = true;
                GameManager.Instance.WearingHat06 = false;
                GameManager.Instance.WearingHat07 = false;
                GameManager.Instance.WearingHat08 = false;

                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm01", true);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm02", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm03", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm04", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm05", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm06", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm07", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm08", false);

                SoundManager.Instance.PlayWearHat(GameObject.Find("Hero").transform.position);

                End();
            }
            else if (noteNumber == 106)
            {
                GameObject.Find("DefenderText").GetComponent<Image>().enabled = false;

                RN.transform.FindChild("ItemObject").GetComponent<Animator>().SetBool("ShowItem", false);
                GameManager.Instance.Hat06Found = true;

                GameManager.Instance.WearingHat01 = false;
                GameManager.Instance.WearingHat02 = false;
                GameManager.Instance.WearingHat03 = false;
                GameManager.Instance.WearingHat04 = false;
                GameManager.Instance.WearingHat05 = false;
                GameManager.Instance.WearingHat06 = true;
                GameManager.Instance.WearingHat07 = false;
                GameManager.Instance.WearingHat08 = false;

                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm01", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm02", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm03", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm04", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm05", true);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm06", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm07", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm08", false);

                SoundManager.Instance.PlayWearHat(GameObject.Find("Hero").transform.position);

                End();
            }
            else if (noteNumber == 107)
            {
                GameObject.Find("VisionsText").GetComponent<Image>().enabled = false;

                RN.transform.FindChild("ItemObject").GetComponent<Animator>().SetBool("ShowItem", false);
                GameManager.Instance.Hat07Found = true;

                Destroy(GameObject.Find("PopePS"));
                Destroy(GameObject.Find("PopePS2"));
                Destroy(GameObject.Find("PopePS3"));

                GameManager.Instance.WearingHat01 = false;
                GameManager.Instance.WearingHat02 = false;
                GameManager.Instance.WearingHat03 = false;
                GameManager.Instance.WearingHat04 = false;
                GameManager.Instance.WearingHat05 = false;
                GameManager.Instance.WearingHat06 = false;
                GameManager.Instance.WearingHat07 = true;
                GameManager.Instance.WearingHat08 = false;

                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm01", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm02", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm03", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm04", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm05", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm06", true);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm07", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm08", false);

                SoundManager.Instance.PlayWearHat(GameObject.Find("Hero").transform.position);

                End();
            }
            else if (noteNumber == 108)
            {
                GameObject.Find("ScytheText").GetComponent<Image>().enabled = false;

                RN.transform.FindChild("ItemObject").GetComponent<Animator>().SetBool("ShowItem", false);
                GameManager.Instance.Hat08Found = true;

                GameManager.Instance.WearingHat01 = false;
                GameManager.Instance.WearingHat02 = false;
                GameManager.Instance.WearingHat03 = false;
                GameManager.Instance.WearingHat04 = false;
                GameManager.Instance.WearingHat05 = false;
                GameManager.Instance.WearingHat06 = false;
                GameManager.Instance.WearingHat07 = false;
                GameManager.Instance.WearingHat08 = true;

                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm01", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm02", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm03", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm04", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm05", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm06", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm07", false);
                GameObject.Find("Helmet").GetComponent<Animator>().SetBool("Helm08", true);

                SoundManager.Instance.PlayWearHat(GameObject.Find("Hero").transform.position);

                End();
            }
            else if (noteNumber == 109)
            {
                // Hat 109 has no Wearing flag or Helmet parameter. It only clears the name Start
                // wrote into HatName, then closes.
                GameObject.Find("HatName").GetComponent<Text>().text = string.Empty;

                RN.transform.FindChild("ItemObject").GetComponent<Animator>().SetBool("ShowItem", false);
                End();
            }
            else if (noteNumber == 201)
            {
                // Items share a pattern: clear the HatName text, hide the display, set an
                // InventoryItem animator flag, record the pickup, and close with End(false).
                // End(false) differs from End() in how it removes RN and which camera listeners it
                // can re-enable.
                GameObject.Find("HatName").GetComponent<Text>().text = string.Empty;

                RN.transform.FindChild("ItemObject").GetComponent<Animator>().SetBool("ShowItem", false);
                GameObject.Find("InventoryItem").GetComponent<Animator>().SetBool("Key", true);

                // A flag on GameManager, which the save in End can pick up, unlike the
                // TemporaryManager flags used for 204 and 205.
                GameManager.Instance.Item_KeyPickedUp = true;

                End(false);
            }
            else if(noteNumber == 202)
            {
                GameObject.Find("HatName").GetComponent<Text>().text = string.Empty;

                RN.transform.FindChild("ItemObject").GetComponent<Animator>().SetBool("ShowItem", false);
                GameObject.Find("InventoryItem").GetComponent<Animator>().SetBool("Shovel", true);

                GameManager.Instance.Item_ShovelPickedUp = true;

                // Uses the first object tagged "ShovelBox". "Open" is cleared before "Close" is
                // set so the animator is not left with both set.
                GameObject.FindGameObjectWithTag("ShovelBox").GetComponent<Animator>().SetBool("Open", false);
                GameObject.FindGameObjectWithTag("ShovelBox").GetComponent<Animator>().SetBool("Close", true);

                End(false);
            }
            else if(noteNumber == 203)
            {
                // The shovel and flute branches also close the container the item came from, here
                // TreasureChest2, after the layer change.
                GameObject.Find("HatName").GetComponent<Text>().text = string.Empty;

                //Changing Layer

                GameObject gramas = GameObject.Find("GraveyardStatueThatHasUniqueName").transform.FindChild("DialogCanvas").gameObject;

                // The canvas and its two named children are each set to the same layer. Setting a
                // layer on a GameObject does not change its children, so each needs its own
                // assignment.
                gramas.layer = 12;
                gramas.transform.FindChild("Back").gameObject.layer = 12;
                gramas.transform.FindChild("DialogText").gameObject.layer = 12;

                // Items 203 to 206 take the first Animator on RN or its children, instead of
                // looking up the "ItemObject" child by name.
                RN.GetComponentInChildren<Animator>().SetBool("ShowItem", false);
                GameObject.Find("InventoryItem").GetComponent<Animator>().SetBool("Flute", true);

                GameManager.Instance.Item_FlutePickedUp = true;



                GameObject.Find("TreasureChest2").GetComponent<Animator>().SetBool("Open", false);
                GameObject.Find("TreasureChest2").GetComponent<Animator>().SetBool("Close", true);

                End(false);
            }
            else if(noteNumber == 204)
            {
                GameObject.Find("HatName").GetComponent<Text>().text = string.Empty;

                RN.GetComponentInChildren<Animator>().SetBool("ShowItem", false);
                GameObject.Find("InventoryItem").GetComponent<Animator>().SetBool("KeyCard", true);
                // Keycard and control unit pickups are recorded on TemporaryManager, not
                // GameManager.
                TemporaryManager.Instance.KeycardPickedUp = true;

                End(false);
            }
            else if(noteNumber == 205)
            {

                GameObject.Find("HatName").GetComponent<Text>().text = string.Empty;

                RN.GetComponentInChildren<Animator>().SetBool("ShowItem", false);
                TemporaryManager.Instance.ControlUnitPickedUp = true;
                GameObject.Find("InventoryItem").GetComponent<Animator>().SetBool("ControlPanel", true);

                End(false);
            }
            else if(noteNumber == 206)
            {

                // 206 only clears the label and closes. Start writes no name for 206, so the clear
                // just resets the shared label.
                GameObject.Find("HatName").GetComponent<Text>().text = string.Empty;

                RN.GetComponentInChildren<Animator>().SetBool("ShowItem", false);

                End(false);
            }
            #endregion
        }
    }
    #endregion

    #region External Communications
    /// <summary>
    /// Must be called after adding this component and before its Start runs, since Start reads RN
    /// immediately.
    /// </summary>
    public void SendGameobjectInformation(GameObject RNParam)
    {
        RN = RNParam;
    }

    #endregion

    #region Local Functions 


    /// <summary>
    /// Closing path for items. It saves, checks achievements and asks RandomNote to destroy itself
    /// with false, or RandomNoteFromStone with no argument. It then re-enables CameraInputListener,
    /// or else CameraInputListenerFree, hides the close hint and destroys the listener on the main
    /// camera. The isNote argument does not change any of these steps.
    /// </summary>
    void End(bool isNote)
    {
        SaveAndLoad.SaveGame();

        CheckAchievements();

        // If RN has neither note component, it is left in the scene.
        if (RN.GetComponent<RandomNote>() != null) { RN.GetComponent<RandomNote>().DestroySelf(false); }
        else if (RN.GetComponent<RandomNoteFromStone>() != null) { RN.GetComponent<RandomNoteFromStone>().DestroySelf(); }


        // There is no null check on the fallback: if the camera has neither listener, GetComponent
        // returns null and setting enabled throws.
        if (Camera.main.GetComponent<CameraInputListener>() != null) { Camera.main.GetComponent<CameraInputListener>().enabled = true; }
        else { Camera.main.GetComponent<CameraInputListenerFree>().enabled = true; }

        DisableCloseHint();

        // Unity's Destroy takes effect at the end of the frame, so the rest of the current Update
        // still finishes.
        Destroy(Camera.main.GetComponent<CameraInputListenerPaper>());
    }

    /// <summary>
    /// Closing path for notes and hats. Like End(bool), but it passes true to
    /// RandomNote.DestroySelf and re-enables CameraInputListenerRoom when the other two listeners
    /// are absent.
    /// </summary>
    void End()
    {
        // Runs after the calling branch has set its Collected or Found flag, so the save can
        // include this pickup.
        SaveAndLoad.SaveGame();

        CheckAchievements();

        if (RN.GetComponent<RandomNote>() != null) { RN.GetComponent<RandomNote>().DestroySelf(true); }
        else if (RN.GetComponent<RandomNoteFromStone>() != null) { RN.GetComponent<RandomNoteFromStone>().DestroySelf(); }


        if (Camera.main.GetComponent<CameraInputListener>() != null) { Camera.main.GetComponent<CameraInputListener>().enabled = true; }
        else if(Camera.main.GetComponent<CameraInputListenerFree>() != null) { Camera.main.GetComponent<CameraInputListenerFree>().enabled = true; }
        else { Camera.main.GetComponent<CameraInputListenerRoom>().enabled = true; }

        DisableCloseHint();

        Destroy(Camera.main.GetComponent<CameraInputListenerPaper>());
    }

    /// <summary>
    /// Runs three one-time achievement checks. Each check is skipped once its flag is set, so
    /// calling this after every pickup does not complete an achievement twice.
    /// </summary>
    void CheckAchievements()
    {
        // STALKER needs 16 note flags: 01 to 05, both blueprint halves 061 and 062, and 07 to 15.
        // RN16Collected is not among them.
        if (    
                GameManager.Instance.RN01Collected &&
                GameManager.Instance.RN02Collected &&
                GameManager.Instance.RN03Collected &&
                GameManager.Instance.RN04Collected &&
                GameManager.Instance.RN05Collected &&
                GameManager.Instance.RN061Collected &&
                GameManager.Instance.RN062Collected &&
                GameManager.Instance.RN07Collected &&
                GameManager.Instance.RN08Collected &&
                GameManager.Instance.RN09Collected &&
                GameManager.Instance.RN10Collected &&
                GameManager.Instance.RN11Collected &&
                GameManager.Instance.RN12Collected &&
                GameManager.Instance.RN13Collected &&
                GameManager.Instance.RN14Collected &&
                GameManager.Instance.RN15Collected &&
                !GameManager.Instance.STALKER
            ) { GameManager.Instance.COMP_STALKER(); }

        // FUNNY_HAT_HOARDER needs all eight hat Found flags, 01 to 08. Hat 109 is not part of it.
        if (
                GameManager.Instance.Hat01Found &&
                GameManager.Instance.Hat02Found &&
                GameManager.Instance.Hat03Found &&
                GameManager.Instance.Hat04Found &&
                GameManager.Instance.Hat05Found &&
                GameManager.Instance.Hat06Found &&
                GameManager.Instance.Hat07Found &&
                GameManager.Instance.Hat08Found &&
                !GameManager.Instance.FUNNY_HAT_HOARDER
            ) { GameManager.Instance.COMP_FUNNY_HAT_HOARDER(); }
        // Comes after the two checks above, so it reads STALKER and FUNNY_HAT_HOARDER as they
        // stand after those checks in the same call. HIPSTER is not set anywhere in this class.
        if (
                !GameManager.Instance.CONTROL_FREAK &&
                GameManager.Instance.FUNNY_HAT_HOARDER &&
                GameManager.Instance.STALKER &&
                GameManager.Instance.HIPSTER
            ) { GameManager.Instance.COMP_CONTROL_FREAK(); }
    }
    #endregion
}
