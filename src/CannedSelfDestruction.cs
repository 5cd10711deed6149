/*
 * Each frame, moves a can along z or x according to its direction flags, optionally pulls its
 * other coordinates toward set targets, and eases its rotation upright. Other components flip
 * these flags, and CanIt destroys the object after timeToCan seconds.
 */
using UnityEngine;
using System.Collections;

public class CannedSelfDestruction : MonoBehaviour
{
    /// <summary>
    /// Units per second; at 2.5 and a 0.02 s frame the can moves 0.05 units.
    /// </summary>
    public float speed = 2.5f;
    public bool down;
    public bool up;
    public bool left;
    public bool right;
    public bool standUp;
    public float timeToCan;

    /// <summary>
    /// Read only while correctCourse is set: z-moving cans chase X and Y, x-moving cans chase Y and
    /// Z.
    /// </summary>
    public float desiredXAxel;
    public float desiredZAxel;
    public float desiredYAxel;
    public bool correctCourse;

    void Update()
    {
        
        // Each flag is checked on its own, so flags set together add their motions.
        if (down)
        {
            transform.position = transform.position + new Vector3(0, 0, -Time.deltaTime * speed);
            if (correctCourse)
            {
                // Slerp treats positions as directions from the origin; a t of deltaTime closes
                // about 1.7% of the gap per frame at 60 fps.
                transform.position = Vector3.Slerp(transform.position, new Vector3(desiredXAxel, desiredYAxel, transform.position.z), 1 * Time.deltaTime);
            }
        }
        if (up)
        {
            transform.position = transform.position + new Vector3(0, 0, Time.deltaTime * speed);
            if (correctCourse)
            {
                transform.position = Vector3.Slerp(transform.position, new Vector3(desiredXAxel, desiredYAxel, transform.position.z), 1 * Time.deltaTime);
            }
        }
        if (right)
        {
            transform.position = transform.position + new Vector3(Time.deltaTime * speed, 0, 0);
            if (correctCourse)
            {
                transform.position = Vector3.Slerp(transform.position, new Vector3(transform.position.x, desiredYAxel, desiredZAxel), 1 * Time.deltaTime);
            }
        }
        if (left)
        {
            transform.position = transform.position + new Vector3(-Time.deltaTime * speed, 0, 0);
            if (correctCourse)
            {
                transform.position = Vector3.Slerp(transform.position, new Vector3(transform.position.x, desiredYAxel, desiredZAxel), 1 * Time.deltaTime);
            }
        }
        if (standUp)
        {
            // A fixed 5% per frame, so how fast the can stands up depends on frame rate.
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0,0,0), 0.05f);
        }
    }

    public void CanIt()
    {
        StartCoroutine(Canish());
    }

    IEnumerator Canish()
    {
        yield return new WaitForSeconds(timeToCan);
        
        Destroy(this.gameObject);
    }
}
