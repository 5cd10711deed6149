/*
 * Drives the spaceship escape through scenes built by hand: the climb into the ship in level 9,
 * then the part 2 flight with its failed start, lane change, missile donut and ending. Hero and
 * Box make the shared pieces, BuildLevel9 and BuildPart2 fill a scene only when its name matches,
 * and StartPart2 opens part 2 from the main menu with Freedom added to the scene list. Each test
 * steps simulated time with Host.Frame, Host.Run and TestScene.RunUntil and taps inputs by name.
 * It then checks animator flags, time scale, layers, the active scene and manager state, and ends
 * with no recorded exception.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

/// <summary>The spaceship escape: the hero climbs in, the ship flies and dodges, crashes fail, the end loads Freedom.</summary>
public class SpaceshipTests
{
    /// <summary>
    /// Every idle, walk, bed and sit clip is set to one empty clip, and the HeroMesh child with its
    /// Animation keeps its local pose because false is passed to SetParent.
    /// </summary>
    static GameObject Hero()
    {
        GameObject hero = new GameObject("Hero");
        HeroAnimationController animation = hero.AddComponent<HeroAnimationController>();
        animation.Idle = animation.Idle2 = animation.Idle3 = animation.Idle4 = animation.Walk = animation.Bed = animation.Sit = animation.Sit666 = new AnimationClip();
        TestScene.Add<Animation>("HeroMesh").transform.SetParent(hero.transform, false);
        return hero;
    }

    static void BuildLevel9(string scene)
    {
        // Returns at once for every other scene, so the load of part 2 in the first test builds
        // nothing.
        if (scene != "Master Level 9")
        {
            return;
        }
        TestScene.Managers();
        TestScene.Obj("UI_Canvas", typeof(Animator));
        TestScene.Obj("DialogCanvas", typeof(Animator));
        TestScene.Add<Text>("DialogText");
        TestScene.Obj("Hints", typeof(Animator));
        new GameObject("FleadsCanvas");
        GameObject cam = TestScene.Obj("Main Camera", typeof(Camera), typeof(CameraInputListener));
        // The MainCamera tag is what lets Camera.main find this object.
        cam.tag = "MainCamera";
        cam.GetComponent<CameraInputListener>().enabled = false;
        TestScene.Obj("ChildCamera", typeof(Bloom)).GetComponent<Bloom>().enabled = false;
        GameObject ship = new GameObject("LaboratorySpaceship");
        // The hero ends up parented to this child Spaceship, not to LaboratorySpaceship, as the
        // first test asserts.
        new GameObject("Spaceship").transform.SetParent(ship.transform);
        TestScene.Add<MeshRenderer>("SpaceShip_ControlUnit").enabled = false;
        foreach (string halo in new[] { "SpaceShipHalo", "SpaceShipHalo2", "SpaceShipHalo3" })
        {
            TestScene.Add<ParticleSystem>(halo).enableEmission = false;
        }
        // Cable starts on layer 9 with tag Cable5; the ship is shown to be free when the layer
        // drops to 0.
        GameObject cable = new GameObject("Cable");
        cable.tag = "Cable5";
        cable.layer = 9;
        Hero();
    }

    [Fact]
    public void TheHeroClimbsInAndThreeDownsLetTheShipGoToPartTwo()
    {
        TestScene.Reset("Master Level 9", BuildLevel9);
        GameObject hero = GameObject.Find("Hero");
        // Adding the climb component starts the climb. One frame is enough for it to parent the
        // hero, mark level 9 complete and write the save file.
        hero.AddComponent<HeroMovementClimbSpaceShip>();
        Host.Frame();
        Assert.Same(GameObject.Find("Spaceship").transform, hero.transform.parent);
        Assert.True(GameManager.Instance.Level9Complete);
        Assert.True(File.Exists(Path.Combine(Host.DataPath, "StatusInsane.sf")));

        Animator hints = GameObject.Find("Hints").GetComponent<Animator>();
        // The first hint icon shows within 10 simulated seconds; by then the control unit is
        // visible, the dialog line is set and time is paused at scale 0.
        Assert.True(TestScene.RunUntil(() => hints.GetBool("FirstIcon"), 10f));
        Assert.True(GameObject.Find("SpaceShip_ControlUnit").GetComponent<MeshRenderer>().enabled);
        Assert.Equal("IGOR,\nYOU\nMUST\nNOT\nESCAPE!!", GameObject.Find("DialogText").GetComponent<Text>().text);
        Assert.Equal(0f, Time.timeScale);

        // A wrong arrow starts the set again; three Downs free the ship.
        TestScene.Tap("Down");
        // The first Down clears FirstIcon. Then Up, a wrong arrow, sets it again, so the three
        // Downs that follow count from the start.
        Assert.False(hints.GetBool("FirstIcon"));
        TestScene.Tap("Up");
        Assert.True(hints.GetBool("FirstIcon"));
        TestScene.Tap("Down");
        TestScene.Tap("Down");
        TestScene.Tap("Down");
        Assert.False(hints.GetBool("ThirdIcon"));
        // After the third Down, time runs again at scale 1 and the cable moves to layer 0.
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0, GameObject.Find("Cable").layer);
        // BuildLevel9 builds nothing for part 2, so this only proves the scene change and the
        // NeedToTypeText flag set on the way.
        Assert.True(TestScene.RunUntil(() => SceneManager.GetActiveScene().name == "Master Level 9 part 2", 8f));
        Assert.True(GameManager.Instance.NeedToTypeText);
        Assert.Null(Host.LastException);
    }

    /// <summary>
    /// Places a BoxCollider object of the given size at a world position; the donut and the ending
    /// trigger depend on these sizes to be hit or missed.
    /// </summary>
    static GameObject Box(string name, Vector3 position, Vector3 size)
    {
        GameObject go = TestScene.Obj(name, typeof(BoxCollider));
        go.transform.position = position;
        go.GetComponent<BoxCollider>().size = size;
        return go;
    }

    /// <summary>Part 2: the ship in its holder, the lanes ahead with a missile donut in lane 1 and the ending trigger.</summary>
    static void BuildPart2(string scene)
    {
        if (scene != "Master Level 9 part 2")
        {
            return;
        }
        // Managers are made only when none exist, because the third test loads this scene a second
        // time while they are present.
        if (GameManager.Instance == null)
        {
            TestScene.Managers();
        }
        TestScene.Obj("UI_Canvas", typeof(Animator));
        TestScene.Add<Image>("CloseHint");
        TestScene.Obj("BlackBox", typeof(Animator));
        TestScene.Obj("finishprefab", typeof(Animator));
        TestScene.Add<Light>("AlusSpotti");
        new GameObject("Layer13");
        new GameObject("SpaceShipHolder");
        new GameObject("FlameWallMovableCenter");
        GameObject things = new GameObject("Things");
        // Things starts inactive; the flight is shown to begin when ActivateMovings turns it on.
        things.SetActive(false);
        TestScene.Add<ActivateMovings>("Movings").Things = things;
        Box("EmptySpaceShipObject", Vector3.zero, Vector3.one).AddComponent<EmptySpaceshipObjectMover>();
        GameObject ship = Box("LaboratorySpaceship", Vector3.zero, Vector3.one);
        ship.AddComponent<AudioSource>();
        Missiler missiler = TestScene.Obj("Spaceship", typeof(Animator), typeof(Missiler)).GetComponent<Missiler>();
        missiler.transform.SetParent(ship.transform);
        missiler.MissileLeft = new GameObject("MissileLeft");
        missiler.MissileRight = new GameObject("MissileRight");
        missiler.MissileLeft.SetActive(false);
        missiler.MissileRight.SetActive(false);
        new GameObject("SpaceShipRotable").transform.SetParent(ship.transform);
        Hero();
        GameObject cam = TestScene.Obj("Main Camera", typeof(Camera), typeof(RandomInputListener));
        cam.tag = "MainCamera";
        TestScene.Obj("ChildCamera", typeof(Bloom)).transform.SetParent(cam.transform);

        // The donut is centred at x 0 and is 2 wide, so it covers x -1 to 1. A ship moved to x 3
        // passes beside it, while one left in the middle lane flies through it.
        GameObject donut = Box("DonutColliderRight", new Vector3(0f, -2.5f, 20f), new Vector3(2f, 1f, 1f));
        donut.AddComponent<DestroyableMissileTrigger>().DestroyableMissile = new GameObject("DonutMissile");
        // The ending trigger at z 60 is 40 wide, so the ship meets it in any lane.
        Box("CameraEndingTrigger", new Vector3(0f, 0f, 60f), new Vector3(40f, 1f, 1f));
    }

    static void StartPart2()
    {
        // BuildPart2 adds nothing to MainMenu, so part 2's objects come only from the load that
        // follows.
        TestScene.Reset("MainMenu", BuildPart2);
        Host.Scenes.Add("Freedom");
        SceneManager.LoadScene("Master Level 9 part 2");
        Host.Frame();
        Host.Frame();
    }

    [Fact]
    public void TheShipFailsToStartSkipFliesItAndDodgingTheMissileReachesFreedom()
    {
        StartPart2();
        // On a first run the ship carries SpaceShipFailing; Skip and two seconds set SpaceShipped
        // and remove it.
        Assert.NotNull(GameObject.Find("LaboratorySpaceship").GetComponent<SpaceShipFailing>());
        TestScene.Tap("Skip");
        Host.Run(2f);
        Assert.True(TemporaryManager.Instance.SpaceShipped);
        Assert.Null(GameObject.Find("LaboratorySpaceship").GetComponent<SpaceShipFailing>());

        // Skip again: the ship flies.
        TestScene.Tap("Skip");
        Assert.True(GameObject.Find("Things").activeSelf);
        Assert.Equal("EPICSpaceship", MusicManager.Instance.Source.clip.name);
        SpaceShipMovement ship = GameObject.Find("LaboratorySpaceship").GetComponent<SpaceShipMovement>();
        Assert.NotNull(ship);
        // After 0.6 seconds, Right moves the ship to lane 2, and a second later its local x is
        // within 0.1 of 3.
        Host.Run(0.6f);
        TestScene.Tap("Right");
        Assert.Equal(2, ship.location);
        Host.Run(1f);
        Assert.True(System.Math.Abs(ship.transform.localPosition.x - 3f) < 0.1f);

        // It passes beside the missile donut and on to the ending.
        Assert.True(TestScene.RunUntil(() => Time.timeScale == 0.25f, 15f));
        Assert.False(GameObject.Find("Spaceship").GetComponent<Missiler>().MissileRightEnabled);
        Assert.True(GameObject.Find("UI_Canvas").GetComponent<Animator>().GetBool("FadeBlack"));
        Assert.True(TestScene.RunUntil(() => SceneManager.GetActiveScene().name == "Freedom", 6f));
        Assert.True(GameManager.Instance.Level9Part2Complete);
        // TemporaryManager is gone once Freedom loads, while GameManager keeps the part 2
        // completion.
        Assert.Null(TemporaryManager.Instance);
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void FlyingThroughTheDonutFiresAMissileThatFailsTheRunAndTheRetryStartsAtTheShip()
    {
        StartPart2();
        // Setting SpaceShipped before the reload makes the scene start as a retry, with no
        // SpaceShipFailing and StartedFAST set on finishprefab.
        TemporaryManager.Instance.SpaceShipped = true;
        SceneManager.LoadScene("Master Level 9 part 2");
        Host.Frame();
        Host.Frame();
        Assert.Null(GameObject.Find("LaboratorySpaceship").GetComponent<SpaceShipFailing>());
        Assert.True(GameObject.Find("finishprefab").GetComponent<Animator>().GetBool("StartedFAST"));
        // No lane input follows this Skip, so the ship stays in the middle and meets the donut.
        TestScene.Tap("Skip");

        // Hitting the donut enables the right missile, removes DonutMissile and halves the time
        // scale.
        Assert.True(TestScene.RunUntil(() => GameObject.Find("Spaceship").GetComponent<Missiler>().MissileRightEnabled, 5f));
        Assert.True(GameObject.Find("MissileRight").activeSelf);
        Assert.Null(GameObject.Find("DonutMissile"));
        Assert.Equal(0.5f, Time.timeScale);
        // The crash adds CameraFailSpaceship to the main camera, and one more frame counts a
        // single failure.
        Assert.True(TestScene.RunUntil(() => Camera.main.GetComponent<CameraFailSpaceship>() != null, 3f));
        Host.Frame();
        Assert.Equal(1, GameManager.Instance.FAILCount);
        // The explosion and its four parts stay lit while the rest goes dark.
        Assert.All(GameObject.Find("EXPLOSIONSPACESHIP(Clone)").GetComponentsInChildren<Transform>(), part => Assert.Equal(12, part.gameObject.layer));
        // Time scale is back at 1, and the retry then brings CameraFocusSpaceShip to the camera
        // without leaving part 2.
        Assert.Equal(1f, Time.timeScale);
        Assert.True(TestScene.RunUntil(() => Camera.main.GetComponent<CameraFocusSpaceShip>() != null, 4f));
        Assert.Equal("Master Level 9 part 2", SceneManager.GetActiveScene().name);
        Assert.Null(Host.LastException);
    }
}
