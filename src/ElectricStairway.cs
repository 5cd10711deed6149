/*
 * Turns the stairway into an electric hazard. On hero contact it plays the shock sound and places
 * a shocked figure at a fixed spot facing 270 degrees. It hides the hero's mesh and light rather
 * than destroying him, and replaces camera input with the failure mover.
 */
using UnityEngine;

public class ElectricStairway : MonoBehaviour
{
    GameObject hero;

    void Start()
    {
        hero = GameObject.Find("Hero");
        ElectricSwitches.Instance.CheckIfOffline(false);
    }

    private void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.name == "Hero")
        {
            SoundManager.Instance.PlayElectricWall(transform.position);
            ShockedIgorManager.Instance.TranformPosition(new Vector3(-53f, 15.5f, 10f));
            GameObject.Find("ShockedIgor(Clone)").transform.rotation = Quaternion.Euler(0f, 270f, 0f);
            hero.GetComponentInChildren<SkinnedMeshRenderer>().enabled = false;
            hero.GetComponentInChildren<Light>().enabled = false;
            Destroy(Camera.main.GetComponent<CameraInputListener>());
            Camera.main.gameObject.AddComponent<CameraFailMovementElectricWall>();
        }
    }
}
