/*
 * Drives the player's guns against targets laid out on a straight firing line. The camera sits at
 * (0,1,0) looking along +z, every target sits at (x,1,10), and Aim slides the camera sideways so
 * that a shot hits whatever stands at that x. Level builds the shared scene (shop counters, time
 * manager, blood effects, and, when a model is named, a timer and a Gunscript), while Gun fills a
 * weapon's public component fields by reflection. Roots stay inactive until Go switches them all
 * on and runs one frame; tests then call the gun's button handlers and step time to check ammo,
 * health, counters and spawned effects.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GunTests : EngineTest
{
    /// <summary>
    /// Holds every scene root made by Root, so Go can activate them together.
    /// </summary>
    readonly List<GameObject> roots = new List<GameObject>();
    GameObject level, prefabs;
    Camera cam;
    Gunscript gun;
    Shopmanager shop;

    // A scene root at (x,1,10), in line when aimed at x.
    GameObject Root(string name, float x, string tag = "Untagged", bool solid = true)
    {
        var go = Make(name, null, false);
        (go.tag, go.transform.position) = (tag, new Vector3(x, 1f, 10f));
        if (solid) go.AddComponent<BoxCollider>();
        roots.Add(go);
        return go;
    }

    /// <summary>
    /// Defaults the parent to the level root, so the shop, timer and guns go live when the level
    /// does.
    /// </summary>
    T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component => Make(name, parent ?? level, active).AddComponent<T>();

    /// <summary>
    /// Effect templates live under the inactive Prefabs object, and their tag makes the spawned
    /// clones countable.
    /// </summary>
    GameObject Fx(string tag) { var fx = Make(tag, prefabs); fx.tag = tag; return fx; }

    /// <summary>
    /// FindGameObjectsWithTag returns only active objects, so the inactive templates under Prefabs
    /// are never counted, only the live clones.
    /// </summary>
    static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

    void Go() { foreach (var r in roots) r.SetActive(true); EngineHost.Frame(); }

    void Aim(float x) => cam.transform.position = new Vector3(x, 1f, 0f);

    /// <summary>
    /// Activates the named weapon model and deactivates the other models. Children without an
    /// Animator, such as the Gun holder and the text fields, are always left on. As the tests show,
    /// a handler whose model is hidden does not fire.
    /// </summary>
    void Show(string model) { foreach (Transform t in cam.transform) t.gameObject.SetActive(t.name == model || t.GetComponent<Animator>() == null); }

    // The camera at (0,1,0) looking along +z, the weapon models under it (only `model` active).
    void Level(string name, string model)
    {
        // The level root is not solid, so at x=0 it does not block shots at targets there.
        level = Root(name, 0f, solid: false);
        prefabs = Make("Prefabs", level, false);
        cam = Add<Camera>("FPSCam");
        Aim(0f);
        (shop = Add<Shopmanager>("Shopmanager")).enabled = false; // only its counters here
        Add<TimeManager>("TimeManager");
        Add<bloodEffects>("Blood").Bloodeffect = Fx("BloodFx");
        // With no model the setup stops here, leaving out the timer and Gunscript so that a test
        // can build its own gun type.
        if (model == null) return;
        var timer = Add<Timer>("Timer");
        (timer.Timertxt, timer.Missionfailed) = (Add<Text>("TimerText"), Make("MissionFailed", level, false));
        gun = Gun<Gunscript>(model);
        (gun.Sniper, gun.Sniperbtn, gun.impacteffects, gun.Boom, gun.Explosioninslowmotion) = (gun.Sniperanim.gameObject, Make("SniperBtn", level), Fx("Impact"), Fx("Boom"), Fx("SlowBlast"));
        gun.Headshotanim.gameObject.AddComponent<AudioSource>();
    }

    // A gun under the camera, wired as in the inspector: each component field gets an object named
    // after it (animators are the weapon models: only `model` is active).
    T Gun<T>(string model) where T : Component
    {
        var g = Make("Gun", cam.gameObject).AddComponent<T>();
        // Only public instance fields are filled. A Camera field gets the scene camera, and any
        // other Component field gets a new camera child named after the field. For model m4a2anim,
        // the m4a2anim object is active while other Animator fields such as deserteagleanim start
        // inactive; text, audio and other components start active.
        foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            if (f.FieldType == typeof(Camera)) f.SetValue(g, cam);
            else if (f.FieldType.IsSubclassOf(typeof(Component)))
                f.SetValue(g, Make(f.Name, cam.gameObject, f.Name == model || f.FieldType != typeof(Animator)).AddComponent(f.FieldType));
        return g;
    }

    static void Part(GameObject root, string tag, float x)
    {
        var go = Make(tag, root);
        (go.tag, go.transform.position) = (tag, new Vector3(x, 1f, 10f));
        go.AddComponent<BoxCollider>();
    }

    // Body on the root at x=0, head under a bone at x=3.
    target Soldier()
    {
        // The Enemy-tagged root is solid at x=0 and serves as the body; the Head part at x=3 is
        // separate, so Aim(3) lands a headshot.
        var root = Root("Soldier", 0f, "Enemy");
        var t = root.AddComponent<target>();
        (t.health, t.anim, t.SMR) = (100f, root.AddComponent<Animator>(), root.AddComponent<SkinnedMeshRenderer>());
        t.Enemyhealthbar = Add<Image>("Bar", Make("BarFrame", root, false));
        Part(Make("Spine", root), "Head", 3f);
        return t;
    }

    [Fact]
    public void HeldFireShootsAtFirerateAndReloadsFromReserve()
    {
        // With ammo set to 1 in PlayerPrefs, the reserve text is expected to read 128 after
        // startup.
        PlayerPrefs.SetInt("ammo", 1);
        Level("Level", "m4a2anim");
        (gun.Firerate, gun.ammopack2) = (8f, 0);
        var comms = Root("Comms", 0f).AddComponent<RotateComunicationSystem>();
        Go();
        Assert.Equal("128", gun.ammopacktxt.text);

        // Holding fire for 0.5 s at Firerate 8 spends 4 rounds (10 → 6), each reaching the comms
        // object at x=0, which is left at 10 health.
        gun.pointerdown();
        EngineHost.Run(0.5f);
        Assert.Equal((6, 10f), (gun.currentammo, comms.health));
        Assert.True(gun.m4a2fireanim.GetCurrentAnimatorStateInfo(0).IsName("m4a2firing"));
        // Releasing stops the automatic fire, so the count stays at 6 over the next half second.
        gun.pointerup();
        EngineHost.Run(0.5f);
        Assert.Equal(6, gun.currentammo);

        // Held fire is ignored while reloading. After 1.2 s in all the magazine is back to 10, and
        // the 4 rounds come from the reserve: 128 - 4 = 124.
        gun.reloadbtn();
        gun.pointerdown();
        EngineHost.Run(0.5f);
        Assert.True(gun.isreloading && gun.m4a2anim.GetBool("reload") && gun.currentammo == 6);
        gun.pointerup();
        EngineHost.Run(0.7f);
        Assert.Equal((10, 124, "124", false), (gun.currentammo, gun.ammopack, gun.ammopacktxt.text, gun.m4a2anim.GetBool("reload")));

        // The next shot finishes the comms object, which was left at 10 health.
        gun.pointerdown();
        EngineHost.Frame();
        Assert.True(comms == null);
    }

    [Fact]
    public void TapGunsFireOncePerPressOfTheirModel()
    {
        Level("Level", "deserteagleanim");
        var soldier = Soldier();
        Go();

        // One Desert Eagle shot at the body costs a round and 5 health.
        gun.DeserteagleFunction();
        Assert.Equal((9, 95f), (gun.currentammo, soldier.health));
        // With the m9 model shown, the Desert Eagle call does nothing and only the m9 shot counts,
        // so ammo drops by one to 8.
        Show("m9anim");
        gun.DeserteagleFunction();
        gun.m9Function();
        Assert.Equal(8, gun.currentammo);
        Assert.True(gun.m9parent.GetCurrentAnimatorStateInfo(0).IsName("Gunshot"));

        Show("shotgunanim");
        // The shotgun shot lands with a delay: after 0.2 s ammo and health are unchanged, and by
        // 0.3 s one round is gone and the soldier has lost 10. The sniper call in between is
        // ignored because its model is hidden.
        gun.shotGunFunction();
        gun.SniperFunction();
        EngineHost.Run(0.2f);
        Assert.Equal(8, gun.currentammo);
        EngineHost.Run(0.1f);
        Assert.Equal((7, 85f), (gun.currentammo, soldier.health));

        Show("Sniperanim");
        // The sniper hit takes 55, leaving 30, and registers one combo kill in the shop counters.
        gun.SniperFunction();
        Assert.Equal((6, 30f, 1), (gun.currentammo, soldier.health, shop.Combokills));
        EngineHost.Frame();
        Assert.True(gun.Sniperbtn.activeSelf);

        // Aimed at x=20, where nothing stands, the remaining 6 rounds are spent and the empty
        // magazine starts the reload. The extra call during it is ignored, and the reload ends
        // with 10 in the magazine and 50 in reserve.
        Aim(20f);
        for (int i = 0; i < 6; i++) gun.SniperFunction();
        EngineHost.Frame();
        Assert.True(gun.isreloading && gun.Sniperanim.GetBool("reload"));
        gun.SniperFunction();
        EngineHost.Run(1.1f);
        Assert.Equal((10, 50), (gun.currentammo, gun.ammopack));

        gun.ammopack = 0;
        EngineHost.Frame();
        gun.SniperFunction();
        Assert.Equal((10, "0/"), (gun.currentammo, gun.maxfiretxt.text));
    }

    [Fact]
    public void RayDamagesCountsHeadshotsAndCombosAndBleedsZombies()
    {
        Level("Level", "deserteagleanim");
        var soldier = Soldier();
        var zombie = Root("Zombie", -20f, solid: false).AddComponent<ZombieTarget>();
        zombie.anim = zombie.gameObject.AddComponent<Animator>();
        Part(zombie.gameObject, "ZombieBody", -3f);
        Part(zombie.gameObject, "ZombieHead", -6f);
        (gun.zombiedamage, gun.zombieheaddamage) = (25, 30);
        Go();

        // A body shot does 5 damage, sets the bar to 95 / 100 = 0.95 and spawns one Impact clone.
        gun.DeserteagleFunction();
        Assert.Equal((95f, 0.95f, 1), (soldier.health, soldier.Enemyhealthbar.fillAmount, Count("Impact")));
        // The head at x=3 takes 60 (95 → 35), counts a headshot and raises the headshot animator
        // flag.
        Aim(3f);
        gun.DeserteagleFunction();
        Assert.Equal((35f, 1, true), (soldier.health, shop.Headshotstaken, gun.Headshotanim.GetBool("headshot")));
        Aim(0f);
        // Skeletondamage replaces the body damage: 35 - 30 = 5, and this hit is counted as a combo
        // kill.
        gun.Skeletondamage = 30f;
        gun.DeserteagleFunction();
        Assert.Equal((5f, 1), (soldier.health, shop.Combokills));

        // The zombie parts sit on a non-solid root at x=-20. The head at -6 takes zombieheaddamage
        // 30 and bleeds instead of sparking; the body at -3 takes zombiedamage 25 (30 → 5), adding
        // a combo kill and a second blood clone. Impacts stay at 3, one per soldier shot.
        Aim(-6f);
        gun.DeserteagleFunction();
        Assert.Equal((30f, 2, 1), (zombie.health, shop.Headshotstaken, Count("BloodFx")));
        Aim(-3f);
        gun.DeserteagleFunction();
        Assert.Equal((5f, 2, 2, 3), (zombie.health, shop.Combokills, Count("BloodFx"), Count("Impact")));

        // After 1.1 s the headshot flag is cleared and every effect clone is gone.
        EngineHost.Run(1.1f);
        Assert.Equal((false, 0, 0), (gun.Headshotanim.GetBool("headshot"), Count("Impact"), Count("BloodFx")));
    }

    [Fact]
    public void AllyFailsMissionExtinguisherSlowsTimeVehicleBlows()
    {
        Level("Level", "deserteagleanim");
        Root("Ally", 0f, "Ally");
        var truck = Root("Truck", 3f, "Vehicle");
        truck.AddComponent<Animator>();
        var damage = truck.AddComponent<VehicleDamage>();
        (damage.vehiclehealth, damage.Smoke) = (new Stat { Maxvalue = 10f, Curvalue = 10f }, Make("Smoke", truck, false));
        Add<MilitaryVehicle>("Turret", truck).enabled = false;
        Add<VehicleLook>("Look", truck).enabled = false;
        var extinguisher = Root("Extinguisher", -3f, "extinguisher");
        var blastZone = Add<CapsuleCollider>("BlastZone", extinguisher);
        blastZone.enabled = false;
        var hints = new[] { Root("Hint1", 50f, "hint", false), Root("Hint2", 60f, "hint", false) };
        Go();

        // Hitting the Ally-tagged root at x=0 fails the mission: the panel shows and the timer
        // reads 0.0.
        gun.DeserteagleFunction();
        EngineHost.Frame();
        Assert.Equal((true, "0.0"), (Timer.instance.Missionfailed.activeSelf, Timer.instance.Timertxt.text));

        // The truck at x=3 has 10 health. The first shot halves it and shows the first hint; the
        // second plays the car explosion and hides that hint, and the truck is removed within 0.1
        // s.
        Aim(3f);
        gun.DeserteagleFunction();
        Assert.Equal((5f, true), (damage.vehiclehealth.Curvalue, hints[0].activeSelf));
        gun.DeserteagleFunction();
        Assert.True(gun.CarExplosionSounds.isPlaying && !hints[0].activeSelf);
        EngineHost.Run(0.1f);
        Assert.True(truck == null);

        // The extinguisher at x=-3 slows time to 0.05, sets Explodenow, switches on its blast zone
        // and hides the second hint.
        Aim(-3f);
        gun.DeserteagleFunction();
        Assert.Equal(0.05f, Time.timeScale);
        Assert.True(gun.Explodenow && blastZone.enabled && !hints[1].activeSelf);
        EngineHost.Run(0.5f);
        Assert.True(extinguisher == null);

        // A Vehicle-tagged root with no VehicleDamage is still removed after one shot.
        var second = Root("Truck2", 6f, "Vehicle");
        second.SetActive(true);
        Aim(6f);
        gun.DeserteagleFunction();
        EngineHost.Run(0.1f);
        Assert.True(second == null);
    }

    [Fact]
    public void DemoGunHitShowsTutorialJoystick()
    {
        // A level without a model has no Gunscript, so the DemoGun is the only gun.
        Level("Tutorial", null);
        var g = Gun<DemoGun>("deserteagleanim");
        (g.impacteffects, g.Deserteagle) = (Fx("Impact"), g.deserteagleanim.gameObject);
        var tr = Add<Training>("Training");
        (tr.ShootBtn, tr.Joystick, tr.Crouch, tr.Bomb) = (Make("Shoot", level, false), Make("Joystick", level), Make("Crouch", level), Make("Bomb", level));
        var dummy = Root("Dummy", 0f).AddComponent<Rigidbody>();
        Go();
        // At the start, the training shows only the shoot button.
        Assert.True(tr.ShootBtn.activeSelf && !tr.Joystick.activeSelf && !tr.Bomb.activeSelf);

        // Each hit on the dummy adds 0.6 to its z velocity, and after the first hit the joystick
        // replaces the shoot button.
        g.DeserteagleFunction();
        Assert.True(g.ShotDone && g.anim.GetCurrentAnimatorStateInfo(0).IsName("Gunshot"));
        Assert.Equal(0.6f, dummy.velocity.z, 3);
        EngineHost.Frame();
        Assert.True(!tr.ShootBtn.activeSelf && tr.Joystick.activeSelf);

        // Nine more shots bring the total to 10, emptying the magazine and leaving the dummy at 10
        // × 0.6 = 6. The shot made during the reload adds nothing, and the first shot after it
        // reaches 6.6.
        for (int i = 0; i < 9; i++) g.DeserteagleFunction();
        EngineHost.Frame();
        Assert.True(g.isreloading && g.deserteagleanim.GetBool("reload"));
        g.DeserteagleFunction();
        Assert.Equal(6f, dummy.velocity.z, 3);
        EngineHost.Run(1.1f);
        Assert.False(g.isreloading || g.deserteagleanim.GetBool("reload"));
        g.DeserteagleFunction();
        Assert.Equal(6.6f, dummy.velocity.z, 3);
    }

    [Fact]
    public void ZombiePistolFiresPerTapAndReloads()
    {
        Level("ZombieLevel", null);
        // The pistol is built like the other guns, but its magazine size comes from maxfire, here
        // 10.
        var p = Gun<Pistol>("Gunanim");
        (p.maxfire, p.Pistolgun) = (10, p.Gunanim.gameObject);
        Go();

        // Three taps leave 7, shown as 7/.
        for (int i = 0; i < 3; i++) p.PistolFunction();
        EngineHost.Frame();
        Assert.Equal("7/", p.maxfiretxt.text);
        Assert.True(p.Gunanim.GetCurrentAnimatorStateInfo(0).IsName("PistolZombie"));

        // Seven more taps empty the magazine and start the reload; the reserve text reads 50 both
        // during and after it.
        for (int i = 0; i < 7; i++) p.PistolFunction();
        EngineHost.Frame();
        Assert.True(p.isreloading && p.Gunanim.GetBool("reload") && p.ammopacktxt.text == "50");
        p.PistolFunction();
        EngineHost.Run(1.1f);
        Assert.Equal(("10/", "50"), (p.maxfiretxt.text, p.ammopacktxt.text));

        // With no reserve, ten taps empty the magazine. A further tap neither reloads nor plays
        // the firing sound, which is stopped first so the check sees only that tap.
        p.ammopack = 0;
        for (int i = 0; i < 10; i++) p.PistolFunction();
        EngineHost.Frame();
        p.FiringSound.Stop();
        p.PistolFunction();
        Assert.False(p.isreloading || p.FiringSound.isPlaying);
    }
}
