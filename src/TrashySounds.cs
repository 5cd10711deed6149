/*
 * Plays the dumpster-fall sound through the shared 2D sound manager.
 */
using UnityEngine;

public class TrashySounds : MonoBehaviour
{
	public void SoundsLikeTrash() {
		SoundManager2D.Instance.PlayDumpsterFall ();
	}
}
