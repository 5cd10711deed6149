/*
 * Holds a single public string, music, and has no behavior.
 */
using UnityEngine;

public class MusicDJ : MonoBehaviour 
{
	public string music;
}
