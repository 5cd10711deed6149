/*
 * Plays a fixed sequence on successive Up presses, with cineNumber counting the steps. The first
 * three presses place gun smoke at the Hero's position, rotated 270 degrees about X, and destroy
 * that Hero; the first press also moves EnemyStanding to (1, 0.75, 0) and starts its idle. The
 * fourth press loads the next scene by build index.
 */
using UnityEngine;

public class CameraInputListenerLaunchTrailer : MonoBehaviour
{

    private int cineNumber = 0;

    void Update()
    {

		if (Input.GetButtonDown("Up"))
        {
            if (cineNumber == 0)
            {
                //Freeze
                GunSmokeManager.Instance.TranformPosition(GameObject.Find("Hero").transform.position, Quaternion.Euler(270, 0f, 0f));
                GameObject.Destroy(GameObject.Find("Hero").gameObject);
                GameObject.Find("EnemyStanding").transform.position = new Vector3(1f, 0.75f, 0f);
                GameObject.Find("EnemyStanding").GetComponent<EnemyStanding>().PlayIdleForLaunchTrailer();

                cineNumber++;

            }
            else if (cineNumber == 1)
            {
                // Freeze
                GunSmokeManager.Instance.TranformPosition(GameObject.Find("Hero").transform.position, Quaternion.Euler(270, 0f, 0f));
                GameObject.Destroy(GameObject.Find("Hero").gameObject);

                cineNumber++;
            }
            else if (cineNumber == 2)
            {
                // Freeze
                GunSmokeManager.Instance.TranformPosition(GameObject.Find("Hero").transform.position, Quaternion.Euler(270, 0f, 0f));
                GameObject.Destroy(GameObject.Find("Hero").gameObject);

                cineNumber++;
            }
            else if (cineNumber == 3)
            {
                // cineNumber stays at 3, so any later press requests this load again.
                Application.LoadLevel(Application.loadedLevel + 1);
            }
        }

    }



}
