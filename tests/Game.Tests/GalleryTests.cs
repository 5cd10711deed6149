/*
 * Builds a gallery room by hand and walks the hero through its zones, the note wall, the pope
 * chair and the timed actors. Along the way it checks lights, exhibits, music, camera effects and
 * manager flags. Build creates every named object the gallery scripts look up, plus a room camera
 * listener with one fixed view and the hero at (13, 0, −18). It also lays a column of tiles toward
 * negative z, and adds the note wall and pope chair parts last. Step taps a direction and waits
 * until HeroMovement leaves the hero, so each call moves one tile.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

/// <summary>The Gallery: exhibit sets and lights by zone, the statistics, the maze, the note wall, the pope chair, the gorilla, the blast and the alien.</summary>
public class GalleryTests
{
    /// <summary>
    /// Same flat tile shape as in the other tests: top face at y 0, one unit square, on layer 15.
    /// </summary>
    static GameObject Tile(string name, float x, float z)
    {
        GameObject go = TestScene.Obj(name, typeof(BoxCollider));
        go.transform.position = new Vector3(x, -0.05f, z);
        go.GetComponent<BoxCollider>().size = new Vector3(1f, 0.1f, 1f);
        go.layer = 15;
        return go;
    }

    static void Tagged(string name, string tag)
    {
        // A plain object found by its tag; the three exhibit sets below carry the tags Cable2 to
        // Cable4.
        new GameObject(name).tag = tag;
    }

    static void Build(string scene)
    {
        TestScene.Managers();
        // Loaded from resources, so the entrance tile's return to this clip can be checked by
        // reference.
        Object.FindObjectOfType<MusicManager>().StatuesHumming = (AudioClip)Resources.Load("StatuesHumming", typeof(AudioClip));
        TestScene.Obj("UI_Canvas", typeof(Animator));
        TestScene.Obj("DialogCanvas", typeof(Animator));
        // DialogText sits under DialogCanvas; the lobby test reads the statue's statistics from
        // it.
        TestScene.Add<Text>("DialogText").transform.SetParent(GameObject.Find("DialogCanvas").transform);
        TestScene.Add<Animator>("GraveyardStatue01").transform.SetParent(new GameObject("GalleryStatue").transform);
        TestScene.Obj("Torches");
        TestScene.Obj("NewSparkles");
        TestScene.Obj("TorchLights", typeof(Animator));
        TestScene.Obj("ArrowMarkMesh");
        TestScene.Obj("Lights", typeof(Animator));
        TestScene.Obj("ProbelSound", typeof(AudioSource));
        TestScene.Obj("masterdevice_ani", typeof(Animator), typeof(AudioSource), typeof(MasterDeviceSound));
        TestScene.Obj("ChildCamera", typeof(Camera), typeof(VignetteAndChromaticAberration), typeof(Fisheye));
        TestScene.Obj("StartCheck", typeof(GalleryHangingThing), typeof(GalleryManager));
        Tagged("Cable", "Cable");
        Tagged("ModernExhibit", "Cable2");
        Tagged("OldExhibit", "Cable3");
        Tagged("ScifiExhibit", "Cable4");
        TestScene.Obj("PopeChairLight");
        M3_Gorilla gorilla = TestScene.Obj("M3_Gorilla", typeof(Animator), typeof(AudioSource), typeof(M3_Gorilla)).GetComponent<M3_Gorilla>();
        // The gorilla sleeps between one and two times before waking; the alien test expects a
        // single snore.
        gorilla.minSleeps = 1;
        gorilla.maxSleeps = 2;
        gorilla.sleeping = new AudioClip();
        gorilla.wakingUp1 = new AudioClip();
        gorilla.wakingUp2 = new AudioClip();
        TestScene.Add<GalleryExplosion>("GalleryExplosion");
        GalleryAlienController alien = TestScene.Add<GalleryAlienController>("GalleryAlien");
        // The patrol path is the corners of a 4 by 4 square starting at the origin, walked at
        // speed 2.
        alien.points = new[] { Vector3.zero, new Vector3(4f, 0f, 0f), new Vector3(4f, 0f, 4f), new Vector3(0f, 0f, 4f) };
        alien.walkingSpeed = 2f;
        alien.turningSpeed = 20f;
        alien.secondsToTurn = 100f;
        alien.changeDirectionCooldown = alien.reverseDirectionCooldown = 1f;
        new GameObject("AlienCompass").transform.SetParent(alien.transform);
        GameObject.Find("AlienCompass").transform.localPosition = Vector3.forward;
        TestScene.Obj("SleepParticle", typeof(ParticleSystem));

        Transform layer = new GameObject("Layer1").transform;
        // CameraShake is fetched by name from the game's assembly instead of with typeof.
        GameObject cam = TestScene.Obj("Main Camera", typeof(Camera), typeof(GalleryExplosion).Assembly.GetType("CameraShake"), typeof(NoteWallCamera));
        cam.tag = "MainCamera";
        cam.transform.SetParent(layer);
        // The note wall camera starts disabled; tapping Up from the start tile is expected to
        // enable it.
        cam.GetComponent<NoteWallCamera>().enabled = false;
        CameraInputListenerRoom listener = cam.AddComponent<CameraInputListenerRoom>();
        // One fixed room view for the listener: position (13, 10, −24), tilted 60 degrees.
        listener.Pos = new[] { new Vector3(13f, 10f, -24f) };
        listener.RotX = new[] { 60f };
        listener.RotY = new[] { 0f };

        GameObject hero = TestScene.Obj("Hero", typeof(BoxCollider), typeof(ParticleEmitter), typeof(AudioSource), typeof(HeroMeshRotator), typeof(HeroFog), typeof(Spinner));
        hero.transform.position = new Vector3(13f, 0f, -18f);
        hero.GetComponent<BoxCollider>().size = new Vector3(0.5f, 2f, 0.5f);
        hero.layer = 8;
        hero.transform.SetParent(layer);
        hero.GetComponent<HeroFog>().Source = hero.GetComponent<AudioSource>();
        HeroAnimationController animation = hero.AddComponent<HeroAnimationController>();
        animation.Idle = animation.Idle2 = animation.Idle3 = animation.Idle4 = animation.Walk = animation.Bed = new AnimationClip();
        TestScene.Add<Animation>("HeroMesh").transform.SetParent(hero.transform, false);

        // Tiles run from the start at z −18 through the lobby at −19, the modern section at −20
        // and the entrance at −21, so each Down step enters the next zone. RandomNotes sits at z
        // −16, and the office chair is one unit left of the entrance.
        Tile("FloorCollider2x2", 13f, -18f);
        GameObject lobby = Tile("FloorCollider2x2", 13f, -19f);
        lobby.AddComponent<LobbyLights>();
        lobby.AddComponent<WakeUpGalleryStatue>();
        lobby.AddComponent<MonkeyYes>();
        GameObject modern = Tile("FloorCollider2x2", 13f, -20f);
        modern.AddComponent<ModernLights>();
        modern.AddComponent<EnterMaze>();
        GameObject entrance = Tile("FloorCollider2x2", 13f, -21f);
        entrance.AddComponent<EntranceLights>();
        entrance.AddComponent<MonkeyNo>();
        Tile("RandomNotes", 13f, -16f);
        Tile("GalleryOfficeChair01", 12f, -21f);

        // The note wall's and the pope chair's parts.
        NoteWallCamera wall = cam.GetComponent<NoteWallCamera>();
        wall.needToKnowInfo = true;
        wall.zoomAmount = new Vector3(0f, 0f, 1f);
        // Sixteen note positions one unit apart in x, so note i is at (i, 5, −10). This needs
        // noteLocation to already hold at least 16 slots.
        for (int i = 0; i < 16; i++)
        {
            wall.noteLocation[i] = new Vector3(i, 5f, -10f);
        }
        TestScene.Add<MeshRenderer>("ExtraBlackMesh").enabled = false;
        TestScene.Add<Image>("CloseHint");
        TestScene.Add<Image>("CloseHint2");
        TestScene.Add<SkinnedMeshRenderer>("Body").transform.SetParent(GameObject.Find("HeroMesh").transform, false);
        TestScene.Add<Light>("HeroLight");
        TestScene.Obj("GalleryOfficeTableToDisapear");
        TestScene.Obj("Helmet");
        foreach (string name in new[] { "MDParticle", "MachineSmoke", "BreakWall" })
        {
            TestScene.Obj(name, typeof(ParticleSystem)).GetComponent<ParticleSystem>().enableEmission = false;
        }
        // The wall colliders start 50 units below; the pope chair test expects them moved to the
        // origin.
        TestScene.Obj("ExplosedWallColliders").transform.position = new Vector3(0f, -50f, 0f);
        TestScene.Obj("DestroyableStuff");
    }

    static void Step(string button)
    {
        TestScene.Tap(button);
        Assert.True(TestScene.RunUntil(() => GameObject.Find("Hero").GetComponent<HeroMovement>() == null, 2f));
    }

    [Fact]
    public void WalkingThroughTheZonesSwitchesLightsExhibitsMazeAndMusicAndTheStatueTellsTheStatistics()
    {
        TestScene.Reset("Gallery", Build);
        GameManager game = GameManager.Instance;
        // Five collection flags and seven fails feed the statistics text asserted in the lobby.
        game.Art01Collected = game.Art02Collected = game.RN01Collected = game.RN061Collected = game.Hat01Found = true;
        game.FAILCount = 7;
        // StatuesHumming is playing at the start, so both the lobby's switch to the clip named
        // Empty and the entrance's switch back can be seen.
        MusicManager.Instance.PlayMusic("StatuesHumming");
        Animator lights = GameObject.Find("Lights").GetComponent<Animator>();

        // The lobby: its lights, the exhibit sets away, the gorilla's own sound, and the statue's count.
        Step("Down");
        Assert.True(lights.GetBool("Lobby"));
        Assert.Null(GameObject.Find("ModernExhibit"));
        Assert.Equal("Empty", MusicManager.Instance.Source.clip.name);
        // The gorilla's own source runs at 0.9 of the master music volume in the lobby and is
        // silenced at the entrance.
        Assert.Equal(0.9f * MusicManager.Instance.MASTERMusicVolume, GameObject.Find("M3_Gorilla").GetComponent<AudioSource>().volume);
        Assert.True(GameObject.Find("DialogCanvas").GetComponent<Animator>().GetBool("On"));
        Assert.Equal("Found you have 10 % of\nthings:\n    - Random Notes: 1/15\n    - Fine Pieces of Art: 2/15\n    - Funny Hats: 1/8\n\nFailed you have 7 times.",
            GameObject.Find("DialogText").GetComponent<Text>().text);

        // The modern section shows its exhibits, and the maze starts its effects.
        Step("Down");
        Assert.True(lights.GetBool("ModernSection"));
        Assert.NotNull(GameObject.Find("ModernExhibit"));
        Assert.True(GameObject.Find("Hero").GetComponent<HeroFog>().IsAtGalleryMaze);
        Assert.True(GameObject.Find("ChildCamera").GetComponent<Fisheye>().enabled);

        // The entrance hides the note wall and the pope chair light, and the statues hum again.
        Step("Down");
        Assert.True(lights.GetBool("LobbyEntrance"));
        Assert.Equal(16, GameObject.Find("Cable").layer);
        Assert.Null(GameObject.Find("RandomNotes"));
        Assert.Null(GameObject.Find("PopeChairLight"));
        Assert.Same(MusicManager.Instance.StatuesHumming, MusicManager.Instance.Source.clip);
        Assert.Equal(0f, GameObject.Find("M3_Gorilla").GetComponent<AudioSource>().volume);
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void TheNoteWallBrowsesTheCollectedNotesZoomsAndSkipGivesTheRoomBack()
    {
        TestScene.Reset("Gallery", Build);
        Transform cam = Camera.main.transform;
        NoteWallCamera wall = cam.GetComponent<NoteWallCamera>();

        // Up from the start tile opens the note wall: the room listener goes off, the table is
        // removed and the menu music plays. Two seconds later the camera sits on note 0.
        TestScene.Tap("Up");
        Assert.True(wall.enabled);
        Assert.False(cam.GetComponent<CameraInputListenerRoom>().enabled);
        Assert.Null(GameObject.Find("GalleryOfficeTableToDisapear"));
        Assert.Equal("MenuMusic", MusicManager.Instance.Source.clip.name);
        Host.Run(2f);
        Assert.True(Vector3.Distance(cam.position, wall.noteLocation[0]) < 0.01f);

        // Left of the first note stays there; Right moves on; Up zooms in once and Down back out.
        TestScene.Tap("Left");
        // The taps run back to back. Left at note 0 does nothing and Right reaches note 1. Of the
        // two Ups only one zoom applies, leaving the camera at note 1 plus (0, 0, 1).
        TestScene.Tap("Right");
        TestScene.Tap("Up");
        TestScene.Tap("Up");
        Host.Run(2f);
        Assert.True(Vector3.Distance(cam.position, wall.noteLocation[1] + wall.zoomAmount) < 0.01f);
        TestScene.Tap("Down");
        Host.Run(2f);
        Assert.True(Vector3.Distance(cam.position, wall.noteLocation[1]) < 0.01f);

        // The sixteenth note is not collected: the last step stays on the fifteenth.
        for (int n = 0; n < 14; n++)
        {
            // Starting from note 1, fourteen steps would end at index 15; the expected stop at
            // index 14 is the last collected note.
            TestScene.Tap("Right");
        }
        Host.Run(2f);
        Assert.True(Vector3.Distance(cam.position, wall.noteLocation[14]) < 0.01f);

        // Skip disables the wall and restores the room listener, the table and the Empty clip.
        TestScene.Tap("Skip");
        Assert.False(wall.enabled);
        Assert.True(cam.GetComponent<CameraInputListenerRoom>().enabled);
        Assert.NotNull(GameObject.Find("GalleryOfficeTableToDisapear"));
        Assert.Equal("Empty", MusicManager.Instance.Source.clip.name);
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void ThePopeChairScansWithThePopeHatOpensTheSecretWallAndDownLeavesIt()
    {
        TestScene.Reset("Gallery", Build);
        // Sets the hat flag the chair scan is checked with.
        GameManager.Instance.WearingHat07 = true;
        GameObject hero = GameObject.Find("Hero");
        // Starts on the entrance tile, next to the office chair at (12, −21).
        hero.transform.position = new Vector3(13f, 0f, -21f);
        Animator device = GameObject.Find("masterdevice_ani").GetComponent<Animator>();

        TestScene.Tap("Left");
        Assert.NotNull(hero.GetComponent<JumpToPopeChair>());
        Assert.False(Camera.main.GetComponent<CameraInputListenerRoom>().enabled);
        // Just over a second: the hero should be on the chair at (13, 0.85, −20) with the scanner
        // animation on.
        Host.Run(1.1f);
        Assert.True(device.GetBool("ScanningTime"));
        Assert.True(Vector3.Distance(hero.transform.position, new Vector3(13f, 0.85f, -20f)) < 0.05f);
        // One more second lets the scan finish: the flags are set, the wall colliders are moved to
        // the origin and the breakable objects are destroyed.
        Host.Run(1f);
        Assert.True(GameManager.Instance.FAKE_POPE);
        Assert.True(TemporaryManager.Instance.PaaviMachined);
        Assert.Equal(Vector3.zero, GameObject.Find("ExplosedWallColliders").transform.position);
        Assert.Null(GameObject.Find("DestroyableStuff"));

        TestScene.Tap("Down");
        Host.Run(2f);
        Assert.Null(hero.GetComponent<JumpToPopeChair>());
        Assert.True(Camera.main.GetComponent<CameraInputListenerRoom>().enabled);
        Assert.False(device.GetBool("ScanningTime"));
        // Down brings the hero off the chair to (13, 0.2, −22), within 0.1.
        Assert.True(Vector3.Distance(hero.transform.position, new Vector3(13f, 0.2f, -22f)) < 0.1f);
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void TheAlienTurnsBackBeforeTheHeroTheGorillaSnoresThenWakesAndTheBlastSounds()
    {
        TestScene.Reset("Gallery", Build);
        M3_Gorilla gorilla = GameObject.Find("M3_Gorilla").GetComponent<M3_Gorilla>();
        // Right after the reset the gorilla is asleep, with its snore clip and its sleep particles
        // on.
        Assert.Equal("Sleeping", gorilla.anim.CurrentState);
        Assert.Same(gorilla.sleeping, gorilla.audioS.clip);
        Assert.True(GameObject.Find("SleepParticle").GetComponent<ParticleSystem>().enableEmission);

        // The alien's patrol: the hero stepping in front of it sends it back to the point it left.
        Transform alien = GameObject.Find("GalleryAlien").transform;
        // Half a second in, the alien is on the first edge of its square, with x past 2 and z
        // still 0.
        Host.Run(0.5f);
        float x = alien.position.x;
        Assert.True(x > 2f && System.Math.Abs(alien.position.z) < 0.01f);
        // The hero is placed 1.5 units ahead on the alien's path. Half a second later x must have
        // dropped by more than 1, which shows the alien turned back toward the origin.
        GameObject.Find("Hero").transform.position = alien.position + new Vector3(1.5f, 0f, 0f);
        Host.Run(0.5f);
        Assert.True(alien.position.x < x - 1f);

        // The single snore ends three seconds in: the gorilla wakes, sound after sound.
        Host.Run(2.05f);
        Assert.Equal("Waking", gorilla.anim.CurrentState);
        Assert.Same(gorilla.wakingUp1, gorilla.audioS.clip);
        Assert.False(GameObject.Find("SleepParticle").GetComponent<ParticleSystem>().enableEmission);
        // A second later the second waking clip has replaced the first.
        Host.Run(1f);
        Assert.Same(gorilla.wakingUp2, gorilla.audioS.clip);

        // The blast's animation event: a second later the camera shakes and the explosion sounds.
        EXPLOSIONSoundManager.Instance.EXPLOSION = new AudioClip();
        GameObject.Find("GalleryExplosion").GetComponent<GalleryExplosion>().TriggerExplosion();
        // Just over the one second delay after TriggerExplosion.
        Host.Run(1.05f);
        Assert.Same(EXPLOSIONSoundManager.Instance.EXPLOSION, EXPLOSIONSoundManager.Instance.Source.LastOneShot);
        // The explosion sound is expected to play from (15, 9, −16).
        Assert.Equal(new Vector3(15f, 9f, -16f), EXPLOSIONSoundManager.Instance.transform.position);
        Assert.Null(Host.LastException);
    }
}
