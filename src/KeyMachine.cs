/*
 * On start, hides the inventory key icon, waits five seconds, opens the locked door through
 * KeyDoor.OpenDoor, then removes this component a second later.
 */
using System.Collections;
using UnityEngine;

public class KeyMachine : MonoBehaviour
{
    private Animator anim;

    private void Start()
    {
        StartCoroutine(OpenDoor());
    }

    private IEnumerator OpenDoor()
    {
        GameObject.Find("InventoryItem").GetComponent<Animator>().SetBool("Key", false);
        yield return new WaitForSeconds(5f);
        GameObject.Find("LockedDoor").GetComponent<KeyDoor>().OpenDoor();
        yield return new WaitForSeconds(1f);
        Destroy(GetComponent<KeyMachine>());
    }
}
