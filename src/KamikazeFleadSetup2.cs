/*
 * Stops the child particle emission at once and destroys the object two seconds later, so already
 * emitted particles can play out.
 */
using System.Collections;
using UnityEngine;

public class KamikazeFleadSetup2 : MonoBehaviour
{
    private void Start()
    {
        GetComponentInChildren<ParticleSystem>().emissionRate = 0f;
        StartCoroutine(DestroySelf());
    }

    private IEnumerator DestroySelf()
    {
        yield return new WaitForSeconds(2f);
        Destroy(gameObject);
    }
}
