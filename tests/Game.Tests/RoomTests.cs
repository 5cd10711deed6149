/*
 * Builds the gallery office as a column of floor tiles at x 13, running from z -17 to the exit at
 * z -21. The hero starts at z -18, with a drawer to his right and a room camera holding two stored
 * views. Taps move the hero one tile at a time, and Step waits until the HeroMovement component is
 * gone before the next check. Components on the z -19 and z -20 tiles close the drawer, switch the
 * medication sprite, start the Office music and move the camera, and the exit tile loads Master
 * Level 2. A second test checks that the gallery doors open when the hero nears their trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Rooms: tile movement, the office drawer, medication tiles, music zones, the gallery doors.</summary>
public class RoomTests
{
    /// <summary>
    /// Box collider on layer 14 with a given size, used for tiles, the drawer and the hero.
    /// </summary>
    static GameObject Solid(string name, Vector3 position, Vector3 size)
    {
        GameObject go = TestScene.Obj(name, typeof(BoxCollider));
        go.transform.position = position;
        go.GetComponent<BoxCollider>().size = size;
        go.layer = 14;
        return go;
    }

    static void BuildGallery(string scene)
    {
        // Only the Gallery gets a layout; the level loaded from the exit stays empty, since the
        // test checks only its name.
        if (scene != "Gallery")
        {
            return;
        }
        TestScene.Managers();
        SoundManager sounds = SoundManager.Instance;
        // The clips are given and the source wired so the drawer's one-shot can be compared by
        // reference.
        sounds.Source = sounds.GetComponent<AudioSource>();
        sounds.Drawer = sounds.Drawer2 = sounds.Drawer3 = new AudioClip();
        TestScene.Obj("UI_Canvas", typeof(Animator));
        TestScene.Obj("DialogCanvas", typeof(Animator));
        TestScene.Obj("Torches");
        TestScene.Obj("NewSparkles");
        TestScene.Obj("TorchLights", typeof(Animator));
        TestScene.Obj("ArrowMarkMesh");
        TestScene.Obj("GalleryOfficeTable01", typeof(Animator));
        TestScene.Obj("GalleryOfficeTableBox (3)");
        TestScene.Add<SpriteRenderer>("Medication").enabled = false;
        Transform layer = new GameObject("Layer1").transform;

        GameObject cam = TestScene.Obj("Main Camera", typeof(Camera));
        cam.tag = "MainCamera";
        cam.transform.SetParent(layer);
        cam.transform.localPosition = new Vector3(13f, 10f, -22f);
        CameraInputListenerRoom listener = cam.AddComponent<CameraInputListenerRoom>();
        // Pos, RotX and RotY are parallel arrays. Entry 0 is the starting view at (13, 10, -22);
        // entry 1 is the view at (10, 12, -26) with rotations 70 and 30.
        listener.Pos = new[] { new Vector3(13f, 10f, -22f), new Vector3(10f, 12f, -26f) };
        listener.RotX = new[] { 60f, 70f };
        listener.RotY = new[] { 0f, 30f };

        // The hero's layer 14 from Solid is replaced with layer 8.
        GameObject hero = Solid("Hero", new Vector3(13f, 0f, -18f), new Vector3(0.5f, 2f, 0.5f));
        hero.layer = 8;
        hero.transform.SetParent(layer);
        hero.AddComponent<ParticleEmitter>();
        hero.AddComponent<AudioSource>();
        hero.AddComponent<HeroMeshRotator>();
        hero.AddComponent<HeroFog>().Source = hero.GetComponent<AudioSource>();
        HeroAnimationController animation = hero.AddComponent<HeroAnimationController>();
        animation.Idle = animation.Idle2 = animation.Idle3 = animation.Idle4 = animation.Walk = animation.Bed = new AnimationClip();
        TestScene.Add<Animation>("HeroMesh").transform.SetParent(hero.transform, false);

        for (int z = -20; z <= -17; z++)
        {
            Solid("FloorCollider2x2", new Vector3(13f, -0.05f, z), new Vector3(1f, 0.1f, 1f));
        }
        GameObject exit = Solid("FloorCollider2x2", new Vector3(13f, -0.05f, -21f), new Vector3(1f, 0.1f, 1f));
        exit.AddComponent<NextLevel>().LevelName = "Master Level 2";
        exit.AddComponent<BridgeMovementDirection>().MovingDirection = 2;
        exit.AddComponent<Checkpoint>();
        exit.AddComponent<NewLayerCoordinates>();
        Solid("DroorNro01", new Vector3(14f, 0.5f, -18f), new Vector3(0.6f, 1f, 0.6f));
        // Tiles are picked by name and exact z. The exit tile at -21 is also visited but matches
        // neither test, and the drawer's different name keeps it out.
        foreach (BoxCollider tile in Object.FindObjectsOfType<BoxCollider>())
        {
            if (tile.name == "FloorCollider2x2" && tile.transform.position.z == -19f)
            {
                tile.gameObject.AddComponent<DrawerClose>();
                tile.gameObject.AddComponent<MediacationYES>();
            }
            if (tile.name == "FloorCollider2x2" && tile.transform.position.z == -20f)
            {
                tile.gameObject.AddComponent<MedicationNO>();
                tile.gameObject.AddComponent<MusicDJ>().music = "Office";
                // Pos 1 selects the second entry of the listener's arrays, so the camera is
                // expected to move to (10, 12, -26).
                tile.gameObject.AddComponent<CameraPosForRoom>().Pos = 1;
            }
        }
    }

    static void Step(string button)
    {
        TestScene.Tap(button);
        // Returns once the hero's movement component is gone, failing if it is still there after
        // two seconds.
        Assert.True(TestScene.RunUntil(() => GameObject.Find("Hero").GetComponent<HeroMovement>() == null, 2f));
    }

    [Fact]
    public void InTheGalleryOfficeTheDrawerOpensAndClosesAndTheTilesSwitchMedicationMusicAndCamera()
    {
        TestScene.Reset("Gallery", BuildGallery);
        GameObject hero = GameObject.Find("Hero");
        Animator table = GameObject.Find("GalleryOfficeTable01").GetComponent<Animator>();
        SpriteRenderer medication = GameObject.Find("Medication").GetComponent<SpriteRenderer>();

        // Right meets the drawer: it opens and the hero is turned to face it.
        TestScene.Tap("Right");
        Assert.True(table.GetBool("OpenRight"));
        Assert.NotNull(hero.GetComponent<HeroForceTurn>());
        Assert.Same(SoundManager.Instance.Drawer, SoundManager.Instance.Source.LastOneShot);
        Host.Run(2f);
        // After the turn, the hero is expected only 0.15 right of his tile at x 13 and facing 270
        // degrees about y.
        Assert.True(Vector3.Distance(hero.transform.position, new Vector3(13.15f, 0f, -18f)) < 0.05f);
        Assert.True(Quaternion.Angle(hero.transform.rotation, Quaternion.Euler(0f, 270f, 0f)) < 1f);

        // Down steps off: the drawer closes, the hero is free again and the medication shows.
        Step("Down");
        Assert.False(table.GetBool("OpenRight"));
        Assert.Null(hero.GetComponent<HeroForceTurn>());
        Assert.True(medication.enabled);
        // The tolerance is looser, 0.25, since the hero was left offset before stepping down to z
        // -19.
        Assert.True(Vector3.Distance(hero.transform.position, new Vector3(13f, 0f, -19f)) < 0.25f);

        // The next tile hides it, plays its music zone and moves the camera to its view.
        Step("Down");
        Assert.False(medication.enabled);
        Assert.Equal("Office", MusicManager.Instance.Source.clip.name);
        Host.Run(3f);
        // Three seconds allow the camera to reach its second view within 0.1.
        Assert.True(Vector3.Distance(Camera.main.transform.localPosition, new Vector3(10f, 12f, -26f)) < 0.1f);

        // One more tap from there steps onto the gallery's exit, and its level loads.
        TestScene.Tap("Down");
        // The exit is one step past the z -20 tile; the load may take frames, so the wait allows
        // up to three seconds.
        Assert.True(TestScene.RunUntil(() => SceneManager.GetActiveScene().name == "Master Level 2", 3f));
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void WalkingUpToTheGalleryDoorsOpensThemOnce()
    {
        TestScene.Reset("Master Level 2", scene =>
        {
            TestScene.Managers();
            TestScene.Obj("BigDoors01", typeof(Animator));
            // The trigger sits half a unit ahead of where the hero is then placed, at z 2.5.
            TestScene.Obj("GalleryDoorTrigger", typeof(BoxCollider), typeof(GalleryDoorOpener)).transform.position = new Vector3(0f, 0f, 3f);
            TestScene.Obj("Hero", typeof(BoxCollider));
        });
        SoundManager2D.Instance.ArtMuseumDoor = new AudioClip();

        GameObject.Find("Hero").transform.position = new Vector3(0f, 0f, 2.5f);
        // Two frames pass before the checks.
        Host.Frame();
        Host.Frame();
        Assert.True(GameObject.Find("BigDoors01").GetComponent<Animator>().GetBool("GalleryDoorOpen"));
        Assert.True(GameManager.Instance.GalleryFound);
        Assert.Same(SoundManager2D.Instance.ArtMuseumDoor, SoundManager2D.Instance.Source.LastOneShot);
        // The trigger is gone after opening, so the doors open only once.
        Assert.Null(GameObject.Find("GalleryDoorTrigger"));
    }
}
