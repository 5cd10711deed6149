using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CameraDisableEnable : MonoBehaviour
{
	Vector3 randomVector;					// Hand held effect random position vector
	float randomSpeed;						// Hand held effect random speed
	float randomTime;						// Hand held effect random change time
	bool valuesChanged = false;				// Hand held effect check changed values

	public void EnableCameraEffects()
	{	
	}

	public void DisableCameraEffects()
	{
	}

	public void EnableCloseHint()
	{
		// Image visibility and the GameManager flag are set together so the recorded hint state
		// matches what is shown.
		GameObject.Find("CloseHint").GetComponent<Image>().enabled = true;
		GameManager.Instance.CloseHintEnabled = true;
	}

	public void DisableCloseHint()
	{
		GameObject.Find("CloseHint").GetComponent<Image>().enabled = false;
		GameManager.Instance.CloseHintEnabled = false;
	}

	/// <summary>
	/// Meant to be called every frame, since movement scales with Time.deltaTime; the target is a
	/// world-space point, not an offset from the camera.
	/// </summary>
	public void HandHeldEffect()
	{
		// The flag stays set until the coroutine clears it, so only one refresh coroutine runs at
		// a time.
		if (!valuesChanged)
		{
			randomVector = new Vector3(Random.Range(-1,1), Random.Range(-1,1), Random.Range(-1,1));		// Create random position vector
			randomSpeed = Random.Range(0.1f, 1f);														// Create random speed value
			valuesChanged = true;									
			StartCoroutine(ChangeHandHeldValues());														// Corrutine to create new random values
		}

		// Move camera to random position with random speed
		this.transform.position = Vector3.MoveTowards(this.transform.position, randomVector, randomSpeed * Time.deltaTime);
	}

	/// <summary>
	/// New target and speed are picked every 0.25 to 0.5 seconds.
	/// </summary>
	IEnumerator ChangeHandHeldValues()
	{
		// Wait random time before getting new vector and position
		yield return new WaitForSeconds(Random.Range(0.25f, 0.5f));
		valuesChanged = false;
	}

	public void EnableZoomEffects()
	{
		GameObject.Find("CloseHint2").GetComponent<Image>().enabled = true;
	}

	public void DisableZoomEffects()
	{
        GameObject.Find("CloseHint2").GetComponent<Image>().enabled = false;
	}

	public void ShowZoomEffects()
	{
		GameObject.Find("CloseHint2").GetComponent<Image>().enabled = true;
	}

	public void HideZoomEffects()
	{
		GameObject.Find("CloseHint2").GetComponent<Image>().enabled = false;
	}
}
