/*
 * Spins the object about its local z axis at 300 degrees per second.
 */
using UnityEngine;

public class SpinSaw : MonoBehaviour 
{
    private void Update()
    {
        transform.Rotate(Vector3.forward * Time.deltaTime * 300f, Space.Self);
    }
}
