using UnityEngine;

/// <summary>
/// Inspector data on a clickable object: where the camera goes to look at it (world position and
/// Euler angles) and which way the hero then faces. The listeners hand these to LookAtThings or
/// LookAtEscapePlan.
/// </summary>
public class LookAtMe : MonoBehaviour
{
    public Vector3 viewingPosition;
    public Vector3 viewingRotation;
    public Vector3 heroRotation;
}
