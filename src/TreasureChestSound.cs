/*
 * Forwards chest open and close events to SoundManager, passing this object's position.
 */
using UnityEngine;

public class TreasureChestSound : MonoBehaviour {

    public void PlayOpen()
    {
        SoundManager.Instance.PlayOpenTreasureChest(this.transform.position);
    }

    public void PlayClose()
    {
        SoundManager.Instance.PlayCloseTreasureChest(this.transform.position);
    }
}
