/*
 * Data-only component holding one integer, PuzzleNumber.
 */
using UnityEngine;

public class PuzzleSolver : MonoBehaviour {

    public int PuzzleNumber;
}
