/*
 * Three public actions: trigger the RandomNoteFixed note, restore the close hint and paper camera
 * input, and play a sound at the camera.
 */
using UnityEngine;

public class FixedRandomNote11 : CameraDisableEnable
{
	public void ActivateStuff()
	{
		GameObject.Find("RandomNoteFixed").GetComponent<RandomNote>().TriggerNote();
	}

	public void ActivateStuff2()
	{
		EnableCloseHint();
		Camera.main.GetComponent<CameraInputListenerPaper>().IsDisabled = false;
	}

	public void TepaSounds()
	{
		SoundManager.Instance.PlayTepa(Camera.main.transform.position);
	}
}
