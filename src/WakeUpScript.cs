/*
 * Runs a statue's part in a graveyard quest. EnterTheStatue reads progress flags on GameManager
 * and TemporaryManager and starts one coroutine for the furthest stage reached. The stages run
 * from waking the statue, through three dig tasks, to taking the shovel back and revealing the
 * flute. Each coroutine writes a dialog string into the child DialogCanvas text, with "BREAK"
 * turned into a newline, and shows the canvas through its On/Off animator bools; ExitTheStatue
 * blanks the text and hides the canvas. The firstCoroutineIsRunning flag lets an exit during the
 * wake-up delay stop the late greeting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WakeUpScript : MonoBehaviour {

    /// <summary>
    /// Cached in Start, so Start must have run before GetShovel uses it.
    /// </summary>
    private Animator anim;

    /// <summary>
    /// Text written into the dialog box when the player leaves.
    /// </summary>
    public string empty;

    /// <summary>
    /// Dialog strings for each stage; every "BREAK" in them becomes a line break when shown.
    /// </summary>
    public string hi;
    public string firstTask;
    public string secondTask;
    public string thirdTask;
    public string returnShovel;
    public string getFlute;

    /// <summary>
    /// True only during GetShovel's first-time wake-up wait; ExitTheStatue clears it to cancel the
    /// greeting that is still pending.
    /// </summary>
    private bool firstCoroutineIsRunning;
    /// <summary>
    /// Makes the music pitch reset and the completion sound happen once, even if GiveFlute runs
    /// again on a later visit.
    /// </summary>
    private bool Applaused;

    private void Start() {

        anim = GetComponent<Animator>();
    }

    /// <summary>
    /// Checks run from the latest stage back to the earliest, so the furthest progress wins. For
    /// example, with the first and second graves dug but not the third, ThirdQuest runs. Once the
    /// flute is picked up, entering does nothing.
    /// </summary>
    public void EnterTheStatue() {
        if (!GameManager.Instance.Item_FlutePickedUp) {
            if (TemporaryManager.Instance.ThirdGraveDigged) {
                // Clears the ShowRight bool on the sTATUES animator before the flute sequence
                // starts.
                GameObject.Find("sTATUES").GetComponent<Animator>().SetBool("ShowRight", false);
                StartCoroutine(GiveFlute());
            } else if (TemporaryManager.Instance.SecondGraveDigged) {
                StartCoroutine(ThirdQuest());
            } else if (TemporaryManager.Instance.FirstGraveDigged) {
                StartCoroutine(SecondQuest());
            } else if (GameObject.Find("GameManager").GetComponent<GameManager>().Item_ShovelPickedUp) {
                StartCoroutine(FirstQuest());
            } else {
                StartCoroutine(GetShovel());
            }
        }
    }

    public void ExitTheStatue() {
        // Clearing this makes a running GetShovel skip its greeting after the 4.2 second wait, so
        // the dialog does not reopen after the player has left.
        if (firstCoroutineIsRunning)
            firstCoroutineIsRunning = false;

        transform.FindChild("DialogCanvas").FindChild("DialogText").GetComponent<Text>().text = empty.Replace("BREAK", "\n");
        transform.FindChild("DialogCanvas").GetComponent<Animator>().SetBool("On", false);
        transform.FindChild("DialogCanvas").GetComponent<Animator>().SetBool("Off", true);
    }

    /// <summary>
    /// Timeline from entry: at 0 s the shovel is taken back and its inventory icon hidden; at 3 s
    /// DOGDESTROY is activated; at 4 s the chest opens; at 4.5 s the graveyard is marked complete
    /// and the flute is shown.
    /// </summary>
    IEnumerator GiveFlute() {

        if (!Applaused) {
            MusicManager.Instance.PitchNormal();
            SoundManager2D.Instance.PlayGraveyardComplete();
        }

        Applaused = true;

        GameManager.Instance.Item_ShovelPickedUp = false;

        transform.FindChild("DialogCanvas").FindChild("DialogText").GetComponent<Text>().text = returnShovel.Replace("BREAK", "\n");
        transform.FindChild("DialogCanvas").GetComponent<Animator>().SetBool("On", true);
        transform.FindChild("DialogCanvas").GetComponent<Animator>().SetBool("Off", false);

        GameObject.Find("InventoryItem").GetComponent<Animator>().SetBool("Shovel", false);
        yield return new WaitForSeconds(3);

        GameObject.Find("DOGDESTROY").GetComponent<DOGDESTROYMOVER>().Activate();

        yield return new WaitForSeconds(1);
        GameObject.Find("TreasureChest2").GetComponent<Animator>().SetBool("Open", true);
        GameObject.Find("TreasureChest2").GetComponent<Animator>().SetBool("Close", false);
        yield return new WaitForSeconds(0.5f);
        TemporaryManager.Instance.GraveyardComplete = true;
        // Puts the flute 0.65 units above its parent's origin before its ShowItem animation plays.
        GameObject.Find("Item_Flute_RN").transform.localPosition = new Vector3(0, 0.65f, 0);
        GameObject.Find("Item_Flute_RN").transform.FindChild("ItemObject").GetComponent<Animator>().SetBool("ShowItem", true);
    }

    IEnumerator FirstQuest() {
        // The treasure-hunt sound plays only while talkedToStatue is false, and this method then
        // sets it true.
        if (!TemporaryManager.Instance.talkedToStatue) {
            SoundManager2D.Instance.PlayTreasureHunt();
        }
        transform.FindChild("DialogCanvas").FindChild("DialogText").GetComponent<Text>().text = firstTask.Replace("BREAK", "\n");
        transform.FindChild("DialogCanvas").GetComponent<Animator>().SetBool("On", true);
        transform.FindChild("DialogCanvas").GetComponent<Animator>().SetBool("Off", false);

        TemporaryManager.Instance.talkedToStatue = true;

        // Marks the graves that are still undug by the recorded first and second digs.
        EnableGraveIndicators();

        yield return new WaitForSeconds(1);
    }
    IEnumerator SecondQuest() {
        if (!TemporaryManager.Instance.talkedToStatue) {
            SoundManager2D.Instance.PlayTreasureHunt();
        }
        transform.FindChild("DialogCanvas").FindChild("DialogText").GetComponent<Text>().text = secondTask.Replace("BREAK", "\n");
        transform.FindChild("DialogCanvas").GetComponent<Animator>().SetBool("On", true);
        transform.FindChild("DialogCanvas").GetComponent<Animator>().SetBool("Off", false);

        TemporaryManager.Instance.talkedToStatue = true;

        EnableGraveIndicators();

        yield return new WaitForSeconds(1);
    }
    IEnumerator ThirdQuest() {
        if (!TemporaryManager.Instance.talkedToStatue) {
            SoundManager2D.Instance.PlayTreasureHunt();
        }
        transform.FindChild("DialogCanvas").FindChild("DialogText").GetComponent<Text>().text = thirdTask.Replace("BREAK", "\n");
        transform.FindChild("DialogCanvas").GetComponent<Animator>().SetBool("On", true);
        transform.FindChild("DialogCanvas").GetComponent<Animator>().SetBool("Off", false);

        TemporaryManager.Instance.talkedToStatue = true;

        EnableGraveIndicators();

        yield return new WaitForSeconds(1);
    }
    IEnumerator GetShovel() {

        // On the first ever talk, the statue plays its wake-up sound and animation. It also sets
        // both talk flags at once, so this branch runs only once.
        if (!TemporaryManager.Instance.talkedToStatueFirstTime) {
            SoundManager.Instance.PlayStatueWakeUp(GameObject.Find("GraveyardStatueThatHasUniqueName").transform.position);
            firstCoroutineIsRunning = true;
            TemporaryManager.Instance.talkedToStatue = true;
            TemporaryManager.Instance.talkedToStatueFirstTime = true;
            GameObject.Find("InventoryItem").GetComponent<Animator>().SetBool("ShowItem", true);
            anim.SetBool("Sleep", false);
            anim.SetBool("WakeUpFast", false);
            anim.SetBool("WakeUp", true);
            // Waits for the wake-up animation to finish before the greeting. An ExitTheStatue call
            // during this wait clears the flag checked below.
            yield return new WaitForSeconds(4.2f);
            if (firstCoroutineIsRunning) {
                transform.FindChild("DialogCanvas").FindChild("DialogText").GetComponent<Text>().text = hi.Replace("BREAK", "\n");
                transform.FindChild("DialogCanvas").GetComponent<Animator>().SetBool("On", true);
                transform.FindChild("DialogCanvas").GetComponent<Animator>().SetBool("Off", false);
            }

            firstCoroutineIsRunning = false;
        } else {
            transform.FindChild("DialogCanvas").FindChild("DialogText").GetComponent<Text>().text = hi.Replace("BREAK", "\n");
            transform.FindChild("DialogCanvas").GetComponent<Animator>().SetBool("On", true);
            transform.FindChild("DialogCanvas").GetComponent<Animator>().SetBool("Off", false);
            anim.SetBool("WakeUp", true);
            anim.SetBool("Sleep", false);
            TemporaryManager.Instance.talkedToStatue = true;

            yield return new WaitForSeconds(1);
        }
    }

    /// <summary>
    /// Turns on the halo of each of Grave1 to Grave4 unless its number equals FirstGrave or
    /// SecondGrave with the matching dug flag set; &amp;&amp; binds tighter than ||. For example,
    /// with FirstGrave=2 and SecondGrave=4, both dug, only Grave1 and Grave3 light up. Before any
    /// dig, all four light up.
    /// </summary>
    private void EnableGraveIndicators() {
        if (TemporaryManager.Instance.FirstGraveDigged && TemporaryManager.Instance.FirstGrave == 1  ||
            TemporaryManager.Instance.SecondGraveDigged && TemporaryManager.Instance.SecondGrave == 1)
            { }
        else
            GameObject.FindGameObjectWithTag("Grave1").gameObject.transform.FindChild("GraveIndicatorHalo").GetComponent<Animator>().SetBool("IndicatorOn", true);

        if (TemporaryManager.Instance.FirstGraveDigged && TemporaryManager.Instance.FirstGrave == 2   ||
            TemporaryManager.Instance.SecondGraveDigged && TemporaryManager.Instance.SecondGrave == 2)
                { }
        else
            GameObject.FindGameObjectWithTag("Grave2").gameObject.transform.FindChild("GraveIndicatorHalo").GetComponent<Animator>().SetBool("IndicatorOn", true);

        if (TemporaryManager.Instance.FirstGraveDigged && TemporaryManager.Instance.FirstGrave == 3   ||
            TemporaryManager.Instance.SecondGraveDigged && TemporaryManager.Instance.SecondGrave == 3)
                { }
        else
            GameObject.FindGameObjectWithTag("Grave3").gameObject.transform.FindChild("GraveIndicatorHalo").GetComponent<Animator>().SetBool("IndicatorOn", true);

        if (TemporaryManager.Instance.FirstGraveDigged && TemporaryManager.Instance.FirstGrave == 4   ||
            TemporaryManager.Instance.SecondGraveDigged && TemporaryManager.Instance.SecondGrave == 4)
                { }
        else
            GameObject.FindGameObjectWithTag("Grave4").gameObject.transform.FindChild("GraveIndicatorHalo").GetComponent<Animator>().SetBool("IndicatorOn", true);

    }
}
