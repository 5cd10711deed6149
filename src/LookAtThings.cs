using UnityEngine;
using System.Collections;

/// <summary>
/// Look-at view added to the Main Camera by CameraInputListener, CameraInputListenerFree or
/// CameraInputListenerRoom, each of which disables itself first. The camera eases to the view and
/// the hero turns until Skip is pressed; then the camera snaps back, the listener is enabled again
/// and this component removes itself.
/// </summary>
public class LookAtThings : MonoBehaviour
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

        // Waiting a frame first keeps a Skip pressed in the frame the view opened from closing it.
        yield return null;
        while (!Input.GetButtonDown("Skip"))
        {
            transform.position = Vector3.Slerp(transform.position, viewingPosition, 5f * Time.deltaTime);
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(viewingRotation), 5f * Time.deltaTime);
            hero.rotation = Quaternion.Slerp(hero.rotation, Quaternion.Euler(heroRotation), 9f * Time.deltaTime);
            yield return null;
        }

        transform.position = startPosition;
        transform.rotation = startRotation;
        HandBack();
        Destroy(this);
    }

    /// <summary>Enables again the listener that disabled itself before adding this.</summary>
    protected virtual void HandBack()
    {
        if (GetComponent<CameraInputListener>() != null)
        {
            GetComponent<CameraInputListener>().enabled = true;
        }
        else if (GetComponent<CameraInputListenerFree>() != null)
        {
            GetComponent<CameraInputListenerFree>().enabled = true;
        }
        else
        {
            GetComponent<CameraInputListenerRoom>().enabled = true;
        }
    }
}
