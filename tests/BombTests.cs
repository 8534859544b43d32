/*
 * Runs the bomb, tower-charge, bomb-spot and grenade scripts through EngineHost time and checks
 * what they show, hide, count, play, spawn and damage. GadgetScene builds the shared pieces:
 * objects placed on the ground plane, a tagged player with a collider, trigger boxes carrying a
 * script, components on their own child objects, and a 100/100 health stat. Each test builds its
 * level under an inactive root and wires the scripts' public fields. It then activates the root
 * and runs one EngineHost.Frame before acting, so the scripts' startup has run. Checks then follow
 * at chosen times given to EngineHost.Run.
 */
using System.Linq;
using EZCameraShake;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GadgetScene;

// Pieces the level scenes of the gadget tests share.
static class GadgetScene
{
    /// <summary>
    /// Fifty metres down -z, far from every trigger these tests build near the origin, so a player
    /// here is outside them.
    /// </summary>
    public static readonly Vector3 Away = new Vector3(0f, 0f, -50f);

    /// <summary>
    /// Only x and z are chosen because y is forced to 0. The same object is returned so the call
    /// can be chained.
    /// </summary>
    public static GameObject Put(GameObject go, float x, float z)
    {
        go.transform.position = new Vector3(x, 0f, z);
        return go;
    }

    /// <summary>
    /// The "Player" tag and the capsule collider are what let the trigger scripts notice this
    /// object; a tuple assignment sets the tag and the position together.
    /// </summary>
    public static GameObject Player(GameObject root, Vector3 at)
    {
        var player = MenuScene.Make("Player", root);
        (player.tag, player.transform.position) = ("Player", at);
        return player.AddComponent<CapsuleCollider>().gameObject;
    }

    /// <summary>
    /// This makes a child holding a BoxCollider marked as a trigger plus a component of the given
    /// type. The Type form lets a loop or InlineData choose the script and use it as dynamic.
    /// </summary>
    public static Component Trigger(System.Type type, string name, GameObject root)
    {
        var go = MenuScene.Make(name, root);
        go.AddComponent<BoxCollider>().isTrigger = true;
        return go.AddComponent(type);
    }

    public static T Trigger<T>(string name, GameObject root) where T : Component => (T)Trigger(typeof(T), name, root);
    /// <summary>
    /// This builds any component on a new child, not only UI. Passing active false gives a hidden
    /// object that the script under test is expected to show.
    /// </summary>
    public static T Ui<T>(string name, GameObject root, bool active = true) where T : Component => MenuScene.Make(name, root, active).AddComponent<T>();
    public static AudioSource Sound(GameObject root) => Ui<AudioSource>("Sound", root);

    /// <summary>
    /// The returned Stat is the very object given to Playerhealthbar, so a test reads damage
    /// straight from it. Passing runs false leaves the Health component disabled.
    /// </summary>
    public static Stat Health(GameObject root, bool runs = true)
    {
        var health = Ui<Health>("Health", root);
        health.enabled = runs;
        return health.Playerhealthbar = new Stat { Maxvalue = 100f, Curvalue = 100f };
    }

    /// <summary>
    /// A tolerance of 1e-3 is used because positions and velocities come out of float steps.
    /// </summary>
    public static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 1e-3f, expected + " != " + actual);
}

public class BombTests : EngineTest
{
    // A bomb level: camera with its shaker, the player's health, the blast range around the bomb.
    static (GameObject root, Transform cam, Stat hp, GameObject player) BombLevel()
    {
        // The camera sits 1.6 m up with a CameraShaker, so a shake shows as a y other than 1.6.
        // The RangeofExplosion trigger sits at the origin, where the player starts.
        var root = Make("Level", null, false);
        var cam = Make("Main Camera", root);
        cam.transform.position = new Vector3(0f, 1.6f, 0f);
        cam.AddComponent<CameraShaker>();
        var hp = Health(root);
        Trigger<RangeofExplosion>("Range", root);
        return (root, cam.transform, hp, Player(root, Vector3.zero));
    }

    [Theory]
    [InlineData(typeof(Scfi1), "5", "1", "GOOD ITS EXPLODED", "NOW I CAN SEND THE SIGNALS!")]
    [InlineData(typeof(Scfi1story), "4", "0", "YES IT WORKED", "NOW I CAN PASS THROUGH THESE DOORS !")]
    public void StickyBombCountsDownThenBlastsTheDoorsAndAPlayerInRange(System.Type type, string first, string last, string line, string next)
    {
        // Scfi1 also turns off its lasers; its player stays in range, the story one's walks away.
        bool scfi1 = type == typeof(Scfi1);
        var (root, cam, hp, player) = BombLevel();
        dynamic bomb = Make("Bomb", root).AddComponent(type);
        Text timer = Ui<Text>("Timer", root, false), dialogues = Ui<Text>("Dialogues", root, false);
        GameObject doors = Make("Doors", root), dynamite = Make("Dynamite", root, false), activate = Make("Activate", root), tut = Make("Tut", root);
        var fx = Ui<ParticleSystem>("Fx", root);
        var sounds = new[] { Sound(root), Sound(root), Sound(root) };
        var lasers = new[] { Make("L1", root), Make("L2", root), Make("L3", root), Make("L4", root) };
        (bomb.ExplosionBomb, bomb.ActivateBomb, bomb.Thedoors, bomb.Dialogues, bomb.Timer, bomb.Dynamite, bomb.Tut) = (fx, activate, doors, dialogues, timer, dynamite, tut);
        if (scfi1) (bomb.Lasers, bomb.ExplosionSound, bomb.Sound3, bomb.Sound4) = (lasers, sounds[0], sounds[1], sounds[2]);
        else (bomb.ExplodeSound, bomb.Sound1, bomb.Sound2) = (sounds[0], sounds[1], sounds[2]);
        root.SetActive(true);
        EngineHost.Frame();

        // Arming the bomb shows the dynamite and the timer and hides the Activate prompt; the
        // countdown starts here.
        bomb.StickbombFunction();
        Assert.True(dynamite.activeSelf && timer.gameObject.activeSelf && !activate.activeSelf);
        // The story run moves the player out of the blast range so its health stays at 100. The
        // Scfi1 run leaves the player at the origin, where it loses 50.
        if (!scfi1) player.transform.position = Away;
        EngineHost.Run(1f);
        Assert.Equal(first, timer.text);
        // At 4.9 s the doors still stand. The extra 0.1 s brings the run to 5 s, by which the
        // blast has hidden the doors, timer and dynamite and the timer shows its last digit.
        EngineHost.Run(3.9f);
        Assert.True(doors.activeSelf);
        EngineHost.Run(0.1f);
        Assert.Equal(last, timer.text);
        Assert.False(timer.gameObject.activeSelf || dynamite.activeSelf || doors.activeSelf);
        // Only Scfi1 has Lasers wired, and it switches all four off; the story variant leaves them
        // on.
        Assert.Equal(scfi1 ? 0 : 4, lasers.Count(l => l.activeSelf));
        Assert.True(fx.isPlaying && sounds[0].isPlaying && sounds[2].isPlaying);
        Assert.Equal(line, dialogues.text);
        Assert.Equal(scfi1 ? 50f : 100f, hp.Curvalue);
        // One more frame lets CameraShaker.Update move the camera off its rest height.
        EngineHost.Frame();
        Assert.NotEqual(1.6f, cam.position.y);
        // Two seconds after the blast the follow-up line shows, Tut hides and the middle sound
        // plays. Two more seconds hide the dialogue, and by then the shake has ended and the
        // camera is back at 1.6.
        EngineHost.Run(2f);
        Assert.Equal(next, dialogues.text);
        Assert.False(tut.activeSelf);
        Assert.True(sounds[1].isPlaying);
        EngineHost.Run(2f);
        Assert.False(dialogues.gameObject.activeSelf);
        Near(new Vector3(0f, 1.6f, 0f), cam.position);
    }

    [Fact]
    public void TowerChargeBlowsTwoSecondsAfterEntryAndLeavingEarlyStopsIt()
    {
        var (root, cam, _, player) = BombLevel();
        // The player starts off the charge, which is placed at x = 20, so the first frame sees no
        // entry.
        Put(player, 0f, -50f);
        var tower = Trigger<Explosion>("Charge", root);
        tower.transform.position = new Vector3(20f, 0f, 0f);
        (tower.Countdown, tower.Dialogue, tower.FirstDialogue) = (Ui<Text>("Countdown", root, false), Ui<Text>("Dialogue", root, false), "DOWN");
        (tower.Boom, tower.TurnOffTheUI, tower.TowerFall) = (Make("Boom", root, false), Make("UI", root), Ui<Animator>("Tower", root));
        (tower.BoomSound, tower.fall, tower.mp4) = (Sound(root), Sound(root), Sound(root));
        // The script retags the charge after the blast, which the last assert checks as
        // "Untagged".
        tower.tag = "Finish";
        root.SetActive(true);
        EngineHost.Frame();

        // Walking onto the charge shows the countdown and hides the other UI; after 1 s the
        // countdown reads "2".
        Put(player, 20f, 0f);
        EngineHost.Frame();
        Assert.True(tower.Countdown.gameObject.activeSelf && !tower.TurnOffTheUI.activeSelf);
        EngineHost.Run(1f);
        Assert.Equal("2", tower.Countdown.text);
        // Leaving stops the count: 3 s off the charge give no blast, and the text stays at "2".
        Put(player, 0f, -50f);
        EngineHost.Run(3f);
        Assert.False(tower.Boom.activeSelf);
        Assert.Equal("2", tower.Countdown.text);

        Put(player, 20f, 0f);
        // 2.02 s, just over the two seconds the test's name gives, so the blast lands inside the
        // run. It shows Boom, sets the "fall" bool, plays BoomSound, hides the countdown and shows
        // FirstDialogue.
        EngineHost.Run(2.02f);
        Assert.True(tower.Boom.activeSelf && tower.TowerFall.GetBool("fall") && tower.BoomSound.isPlaying);
        Assert.False(tower.Countdown.gameObject.activeSelf);
        Assert.Equal("DOWN", tower.Dialogue.text);
        EngineHost.Frame();
        Assert.NotEqual(1.6f, cam.position.y);
        // The dialogue is hidden within 4 s of the blast.
        EngineHost.Run(4f);
        Assert.False(tower.Dialogue.gameObject.activeSelf);
        Assert.Equal("Untagged", tower.tag);
    }

    [Fact]
    public void BombSpotsPromptWhileThePlayerIsInsideAndPlaceTheBombOnce()
    {
        // The three spot scripts share these field names. A Reset between them gives each a fresh
        // host and state.
        foreach (var type in new[] { typeof(zPlaceBomb), typeof(placebomb2), typeof(placebomb3) })
        {
            EngineHost.Reset();
            var root = Make("Level", null, false);
            var player = Player(root, Away);
            dynamic spot = Trigger(type, "BombSpot", root);
            GameObject hand = Make("Hand", root, false), bomb = Make("Bomb", root, false), reaching = Make("Reaching", root), objective = Make("Objective", root, false);
            var dialogue = Ui<Text>("Dialogue", root);
            (spot.Hand, spot.Bomb, spot.Dialogue, spot.Reaching) = (hand, bomb, dialogue, reaching);
            if (type == typeof(placebomb3)) spot.objectiveupdate = objective;
            root.SetActive(true);
            // The dialogue starts visible and must be hidden within 3.1 s while the player is
            // away.
            EngineHost.Run(3.1f);
            Assert.False(dialogue.gameObject.activeSelf);

            // Each step moves the player and runs a frame, so trigger entry and exit are handled
            // before the asserts.
            void Walk(float z) { Put(player, 0f, z); EngineHost.Frame(); }
            Walk(0f);
            Assert.True(hand.activeSelf && !reaching.activeSelf);
            Walk(-50f);
            Assert.False(hand.activeSelf);
            Walk(0f);
            // Placing the bomb shows it together with the success line. After a walk out and back
            // in, the Hand prompt no longer returns, so placing happens once.
            spot.handfunc();
            Assert.True(bomb.activeSelf && dialogue.gameObject.activeSelf);
            Assert.Equal(" BOMB PLACED SUCCESSFULLY ! ", dialogue.text);
            Walk(-50f);
            Walk(0f);
            Assert.False(hand.activeSelf);
            // The line hides within 3 s. Only placebomb3 then shows its objective, which hides
            // again within 1 s.
            EngineHost.Run(3f);
            Assert.False(dialogue.gameObject.activeSelf);
            Assert.Equal(type == typeof(placebomb3), objective.activeSelf);
            EngineHost.Run(1f);
            Assert.False(objective.activeSelf);
        }
    }

    static Rigidbody Crate(GameObject root, float x, float z) => Put(Make("Crate", root), x, z).AddComponent<BoxCollider>().gameObject.AddComponent<Rigidbody>();

    [Fact]
    public void AThrownGrenadeSpendsABombAndPushesNearbyBodiesAfterItsDelay()
    {
        // The saved bomb stock starts at 2, and the first frame writes it to bombtxt.
        PlayerPrefs.SetInt("BOMB", 2);
        // The grenade template lives under an inactive root. The throws spawn "(Clone)" copies,
        // which GameObject.Find locates.
        var prefabs = Make("Prefabs", null, false);
        var fuse = Ui<Grenade>("Grenade", prefabs);
        fuse.gameObject.AddComponent<Rigidbody>();
        (fuse.Explosioneffect, fuse.ExplosionSounds) = (Make("Blast", prefabs), Make("BlastSound", prefabs));
        Gunscript.instance = Ui<Gunscript>("Gun", prefabs);
        var root = Make("Level", null, false);
        var thrower = Ui<Grenadethrower>("Thrower", root);
        (thrower.Grenadeprefab, thrower.bombtxt, thrower.bombbtn) = (fuse.gameObject, Ui<Text>("BombText", root), Ui<Button>("BombButton", root));
        // The grenade flies 7.5 m/s along +z and blows at z = 22.5 after 3 s.
        Rigidbody near = Crate(root, 0f, 24f), far = Crate(root, 8f, 22.5f);
        root.SetActive(true);
        EngineHost.Frame();
        Assert.Equal("2", thrower.bombtxt.text);

        // A throw spends one bomb: the stock goes from 2 to 1, the text updates, playershoot is
        // set, and the grenade leaves at 7.5 m/s along +z.
        thrower.ThrowBomb();
        var thrown = GameObject.Find("Grenade(Clone)");
        Assert.Equal(1, PlayerPrefs.GetInt("BOMB"));
        Assert.Equal("1", thrower.bombtxt.text);
        Assert.True(Gunscript.instance.playershoot);
        Near(new Vector3(0f, 0f, 7.5f), thrown.GetComponent<Rigidbody>().velocity);
        // At 2.9 s the grenade still exists. By 3.1 s it is destroyed and the blast and sound
        // clones exist; both are gone 5 s later.
        EngineHost.Run(2.9f);
        Assert.True(thrown != null && GameObject.Find("Blast(Clone)") == null);
        EngineHost.Run(0.2f);
        Assert.True(thrown == null && GameObject.Find("Blast(Clone)") != null && GameObject.Find("BlastSound(Clone)") != null);
        Assert.True(near.velocity.z > 0f);
        Near(Vector3.zero, far.velocity);
        EngineHost.Run(5f);
        Assert.True(GameObject.Find("Blast(Clone)") == null && GameObject.Find("BlastSound(Clone)") == null);

        // The last bomb takes the stock to 0 and makes the button non-interactable.
        thrower.ThrowBomb();
        EngineHost.Frame();
        Assert.Equal("0", thrower.bombtxt.text);
        Assert.False(thrower.bombbtn.interactable);
    }

    static dynamic Body(System.Type type, string name, GameObject holder, float x, float z)
    {
        // This builds a body with a capsule collider and the given script at (x, 0, z), its bar
        // image under a HealthBar child and its Animator. dynamic lets one helper wire the three
        // target types.
        dynamic body = Put(Make(name, holder), x, z).AddComponent<CapsuleCollider>().gameObject.AddComponent(type);
        (body.Enemyhealthbar, body.anim) = (Ui<Image>("Bar", Make("HealthBar", holder)), Ui<Animator>("A", holder));
        return body;
    }

    [Fact]
    public void GrenadeRangeDamagesEachBodyByItsNameAndLayer()
    {
        Gunscript.instance = Make("Gun", null, false).AddComponent<Gunscript>();
        var root = Make("Level", null, false);
        var range = Ui<SphereCollider>("GrenadeRange", root);
        (range.isTrigger, range.radius) = (true, 3f);
        range.gameObject.AddComponent<GrenadeRange>();
        GameObject enemy = Make("Enemy", root), monsterRoot = Make("Monster", root), soldierRoot = Make("Soldier", root);
        target zombie = Body(typeof(target), "Body Collider", enemy, 2f, 0f);
        (zombie.SMR, zombie.Deadanim) = (zombie.gameObject.AddComponent<SkinnedMeshRenderer>(), Ui<Animator>("D", enemy));
        monstertarget monster = Body(typeof(monstertarget), "Body Collider", monsterRoot, -2f, 0f);
        (monster.gameObject.layer, monster.health) = (21, 100f);
        Solidertarget soldier = Body(typeof(Solidertarget), "Solider Body Collider ", Make("Hips", Make("Rig", soldierRoot)), 0f, 2f);
        soldier.Deadanim = Ui<Animator>("D", soldierRoot);
        var vehicle = Put(Make("MilitaryCube", root), 0f, -2f);
        vehicle.AddComponent<BoxCollider>();
        var hull = vehicle.AddComponent<VehicleDamage>().vehiclehealth = new Stat { Maxvalue = 100f, Curvalue = 100f };
        root.SetActive(true);
        EngineHost.Frame();

        // After the first frame the soldier is at 0 with "isdead" set, and the zombie has dropped
        // from its starting health to 50.
        Assert.Equal(0f, soldier.health);
        Assert.True(soldier.Deadanim.GetBool("isdead"));
        Assert.Equal(50f, zombie.health);
        // By 2 s the zombie is at 0, the monster has lost 60 (100 to 40) and the vehicle 30 (100
        // to 70).
        EngineHost.Run(2f);
        Assert.Equal(0f, zombie.health);
        Assert.Equal(40f, monster.health);
        Assert.Equal(70f, hull.Curvalue);
        // At 3.4 s the soldier's root is destroyed while the zombie's remains; by 5.4 s the
        // zombie's is gone too, and the monster's is still there.
        EngineHost.Run(1.4f);
        Assert.True(soldierRoot == null && enemy != null);
        EngineHost.Run(2f);
        Assert.True(enemy == null && monsterRoot != null);
    }

    [Fact]
    public void MonsterThrowsGrenadesOnlyAfterTheTutorial()
    {
        var prefabs = Make("Prefabs", null, false);
        var root = Make("Level", null, false);
        var tutorial = Ui<DialogueTrigger>("Tutorial", root);
        var monster = Ui<Monsterbombthrower>("Monster", root);
        monster.Grenadeprefab = Ui<Rigidbody>("MonsterGrenade", prefabs).gameObject;
        // Facing +x, so a grenade is expected to leave at 7.5 m/s along x.
        monster.transform.rotation = Quaternion.LookRotation(Vector3.right);
        root.SetActive(true);
        EngineHost.Frame();

        // Before tutcompleted is set no grenade spawns; after it is set one throw spawns one.
        monster.MonsterBombthrow();
        Assert.Null(GameObject.Find("MonsterGrenade(Clone)"));
        tutorial.tutcompleted = true;
        monster.MonsterBombthrow();
        Near(new Vector3(7.5f, 0f, 0f), GameObject.Find("MonsterGrenade(Clone)").GetComponent<Rigidbody>().velocity);
    }
}
