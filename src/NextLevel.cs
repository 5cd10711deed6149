/*
 * Data-only component naming a level, a music-change flag and a camera location and rotation.
 */
using UnityEngine;

public class NextLevel : MonoBehaviour
{

    public bool ChangeMusic;
    public string LevelName;
    public Vector3 CamLoc;
    public float CamRotX;
    public float CamRotY;
}
