/*
 * Builds small Unity object trees for each kind of damageable thing, deals damage through
 * Takedamage or a reflected Damage call, and steps the engine with EngineHost.Frame and Run to
 * check what each target switches off, plays, spawns and destroys over time. Most trees start
 * inactive so every field is wired before the first frame runs the components' startup. Each test
 * that loops over several target types resets the engine first, so leftovers of the previous kind
 * cannot match a later Find. Timed checks bracket a removal: a step just before the expected
 * moment still finds the object, and a step just after finds it gone.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class EnemyDamageTests : EngineTest
{
    // The enemy health bar's image sits in a canvas object the targets show and hide.
    static Image Bar(GameObject parent, bool shown) => Make("Bar", Make("BarCanvas", parent, shown)).AddComponent<Image>();

    /// <summary>
    /// Reads the canvas's own active flag rather than activeInHierarchy, so the bar can count as
    /// shown even while its root is still inactive.
    /// </summary>
    static bool Shown(Image bar) => bar.transform.parent.gameObject.activeSelf;

    /// <summary>
    /// Creates a named child, or a root when parent is null, and returns the new component of type
    /// T.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null) where T : Component => Make(name, parent).AddComponent<T>();

    [Fact]
    public void SoldiersFillTheirBarAndTheirBodyGoesAfterTheDeathEffect()
    {
        // Both soldier kinds run the same script. Only target is given a SkinnedMeshRenderer, and
        // only Solidertarget starts with its bar visible, yet both must show the bar after the
        // first frame.
        foreach (var kind in new[] { typeof(target), typeof(Solidertarget) })
        {
            // Each pass starts from a reset engine, so the previous kind's Blood clone cannot
            // satisfy the later Find.
            EngineHost.Reset();
            var root = Make("Soldier", null, false);
            var body = Make("Body", root);
            dynamic t = body.AddComponent(kind);
            // anim is the live rig and Deadanim is the ragdoll animator; the death hit below is
            // expected to disable the first and set isdead on the second.
            Animator anim = t.anim = Add<Animator>("Rig", root), dead = t.Deadanim = Add<Animator>("Ragdoll", root);
            t.Deadanimation = Make("Blood");
            Image bar = t.Enemyhealthbar = Bar(root, kind == typeof(Solidertarget));
            if (kind == typeof(target)) t.SMR = root.AddComponent<SkinnedMeshRenderer>();
            // The starting health is read from the component, so the fill check holds for either
            // kind; with 100, a 10 hit leaves (100 - 10) / 100 = 0.9.
            float health = t.health;
            root.SetActive(true);
            EngineHost.Frame();
            Assert.True(Shown(bar));

            t.Takedamage(10f, body);
            Assert.Equal((health - 10f) / 100f, bar.fillAmount, 4);
            // The 100 hit from an outside object takes health past zero. The next frame hides the
            // bar, but the rig animator is still enabled, so this hit has not started the death
            // pose.
            t.Takedamage(100f, Make("Player"));
            EngineHost.Frame();
            Assert.True(!Shown(bar) && anim.enabled);

            // A further hit whose source is the body itself is the one that switches the rig off
            // and sets isdead on the ragdoll.
            t.Takedamage(10f, body);
            Assert.True(!anim.enabled && dead.GetBool("isdead"));
            // 4.05 s later the Blood clone exists and the root is still present; one more second
            // and the root is gone, so removal falls between about 4 and 5 s after the last hit.
            EngineHost.Run(4.05f);
            Assert.True(GameObject.Find("Blood(Clone)") != null && root != null);
            EngineHost.Run(1f);
            Assert.True(root == null);
        }
    }

    [Fact]
    public void MonstersStopTheirGunAndTurnToTriggersWhenTheyDie()
    {
        // Each monster kind is paired with the delay after which its root must be gone: 3.3 s for
        // MonsterAItarget, 6 s for monstertarget.
        foreach (var (kind, removal) in new[] { (typeof(MonsterAItarget), 3.3f), (typeof(monstertarget), 6f) })
        {
            EngineHost.Reset();
            // Gunscript.instance is filled with an inactive gun before the monster exists, so it
            // is already in place when the targets run.
            Gunscript.instance = Make("FPSGun", null, false).AddComponent<Gunscript>();
            var root = Make("Monster", null, false);
            var gun = Add<MonsterFiringScript>("Gun", root);
            var body = Make("Body", root);
            dynamic t = body.AddComponent(kind);
            var capsule = body.AddComponent<CapsuleCollider>();
            SphereCollider head = t.head = Add<SphereCollider>("Head", body);
            Animator anim = t.anim = body.AddComponent<Animator>();
            t.Deadanimation = Make("Smoke");
            Image bar = t.Enemyhealthbar = Bar(root, true);
            var ai = root.AddComponent<ROBOAI>();
            var look = root.AddComponent<EnemyLook>();
            look.player = Make("Player");
            root.SetActive(true);
            EngineHost.Frame();

            // A single 60 hit empties the bar to exactly 0. The checks below expect the gun, the
            // body collider, ROBOAI and EnemyLook all off, and both colliders turned into
            // triggers.
            t.Takedamage(60f, body);
            Assert.Equal(0f, bar.fillAmount);
            Assert.False(Shown(bar) || gun.enabled || capsule.enabled || ai.enabled || look.enabled);
            Assert.True(capsule.isTrigger && head.isTrigger && anim.GetBool("Die"));
            // Brackets the removal: at removal - 0.1 (3.2 s for MonsterAItarget) the root still
            // exists, and 0.2 s later (3.4 s) it does not.
            EngineHost.Run(removal - 0.1f);
            Assert.True(root != null);
            EngineHost.Run(0.2f);
            Assert.True(root == null);
        }
    }

    [Fact]
    public void ADroneShowsItsBarThenExplodesAndStopsFiring()
    {
        // The drone root starts inactive with its bar hidden, and the first frame is expected to
        // show the bar.
        var root = Make("Drone", null, false);
        var firing = root.AddComponent<FiringDrone>();
        firing.gunflash = root.AddComponent<ParticleSystem>();
        root.AddComponent<AudioSource>();
        var frame = Make("Frame", root);
        var drone = Add<Dronetarget>("Mesh", frame);
        var mesh = drone.gameObject.AddComponent<MeshCollider>();
        drone.Droneparticles = Add<ParticleSystem>("Explosion", root);
        drone.ExplosionSound = drone.Droneparticles.gameObject.AddComponent<AudioSource>();
        var bar = drone.Enemyhealthbar = Bar(root, false);
        root.SetActive(true);
        EngineHost.Frame();
        Assert.True(Shown(bar));

        // A 10 hit leaves the bar at exactly half.
        drone.Takedamage(10f, drone.gameObject);
        Assert.Equal(0.5f, bar.fillAmount, 4);
        // 50 more is well past empty. The MeshCollider, FiringDrone and the Frame object go off
        // and the bar hides, while both the explosion sound and the particles play; the root is
        // removed within a second.
        drone.Takedamage(50f, drone.gameObject);
        Assert.False(mesh.enabled || firing.enabled || frame.activeSelf || Shown(bar));
        Assert.True(drone.ExplosionSound.isPlaying && drone.Droneparticles.isPlaying);
        EngineHost.Run(1f);
        Assert.True(root == null);
    }

    /// <summary>
    /// Walks a path of child indices from go, adding children named Bone and tagged ZombieBody
    /// until each index exists. For example, Bone(zombie, 0, 2) creates child 0 if it is missing,
    /// then children 0, 1 and 2 under it, and returns the third. Later calls with the same path
    /// find the existing objects, which is how the assertions reach the bones built during setup.
    /// </summary>
    static GameObject Bone(GameObject go, params int[] path)
    {
        foreach (int i in path)
        {
            while (go.transform.childCount <= i) Make("Bone", go).tag = "ZombieBody";
            go = go.transform.GetChild(i).gameObject;
        }
        return go;
    }

    [Fact]
    public void AZombieFallingIntoADeadZoneDiesAndIsRemoved()
    {
        var zombie = Make("Zombie", null, false);
        var z = zombie.AddComponent<ZombieTarget>();
        var fall = zombie.AddComponent<AudioSource>();
        // Two deep bone chains and one bone with a collider form the skeleton. Every bone starts
        // tagged ZombieBody, and the two chain ends are expected to be Untagged once the zombie
        // dies.
        Bone(zombie, 0, 0, 0);
        Bone(zombie, 0, 2, 0, 0, 2, 0, 0);
        Bone(zombie, 0, 1, 0).AddComponent<BoxCollider>();
        var rig = Make("Rig", zombie);
        z.anim = rig.AddComponent<Animator>();
        var agent = rig.AddComponent<NavMeshAgent>();
        var look = rig.AddComponent<ZombieLook>();
        look.player = Make("Player").transform;
        // The look target sits 100 units away along z.
        look.player.position = new Vector3(0f, 0f, 100f);
        z.deadanim = zombie.AddComponent<Animator>();
        // The dead zone is a trigger box created at the default position, as is the zombie, so the
        // first frame finds the zombie inside it.
        Add<DeadZombies>("DeadZone").gameObject.AddComponent<BoxCollider>().isTrigger = true;
        zombie.SetActive(true);
        EngineHost.Frame();

        Assert.True(fall.isPlaying);
        Assert.True(Bone(zombie, 0, 0, 0).tag == "Untagged" && Bone(zombie, 0, 2, 0, 0, 2, 0, 0).tag == "Untagged");
        Assert.False(z.anim.enabled || agent.enabled || look.enabled);
        Assert.True(z.deadanim.GetBool("isdead") && z.anim.applyRootMotion);
        // After 3 s the first bone subtree is expected to be hidden, and after 2 s more the whole
        // zombie is expected to be destroyed.
        EngineHost.Run(3f);
        Assert.False(Bone(zombie, 0).activeSelf);
        EngineHost.Run(2f);
        Assert.True(zombie == null);
    }

    [Fact]
    public void ASoldierPlaysItsDeathAfterItsTimer()
    {
        var soldier = Make("Soldier");
        var anim = soldier.AddComponent<Animator>();
        // With shootacting set, the first frame plays extraanim, and after 3 s the state has moved
        // to Death_from_front_headshot.
        soldier.AddComponent<DEad>().shootacting = true;
        EngineHost.Frame();
        Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("extraanim"));
        EngineHost.Run(3f);
        Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("Death_from_front_headshot"));
    }

    [Fact]
    public void MachinesAndPropsBreakAtZeroHealth()
    {
        var tank = Add<tankdamage>("Tank");
        tank.tankblast = Add<ParticleSystem>("Blast");
        tank.MuzzleFlash = Make("Flash", tank.gameObject);
        var turret = Add<Animator>("Turret", tank.gameObject);
        tank.Turretanim = turret.gameObject;
        var box = Add<DestroyBox>("Box", Make("Crate"));
        box.Explosion = Make("Boom");
        box.explodeSounds = box.gameObject.AddComponent<AudioSource>();
        var laser = Add<LaserTarhet>("Laser");
        var field = laser.gameObject.AddComponent<CapsuleCollider>();
        Make("Beam", laser.gameObject);
        var comms = Add<RotateComunicationSystem>("Antenna");
        EngineHost.Frame();

        // The first round stays below each break point: the tank is at 90, the laser takes a 20
        // hit from an outside object and comms is at 40. The blast must not play, the laser field
        // stays on and comms survives.
        tank.Takedamage(90f, tank.gameObject);
        laser.Takedamage(20f, Make("Player"));
        comms.Takedamage(40f, comms.gameObject);
        EngineHost.Frame();
        Assert.True(!tank.tankblast.isPlaying && field.enabled && comms != null);

        // The second round tips each one over: the tank reaches 90 + 10 = 100, comms reaches 40 +
        // 10 = 50, the box breaks from one 10 hit and the laser breaks from a 1 hit sourced from
        // itself.
        tank.Takedamage(10f, tank.gameObject);
        box.Takedamage(10f, box.gameObject);
        laser.Takedamage(1f, laser.gameObject);
        comms.Takedamage(10f, comms.gameObject);
        Assert.True(tank.tankblast.isPlaying && box.explodeSounds.isPlaying);
        Assert.False(turret.enabled || field.enabled || laser.transform.GetChild(0).gameObject.activeSelf);
        // A 0.06 s frame is enough for the muzzle flash, comms and the Crate parent of the box to
        // be destroyed and for a Boom clone to appear; the tank root itself goes only within the
        // next 6 s.
        EngineHost.Frame(0.06f);
        Assert.True(tank.MuzzleFlash == null && comms == null && GameObject.Find("Crate") == null && GameObject.Find("Boom(Clone)") != null);
        EngineHost.Run(6f);
        Assert.True(tank == null);
    }

    // What SendMessage("Damage", amount) does in Unity; the stand-in's SendMessage sends no value.
    static void Damage(Component c, float amount)
        => c.GetType().GetMethod("Damage", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { amount });

    [Fact]
    public void ALightAndACrateBreakFromDamageMessages()
    {
        var light = Add<breakablelight>("Lamp");
        light.brokenobject = Make("BrokenLamp").transform;
        var box = Add<crate>("Crate");
        box.spawnobject = Make("Planks").transform;
        var barrel = Add<Rigidbody>("Barrel");
        // The barrel sits 1 unit along +x from the breaking objects and is expected afterwards to
        // be moving away along +x and upward.
        barrel.transform.position = new Vector3(1f, 0f, 0f);
        barrel.gameObject.AddComponent<SphereCollider>();

        // The light takes 20 then 30 and the crate takes 60 then 40. Neither breaks after the
        // first round, and both break once their totals reach 50 and 100, leaving their clones
        // behind.
        Damage(light, 20f);
        Damage(box, 60f);
        EngineHost.Frame();
        Assert.True(light != null && box != null);

        Damage(light, 30f);
        Damage(box, 40f);
        EngineHost.Frame();
        Assert.True(light == null && box == null && GameObject.Find("BrokenLamp(Clone)") != null && GameObject.Find("Planks(Clone)") != null);
        Assert.True(barrel.velocity.x > 0f && barrel.velocity.y > 0f);
    }

    [Fact]
    public void TheBossMovesBetweenBandsAndEndsTheMissionWhenLow()
    {
        var boss = Make("Boss", null, false).AddComponent<MonsterHealth>();
        boss.MonsterHealthBar = new Stat { Maxvalue = 100f, Curvalue = 100f };
        boss.ps = Add<ParticleSystem>("Sparks");
        boss.MissionCompletedPanel = Make("MissionCompleted", null, false);
        boss.gameObject.SetActive(true);
        EngineHost.Frame();

        // At 75 the boss must stay at the origin for 3.9 s.
        MonsterHealth.instance.MonsterHealthBar.Curvalue = 75f;
        EngineHost.Run(3.9f);
        Assert.Equal(Vector3.zero, boss.transform.position);
        // Dropping to 55 starts the sparks at once, and 8.1 s later the boss has moved to the
        // fixed point checked below.
        boss.MonsterHealthBar.Curvalue = 55f;
        EngineHost.Frame();
        Assert.True(boss.ps.isPlaying);
        EngineHost.Run(8.1f);
        Assert.Equal(new Vector3(196.5305f, 3.999676f, 92.66533f), boss.transform.position);
        // At 13, a single frame deactivates the boss and shows the mission completed panel.
        boss.MonsterHealthBar.Curvalue = 13f;
        EngineHost.Frame();
        Assert.True(!boss.gameObject.activeSelf && boss.MissionCompletedPanel.activeSelf);
    }

    [Fact]
    public void AVehicleAtZeroHealthBlowsUpStopsItsGunAndLosesItsTag()
    {
        var vehicle = Make("Vehicle", null, false);
        vehicle.tag = "Vehicle";
        var damage = vehicle.AddComponent<VehicleDamage>();
        var anim = vehicle.AddComponent<Animator>();
        var hull = vehicle.AddComponent<BoxCollider>();
        // The hull collider starts disabled and must stay so while the vehicle still has health.
        hull.enabled = false;
        damage.vehiclehealth = new Stat { Maxvalue = 100f, Curvalue = 100f };
        damage.Smoke = Make("Smoke", vehicle, false);
        var gun = Add<MilitaryVehicle>("Turret", vehicle);
        var look = gun.gameObject.AddComponent<VehicleLook>();
        vehicle.SetActive(true);
        EngineHost.Frame();
        Assert.False(hull.enabled);

        // Health is lowered through VehicleDamage.instance, so by then the instance must be this
        // vehicle. Going from 100 to 0 enables the hull, sets boom, shows the smoke and stops the
        // turret's MilitaryVehicle and VehicleLook.
        VehicleDamage.instance.vehiclehealth.Curvalue -= 100f;
        EngineHost.Frame();
        Assert.True(hull.enabled && anim.GetBool("boom") && damage.Smoke.activeSelf);
        Assert.False(gun.enabled || look.enabled);
        // The Vehicle tag is dropped only after a delay, which is checked 3 s later.
        EngineHost.Run(3f);
        Assert.Equal("Untagged", vehicle.tag);
    }
}
