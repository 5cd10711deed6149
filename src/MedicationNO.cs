using UnityEngine;

/// <summary>
/// Marker on a floor tile: stepping on it hides the "Medication" sprite (CameraInputListenerRoom).
/// </summary>
public class MedicationNO : MonoBehaviour
{
}
