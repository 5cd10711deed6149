/*
 * flap asks the shared SoundManager to play PlayRafunzelsWing at this object's position.
 */
using UnityEngine;

public class FleadFlap : MonoBehaviour
{
    public void flap()
    {
        SoundManager.Instance.PlayRafunzelsWing(transform.position);
    }
}
