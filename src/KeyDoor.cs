/*
 * Brings the old-section gate, cargo lift and stairways into line with saved progress when the
 * scene loads, and opens the gate on request. Awake reads GameManager, TNTMachineManager and
 * ElevatorManager flags, and jumps the gate straight to open if it was already opened. After the
 * third puzzle the intact stairway is removed and the broken one placed; whether the elevator is
 * down decides between placing the hero and camera or lowering the lift.
 */
using UnityEngine;

public class KeyDoor : MonoBehaviour
{
    private Animator anim;

    private Animator liftAnim;

    private Animator doorAnim;

    private GameObject hero;

    private GameObject toBebrokenStairway;

    private GameObject brokenStairway2;

    private BoxCollider[] disabledFloorColliders;

    private void Awake()
    {
        liftAnim = GameObject.Find("OldSectionCargoLiftBox").GetComponent<Animator>();
        doorAnim = GameObject.Find("OldSectionGate02").GetComponent<Animator>();
        disabledFloorColliders = GameObject.Find("DisabledFloorColliders").GetComponentsInChildren<BoxCollider>();
        if (GameManager.Instance.Item_KeyPickedUp)
        {
            // With the key already taken, the frog is placed directly at its EndDestination.
            GameObject.Find("FrogPrefab").transform.localPosition = GameObject.Find("FrogPrefab").GetComponent<FrogController>().EndDestination;
        }
        if (GameManager.Instance.KeyDoorOpened)
        {
            anim = GameObject.Find("OldSectionLockMechanism (1)").GetComponent<Animator>();
            anim.SetBool("Skip", true);
            OpenDoorSkip();
        }
        // The key icon shows only while the key is held and the door is still closed; KeyMachine
        // clears it again.
        if (GameManager.Instance.Item_KeyPickedUp && !GameManager.Instance.KeyDoorOpened)
        {
            GameObject.Find("InventoryItem").GetComponent<Animator>().SetBool("Key", true);
        }
        hero = GameObject.Find("Hero");
        brokenStairway2 = GameObject.Find("OldSectionBrokenStairwayLong2");
        toBebrokenStairway = GameObject.Find("OldSectionStairwayLongToBeBroken");
        if (TNTMachineManager.Instance.Puzzle3Solved && !ElevatorManager.Instance.ElevatorIsDown)
        {
            // Parenting to Layer51 makes the hero and camera offsets below local to that layer;
            // the camera is then locked at y 16 and focused on the hero.
            hero.transform.parent = GameObject.Find("Layer51").transform;
            hero.transform.rotation = Quaternion.Euler(0f, 270f, 0f);
            hero.transform.localPosition = new Vector3(4f, 0f, -2f);
            Camera.main.transform.parent = GameObject.Find("Layer51").transform;
            Camera.main.transform.localPosition = new Vector3(0f, 24f, 0f);
            Camera.main.GetComponent<CameraInputListener>().CameraIsLocked = true;
            Camera.main.GetComponent<CameraInputListener>().isHugeMap = false;
            Camera.main.GetComponent<CameraInputListener>().cameraLockedY = 16f;
            Camera.main.GetComponent<CameraInputListener>().FocusCameraToHero();
            Destroy(toBebrokenStairway);
            brokenStairway2.transform.localPosition = new Vector3(-17f, 12f, 8.5f);
        }
        if (TNTMachineManager.Instance.Puzzle3Solved && ElevatorManager.Instance.ElevatorIsDown)
        {
            // The lift jumps straight to its lowered state, and only the lower collider stays
            // enabled.
            liftAnim.SetBool("CargoLiftUp", false);
            liftAnim.SetBool("CargoLiftDownSkip", true);
            GameObject.Find("LiftColliderUp").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("LiftColliderDown").GetComponent<BoxCollider>().enabled = true;
            Destroy(toBebrokenStairway);
            brokenStairway2.transform.localPosition = new Vector3(-17f, 12f, 8.5f);
        }
    }

    public void OpenDoor()
    {
        SoundManager.Instance.PlayGateOpen(gameObject.transform.position);
        // The other two gate flags are cleared so only the animated open runs; OpenDoorSkip
        // mirrors this with the skip flag.
        doorAnim.SetBool("OldSectionGateOpen", true);
        doorAnim.SetBool("OldSectionGateOpenSkip", false);
        doorAnim.SetBool("OldSectionGateClose", false);
        foreach (BoxCollider boxCollider in disabledFloorColliders)
        {
            boxCollider.enabled = true;
        }
    }

    private void OpenDoorSkip()
    {
        doorAnim.SetBool("OldSectionGateOpen", false);
        doorAnim.SetBool("OldSectionGateOpenSkip", true);
        doorAnim.SetBool("OldSectionGateClose", false);
        foreach (BoxCollider boxCollider in disabledFloorColliders)
        {
            boxCollider.enabled = true;
        }
    }
}
