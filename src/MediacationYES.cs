using UnityEngine;

/// <summary>
/// Marker on a floor tile: stepping on it shows the "Medication" sprite (CameraInputListenerRoom).
/// </summary>
public class MediacationYES : MonoBehaviour
{
}
