using UnityEngine;

/// <summary>
/// Empty marker component with no fields or callbacks; the scripts that find it on a floor tile act on it.
/// </summary>
public class StatueExit : MonoBehaviour 
{
}
