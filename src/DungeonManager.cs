using UnityEngine;

/// <summary>
/// Remembers across reloads that the hero took the Dungeon's fake exit. CameraLevelEnd,
/// MenuSceneLoader and CameraInputListenerSpaceship destroy this object by hand to reset it.
/// </summary>
public class DungeonManager : MonoBehaviour
{
    private static DungeonManager instance;

    public static DungeonManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<DungeonManager>();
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

    public bool DungeonIsFailed;
}
