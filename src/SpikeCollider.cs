/*
 * Plays a splash at this position when the hero enters after SpikeWallPit has renamed it
 * HeroFEILSD.
 */
using UnityEngine;

public class SpikeCollider : MonoBehaviour
{
    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.name == "HeroFEILSD")
        {
            OfficerSoundManager.Instance.PlaySplash(transform.position);
        }
    }
}
