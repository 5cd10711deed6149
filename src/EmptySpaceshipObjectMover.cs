/*
 * Moves the object forward along its own axis at 10 units per second between StartIt and StopIt.
 * It also relays the named trigger volumes it enters to the main camera's spaceship input
 * listener: the far and near triggers set IsFarAway, the ending trigger calls the ending method,
 * and the bloom trigger enables bloom.
 */
using UnityEngine;

public class EmptySpaceshipObjectMover : MonoBehaviour 
{
    private bool canMove;
    private bool bloomAndShitEnabled;

    public void StartIt()
    {
        canMove = true;
    }

    public void StopIt()
    {
        canMove = false;
    }

    private void Update()
    {
        if (canMove)
        {
            transform.Translate(Vector3.forward * Time.deltaTime * 10f);
        }
    }

    private void OnTriggerEnter(Collider collision)
    {
        // Every match returns at once, so a single trigger produces at most one camera call.
        if (collision.gameObject.name == "CameraFarTrigger")
        {
            Camera.main.GetComponent<CameraInputListenerSpaceship>().IsFarAway = true;
            return;
        }

        if (collision.gameObject.name == "CameraNearTrigger")
        {
            Camera.main.GetComponent<CameraInputListenerSpaceship>().IsFarAway = false;
            return;
        }

        if (collision.gameObject.name == "CameraEndingTrigger")
        {
            Camera.main.GetComponent<CameraInputListenerSpaceship>().EndThisShit();
            return;
        }

        if (collision.gameObject.name == "CameraBloom" && !bloomAndShitEnabled)
        {
            Camera.main.GetComponent<CameraInputListenerSpaceship>().EnableBloomAndShit();
            return;
        }
    }
}
