using UnityEngine;

/// <summary>
/// Holds a name string set in the Inspector.
/// </summary>
public class PaintingWallName : MonoBehaviour {
	public string Name;

}
