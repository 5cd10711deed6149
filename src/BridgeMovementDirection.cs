/*
 * Holds an integer moving direction set for each object; it has no behaviour of its own.
 */
using UnityEngine;

public class BridgeMovementDirection : MonoBehaviour 
{

    public int MovingDirection;
}
