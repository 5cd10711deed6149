/*
 * Slides the hero onto the floor tile beneath it. Start casts one ray down to find the tile's
 * target x and z. Update then steps toward that point each frame, holding height at the parent's
 * level, and removes the component once it is within a quarter unit.
 */
using UnityEngine;

public class HeroBadassErasesArrowMarkMovement : MonoBehaviour {

    private Vector3 down;

    private RaycastHit hit;

    private float hitX;
    private float hitZ;
    private int colliderYAngle;

    private Vector3 shootPosition;
    private bool thingsAreGreat;

    private float parentY;

    private void Start()
    {
        parentY = transform.parent.position.y;
        // The ray starts at this object's x and z, half a unit above the parent, and is cast along
        // the object's local down for up to 100 units.
        shootPosition = new Vector3(transform.position.x, parentY + 0.5f, transform.position.z);
        down = transform.TransformDirection(Vector3.down);

        // If nothing is hit, or the collider has another name, hitX and hitZ keep their default of
        // 0, and the hero heads toward world x 0, z 0.
        if (Physics.Raycast(shootPosition, down, out hit, 100f))
        {
            if (hit.collider.name == "FloorCollider2x2")
            {
                hitX = hit.transform.gameObject.transform.position.x;
                hitZ = hit.transform.gameObject.transform.position.z;
            }
            else if (hit.collider.name == "FloorCollider3x2")
            {
                // The yaw is truncated to an int and one degree either side is accepted. For
                // example, 359.6 becomes 359, counts as 0, and puts the target half a unit along
                // +x. Any yaw outside the three bands, such as 270, falls to the last branch.
                colliderYAngle = (int)hit.transform.gameObject.transform.rotation.eulerAngles.y;

                if (colliderYAngle == 359 || colliderYAngle == 0 || colliderYAngle == 1)
                {
                    hitX = hit.transform.gameObject.transform.position.x + 0.5f;
                    hitZ = hit.transform.gameObject.transform.position.z;
                }
                else if (colliderYAngle == 179 || colliderYAngle == 180 || colliderYAngle == 181)
                {
                    hitX = hit.transform.gameObject.transform.position.x - 0.5f;
                    hitZ = hit.transform.gameObject.transform.position.z;
                }
                else if (colliderYAngle == 89 || colliderYAngle == 90 || colliderYAngle == 91)
                {
                    hitX = hit.transform.gameObject.transform.position.x;
                    hitZ = hit.transform.gameObject.transform.position.z - 0.5f;
                }
                else
                {
                    hitX = hit.transform.gameObject.transform.position.x;
                    hitZ = hit.transform.gameObject.transform.position.z + 0.5f;
                }
            }
        }
    }

	// Update is called once per frame
	void Update () {
        // Both offsets must lie strictly between -0.25 and 0.25; a target x of 2 with a position x
        // of 1.8 passes.
        if (transform.position.x - hitX > -0.25f && transform.position.x - hitX < 0.25f)
        {
            if (transform.position.z - hitZ > -0.25f && transform.position.z - hitZ < 0.25f)
            {
                Destroy(GetComponent<HeroBadassErasesArrowMarkMovement>());
                return;
            }
        }

        // Height is reset to the parent's y, or 0.2 above it while IsOnMatt is set, before each
        // step of at most 10 units per second.
        if (GetComponent<HeroMeshRotator>().IsOnMatt)
        {
            transform.position = new Vector3(transform.position.x, parentY + 0.2f, transform.position.z);
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(hitX, parentY + 0.2f, hitZ), 10f * Time.deltaTime);
        }
        else
        {
            transform.position = new Vector3(transform.position.x, parentY, transform.position.z);
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(hitX, parentY, hitZ), 10f * Time.deltaTime);
        }
    }
}
