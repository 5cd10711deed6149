/*
 * Carries one public flag recording whether a lift is up.
 */
using UnityEngine;

public class Lift : MonoBehaviour
{
    public bool LiftIsUp;
}
