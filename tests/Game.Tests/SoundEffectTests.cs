/*
 * Checks that the exit and general sound managers move to the object that asked for a sound and
 * play its one-shot at the sound's own volume scaled by GameManager.MASTERSFXVolume. Build gives
 * both managers fresh clips so LastOneShot can be compared by reference. It also places the
 * laboratory gate, a disabled floor collider and a treasure chest at known positions.
 */
using UnityEngine;
using Xunit;

/// <summary>Sound effects play where their caller is, at their own volume times MASTERSFXVolume.</summary>
public class SoundEffectTests
{
    static void Build(string scene)
    {
        if (scene == "Master Level 9")
        {
            TestScene.Managers();
            SoundManager.Instance.OpenTreasureChest = new AudioClip();
            ExitSoundManager.Instance.DisableLazerBarrier = new AudioClip();
            GameObject gate = TestScene.Obj("LaboratoryGateEmpty", typeof(Animator));
            gate.transform.position = new Vector3(4, 0, 9);
            GameObject floors = new GameObject("DisabledFloorColliders");
            BoxCollider floor = TestScene.Add<BoxCollider>("FloorCollider2x2");
            floor.transform.SetParent(floors.transform);
            // The collider starts disabled; the terminal's sequence is expected to enable it.
            floor.enabled = false;
            TestScene.Add<TreasureChestSound>("TreasureChest").transform.position = new Vector3(-2, 0, 3);
        }
    }

    [Fact]
    public void TheLabGateAndAChestAreHeardWhereTheyAreAtTheirVolumeTimesTheMasterVolume()
    {
        TestScene.Reset("Master Level 9", Build);
        GameManager.Instance.MASTERSFXVolume = 0.5f;
        // The terminal is added after the reset, so its timing starts here. After 5.2 seconds the
        // gate is open, the floor collider is on, and the barrier sound has played at the gate's
        // position.
        TestScene.Add<ElectricDoorLaboratory>("LaboratorySecurityTerminal");

        Host.Run(5.2f);
        AudioSource exit = ExitSoundManager.Instance.Source;
        Assert.Same(ExitSoundManager.Instance.DisableLazerBarrier, exit.LastOneShot);
        // The master volume is 0.5, so a played volume of 0.5 means the barrier sound's own volume
        // is 1.
        Assert.Equal(0.5f, exit.LastOneShotVolume, 4);
        Assert.Equal(new Vector3(4, 0, 9), ExitSoundManager.Instance.transform.position);
        Assert.True(GameObject.Find("LaboratoryGateEmpty").GetComponent<Animator>().GetBool("LaboratoryGateOpen"));
        Assert.True(GameObject.Find("FloorCollider2x2").GetComponent<BoxCollider>().enabled);

        GameObject.Find("TreasureChest").GetComponent<TreasureChestSound>().PlayOpen();
        AudioSource sfx = SoundManager.Instance.Source;
        Assert.Same(SoundManager.Instance.OpenTreasureChest, sfx.LastOneShot);
        // The chest's open sound plays at its own 0.75 times the master 0.5, which gives 0.375.
        Assert.Equal(0.75f * 0.5f, sfx.LastOneShotVolume, 4);
        Assert.Equal(new Vector3(-2, 0, 3), SoundManager.Instance.transform.position);
        Assert.Null(Host.LastException);
    }
}
