/*
 * dropTheP lowers this object by 15 world units on each call.
 */
using UnityEngine;

public class DropTheParticles : MonoBehaviour
{

    public void dropTheP ()
    {
       transform.position = transform.position - new Vector3(0, 15, 0);
    }
}
