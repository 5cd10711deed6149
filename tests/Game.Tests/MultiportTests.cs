/*
 * Builds Master Level 9 with a Multiport, its seven exits and three colour switches. It then moves
 * the hero under each switch to check the mixed exit colour, the layer and camera data written to
 * NewLayerCoordinates, the half-second press lockout, the hero's turn, and the final teleport.
 * Exits and switch colours are wired by reflection on public field names, so a renamed field makes
 * the setup throw.
 */
using UnityEngine;
using Xunit;

/// <summary>The colour teleporter's switches mix its exit, and the port sends the hero there.</summary>
public class MultiportTests
{
    /// <summary>
    /// Static because it is set inside the builder that TestScene.Reset runs and is read afterwards
    /// by the test.
    /// </summary>
    static Multiport port;

    static GameObject Box(string name, float x, float z, params System.Type[] types)
    {
        GameObject g = TestScene.Obj(name, types);
        g.AddComponent<BoxCollider>();
        g.layer = 14;
        g.transform.position = new Vector3(x, 0, z);
        return g;
    }

    static void BuildLevel9(string scene)
    {
        TestScene.Managers();
        GameObject layer = new GameObject("Layer1");
        foreach (string n in new[] { "Layer24", "Layer34", "Layer36" })
        {
            // The three target layers sit at height 5, the same height as the exits.
            new GameObject(n).transform.position = new Vector3(0, 5, 0);
        }
        GameObject hero = TestScene.Obj("Hero", typeof(Spinner2));
        hero.transform.SetParent(layer.transform);
        new GameObject("HatchBottom");
        TestScene.Obj("UI_Canvas", typeof(Animator));
        GameObject cam = TestScene.Obj("Main Camera", typeof(Camera), typeof(CameraInputListener));
        cam.tag = "MainCamera";
        cam.transform.SetParent(layer.transform);

        port = Box("TeleportIn", 0, 1, typeof(NewLayerCoordinates), typeof(Animator), typeof(AudioSource), typeof(Multiport)).GetComponent<Multiport>();
        port.Source = port.GetComponent<AudioSource>();
        port.TeleportSound = port.TeleportSound2 = port.TeleportSound3 = new AudioClip();
        string[] exits = { "Red", "Blue", "Yellow", "Purple", "Green", "Orange", "White" };
        for (int i = 0; i < exits.Length; i++)
        {
            GameObject exit = new GameObject(exits[i] + "Exit");
            // Exits are spaced 10 apart on x, for example Red at x 0, Blue at 10 and White at 60,
            // all at y 5 and z 20.
            exit.transform.position = new Vector3(10 * i, 5, 20);
            typeof(Multiport).GetField(exits[i] + "Exit").SetValue(port, exit);
        }
        string[] colours = { "blue", "red", "yellow" };
        for (int i = 0; i < 3; i++)
        {
            string colour = colours[i];
            // Switch x positions: blue at 2·0−4 = −4, red at 2·1−4 = −2, and yellow at 2. The port
            // is at 0, so UseAt chooses a switch by position alone.
            MultiportSwitchTest sw = Box("MultiportSwitch", i == 2 ? 2 : 2 * i - 4, 1, typeof(MultiportSwitchTest)).GetComponent<MultiportSwitchTest>();
            TestScene.Obj("Lever", typeof(Animator)).transform.SetParent(sw.transform);
            // Sets the field named after the colour, such as redSwitch, to true to give this
            // switch its colour.
            typeof(MultiportSwitchTest).GetField(colour + "Switch").SetValue(sw, true);
            sw.tele = port.gameObject;
        }
    }

    /// <summary>The hero stands below the thing at x and presses Up.</summary>
    static void UseAt(float x)
    {
        GameObject.Find("Hero").transform.position = new Vector3(x, 0, 0);
        TestScene.Tap("Up");
    }

    [Fact]
    public void SwitchesMixTheColourAndThePortTeleportsTheHeroToItsExit()
    {
        TestScene.Reset("Master Level 9", BuildLevel9);
        // With no switch pulled, the exit is White.
        Assert.Equal("WhiteExit", port.Exit.name);
        Transform hero = GameObject.Find("Hero").transform;
        // Turned 90° first, so the check below shows that using a switch turns the hero back to
        // identity within a second.
        hero.rotation = Quaternion.Euler(0, 90, 0);

        UseAt(-2);
        Assert.True(port.red && TemporaryManager.Instance.MultiRed);
        Assert.Equal("RedExit", port.Exit.name);
        Assert.Equal("Layer24", port.GetComponent<NewLayerCoordinates>().NewLayer);
        Assert.Equal(9f, port.GetComponent<NewLayerCoordinates>().CameraLockedY);
        Host.Run(1f);
        Assert.True(Quaternion.Angle(hero.rotation, Quaternion.identity) < 1f);

        // Red plus blue gives Purple. A second press within half a second is ignored, and a press
        // after 0.6 s turns blue off again.
        UseAt(-4);
        Assert.Equal("PurpleExit", port.Exit.name);
        UseAt(-4);
        Assert.True(port.blue, "a second press within half a second is ignored");
        Host.Run(0.6f);
        UseAt(-4);
        Assert.False(port.blue || TemporaryManager.Instance.MultiBlue);
        hero.rotation = Quaternion.Euler(0, 90, 0);
        // Red plus yellow gives Orange. Down pressed right after stops the hero's turn back.
        UseAt(2);
        Assert.Equal("OrangeExit", port.Exit.name);
        TestScene.Tap("Down");
        Host.Run(1f);
        Assert.True(Quaternion.Angle(hero.rotation, Quaternion.identity) > 45f, "Down stops the hero's turn");

        // At x 0 the hero is under the port. DoTeleporting then puts the hero at OrangeExit under
        // Layer36 and plays a teleport sound.
        UseAt(0);
        Camera.main.GetComponent<CameraInputListener>().DoTeleporting();
        Assert.Equal(GameObject.Find("OrangeExit").transform.position, hero.position);
        Assert.Equal("Layer36", hero.parent.name);
        Assert.NotNull(port.Source.LastOneShot);
        Assert.Null(Host.LastException);
    }
}
