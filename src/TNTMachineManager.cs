using UnityEngine;

/// <summary>
/// Which TNT-machine puzzles are solved, kept across reloads of the level. CameraLevelEnd,
/// MenuSceneLoader and CameraInputListenerSpaceship destroy this object by hand to reset it.
/// </summary>
public class TNTMachineManager : MonoBehaviour
{
    private static TNTMachineManager instance;

    public static TNTMachineManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<TNTMachineManager>();
            }

            return instance;
        }
    }

    private void Awake()
    {
        if (instance == null || instance == this)
        {
            instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != instance)
            {
                Destroy(this.gameObject);
            }
        }
    }

    public bool Puzzle1Solved;
    public bool Puzzle2Solved;
    public bool Puzzle3Solved;
    public bool Puzzle4Solved;
    public bool Puzzle5Solved;
}
