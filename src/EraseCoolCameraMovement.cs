using UnityEngine;

/// <summary>
/// Has no members; serves only as a component marker that other code can find.
/// </summary>
public class EraseCoolCameraMovement : MonoBehaviour {
}
