/*
 * Checks each frame whether the event system has no selected object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Controls : MonoBehaviour
{
	public Controls()
	{
	}

	private void Update()
	{
		if (EventSystem.current.currentSelectedGameObject == null)
		{
			
		}
	}
}
