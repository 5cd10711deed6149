/*
 * Lazily created singleton that loads the "ArrowMarkStairs" prefab from Resources and lets callers
 * move it.
 */
using UnityEngine;

public class ArrowMarkManagerStairs : MonoBehaviour {

    public static ArrowMarkManagerStairs Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject tmp = (GameObject)Instantiate(Resources.Load("ArrowMarkStairs"));
                instance = tmp.GetComponent<ArrowMarkManagerStairs>();
            }
            return instance;
        }
    }

    /// <summary>
    /// Only sets the world position, with no parenting, status or checks.
    /// </summary>
    public void TransformPosition(Vector3 position)
    {
        transform.position = position;
    }

    private static ArrowMarkManagerStairs instance = null;
}
