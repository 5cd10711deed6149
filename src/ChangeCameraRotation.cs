/*
 * Data-only component carrying a single float, NewRotation, with no logic.
 */
using UnityEngine;

public class ChangeCameraRotation : MonoBehaviour {

	public float NewRotation;
}
