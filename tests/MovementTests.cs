/*
 * Drives enemy and prop behaviours frame by frame inside a shared test level and checks positions,
 * facing and animator flags after set spans of simulated time. The constructor builds the level
 * root, which is activated later by each test, and adds a player child tagged "Player". It also
 * fills the Gunscript and guimanager singletons, because several behaviours read their flags. Each
 * test adds its components at chosen z offsets through Add, wires their references and only then
 * activates the level, so the behaviours start with their setup complete. EngineHost.Frame
 * advances one frame and EngineHost.Run advances a span of seconds.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class MovementTests : EngineTest
{
    /// <summary>
    /// Parent of every object a test adds; each test switches it on once wiring is done, and the
    /// walker test expects it to be destroyed.
    /// </summary>
    readonly GameObject level;
    /// <summary>
    /// Tests move the player directly to put it in or out of an enemy's range.
    /// </summary>
    readonly Transform player;

    public MovementTests()
    {
        level = Make("Level", null, false);
        player = Make("Player", level).transform;
        player.gameObject.tag = "Player";
        // Assigned before any behaviour starts; the monster and walker tests flip playershoot and
        // stoptime on these instances to steer movement.
        Gunscript.instance = Make("Gun", null, false).AddComponent<Gunscript>();
        guimanager.instance = Make("GUI", null, false).AddComponent<guimanager>();
    }

    /// <summary>
    /// Places a new level child at (x, 0, z) and adds T to it, so z is the starting distance from
    /// the player until a test moves the player.
    /// </summary>
    T Add<T>(string name, float z, float x = 0f) where T : Component
    {
        var go = Make(name, level);
        go.transform.position = new Vector3(x, 0f, z);
        return go.AddComponent<T>();
    }

    /// <summary>
    /// True when forward lies within about 1.1 degrees of the direction of the given vector, since
    /// cos 1.1° ≈ 0.9998; the vector is a direction from the origin, not from the component.
    /// </summary>
    static bool Facing(Component c, Vector3 to) => Vector3.Dot(c.transform.forward, to.normalized) > 0.9998f;

    /// <summary>
    /// Adds a further component to an existing object, such as the Animator or NavMeshAgent the
    /// behaviour under test looks up.
    /// </summary>
    static T On<T>(Component c) where T : Component => c.gameObject.AddComponent<T>();

    static float Dist(Component a, Component b) => Vector3.Distance(a.transform.position, b.transform.position);

    [Fact]
    public void SoldierChasesToFiringRangeIdlesOutOfRangeAndStaysStillWhenDead()
    {
        // Starts 20 units ahead of the player; later asserts expect it to halt between 6.8 and 7
        // units away.
        var soldier = Add<soliderlook>("Soldier", 20f);
        var anim = On<Animator>(soldier);
        var agent = On<NavMeshAgent>(soldier);
        var target = On<Solidertarget>(soldier);
        soldier.player = player;
        // Trigger zone at x 50 with its own animator; the Enemy-tagged collider at x 60 is moved
        // into it later in the test.
        var stop = Add<Stopwalk>("StopZone", 0f, 50f);
        stop.anim = On<Animator>(stop);
        On<BoxCollider>(stop).isTrigger = true;
        var comrade = Add<BoxCollider>("Comrade", 0f, 60f);
        comrade.tag = "Enemy";
        level.SetActive(true);

        EngineHost.Frame();
        Assert.True(anim.GetBool("Walk") && !agent.isStopped);
        // Five seconds cover the 13 or so units to firing range; the soldier then stops, plays
        // IdleFire and faces back toward the player along -z.
        EngineHost.Run(5f);
        Assert.InRange(Dist(soldier, player), 6.8f, 7f);
        Assert.True(agent.isStopped && anim.GetBool("IdleFire") && !anim.GetBool("Walk"));
        Assert.True(Facing(soldier, -Vector3.forward));

        // Moving the Enemy-tagged collider into the zone makes the zone fire and sets the
        // soldier's distance to 3; a frame later the soldier idles with its agent stopped.
        comrade.transform.position = stop.transform.position;
        EngineHost.Frame();
        Assert.True(stop.anim.GetBool("fire"));
        Assert.Equal(3, soldier.distance);
        EngineHost.Frame();
        Assert.True(anim.GetBool("idle") && agent.isStopped);

        // With zero health the soldier stays stopped even after distance and player position
        // change. Its position is sampled only after this frame, so the check covers the following
        // second.
        target.health = 0f;
        EngineHost.Frame();
        soldier.distance = 30;
        player.position = Vector3.forward * 30f;
        var at = soldier.transform.position;
        EngineHost.Run(1f);
        Assert.True(agent.isStopped);
        Assert.Equal(at, soldier.transform.position);
    }

    [Fact]
    public void ZombiesChaseToArmsLengthThenAttackAndTheDangerZombieStopsWhenDead()
    {
        // The zombie starts 10 units ahead of the player and the dangerzombie 8 units behind it.
        var zombie = Add<ZombieLook>("Zombie", 10f);
        var anim = On<Animator>(zombie);
        var agent = On<NavMeshAgent>(zombie);
        zombie.player = player;
        zombie.TypeofMove = "run";
        zombie.TypeofAttack = "attack";
        zombie.SetZombieTurnByDefault = true;
        var danger = Add<dangerzombie>("Danger", -8f);
        var danim = On<Animator>(danger);
        var dagent = On<NavMeshAgent>(danger);
        var dtarget = On<ZombieTarget>(danger);
        danger.player = player;
        danger.TypeofMove = "run";
        danger.TypeofAttack = "attack";
        level.SetActive(true);

        EngineHost.Frame();
        Assert.True(anim.GetBool("TurnPos") && anim.GetBool("run"));
        Assert.True(danim.GetBool("scream") && danim.GetBool("run"));
        // Within four seconds the zombie closes to one unit, stops its agent and switches from run
        // to attack.
        EngineHost.Run(4f);
        Assert.True(Dist(zombie, player) <= 1f && agent.isStopped);
        Assert.True(anim.GetBool("attack") && !anim.GetBool("run"));

        // Putting the player half a unit in front of the dangerzombie triggers its attack within
        // one frame.
        player.position = danger.transform.position + danger.transform.forward * 0.5f;
        EngineHost.Frame();
        Assert.True(danim.GetBool("attack") && !danim.GetBool("run"));

        // Once its ZombieTarget health is zero, the dangerzombie disables its agent and holds
        // still although the player is now 20 units away.
        dtarget.health = 0f;
        player.position = Vector3.forward * -20f;
        EngineHost.Frame();
        var at = danger.transform.position;
        EngineHost.Run(1f);
        Assert.False(dagent.enabled);
        Assert.Equal(at, danger.transform.position);
    }

    [Fact]
    public void LookersTurnToThePlayerAndDemoWalksAtItsOwnHeight()
    {
        // Raised 5 units and offset along x, so a looker that turns only about y faces +x, while
        // one that tilts points straight at the player.
        player.position = new Vector3(10f, 5f, 0f);
        var flat = Add<EnemyLook>("EnemyLook", 0f);
        var tilt = Add<EnemyLookYaxis>("EnemyLookYaxis", 0f);
        var vehicle = Add<VehicleLook>("Vehicle", 0f);
        // Parked gets no player and keeps the identity rotation.
        var idle = Add<VehicleLook>("Parked", 0f);
        var demo = Add<DemoMovements>("Demo", 0f);
        flat.player = tilt.player = vehicle.player = player.gameObject;
        level.SetActive(true);

        EngineHost.Frame();
        Assert.True(Facing(vehicle, player.position));
        Assert.Equal(Quaternion.identity, idle.transform.rotation);
        // Demo has no player set; after one second it is about 3 units along x and still at height
        // 0, although the player is at y 5.
        EngineHost.Run(1f);
        Assert.InRange(demo.transform.position.x, 2.9f, 3.1f);
        Assert.Equal(0f, demo.transform.position.y, 3);
        EngineHost.Run(1f);
        // The flat and tilted lookers are checked only after two seconds, whereas the vehicle
        // already faced the player after one frame.
        Assert.True(Facing(flat, Vector3.right));
        Assert.True(Facing(tilt, player.position));
    }

    [Fact]
    public void MonstersSlideTowardThePlayerWhileTriggeredAndStopForGoodOnceShot()
    {
        var monster = Add<MonsterAI>("Monster", 10f);
        var walker = Add<monsterWalk>("Walker", -10f);
        monster.Player = walker.Player = player.gameObject;
        monster.movetrigger = 1;
        level.SetActive(true);

        // In 0.06 s the triggered monster moves from z 10 to 8, while the walker stays at -10
        // because its movetrigger is still unset.
        EngineHost.Run(0.06f);
        Assert.Equal(8f, monster.transform.position.z, 3);
        Assert.Equal(-10f, walker.transform.position.z);
        // With stoptime set, the monster does not move during a frame.
        guimanager.instance.stoptime = true;
        EngineHost.Frame();
        Assert.Equal(8f, monster.transform.position.z, 3);
        guimanager.instance.stoptime = false;
        // After playershoot is set, 0.2 s brings the monster to z 7, and the now-triggered walker
        // to -9.5.
        Gunscript.instance.playershoot = true;
        walker.movetrigger = 1;
        EngineHost.Run(0.2f);
        Assert.Equal(7f, monster.transform.position.z, 3);
        Assert.Equal(-9.5f, walker.transform.position.z, 3);
    }

    [Fact]
    public void DroneFliesInWithItsAnimatorOffAndHoversOnItWithinFiveUnits()
    {
        var drone = Add<DroneLook>("Drone", 20f);
        drone.anim = On<Animator>(drone);
        drone.player = player;
        level.SetActive(true);

        // Two seconds take the drone from z 20 to 12.05, with its animator off and facing back
        // toward the player.
        EngineHost.Run(2f);
        Assert.Equal(12.05f, drone.transform.position.z, 2);
        Assert.False(drone.anim.enabled);
        Assert.True(Facing(drone, -Vector3.forward));
        // At z 8 the player is about 4 units from the drone, so the animator comes on with
        // dronemove set.
        player.position = Vector3.forward * 8f;
        EngineHost.Frame();
        Assert.True(drone.anim.enabled && drone.anim.GetBool("dronemove"));
    }

    [Fact]
    public void DronesAndHologramAppearOnTheirTimerOrAsThePlayerNears()
    {
        var timed = Add<Droneactivation>("Timed", 0f);
        timed.Drone = Make("Drone1", level, false);
        timed.audio = On<AudioSource>(timed);
        // Builds a DroneTrigger with an inactive drone, its audio source and the player reference.
        DroneTrigger Trigger(string name, float z)
        {
            var t = Add<DroneTrigger>(name, z);
            t.Drone = Make(name + "Drone", level, false);
            t.audionow = On<AudioSource>(t);
            t.player = player.gameObject;
            return t;
        }
        var trigger = Trigger("Trigger", 10f);
        var twin = Trigger("Twin", 9.5f);
        var far = Trigger("Far", 50f);
        var holo = Add<HologramFunctinality>("Hologram", 14f);
        holo.player = player;
        holo.SMR = On<SkinnedMeshRenderer>(holo);
        holo.SMR.enabled = false;
        holo.anim = On<Animator>(holo);
        holo.sound = On<AudioSource>(holo);
        Add<DestroySingleDrone>("Cleaner", 0f).Drone1 = trigger.gameObject;
        var pair = Add<DroneDestroy>("Pair", 0f);
        pair.Drone1 = far.gameObject;
        pair.Drone2 = twin.gameObject;
        // At z 5 the player is 5 units from Trigger, 4.5 from Twin, 45 from Far and 9 from the
        // hologram.
        player.position = Vector3.forward * 5f;
        level.SetActive(true);

        // Nothing shows before 9.9 s; by 10.1 s the timed drone is active and its audio is
        // playing.
        EngineHost.Run(9.9f);
        Assert.False(timed.Drone.activeSelf || trigger.Drone.activeSelf || holo.SMR.enabled);
        EngineHost.Run(0.2f);
        Assert.True(timed.Drone.activeSelf && timed.audio.isPlaying);

        // At z 8.5 the player is 1.5 units from Trigger, 1 from Twin and 5.5 from the hologram.
        player.position = Vector3.forward * 8.5f;
        EngineHost.Run(0.1f);
        Assert.True(trigger.Drone.activeSelf && trigger.audionow.isPlaying);
        // Unity's overloaded == makes destroyed objects compare equal to null: Trigger and Twin
        // are gone, Far remains, and Trigger's drone object is still alive.
        Assert.True(trigger == null && twin == null && far != null && trigger.Drone != null);
        Assert.True(holo.SMR.enabled && holo.sound.isPlaying && holo.anim.GetBool("Lerp"));
    }

    [Fact]
    public void HelicopterMovesAsEnemiesFallAndWithdrawsItsGunnerAtTheLast()
    {
        var heli = Add<HelicopterManager>("Helicopter", 0f);
        heli.anim = On<Animator>(heli);
        var gunner = Add<HelicopterEnemy>("Gunner", 0f);
        gunner.anim = On<Animator>(gunner);
        heli.Enemy = gunner.gameObject;
        var rotor = Add<HelicopterRotator>("Rotor", 0f);
        On<AudioSource>(rotor);
        // At 90 degrees per second, the one-second run leaves the rotor at y 90.
        rotor.RotationSpeed = 90f;
        var enemies = new GameObject[6];
        for (int i = 0; i < 6; i++) (enemies[i] = Make("Enemy" + i, level)).tag = "Enemy";
        level.SetActive(true);

        // With all six enemies active, the helicopter has not moved and its gunner is in the Wary
        // state.
        EngineHost.Run(1f);
        Assert.False(heli.anim.GetBool("Movepos1"));
        Assert.True(gunner.anim.GetCurrentAnimatorStateInfo(0).IsName("Wary"));
        Assert.True(rotor.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(90f, rotor.transform.eulerAngles.y, 1);
        enemies[0].SetActive(false);
        EngineHost.Frame();
        Assert.True(heli.anim.GetBool("Movepos1"));
        // With four enemies gone, Movepos2 replaces Movepos1; the gunner is withdrawn only when
        // the fifth goes.
        for (int i = 1; i < 4; i++) enemies[i].SetActive(false);
        EngineHost.Frame();
        Assert.True(heli.anim.GetBool("Movepos2") && !heli.anim.GetBool("Movepos1"));
        Assert.True(gunner.gameObject.activeSelf);
        enemies[4].SetActive(false);
        EngineHost.Frame();
        Assert.False(gunner.gameObject.activeSelf);
    }


    [Fact]
    public void WalkersWalkUntilOrOnceThePlayerShootsAndDieOnlyFromEnemies()
    {
        var walk = Add<Walk>("Walker", 0f);
        var anim = On<Animator>(walk);
        On<Actions>(walk);
        var body = Make("Body", level);
        var target = body.AddComponent<Walkingtarget>();
        target.anim = body.AddComponent<Animator>();
        target.head = body.AddComponent<SphereCollider>();
        var capsule = body.AddComponent<CapsuleCollider>();
        level.SetActive(true);

        // On the first frame the walker walks, but the body's target does not.
        EngineHost.Frame();
        Assert.True(anim.GetBool("Walk") && anim.GetCurrentAnimatorStateInfo(0).IsName("Walk"));
        Assert.False(target.anim.GetBool("Walk"));
        // Once playershoot is set, a walker that starts afterwards leaves Walk unset, while the
        // target starts walking.
        Gunscript.instance.playershoot = true;
        var late = Make("LateWalker", level, false);
        var lateAnim = late.AddComponent<Animator>();
        late.AddComponent<Actions>();
        late.AddComponent<Walk>();
        late.SetActive(true);
        EngineHost.Frame();
        Assert.False(lateAnim.GetBool("Walk"));
        Assert.True(anim.GetBool("Walk") && target.anim.GetBool("Walk"));

        // 60 damage from the player object leaves the target alive; 10 from the body's own object
        // sets Die, turns the head into a trigger and disables the capsule.
        target.Takedamage(60f, player.gameObject);
        Assert.False(target.anim.GetBool("Die"));
        target.Takedamage(10f, body);
        Assert.True(target.anim.GetBool("Die") && target.head.isTrigger && !capsule.enabled);
        // About six seconds after death, the whole level root has been destroyed.
        EngineHost.Run(6.1f);
        Assert.True(level == null);
    }
}
