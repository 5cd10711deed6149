using UnityEngine;

/// <summary>
/// Where the cargo lift stands, kept across reloads. False means the lift starts at the top.
/// </summary>
public class ElevatorManager : MonoBehaviour
{
    private static ElevatorManager instance;

    public static ElevatorManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<ElevatorManager>();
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

    public bool ElevatorIsDown;
}
