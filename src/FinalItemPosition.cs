/*
 * Holds one serialized Vector3 position set in the inspector, with no behavior.
 */
using UnityEngine;

public class FinalItemPosition : MonoBehaviour
{
	public Vector3 FinalPos;
}
