/*
 * Holds one integer, Pos, set in the Inspector; it has no behaviour of its own.
 */
using UnityEngine;

public class CameraPosForRoom : MonoBehaviour {
    public int Pos;
}
