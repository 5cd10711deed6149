/*
 * Switches on the assigned Things object whenever EnableMovings is called.
 */
using UnityEngine;

public class ActivateMovings : MonoBehaviour 
{

    public GameObject Things;

    public void EnableMovings()
    {
        Things.SetActive(true);
    }
}
