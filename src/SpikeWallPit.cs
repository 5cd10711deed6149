/*
 * Handles a failed jump: when the hero enters while not jumping, every active spike piece is
 * halted, the hero is renamed HeroFEILSD (the name SpikeCollider waits for) and made to fall, and
 * the camera's scrolling listener is replaced by CameraFailMovementPit.
 */
using UnityEngine;

public class SpikeWallPit : MonoBehaviour
{
    GameObject[] go;
    GameObject hero;

    void Start()
    {
        hero = GameObject.Find("Hero");
    }

    void OnTriggerEnter(Collider collision)
    {
        // A jumping hero passes over the pit without effect.
        if(collision.gameObject.name == "Hero" && !hero.GetComponent<HeroMovementScrolling>().isJumping)
        {
            go = GameObject.FindGameObjectsWithTag("SpikeWallActivePiece");
            foreach(GameObject spikeWallComponent in go)
            {
                spikeWallComponent.GetComponent<SpikeWall>().NullifyParentingForFailing();
            }

            // After the rename, lookups by the name "Hero" no longer match, so this branch and
            // TrapEnder cannot fire again.
            hero.name = "HeroFEILSD";
            hero.GetComponent<HeroAnimationController>().StopWalking();
            hero.GetComponent<HeroMovementScrolling>().Pitfall();
            Destroy(Camera.main.GetComponent<CameraInputListenerScrolling>());
            Camera.main.gameObject.AddComponent<CameraFailMovementPit>();
        }
    }
}
