/*
 * Tests the laboratory keycard gate, the lab door's hat scanner and Greg's teleport particles on
 * scenes built in code: Laboratory sets up the shared hero, camera and UI, and BuildGate or
 * BuildLab adds each test's objects. Flags on TemporaryManager and GameManager are switched
 * between taps, so one test sees the same collider refuse and then accept. Host.Run moves time
 * forward to the points where the delayed effects must have happened.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The keycard gate, the lab door's hat scanner and Greg's teleport particles.</summary>
public class LaboratoryTests
{
    static GameObject Obj(string name, params System.Type[] types)
    {
        return TestScene.Obj(name, types);
    }

    /// <summary>
    /// Parents the child with SetParent and does not change its position.
    /// </summary>
    static GameObject Child(GameObject parent, string name, params System.Type[] types)
    {
        GameObject child = Obj(name, types);
        child.transform.SetParent(parent.transform);
        return child;
    }

    /// <summary>
    /// Builds a tappable tile: a BoxCollider on layer 14 at world (x,0,z).
    /// </summary>
    static GameObject Box(string name, float x, float z, params System.Type[] types)
    {
        GameObject g = Obj(name, types);
        g.AddComponent<BoxCollider>();
        g.layer = 14;
        g.transform.position = new Vector3(x, 0, z);
        return g;
    }

    /// <summary>A laboratory level: the hero at z, the camera with its listener and the UI.</summary>
    static void Laboratory(float heroZ)
    {
        TestScene.Managers();
        GameObject layer = new GameObject("Layer1");
        GameObject hero = Obj("Hero", typeof(Spinner));
        hero.transform.SetParent(layer.transform);
        hero.transform.position = new Vector3(0, 0, heroZ);
        Child(hero, "HeroMesh", typeof(Animation));
        new GameObject("HatchBottom");
        Obj("UI_Canvas", typeof(Animator));
        Obj("CloseHint", typeof(Image));
        // The inventory starts with the "KeyCard" bool set, so the gate test can check that using
        // the card clears it.
        Obj("InventoryItem", typeof(Animator)).GetComponent<Animator>().SetBool("KeyCard", true);
        GameObject cam = Obj("Main Camera", typeof(Camera), typeof(CameraInputListener));
        cam.tag = "MainCamera";
        cam.transform.SetParent(layer.transform);
    }

    static void BuildGate(string scene)
    {
        // The hero stands at z -12 and the terminal at z -11, so the terminal is one tile ahead
        // and "Up" taps it.
        Laboratory(-12);
        Box("LaboratorySecurityTerminal", 0, -11, typeof(Animator));
        foreach (string knob in new[] { "LaboratoryWallKnobComputer", "LaboratoryWallKnobComputer2" })
        {
            // The knob animators start disabled; the gate test expects the second knob's animator
            // to be enabled by the keycard.
            Child(Obj(knob), "Knob", typeof(ParticleSystem), typeof(Animator)).GetComponent<Animator>().enabled = false;
        }
        // Creates screens (3) to (5); the gate test expects screen (4) to be gone 1.1 seconds
        // after the card is used.
        for (int i = 3; i <= 5; i++)
        {
            new GameObject("LaboratorySecurityTerminalScreen (" + i + ")");
        }
        Obj("LaboratoryGateEmpty", typeof(Animator));
        Child(new GameObject("DisabledFloorColliders"), "FloorCollider2x2", typeof(BoxCollider)).GetComponent<BoxCollider>().enabled = false;
    }

    static void BuildLab(string scene)
    {
        // The hero stands at the origin, with the scanner tile ahead at z 1, the particle
        // activator to the right at x 1 and the disabler to the left at x -1; all three tiles are
        // named "FloorCollider2x2".
        Laboratory(0);
        Box("FloorCollider2x2", 0, 1, typeof(ParanoidSecurityScan));
        Box("FloorCollider2x2", 1, 0, typeof(GregTeleportParticleActivator));
        Box("FloorCollider2x2", -1, 0, typeof(GregTeleportParticleDisablator));
        // The door sits far ahead at z 10 under Layer38, and its own floor collider stays disabled
        // until the door has opened.
        GameObject door = Child(new GameObject("Layer38"), "LaboratoryDoor", typeof(Animator));
        door.transform.position = new Vector3(0, 0, 10);
        Child(door, "FloorCollider2x2", typeof(BoxCollider)).GetComponent<BoxCollider>().enabled = false;
        // Both teleport particle systems start with emission off.
        Obj("GregPortPS", typeof(ParticleSystem)).GetComponent<ParticleSystem>().enableEmission = false;
        Obj("GregPortPS2", typeof(ParticleSystem)).GetComponent<ParticleSystem>().enableEmission = false;
        new GameObject("TeleportInGreg");
    }

    [Fact]
    public void TheKeycardOpensTheLaboratoryGate()
    {
        TestScene.Reset("Master Level 9", BuildGate);
        // Without the keycard flag, tapping the terminal starts nothing, so
        // CameraShowElectricGateOpen never appears.
        TestScene.Tap("Up");
        Assert.Null(Camera.main.GetComponent<CameraShowElectricGateOpen>());

        // With the flag and a sound clip set, the same tap starts the gate sequence and at once
        // takes input away, uses up the card and switches on the terminal.
        TemporaryManager.Instance.KeycardPickedUp = true;
        ExitSoundManager.Instance.DisableLazerBarrier = new AudioClip();
        TestScene.Tap("Up");
        Assert.NotNull(Camera.main.GetComponent<CameraShowElectricGateOpen>());
        Assert.False(Camera.main.GetComponent<CameraInputListener>().enabled);
        Assert.False(GameObject.Find("InventoryItem").GetComponent<Animator>().GetBool("KeyCard"));
        Assert.True(TemporaryManager.Instance.KeycardDoorOpened);
        Assert.True(GameObject.Find("LaboratorySecurityTerminal").GetComponent<Animator>().GetBool("SecurityTerminalOn"));
        Assert.True(GameObject.Find("LaboratoryWallKnobComputer2").GetComponentInChildren<Animator>().enabled);

        // At 1.1 seconds the screen is gone; by 6.1 seconds the gate is open, its floor enabled
        // and its sound played; by 11.1 seconds control is back and both camera components are
        // removed.
        Host.Run(1.1f);
        Assert.Null(GameObject.Find("LaboratorySecurityTerminalScreen (4)"));
        Host.Run(5f);
        Assert.True(GameObject.Find("LaboratoryGateEmpty").GetComponent<Animator>().GetBool("LaboratoryGateOpen"));
        Assert.True(GameObject.Find("DisabledFloorColliders").GetComponentInChildren<BoxCollider>().enabled);
        Assert.Equal(ExitSoundManager.Instance.DisableLazerBarrier, ExitSoundManager.Instance.Source.LastOneShot);
        Host.Run(5f);
        Assert.True(Camera.main.GetComponent<CameraInputListener>().enabled);
        Assert.Null(Camera.main.GetComponent<CameraShowElectricGateOpen>());
        Assert.Null(Camera.main.GetComponent<ElectricDoorLaboratory>());
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void TheScannerAndGregsTeleportAnswerOnlyTheTinFoilHat()
    {
        TestScene.Reset("Master Level 8", BuildLab);
        Animator door = GameObject.Find("LaboratoryDoor").GetComponent<Animator>();
        ParticleSystem port = GameObject.Find("GregPortPS").GetComponent<ParticleSystem>();
        SoundManager2D.Instance.FAILURE = new AudioClip();
        // Without the hat the scanner only fires the "DoorScanner" trigger and the door stays
        // shut, and the "Right" tile leaves Greg's particles off; the failure sound follows within
        // 1.6 seconds.
        TestScene.Tap("Up");
        TestScene.Tap("Right");
        Assert.Contains("DoorScanner", door.Triggers);
        Assert.False(door.GetBool("OpenDoor"));
        Assert.False(port.enableEmission);
        Host.Run(1.6f);
        Assert.Equal(SoundManager2D.Instance.FAILURE, SoundManager2D.Instance.Source.LastOneShot);

        // With the hat on, the scanner opens the door and its ParanoidSecurityScan object is
        // destroyed; 2.6 seconds later the door's floor collider is enabled.
        GameManager.Instance.WearingHat06 = true;
        TestScene.Tap("Up");
        Assert.True(door.GetBool("OpenDoor"));
        Assert.Null(Object.FindObjectOfType<ParanoidSecurityScan>());
        Host.Run(2.6f);
        Assert.True(door.transform.Find("FloorCollider2x2").GetComponent<BoxCollider>().enabled);

        // With the hat on, the activator turns on both particle systems and the disabler turns
        // both off.
        TestScene.Tap("Right");
        Assert.True(port.enableEmission && GameObject.Find("GregPortPS2").GetComponent<ParticleSystem>().enableEmission);
        TestScene.Tap("Left");
        Assert.False(port.enableEmission || GameObject.Find("GregPortPS2").GetComponent<ParticleSystem>().enableEmission);
        Assert.Null(Host.LastException);
    }
}
