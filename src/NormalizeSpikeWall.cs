/*
 * Data that SpikeWall reads on contact: the z to settle at, and whether outer lanes settle at x =
 * ±2.5 instead of ±3.
 */
using UnityEngine;

public class NormalizeSpikeWall : MonoBehaviour
{
    public float FinalZDestination;
    public bool NeedsToBeMoreCentered;
}
