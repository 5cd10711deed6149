/*
 * Holds inspector settings: X and Z limits, each with its own enable flag, plus Y and extra-Z
 * options.
 */
using UnityEngine;

public class FreeCameraMaxPositions : MonoBehaviour
{
	public bool UseMaxX;
	public bool UseMinX;
	public bool UseMaxZ;
	public bool UseMinZ;

	public float MaxX;
	public float MinX;
	public float MaxZ;
	public float MinZ;

	public float NewY;

	public bool SetExtraZToUpValue;
	public bool SetExtraZToDownValue;

	public bool SetY;
}
