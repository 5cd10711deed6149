/*
 * One link in a chain: each instance holds the next transform, and IsLastOne marks the end of the
 * chain.
 */
using UnityEngine;

public class TNTNextFlareWaypoint : MonoBehaviour {
	public bool IsLastOne;
	public Transform NextFlareWayPoint;
}
