using UnityEngine;
using System.Collections;

/// <summary>
/// LookAtThings for Igor's Room: the same look-at view, handing control back to
/// CameraInputListenerIgorsRoom, which disabled itself before adding this.
/// </summary>
public class LookAtEscapePlan : MonoBehaviour
{
    public void StartLooking(Vector3 viewingPosition, Vector3 viewingRotation, Vector3 heroRotation)
    {
        StartCoroutine(Looking(viewingPosition, viewingRotation, heroRotation));
    }

    IEnumerator Looking(Vector3 viewingPosition, Vector3 viewingRotation, Vector3 heroRotation)
    {
        Transform hero = GameObject.Find("Hero").transform;
        Vector3 startPosition = transform.position;
        Quaternion startRotation = transform.rotation;

        yield return null;
        while (!Input.GetButtonDown("Skip"))
        {
            transform.position = Vector3.Slerp(transform.position, viewingPosition, 5f * Time.deltaTime);
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(viewingRotation), 5f * Time.deltaTime);
            hero.rotation = Quaternion.Slerp(hero.rotation, Quaternion.Euler(heroRotation), 9f * Time.deltaTime);
            yield return null;
        }

        // The Igor's Room listener never moves the camera itself, so the old view is put back here.
        transform.position = startPosition;
        transform.rotation = startRotation;

        GetComponent<CameraInputListenerIgorsRoom>().enabled = true;

        Destroy(this);
    }
}
