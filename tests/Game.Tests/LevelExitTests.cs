/*
 * Plays a level exit from start to finish: pulling a lever opens the hatch, and walking into the
 * hatch or onto a door tile loads the scene named by that tile's NextLevel. BuildLevel builds
 * objects only for "Master Level 1" and makes the managers only when none exist yet, so the
 * GameManager carries on into the loaded level, where the test reads its flags and reloads them
 * with SaveAndLoad.LoadGame. Both tests first wait for PlayLevelStart to disappear, then tap.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>A lever opens the hatch, stepping into it marks the level complete, saves and loads the next scene.</summary>
public class LevelExitTests
{
    /// <summary>
    /// SetParent with worldPositionStays false, followed by localPosition, places the object
    /// relative to its parent.
    /// </summary>
    static Transform Put(string name, Transform parent, Vector3 local, params System.Type[] types)
    {
        GameObject go = TestScene.Obj(name, types);
        go.transform.SetParent(parent, false);
        go.transform.localPosition = local;
        return go.transform;
    }

    static void BuildLevel(string scene)
    {
        // Managers are made only on the first build, so the GameManager from "Master Level 1" is
        // still the one the test reads after the next level loads.
        if (Object.FindObjectOfType<GameManager>() == null)
        {
            TestScene.Managers();
        }
        // Any other scene, such as the next level being loaded, gets no objects beyond the
        // managers.
        if (scene != "Master Level 1")
        {
            return;
        }
        Transform layer1 = new GameObject("Layer1").transform;
        TestScene.Add<Animator>("UI_Canvas");
        TestScene.Add<Image>("CloseHint");

        Transform hero = Put("Hero", layer1, Vector3.zero, typeof(BoxCollider), typeof(AudioSource), typeof(ParticleEmitter),
            typeof(HeroMeshRotator), typeof(HeroAnimationController), typeof(HeroFog), typeof(Spinner));
        hero.GetComponent<BoxCollider>().center = new Vector3(0, 1, 0);
        hero.GetComponent<BoxCollider>().size = new Vector3(1, 2, 1);
        hero.GetComponent<HeroFog>().Source = hero.GetComponent<AudioSource>();
        HeroAnimationController clips = hero.GetComponent<HeroAnimationController>();
        clips.Idle = clips.Idle2 = clips.Idle3 = clips.Idle4 = clips.Walk = clips.Bed = new AnimationClip();
        hero.GetComponent<Spinner>().Use = new AnimationClip();
        Put("HeroMesh", hero, Vector3.zero, typeof(Animation));

        // The lever to the hero's right, pulled from its west side; the hatch two tiles down.
        Transform lever = Put("LeverSystem", layer1, new Vector3(2, 0, 0), typeof(LeverTurnDirection));
        lever.GetComponent<LeverTurnDirection>().dir = 4;
        Transform tip = Put("LeverTip", lever, Vector3.zero, typeof(BoxCollider));
        tip.gameObject.layer = 14;
        tip.rotation = Quaternion.Euler(0, 270, 0);
        new GameObject("LeverSpotlight");
        new GameObject("Lever_Halo");
        Put("HatchParticleSystem", layer1, Vector3.zero, typeof(ParticleSystem), typeof(HatchParticleSystem));
        new GameObject("ExitGloomMesh").AddComponent<Animator>();
        new GameObject("HatchTop");
        // The hatch's animated object and its tap collider share the spot two tiles behind the
        // hero at z -2, which "Down" taps.
        Put("HatchBottomObject", layer1, new Vector3(0, 0, -2), typeof(Animator), typeof(ExitSignSoundEffect));
        Transform hatch = Put("HatchBottom", layer1, new Vector3(0, 0, -2), typeof(BoxCollider), typeof(NextLevel));
        hatch.gameObject.layer = 14;
        hatch.GetComponent<NextLevel>().LevelName = "Master Level 2";
        // A door tile to the hero's left, leading to Master Level 7.
        Transform door = Put("FloorCollider2x2", Put("Door", layer1, Vector3.zero), new Vector3(-1, 0, 0), typeof(BoxCollider), typeof(NextLevel));
        door.gameObject.layer = 14;
        door.GetComponent<NextLevel>().LevelName = "Master Level 7";

        Transform cam = Put("Main Camera", layer1, Vector3.zero, typeof(Camera), typeof(CameraInputListener),
            typeof(CameraShowOpeningHatch), typeof(CameraLevelEnd));
        cam.tag = "MainCamera";
        // Both camera scripts start disabled; the hatch test waits for CameraLevelEnd to become
        // enabled as the sign that the level end has begun.
        cam.GetComponent<CameraShowOpeningHatch>().enabled = false;
        cam.GetComponent<CameraLevelEnd>().enabled = false;
        TestScene.Add<PlayLevelStart>("PlayLevelStart");
    }

    [Fact]
    public void LeverOpensHatchAndTheHatchCompletesSavesAndLoadsTheNextLevel()
    {
        TestScene.Reset("Master Level 1", BuildLevel);
        // Waits until the level-start object has removed itself, with no time limit given and the
        // result not asserted, before any tap.
        TestScene.RunUntil(() => GameObject.Find("PlayLevelStart") == null);
        CameraInputListener listener = Camera.main.GetComponent<CameraInputListener>();

        // Tapping the lever sets HatchOpened and takes input away at once; the hatch animation and
        // particles start after the lever's movement ends.
        TestScene.Tap("Right");
        Assert.True(GameManager.Instance.HatchOpened);
        Assert.False(listener.enabled);
        TestScene.RunUntil(() => GameObject.Find("LeverTip").GetComponent<LeverMovement>() == null, 2f);
        Assert.True(GameObject.Find("HatchBottomObject").GetComponent<Animator>().GetBool("HatchOpen_ModernSection"));
        Assert.True(GameObject.Find("HatchParticleSystem").GetComponent<ParticleSystem>().enableEmission);

        // The hatch animation's events open the lid and, at the ladder's hit, hand control back.
        ExitSignSoundEffect events = GameObject.Find("HatchBottomObject").GetComponent<ExitSignSoundEffect>();
        events.OpenHatch();
        events.PlayLadderHit();
        Assert.True(TestScene.RunUntil(() => listener.enabled, 1f));

        // The arrow mark for the hatch tap has status "HatchBottom"; within 2 seconds the level
        // end starts and the hero has HeroHatchJump.
        TestScene.Tap("Down");
        ArrowMarkManager mark = Object.FindObjectOfType<ArrowMarkManager>();
        Assert.Equal("HatchBottom", mark.status);
        Assert.True(TestScene.RunUntil(() => Camera.main.GetComponent<CameraLevelEnd>().enabled, 2f));
        Assert.NotNull(GameObject.Find("Hero").GetComponent<HeroHatchJump>());

        // Once "Master Level 2" is active, the flag is cleared and then reloaded, which shows that
        // completing the level also saved it.
        Assert.True(TestScene.RunUntil(() => SceneManager.GetActiveScene().name == "Master Level 2", 4f));
        Assert.True(GameManager.Instance.Level1Complete);
        GameManager.Instance.Level1Complete = false;
        SaveAndLoad.LoadGame();
        Assert.True(GameManager.Instance.Level1Complete);
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void OneTapOntoADoorTileFromAStandstillLoadsItsLevel()
    {
        TestScene.Reset("Master Level 1", BuildLevel);
        TestScene.RunUntil(() => GameObject.Find("PlayLevelStart") == null);
        // One tap gives the hero HeroDoorMovement, and the door's level must load within 6
        // seconds.
        TestScene.Tap("Left");
        Assert.NotNull(GameObject.Find("Hero").GetComponent<HeroDoorMovement>());
        Assert.True(TestScene.RunUntil(() => SceneManager.GetActiveScene().name == "Master Level 7", 6f));
        Assert.Null(Host.LastException);
    }
}
