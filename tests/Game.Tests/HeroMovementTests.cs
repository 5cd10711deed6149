/*
 * Checks tile-by-tile hero movement in Master Level 1. Build puts the camera and hero at the
 * origin under Layer1, then adds 1 by 1 floor tiles on layer 14 at x -1 to 3. It also adds a
 * separate blocker over x -1 and a wood area over the tiles at x 1 to 3. Each test presses or taps
 * direction names through Host, steps frames and reads the ArrowMark clone's position. It also
 * reads whether the hero still has a HeroMovement, which clip the mesh plays and the last footstep
 * clip.
 */
using UnityEngine;
using Xunit;

/// <summary>A direction button picks the next floor tile, the arrow mark goes there, the hero walks, turns and stops.</summary>
public class HeroMovementTests
{
    /// <summary>
    /// A Master Level's part for tile movement: the camera with its listener on Layer1, the hero
    /// with its mesh and footstep collider, a row of clickable tiles along x, a blocked tile at
    /// x -1 and a wood area over the tiles at x 1 to 3.
    /// </summary>
    static void Build(string scene)
    {
        TestScene.Managers();
        GameManager.Instance.level01found = true;
        GameObject layer = new GameObject("Layer1");
        TestScene.Obj("UI_Canvas", typeof(Animator));
        new GameObject("HatchBottom");

        GameObject cam = TestScene.Obj("Main Camera", typeof(Camera), typeof(CameraInputListener));
        cam.tag = "MainCamera";
        cam.transform.parent = layer.transform;

        GameObject hero = TestScene.Obj("Hero", typeof(AudioSource), typeof(ParticleEmitter), typeof(HeroMeshRotator),
            typeof(HeroAnimationController), typeof(HeroFog), typeof(Spinner), typeof(BoxCollider));
        hero.transform.parent = layer.transform;
        hero.GetComponent<BoxCollider>().center = new Vector3(0, 1, 0);
        hero.GetComponent<BoxCollider>().size = new Vector3(0.5f, 2, 0.5f);
        HeroAnimationController anim = hero.GetComponent<HeroAnimationController>();
        anim.Idle = new AnimationClip { name = "Idle" };
        anim.Walk = new AnimationClip { name = "Walk" };
        // Only Idle and Walk carry names, because the tests ask mesh.IsPlaying for those two.
        anim.Idle2 = anim.Idle3 = anim.Idle4 = anim.Bed = new AnimationClip();
        HeroFog fog = hero.GetComponent<HeroFog>();
        fog.Source = hero.GetComponent<AudioSource>();
        fog.Footstep = fog.Footstep2 = fog.Footstep3 = fog.Footstep4 = fog.Footstep5 = fog.Footstep6 = new AudioClip();
        // All wood footsteps share one clip named Wood, so a test can tell them from plain steps
        // by LastOneShot.name.
        fog.FootstepWood = fog.FootstepWood2 = fog.FootstepWood3 = fog.FootstepWood4 = fog.FootstepWood5 = fog.FootstepWood6 = new AudioClip { name = "Wood" };
        GameObject mesh = TestScene.Obj("HeroMesh", typeof(Animation));
        mesh.transform.parent = hero.transform;
        GameObject feet = TestScene.Obj("ColliderForMatts", typeof(BoxCollider));
        feet.transform.parent = hero.transform;
        // Centre y 0.1 with size 0.2 puts this small box from y 0 to 0.2, at the hero's feet.
        feet.GetComponent<BoxCollider>().center = new Vector3(0, 0.1f, 0);
        feet.GetComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);

        // Five tiles centred at x -1, 0, 1, 2 and 3 along z 0, each 1 wide and 0.1 thick. Nothing
        // lies along z, so Up finds no tile.
        for (int x = -1; x < 4; x++)
        {
            GameObject tile = TestScene.Obj("FloorCollider2x2", typeof(BoxCollider));
            tile.layer = 14;
            tile.transform.parent = layer.transform;
            tile.transform.position = new Vector3(x, 0, 0);
            tile.GetComponent<BoxCollider>().size = new Vector3(1, 0.1f, 1);
            // Only the tile at x -1 carries a FloorColliderDisabler.
            if (x == -1)
            {
                tile.AddComponent<FloorColliderDisabler>();
            }
        }
        // This separate half-unit box over x -1 is the object the third test deactivates before
        // Left reaches that tile.
        GameObject blocker = TestScene.Obj("FloorColliderDisabler", typeof(BoxCollider));
        blocker.transform.position = new Vector3(-1, 0, 0);
        blocker.GetComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
        GameObject wood = TestScene.Obj("WoodFloor", typeof(BoxCollider), typeof(WoodArea));
        wood.transform.position = new Vector3(2, 0, 0);
        // Centre x 2 and width 2.9 cover x 0.55 to 3.45, which takes in tiles 1, 2 and 3 but not
        // the hero's start tile at 0.
        wood.GetComponent<BoxCollider>().size = new Vector3(2.9f, 0.1f, 0.9f);
    }

    [Fact]
    public void RightWalksTheHeroOneTileFacingItAndStops()
    {
        TestScene.Reset("Master Level 1", Build);
        Transform hero = GameObject.Find("Hero").transform;
        Animation mesh = GameObject.Find("HeroMesh").GetComponent<Animation>();

        Host.Press("Right");
        Host.Frame();
        Host.Release("Right");
        Assert.NotNull(GameObject.Find("ArrowMark(Clone)"));
        // One frame of Right places the mark on the next tile, at x 1.
        Assert.Equal(1f, GameObject.Find("ArrowMark(Clone)").transform.position.x, 3);
        Host.Frame();
        Host.Frame();
        Assert.True(mesh.IsPlaying("Walk"));
        // Two frames later the Walk clip plays and the mesh is raised above its parent.
        Assert.True(mesh.transform.localPosition.y > 0f);

        Assert.True(TestScene.RunUntil(() => GameObject.Find("ArrowMark(Clone)") == null, 2f));
        Host.Frame();
        // The mark counts as reached within 0.25 of it, and the walk ends there.
        Assert.InRange(hero.position.x, 0.75f, 1f);
        Assert.Equal(0f, hero.position.z, 3);
        // Yaw between 45 and 91 means the hero ended up facing roughly along +x, towards the tile.
        Assert.InRange(hero.eulerAngles.y, 45f, 91f);
        Assert.Null(hero.GetComponent<HeroMovement>());
        Assert.True(mesh.IsPlaying("Idle"));
        Assert.False(hero.GetComponent<HeroMeshRotator>().IsWalking);
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void HeldRightWalksTileAfterTileToTheRowsEndOnWoodSteps()
    {
        TestScene.Reset("Master Level 1", Build);
        Transform hero = GameObject.Find("Hero").transform;

        // Right stays held, so after each tile the next mark is placed, until the row ends at x 3.
        Host.Press("Right");
        Host.Frame();
        Host.Frame();
        Assert.True(TestScene.RunUntil(() => GameObject.Find("ArrowMark(Clone)") == null, 3f));
        Host.Release("Right");
        Host.Frame();

        // The walk stops at the last tile, x 3, within the same 0.25 reach.
        Assert.InRange(hero.position.x, 2.75f, 3f);
        Assert.Null(hero.GetComponent<HeroMovement>());
        Assert.True(hero.GetComponent<HeroMeshRotator>().IsOnWood);
        AudioSource steps = hero.GetComponent<AudioSource>();
        Assert.Equal("Wood", steps.LastOneShot.name);
        // The last footstep was the Wood clip, played at the game's master SFX volume.
        Assert.Equal(GameManager.Instance.MASTERSFXVolume, steps.volume);
        Assert.Null(Host.LastException);
    }

    [Fact]
    public void NoTileOrABlockedTileLeavesTheHeroWhereHeIs()
    {
        TestScene.Reset("Master Level 1", Build);
        Transform hero = GameObject.Find("Hero").transform;

        // Up finds no tile, and Left meets the blocked tile. No mark is placed and the hero stays
        // exactly at the origin.
        TestScene.Tap("Up");
        TestScene.Tap("Left");
        Assert.Null(GameObject.Find("ArrowMark(Clone)"));
        Assert.Null(hero.GetComponent<HeroMovement>());
        Assert.Equal(new Vector3(0, 0, 0), hero.position);

        // With the blocker inactive, Left now places the mark on the tile at x -1.
        GameObject.Find("FloorColliderDisabler").SetActive(false);
        Host.Frame();
        Host.Press("Left");
        Host.Frame();
        Assert.Equal(-1f, GameObject.Find("ArrowMark(Clone)").transform.position.x, 3);
        Assert.Null(Host.LastException);
    }
}
