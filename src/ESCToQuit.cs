using UnityEngine;

public class ESCToQuit : MonoBehaviour
{
	// Update is called once per frame
	void Update()
	{
		// "Back" must be set as an input axis, and a MenuSceneLoader must be on the same object.
		if(Input.GetButtonDown ("Back"))
		{
			gameObject.GetComponent<MenuSceneLoader>().Resume();
		}
	}
}
