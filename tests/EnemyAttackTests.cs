/*
 * Runs enemy gun components against a player health bar. Scene builds the Health HUD and a player
 * collider 5 m along z, and assigns the Gunscript and DialogueTrigger singletons whose playershoot
 * and tutcompleted flags hold the guns' fire. Gun adds a gun of the given type, wires its public
 * particle and audio fields, and sets a 3-round magazine. Run steps 0.1 s frames so each frame is
 * one shot. The tests read damage per hit, the reload pause after three shots, knockback, animator
 * states and damage to a soldier's target component.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EnemyAttackTests : EngineTest
{
    Health health;
    GameObject player;

    /// <summary>
    /// Current value of the player bar; every Scene starts it at 100 of 100.
    /// </summary>
    float Bar => health.Playerhealthbar.Curvalue;

    // The player's health bar (HUD) and the object named "Player" 5 m in front of the enemy guns.
    void Scene()
    {
        health = Make("HUD", null, false).AddComponent<Health>();
        health.Playerhealthbar = new Stat { Maxvalue = 100f, Curvalue = 100f };
        player = Make("Player");
        player.transform.position = new Vector3(0f, 0f, 5f);
        player.AddComponent<BoxCollider>();
        health.gameObject.SetActive(true);
        // Assigned straight into the static instance fields; each test then sets their flags to
        // hold or release fire.
        Gunscript.instance = Make("FPSGun", null, false).AddComponent<Gunscript>();
        DialogueTrigger.instance = Make("Tutorial").AddComponent<DialogueTrigger>();
    }

    // An enemy gun at the origin facing the player, with a 3-round magazine and one shot a 0.1 s frame.
    static dynamic Gun(Type kind)
    {
        // dynamic lets the test set maxammo, reloadtime and action by name on whatever gun type
        // was added.
        var go = Make(kind.Name, null, false);
        dynamic gun = go.AddComponent(kind);
        var flash = go.AddComponent<ParticleSystem>();
        var sound = go.AddComponent<AudioSource>();
        // GetFields returns public fields only; each field of type ParticleSystem or AudioSource
        // gets the same flash or sound, whatever it is named.
        foreach (var f in kind.GetFields())
        {
            if (f.FieldType == typeof(ParticleSystem)) f.SetValue(gun, flash);
            if (f.FieldType == typeof(AudioSource)) f.SetValue(gun, sound);
        }
        gun.maxammo = 3;
        return gun;
    }

    /// <summary>
    /// With a 0.1 s step, Run(0.3f) is three frames, which is exactly one magazine.
    /// </summary>
    static void Run(float seconds) => EngineHost.Run(seconds, 0.1f);

    [Fact]
    public void EnemyGunsEmptyTheirMagazineIntoThePlayerThenReload()
    {
        // Per-hit damage and the wait the test expects before the fourth shot; EnemyFiring's wait
        // is 3 s, although reloadtime is set to 2 for every gun.
        var guns = new (Type, float hit, float reload)[]
        {
            (typeof(EnemyFiring), 0.4f, 3f), (typeof(FiringDrone), 0.2f, 2f), (typeof(MonsterFiring), 1f, 2f),
            (typeof(MonsterFiringScript), 1f, 2f), (typeof(SoliderFirering), 1f, 2f), (typeof(MilitaryVehicle), 0.4f, 2f),
        };
        foreach (var (kind, hit, reload) in guns)
        {
            // Reset per kind so no gun, singleton or bar value carries over.
            EngineHost.Reset();
            Scene();
            var body = player.AddComponent<Rigidbody>();
            DialogueTrigger.instance.tutcompleted = true;
            Gunscript.instance.playershoot = true;
            var gun = Gun(kind);
            gun.reloadtime = 2f;
            ((Component)gun).gameObject.SetActive(true);

            Run(0.3f);
            // For EnemyFiring, 3 × 0.4 leaves 98.8; the bar stays at 98.8 through 0.1 + 3 s of
            // reloading, and the next frame's shot drops it to 98.4.
            Assert.Equal(100f - 3 * hit, Bar, 4);
            // Hits push the player's Rigidbody along +z, away from the gun at the origin.
            Assert.True(body.velocity.z > 0f);
            Run(0.1f + reload);
            Assert.Equal(100f - 3 * hit, Bar, 4);
            Run(0.1f);
            Assert.Equal(100f - 4 * hit, Bar, 4);
        }
    }

    [Fact]
    public void GatedGunsHoldFireUntilTheTutorialEndsOrThePlayerShoots()
    {
        Scene();
        var monster = Gun(typeof(MonsterFiring));
        var anim = ((Component)monster).gameObject.AddComponent<Animator>();
        ((Component)monster).gameObject.AddComponent<Monster>();
        var backfire = new[] { Gun(typeof(MonsterFiringScript)), Gun(typeof(SoliderFirering)), Gun(typeof(MilitaryVehicle)) };
        foreach (var gun in backfire) ((Component)gun).gameObject.SetActive(true);
        ((Component)monster).gameObject.SetActive(true);

        // With neither flag set, a second passes with no damage, and the monster's Animator stays
        // idle with Shoot off.
        Run(1f);
        Assert.Equal(100f, Bar);
        Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("idle_gunMiddle_ar"));
        Assert.False(anim.GetBool("Shoot"));

        // Finishing the tutorial releases only the monster: one frame costs exactly its 1-point
        // hit.
        DialogueTrigger.instance.tutcompleted = true;
        Run(0.1f);
        Assert.Equal(99f, Bar);
        Assert.True(anim.GetBool("Shoot") && anim.GetBool("IdleShoot"));

        ((Component)monster).gameObject.SetActive(false);
        // With the monster off, playershoot releases the other three for one frame each: 1 + 1 +
        // 0.4, leaving 96.6.
        Gunscript.instance.playershoot = true;
        Run(0.1f);
        Assert.Equal(99f - 1f - 1f - 0.4f, Bar, 4);
    }

    [Fact]
    public void SoldiersAnimateTheirReloadAndSittingOnesOnlyMarkTheirHits()
    {
        Scene();
        var soldier = Gun(typeof(EnemyFiring));
        soldier.action = Make("Soldier").AddComponent<Actions>();
        var soldierAnim = ((Component)soldier.action).gameObject.AddComponent<Animator>();
        var sitting = Gun(typeof(ShootSittingtarget));
        sitting.action = Make("Sitter").AddComponent<Sittingandstay>();
        var sitAnim = ((Component)sitting.action).gameObject.AddComponent<Animator>();
        sitting.impacteffects = Make("Sparks");
        ((Component)soldier).gameObject.SetActive(true);
        ((Component)sitting).gameObject.SetActive(true);
        // The sitter is in Attack as soon as it wakes, before any frame runs.
        Assert.True(sitAnim.GetCurrentAnimatorStateInfo(0).IsName("Attack"));

        Run(0.3f);
        Assert.NotNull(GameObject.Find("Sparks(Clone)"));
        // Only the standing soldier's 3 × 0.4 reaches the bar; the sitting gun leaves spark clones
        // but no damage.
        Assert.Equal(100f - 3 * 0.4f, Bar, 4);
        Run(0.1f);
        // An empty magazine sends the sitter to Sitting.
        Assert.True(sitAnim.GetCurrentAnimatorStateInfo(0).IsName("Sitting"));

        // Counted from activation, the soldier's Attack state returns between 2.3 s and 2.5 s, by
        // which time the sparks are gone; the sitter attacks again by 4.5 s.
        Run(1.9f);
        Assert.False(soldierAnim.GetCurrentAnimatorStateInfo(0).IsName("Attack"));
        Run(0.2f);
        Assert.True(soldierAnim.GetCurrentAnimatorStateInfo(0).IsName("Attack"));
        Assert.True(sitAnim.GetCurrentAnimatorStateInfo(0).IsName("Sitting"));
        Assert.Null(GameObject.Find("Sparks(Clone)"));
        Run(2f);
        Assert.True(sitAnim.GetCurrentAnimatorStateInfo(0).IsName("Attack"));
    }

    [Fact]
    public void AVehicleGunWoundsASoldierInItsLine()
    {
        Scene();
        var soldier = Make("Soldier", null, false);
        // The soldier at z = 3 stands between the gun at the origin and the player at z = 5.
        soldier.transform.position = new Vector3(0f, 0f, 3f);
        soldier.AddComponent<BoxCollider>();
        var t = soldier.AddComponent<target>();
        t.SMR = soldier.AddComponent<SkinnedMeshRenderer>();
        t.Enemyhealthbar = Make("Bar", Make("BarCanvas", soldier)).AddComponent<Image>();
        var gun = Gun(typeof(MilitaryVehicle));
        Gunscript.instance.playershoot = true;
        soldier.SetActive(true);
        ((Component)gun).gameObject.SetActive(true);

        Run(0.1f);
        // One frame is one shot, and the test expects the soldier's bar fill at 0.4.
        Assert.Equal(0.4f, t.Enemyhealthbar.fillAmount, 4);
    }
}
