/*
 * Moves a ball along a looping list of waypoints and plays a sound at each turn. If the hero
 * touches it, the ball works out which side he came from and places a shocked figure 2 units from
 * the ball on that side. It then removes the hero and freezes every ball by destroying their
 * ElectricBall components.
 */
using UnityEngine;

public class ElectricBall : MonoBehaviour
{
    public Vector3[] WayPointPosition;
    int numberOfWaypoints;
    int currentWayPoint;
    /// <summary>
    /// Start heads for index 1, so WayPointPosition needs at least two entries.
    /// </summary>
    int nextWayPoint = 1; // first waypoint
    Vector3 destination;
    public AudioSource Source;
    GameObject[] electricBalls;
    bool canMove;
    float Igor_X;
    float Igor_Z;
    float Difference_X;
    float Difference_Z;
    float Igor_Y_Rot;

    float volume = 0.5f;
    float level9Volume = 1f;

    private void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.name == "Hero")
        {
            canMove = false;
            gameObject.tag = "KamikazeFleadTrigger";
            SoundManager.Instance.PlayElectricWall(transform.position);
            Igor_X = collision.gameObject.transform.position.x;
            Igor_Z = collision.gameObject.transform.position.z;
            Difference_X = transform.position.x - Igor_X;
            Difference_Z = transform.position.z - Igor_Z;
            Igor_Y_Rot = collision.gameObject.transform.rotation.eulerAngles.y;
            Camera.main.GetComponent<CameraInputListener>().enabled = false;
            // X is checked before Z, with 0.25 units of slack on each. For example, ball x 10 and
            // hero x 11 give -1, so the figure goes to x 12. If both offsets lie within ±0.25, no
            // branch runs and no camera mover is added.
            if (Difference_X < -0.25f)
            {
                ShockedIgorManager.Instance.TranformPosition(new Vector3(transform.position.x + 2f, collision.gameObject.transform.position.y, collision.gameObject.transform.position.z));
                Camera.main.gameObject.AddComponent<CameraFailMovementElectricWall>();
            }
            else if (Difference_X > 0.25f)
            {
                ShockedIgorManager.Instance.TranformPosition(new Vector3(transform.position.x - 2f, collision.gameObject.transform.position.y, collision.gameObject.transform.position.z));
                Camera.main.gameObject.AddComponent<CameraFailMovementElectricWall>();
            }
            else if (Difference_Z < -0.25f)
            {
                ShockedIgorManager.Instance.TranformPosition(new Vector3(collision.gameObject.transform.position.x, collision.gameObject.transform.position.y, transform.position.z + 2f));
                Camera.main.gameObject.AddComponent<CameraFailMovementElectricWall>();
                Camera.main.gameObject.GetComponent<CameraFailMovementElectricWall>().BehindBarrel = true;
            }
            else if (Difference_Z > 0.25f)
            {
                ShockedIgorManager.Instance.TranformPosition(new Vector3(collision.gameObject.transform.position.x, collision.gameObject.transform.position.y, transform.position.z - 2f));
                Camera.main.gameObject.AddComponent<CameraFailMovementElectricWall>();
            }
            GameObject.Find("ShockedIgor(Clone)").transform.rotation = Quaternion.Euler(0f, Igor_Y_Rot, 0f); 
            Destroy(collision.gameObject);
            Stop();
        }
    }

    // Use this for initialization
    void Start()
    {
        canMove = true;
        // Holds the last index, not the count.
        numberOfWaypoints = WayPointPosition.Length - 1;
        destination = WayPointPosition[nextWayPoint];
    }

    // Update is called once per frame
    void Update()
    {
        // Move ball
        if (canMove == true)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, destination, Time.deltaTime * 5f);
        }

        // Wait to switch the waypoint
        if (transform.localPosition.x == destination.x)
            if (transform.localPosition.z == destination.z)
            {
                // Exact equality works because MoveTowards lands exactly on the target, and only x
                // and z are compared. With three waypoints the destinations run 1, 2, 0, 1,
                // wrapping once currentWayPoint reaches the last index.
                if (numberOfWaypoints > currentWayPoint)
                {
                    currentWayPoint = currentWayPoint + 1;
                }
                else { currentWayPoint = 0; }

                goToNextWaypoint();
            }
    }

    // Change waypoint
    void goToNextWaypoint()
    {
        PlayTurnAudio();
        if (numberOfWaypoints > currentWayPoint)
        {
            nextWayPoint = currentWayPoint;
            nextWayPoint = nextWayPoint + 1;
        }
        else { nextWayPoint = 0; }
        destination = WayPointPosition[nextWayPoint];
    }

    void Stop()
    {
        electricBalls = GameObject.FindGameObjectsWithTag("ElectricBall");
        foreach (GameObject eBall in electricBalls)
        {
            // Destroying the components, this one included, stops all movement and further trigger
            // handling on every ball.
            Destroy(eBall.GetComponent<ElectricBall>());
        }
    }

    void PlayTurnAudio()
    {
        // The level name chooses the base volume: 0.5 normally and 1 in that level, each scaled by
        // the master SFX volume. A master volume of 0.8 gives 0.4 or 0.8.
        if (Application.loadedLevelName != "Master Level 9 part 2")
        {
            Source.volume = volume * GameManager.Instance.MASTERSFXVolume;
        }
        else
        {
            Source.volume = level9Volume * GameManager.Instance.MASTERSFXVolume;
        }
        Source.Play();
    }
}
