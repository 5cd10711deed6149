/*
 * Start turns on the terminal animation, both wall computers' particles and animators, adds
 * ElectricDoorLaboratory to this object and sets KeycardDoorOpened. GoToDoor then runs the
 * timeline: screens (5), (3) and (4) are destroyed at 0.25, 0.75 and 1.0 seconds, the camera
 * target switches from Loc1 to Loc2 at 3.5 seconds, and End runs at 8 seconds. Update eases the
 * camera toward the current target and pulls the hero to local (3, 0, -1) until skipped is set.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Gate-opening cutscene: the camera looks at the terminal, then the door, then returns control
/// after 8 s or on Skip.
/// </summary>
public class CameraShowElectricGateOpen : CameraDisableEnable {
    Animator anim;
    Vector3 Loc1;
    Vector3 Loc2;
    bool isAtMachine;
    GameObject LockedDoor;
    GameObject hero;
    bool skipped;

    void Start() {
        EnableCameraEffects();
        EnableCloseHint();
        hero = GameObject.Find("Hero");
        hero.GetComponent<Spinner>().spinToSpin(1, false);

        Loc1 = new Vector3(3, 10, -6);
        Loc2 = new Vector3(-8, 15, 18);

        isAtMachine = true;

        anim = GameObject.Find("LaboratorySecurityTerminal").GetComponent<Animator>();
        anim.SetBool("SecurityTerminalOn", true);

        gameObject.AddComponent<ElectricDoorLaboratory>();
        TemporaryManager.Instance.KeycardDoorOpened = true;

        GameObject.Find("LaboratoryWallKnobComputer").GetComponentInChildren<ParticleSystem>().enableEmission = true;
        GameObject.Find("LaboratoryWallKnobComputer2").GetComponentInChildren<ParticleSystem>().enableEmission = true;
        GameObject.Find("LaboratoryWallKnobComputer").GetComponentInChildren<Animator>().enabled = true;
        GameObject.Find("LaboratoryWallKnobComputer2").GetComponentInChildren<Animator>().enabled = true;

        StartCoroutine(GoToDoor());
    }

    void Update() {
        if (isAtMachine && !skipped) {
            // Position closes 9 * deltaTime of the gap per frame, while rotation uses only
            // deltaTime, so the view settles well after the camera arrives.
            transform.localPosition = Vector3.Slerp(transform.localPosition, Loc1, 9 * Time.deltaTime);
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(45, 00, 0), Time.deltaTime * 1);
        } else if (!isAtMachine && !skipped) {
            transform.localPosition = Vector3.Slerp(transform.localPosition, Loc2, 9 * Time.deltaTime);
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(45, 22.5f, 0), Time.deltaTime * 1);
        }

        if (!skipped) {
            // The hero is drawn toward the terminal only while the cutscene runs.
            hero.transform.localPosition = Vector3.Slerp(hero.transform.localPosition, new Vector3(3, 0, -1), Time.deltaTime * 3);
        }

        if (Input.GetButtonDown("Skip") && !skipped) {
            End();
        }
    }

    IEnumerator GoToDoor() {
        yield return new WaitForSeconds(0.25f);
        Destroy(GameObject.Find("LaboratorySecurityTerminalScreen (5)"));

        yield return new WaitForSeconds(0.5f);
        Destroy(GameObject.Find("LaboratorySecurityTerminalScreen (3)"));

        yield return new WaitForSeconds(0.25f);
        Destroy(GameObject.Find("LaboratorySecurityTerminalScreen (4)"));

        yield return new WaitForSeconds(2.5f);
        isAtMachine = false;

        yield return new WaitForSeconds(4.5f);
        End();
    }

    void End() {
        // Set first so Update stops moving camera and hero and ignores further Skip presses.
        skipped = true;
        DisableCameraEffects();
        DisableCloseHint();
        GetComponent<CameraInputListener>().enabled = true;
        GetComponent<CameraInputListener>().FocusCameraToHeroInstantly();
        // Pitch is set after the listener refocuses so the game view starts at 78.75 degrees.
        transform.rotation = Quaternion.Euler(78.75f, 0, 0);
        StartCoroutine(WaitToDestroy());
    }

    IEnumerator WaitToDestroy() {
        // The component stays for two more seconds after End before removing itself.
        yield return new WaitForSeconds(2);
        Destroy(GetComponent<CameraShowElectricGateOpen>());
    }
}
