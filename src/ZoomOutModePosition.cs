/*
 * Holds three coordinates and a size, set in the Inspector; no behaviour of its own.
 */
using UnityEngine;

public class ZoomOutModePosition : MonoBehaviour {
	public float ZoomX;
	public float ZoomY;
	public float ZoomZ;
	public float ZoomSize;
}
