/*
 * On scene start, enables the game manager's continue button. While level01found is still false,
 * it also marks the camera listener as on the bed and places Hero and HeroLight at fixed starting
 * poses.
 */
using UnityEngine;

public class IgorsRoomStart : MonoBehaviour {

    // Use this for initialization
    void Start () {

        GameManager.Instance.EnableContinueButton();
        if (!GameManager.Instance.level01found)
        {
            Camera.main.GetComponent<CameraInputListenerIgorsRoom>().isOnBed = true;
            GameObject.Find("Hero").transform.position = new Vector3(.5f, .2f, -1.75f);
            GameObject.Find("Hero").transform.rotation = Quaternion.Euler(0, 90, 0);
            GameObject.Find("HeroLight").transform.localPosition = new Vector3(-.25f, 2, -.75f);
        }
    }


}
