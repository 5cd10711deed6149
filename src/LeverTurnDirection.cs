/*
 * Carries one public integer direction value on a lever object.
 */
using UnityEngine;

public class LeverTurnDirection : MonoBehaviour
{
    public int dir;
}
