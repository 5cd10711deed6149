/*
 * Moves, rotates or pulses its object each frame according to public flags. Update applies only
 * the first set flag, in the order Right, Up, Down, Left, Sun, Tree, PinkFlower, and other scripts
 * start movement by setting one. For Sun and Tree, Start launches a coroutine that flips a
 * direction flag on a fixed interval, which turns the per-frame motion into a back-and-forth.
 */
using UnityEngine;
using System.Collections;

public class Mover : MonoBehaviour {

    public float Speed;
    public bool Right = false;
    public bool Up = false;
    public bool Down = false;
    public bool Left = false;
    public bool Sun = false;
    public bool Tree = false;
    bool scaleBigger = false;
    public bool rotateLeft = false;
    public bool PinkFlower;

    void Start()
    {
        if (Sun)
            StartCoroutine(SunBeamAnim());

        if (Tree)
            StartCoroutine(TreeTopAnim());
    }

    void Update ()
    {
        if (Right)
        {
            transform.Translate(Vector3.right * Speed * Time.deltaTime);
        }

        else if (Up)
        {
            transform.Translate(Vector3.up * Speed * Time.deltaTime);
        }

        else if (Down)
        {
            transform.Translate(Vector3.down * Speed * Time.deltaTime);
        }
        else if (Left)
        {
            transform.Translate(Vector3.left * Speed * Time.deltaTime);
        }

        else if (Sun)
        {
            transform.Rotate(Vector3.back, Speed * Time.deltaTime);

            if (scaleBigger)
            {
                // Scale changes by 0.5 per second, and the flag flips every 0.25 seconds, so each
                // swing is about 0.125.
                transform.localScale += new Vector3(1, 1, 1) * Time.deltaTime * 0.5f;
            }
            else
            {
                transform.localScale -= new Vector3(1, 1, 1) * Time.deltaTime * 0.5f;
            }
        }

        else if (Tree)
        {
            // Eases toward a tilt of 3 degrees to either side, and the flag flips every 2.5
            // seconds.
            if (rotateLeft)
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0f, 0f, -3f), Time.deltaTime * Speed);
            else
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0f, 0f, 3f), Time.deltaTime * Speed);
        }
        else if (PinkFlower)
        {
            // Only TreeTopAnim flips rotateLeft, and it runs only when Tree is set, while this
            // branch runs only when Tree is false. Here the flag therefore keeps its assigned
            // value.
            if (rotateLeft)
                transform.Rotate(Vector3.back, Speed * Time.deltaTime);
            else
                transform.Rotate(-Vector3.back, Speed * Time.deltaTime);
        }
    }

    IEnumerator SunBeamAnim()
    {
        if (scaleBigger)
        {
            scaleBigger = false;
        }
        else
        {
            scaleBigger = true;
        }

        yield return new WaitForSeconds(0.25f);

        // Each run starts the next one before it ends, so the toggling repeats for the object's
        // lifetime.
        StartCoroutine(SunBeamAnim());
    }

    IEnumerator TreeTopAnim()
    {
        if (rotateLeft)
        {
            rotateLeft = false;
        }
        else
        {
            rotateLeft = true;
        }

        yield return new WaitForSeconds(2.5f);

        StartCoroutine(TreeTopAnim());
    }
}
