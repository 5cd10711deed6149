/*
 * Sets the hatch-opened flag when the object named ColliderForMatts enters this trigger.
 */
using UnityEngine;

public class LevelPassed : MonoBehaviour
{
    private void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.name == "ColliderForMatts")
        {
            GameManager.Instance.HatchOpened = true;
        }
    }
}
