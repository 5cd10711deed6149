/*
 * Builds Paranoid Greg's room with a hero, a room camera and a four-wheel number lock, then drives
 * the lock through the test scene host. Tapping Up toward the lock collider is expected to hand
 * the camera to the lock view and hide the hero. Wheel presses are then made by calling the lock's
 * methods directly. Skip must restore the room camera and the hero's renderers. The lock's code
 * and wheel fields are filled by reflection, so the field names built in the loop must match the
 * lock's fields exactly.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>The number lock in Paranoid Greg's room opens on its code only.</summary>
public class NumberLockTests
{
    /// <summary>
    /// Creates a named object with the given components through the test scene and parents it. It
    /// returns the child so calls can nest into paths such as HeroMesh/Body or Helmet/Hat.
    /// </summary>
    static GameObject Child(GameObject parent, string name, params System.Type[] types)
    {
        GameObject child = TestScene.Obj(name, types);
        child.transform.SetParent(parent.transform);
        return child;
    }

    static void BuildRoom(string scene)
    {
        TestScene.Managers();
        TestScene.Obj("EventSystem", typeof(EventSystem));
        TestScene.Add<MenuSceneLoader>("SceneLoaderForMenu");
        TestScene.Add<EscCanvas>("UI_Panels").EscDefault = new GameObject("EscDefault");
        new GameObject("DialogCanvas");
        TestScene.Obj("UI_Canvas", typeof(Animator));
        TestScene.Obj("CloseHint", typeof(Image));
        GameObject layer = new GameObject("Layer1");
        GameObject hero = new GameObject("Hero");
        hero.transform.SetParent(layer.transform);
        Child(Child(hero, "HeroMesh"), "Body", typeof(SkinnedMeshRenderer));
        Child(hero, "HeroLight", typeof(Light));
        Child(hero, "ChildCamera", typeof(Camera));
        Child(Child(hero, "Helmet"), "Hat", typeof(MeshRenderer));
        GameObject cam = TestScene.Obj("Main Camera", typeof(Camera));
        cam.tag = "MainCamera";
        cam.transform.SetParent(layer.transform);
        cam.transform.localPosition = new Vector3(0, 12, -4);
        CameraInputListenerRoom room = cam.AddComponent<CameraInputListenerRoom>();
        room.Pos = new[] { new Vector3(0, 12, -4) };
        room.RotX = new[] { 60f };
        room.RotY = new[] { 0f };
        // The collider sits one unit ahead of the hero's origin, so the first Up tap meets it.
        GameObject lockCollider = TestScene.Obj("NumberLock", typeof(BoxCollider));
        lockCollider.layer = 15;
        lockCollider.transform.position = new Vector3(0, 0, 1);

        Numberlock numbers = TestScene.Add<Numberlock>("NumberLockCanvas");
        int[] code = { 8, 3, 1, 2 };
        for (int i = 0; i < 4; i++)
        {
            // Sets the private Lock1Open to Lock4Open fields to 8, 3, 1 and 2. GetField returns
            // null for a misspelt name, and SetValue then throws, so a renamed field fails the
            // build step instead of leaving a default code.
            typeof(Numberlock).GetField("Lock" + (i + 1) + "Open", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(numbers, code[i]);
            GameObject wheel = TestScene.Obj("Number" + (i + 1), typeof(Text));
            // Up is created before Down, so child index 0 of each wheel is its Up button, which
            // the later check for removed buttons relies on.
            Child(wheel, "Up", typeof(Image), typeof(Button));
            Child(wheel, "Down", typeof(Image), typeof(Button));
            typeof(Numberlock).GetField("button" + (i + 1)).SetValue(numbers, wheel);
        }
        numbers.numberlockAnimator = TestScene.Add<Animator>("Numberlock");
        Child(new GameObject("DangerousElectricThings"), "Sparks", typeof(ParticleSystem));
        // The sound is started here so the test can show that opening the lock stops it.
        TestScene.Obj("ElectricSounds", typeof(AudioSource)).GetComponent<AudioSource>().Play();
        new GameObject("KILLERCOLLIDER");
    }

    [Fact]
    public void OnlyTheRightCodeOpensTheLockAndSkipLeavesIt()
    {
        TestScene.Reset("Paranoid Greg's Room", BuildRoom);
        TestScene.Tap("Up");
        Assert.NotNull(Camera.main.GetComponent<NumberLockCamera>());
        Assert.False(Camera.main.GetComponent<CameraInputListenerRoom>().enabled);
        Assert.Equal(GameObject.Find("Number1"), EventSystem.current.currentSelectedGameObject);
        Assert.False(GameObject.Find("Body").GetComponent<SkinnedMeshRenderer>().enabled);

        Numberlock numbers = GameObject.Find("NumberLockCanvas").GetComponent<Numberlock>();
        Animator lockAnim = numbers.numberlockAnimator;
        // Three of the four presses: the first wheel must read 8, but the lock stays shut, the
        // killer collider stays and the alien is not freed.
        numbers.down1();
        numbers.up2();
        numbers.up2();
        Assert.Equal("8", GameObject.Find("Number1").GetComponent<Text>().text);
        Assert.False(lockAnim.GetBool("LockOpen"));
        Assert.NotNull(GameObject.Find("KILLERCOLLIDER"));
        Assert.False(GameManager.Instance.AlienFreed);

        numbers.up4();
        // One frame passes before the checks, so the open state need not be set inside the press
        // itself.
        Host.Frame();
        Assert.True(lockAnim.GetBool("LockOpen"));
        Assert.False(GameObject.Find("ElectricSounds").GetComponent<AudioSource>().isPlaying);
        Assert.False(GameObject.Find("Sparks").GetComponent<ParticleSystem>().enableEmission);
        Assert.Null(GameObject.Find("Number1").transform.GetChild(0).GetComponent<Button>());
        Assert.Null(GameObject.Find("KILLERCOLLIDER"));
        Assert.True(GameManager.Instance.AlienFreed);

        // Skip leaves the lock view and must give back the room camera listener and re-enable both
        // Body and Hat.
        TestScene.Tap("Skip");
        Assert.Null(Camera.main.GetComponent<NumberLockCamera>());
        Assert.True(Camera.main.GetComponent<CameraInputListenerRoom>().enabled);
        Assert.True(GameObject.Find("Body").GetComponent<SkinnedMeshRenderer>().enabled);
        Assert.True(GameObject.Find("Hat").GetComponent<MeshRenderer>().enabled);
        Assert.Null(Host.LastException);
    }
}
