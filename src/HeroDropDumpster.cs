using UnityEngine;

public class HeroDropDumpster : MonoBehaviour
{

    Vector3 EndPosition = new Vector3(-1,1.65f,-1);

    // Update is called once per frame
    void Update()
    {
        // Moves up to 100 units per second and stops exactly at EndPosition.
        transform.position = Vector3.MoveTowards(transform.position, EndPosition, Time.deltaTime * 100);
    }
}
