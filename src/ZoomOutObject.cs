/*
 * Holds a single GameObject reference set in the Inspector; no behaviour of its own.
 */
using UnityEngine;

public class ZoomOutObject : MonoBehaviour {
	public GameObject ZoomOutGO;
}
