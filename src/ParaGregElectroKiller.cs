/*
 * When the object named Hero enters this trigger, the wall sound plays and ShockedIgorManager is
 * placed two units along x from this wall, at the hero's height and depth. The object named
 * ShockedIgor(Clone) is turned to the hero's yaw, and the camera's room input is swapped for a
 * fail-movement component. Several named scene objects are removed, then the hero and this object
 * are destroyed.
 */
using UnityEngine;

public class ParaGregElectroKiller : MonoBehaviour {
		private float Igor_Y_Rot;

	void OnTriggerEnter(Collider collision)
	{
		if(collision.gameObject.name == "Hero")
		{
		
			Igor_Y_Rot = collision.gameObject.transform.rotation.eulerAngles.y;
			SoundManager.Instance.PlayElectricWall(transform.position);
			ShockedIgorManager.Instance.TranformPosition(new Vector3(transform.position.x + 2, collision.gameObject.transform.position.y, collision.gameObject.transform.position.z));
			GameObject.Find("ShockedIgor(Clone)").transform.rotation = Quaternion.Euler(0f, Igor_Y_Rot, 0f);
			Camera.main.GetComponent<CameraInputListenerRoom>().enabled = false;
			Camera.main.gameObject.AddComponent<CameraFailMovementElectricWall>();
			Destroy(GameObject.Find("ArrowMark(Clone)"));
				Destroy(GameObject.Find("NumberLockCanvas"));
			Destroy(GameObject.Find("LightRays (4)"));

				Destroy(collision.gameObject);
				Destroy(gameObject);
		}
	}
}
