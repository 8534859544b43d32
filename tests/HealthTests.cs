/*
 * Drives the player's Health, HealthSystem, PlayerDamage and the hazard triggers through the
 * engine host, then checks what the HUD shows. The constructor builds one inactive level and wires
 * every field Health needs. Each test adds its own pieces and only then activates the level, so
 * Awake and Start run on a finished scene. Tests change health through the Stat in Playerhealthbar
 * by writing Curvalue, then advance frames or seconds. They then assert on the bar fill, the
 * damage indicator sides, the low-health warnings, death and the game-over panel.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HealthTests : EngineTest
{
    readonly GameObject level, player;
    readonly Health health;
    readonly Image fill;

    // The player's HUD as the level lays it out: the bar Stat mirrors into, the damage indicator with
    // its two sides, the warnings, and the game-over panel with a sibling it hides.
    public HealthTests()
    {
        // Left inactive so components can be added and wired before any of them wakes; each test
        // switches it on once its setup is done.
        level = Make("Level", null, false);
        // Static instances the level's scripts can reach. Their own objects stay inactive, so
        // these components run no Awake or Update of their own. The won-level test sets
        // LevelCompleted on this Shopmanager before the level wakes.
        Gunscript.instance = Make("Gun", null, false).AddComponent<Gunscript>();
        Shopmanager.instance = Make("Shop", null, false).AddComponent<Shopmanager>();
        player = Make("Player", level);
        // The hazard test expects contact effects from this tagged player and none from the
        // untagged shell collider.
        player.tag = "Player";
        player.AddComponent<CapsuleCollider>();
        var hud = Make("HUD", level);
        health = hud.AddComponent<Health>();
        var bar = Make("Bar", hud).AddComponent<Barscript>();
        bar.content = fill = Make("Fill", bar.gameObject).AddComponent<Image>();
        health.Playerhealthbar = new Stat { Maxvalue = 100f, Curvalue = 100f };
        // Stat's bar field is not public, so reflection links it to the Barscript; the 0.85 fill
        // check reads the Image this bar owns.
        typeof(Stat).GetField("bar", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(health.Playerhealthbar, bar);
        health.LoopSound = hud.AddComponent<AudioSource>();
        // Started here so the death sequence can be seen stopping it: still playing one second
        // after death, silent a second later.
        health.LoopSound.Play();
        health.MissionFailedSound = Make("Failed", hud).AddComponent<AudioSource>();
        health.healthimg = Make("LowHealth", hud, false);
        health.healthanim = health.healthimg.AddComponent<Animator>();
        health.Healthstxt = Make("HealthText", hud, false);
        var panels = Make("Panels", hud);
        health.gameoverpanel = Make("GameOver", panels, false);
        // Sits at index 1 under Panels, after GameOver; the death check expects this sibling
        // hidden once the game-over panel shows.
        Make("Controls", panels);
        health.DamagePoint = Make("DamagePoint", hud, false);
        Make("Left", health.DamagePoint);
        Make("Right", health.DamagePoint);
        // Disabled so the test can see death switching the animator on.
        health.DeadAnim = player.AddComponent<Animator>();
        health.DeadAnim.enabled = false;
    }

    Stat Bar => health.Playerhealthbar;

    /// <summary>
    /// Index 0 is Left and index 1 is Right, from the order they are made in the constructor.
    /// </summary>
    GameObject Side(int i) => health.DamagePoint.transform.GetChild(i).gameObject;

    [Fact]
    public void HealthBarShowsDamageThenWarningsThenDeathAndGameOver()
    {
        level.SetActive(true);
        EngineHost.Frame();
        // The first hit, 100 to 85, lights the indicator with Left alone and mirrors into the fill
        // as 85 / 100 = 0.85.
        Bar.Curvalue = 85f;
        EngineHost.Frame();
        Assert.Equal(0.85f, fill.fillAmount, 4);
        Assert.True(health.DamagePoint.activeSelf && Side(0).activeSelf);
        Assert.False(Side(1).activeSelf);
        // The indicator is expected to hide again within 2.1 s of the hit.
        EngineHost.Run(2.1f);
        Assert.False(health.DamagePoint.activeSelf);
        // A second 15-point drop, 85 to 70, lights both sides.
        Bar.Curvalue = 70f;
        EngineHost.Frame();
        Assert.True(health.DamagePoint.activeSelf && Side(0).activeSelf && Side(1).activeSelf);

        // At 30 the damage indicator is off and the low-health image is on. At 20 the animator's
        // change flag and the health text come on. At 10, change gives way to change3.
        Bar.Curvalue = 30f;
        EngineHost.Frame();
        Assert.False(health.DamagePoint.activeSelf);
        Assert.True(health.healthimg.activeSelf);
        Bar.Curvalue = 20f;
        EngineHost.Frame();
        Assert.True(health.healthanim.GetBool("change") && health.Healthstxt.activeSelf);
        Bar.Curvalue = 10f;
        EngineHost.Frame();
        Assert.False(health.healthanim.GetBool("change"));
        Assert.True(health.healthanim.GetBool("change3"));

        // Stat is expected to clamp a negative value to 0 at once, before any frame runs.
        Bar.Curvalue = -5f;
        Assert.Equal(0f, Bar.Curvalue);
        EngineHost.Frame();
        Assert.True(health.DeadAnim.enabled && health.DeadAnim.GetBool("dead"));
        Assert.False(health.gameoverpanel.activeSelf);
        // The game-over panel appears about one second after death and hides the Controls sibling.
        // A second after that the loop sound stops and the mission-failed sound starts.
        EngineHost.Run(1.05f);
        Assert.True(health.gameoverpanel.activeSelf);
        Assert.False(health.gameoverpanel.transform.parent.GetChild(1).gameObject.activeSelf);
        Assert.True(health.LoopSound.isPlaying);
        EngineHost.Run(1f);
        Assert.False(health.LoopSound.isPlaying);
        Assert.True(health.MissionFailedSound.isPlaying);
    }

    [Fact]
    public void DeathAfterTheLevelIsWonShowsNoGameOver()
    {
        // Set before the level wakes, so Health sees a won level from its first frame. Death still
        // plays, but the panel stays hidden even after the 2.1 s that shows it otherwise.
        Shopmanager.instance.LevelCompleted = true;
        level.SetActive(true);
        Bar.Curvalue = 0f;
        EngineHost.Run(2.1f);
        Assert.True(health.DeadAnim.GetBool("dead"));
        Assert.False(health.gameoverpanel.activeSelf);
    }

    [Fact]
    public void HealthPacksAddTwentyUpToTheMaximumAndRunOut()
    {
        // Two packs saved in PlayerPrefs; each use costs one.
        PlayerPrefs.SetInt("HEALTH", 2);
        var packs = Make("HealthButton", level).AddComponent<HealthSystem>();
        var button = packs.gameObject.AddComponent<Button>();
        // Healthtxt is never assigned here; the test expects HealthSystem to find this child Text
        // itself.
        Make("Count", packs.gameObject).AddComponent<Text>();
        level.SetActive(true);
        Bar.Curvalue = 50f;
        EngineHost.Frame();
        Assert.Equal("2", packs.Healthtxt.text);
        Assert.True(button.interactable);

        // 50 + 20 gives 70, and the saved count drops to 1.
        packs.increasehealth();
        Assert.Equal(70f, Bar.Curvalue);
        Assert.Equal(1, PlayerPrefs.GetInt("HEALTH"));
        // 90 + 20 would be 110, so the second pack is expected to stop at the maximum of 100; the
        // count reaches 0.
        Bar.Curvalue = 90f;
        packs.increasehealth();
        Assert.Equal(100f, Bar.Curvalue);
        // Text and button are checked after a frame: the empty count shows as "0" and disables the
        // button.
        EngineHost.Frame();
        Assert.Equal("0", packs.Healthtxt.text);
        Assert.False(button.interactable);
    }

    // Counts how often the fire's flames are switched on.
    class Lit : MonoBehaviour { public int enables; void OnEnable() => enables++; }

    /// <summary>
    /// Creates a trigger box named after T on the level at x; the hazards sit 10 apart so the
    /// player touches only one at a time.
    /// </summary>
    T Hazard<T>(float x) where T : Component
    {
        var go = Make(typeof(T).Name, level);
        go.transform.position = new Vector3(x, 0f, 0f);
        go.AddComponent<BoxCollider>().isTrigger = true;
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Teleports the player and lets time run; the default 0.02 s is a brief touch, while longer
    /// runs keep the player inside.
    /// </summary>
    void MoveTo(float x, float seconds = 0.02f)
    {
        player.transform.position = new Vector3(x, 0f, 0f);
        EngineHost.Run(seconds);
    }

    [Fact]
    public void HazardTriggersHurtThePlayerOnContact()
    {
        Hazard<ZombieAttack>(10f);
        Hazard<LaserImpact>(20f);
        var fire = Hazard<FireCOming>(30f);
        var flames = Make("Flames", fire.gameObject);
        var lit = flames.AddComponent<Lit>();
        Hazard<DeadlyColliders>(40f);
        var turret = Hazard<turretrange>(50f);
        // An untagged, non-trigger collider, later moved through the turret's range.
        var shell = Make("Shell", level).AddComponent<BoxCollider>();
        level.SetActive(true);
        EngineHost.Frame();

        // Zombie contact costs 10 (100 to 90) and laser contact 2.5 over 0.1 s (90 to 87.5);
        // standing clear at 0 costs nothing.
        MoveTo(10f, 0.1f);
        Assert.Equal(90f, Bar.Curvalue);
        MoveTo(20f, 0.1f);
        Assert.Equal(87.5f, Bar.Curvalue, 3);
        MoveTo(0f);
        Assert.Equal(87.5f, Bar.Curvalue, 3);
        // The fire costs 1 per entry, whether the player stays 0.5 s or 0.02 s: 87.5 to 86.5, then
        // 85.5 after leaving and coming back.
        MoveTo(30f, 0.5f);
        Assert.Equal(86.5f, Bar.Curvalue, 3);
        MoveTo(0f);
        MoveTo(30f);
        Assert.Equal(85.5f, Bar.Curvalue, 3);
        Assert.True(flames.activeSelf);
        EngineHost.Run(1.5f);
        Assert.False(flames.activeSelf);
        // The fire's trigger box is switched off together with its flames.
        Assert.False(fire.GetComponent<BoxCollider>().enabled);
        EngineHost.Run(4f);
        Assert.True(flames.activeSelf);
        // One cycle: off after 2 s, back on 4 s later, with no switching in between.
        lit.enables = 0;
        EngineHost.Run(6f);
        Assert.Equal(1, lit.enables);

        // Only the player leaving the turret's range clears it.
        MoveTo(50f);
        shell.transform.position = turret.transform.position;
        MoveTo(50f);
        shell.transform.position = Vector3.zero;
        MoveTo(50f);
        Assert.True(turret.inrange);

        // The deadly colliders take all remaining health, 85.5 to 0.
        MoveTo(40f);
        Assert.Equal(0f, Bar.Curvalue);
    }

    [Fact]
    public void ZombieBodyScratchesThePlayerOnEachControllerHit()
    {
        // PlayerDamage reacts to controller hits reported by the engine host, not to trigger
        // contacts.
        var damage = player.AddComponent<PlayerDamage>();
        damage.Scratch = Make("Scratch", level, false);
        var scratch = damage.Scratch.AddComponent<Animator>();
        var zombie = Make("Zombie", level).AddComponent<BoxCollider>();
        zombie.tag = "ZombieBody";
        var wall = Make("Wall", level).AddComponent<BoxCollider>();
        level.SetActive(true);

        // A hit on the untagged wall shows no scratch.
        EngineHost.ControllerHit(player, wall);
        Assert.False(damage.Scratch.activeSelf);
        // Two ZombieBody hits cost 3 each, 100 to 94, with the scratch overlay shown and its
        // animator in the EnemyScratch state.
        EngineHost.ControllerHit(player, zombie);
        EngineHost.ControllerHit(player, zombie);
        Assert.Equal(94f, Bar.Curvalue);
        Assert.True(damage.Scratch.activeSelf);
        Assert.True(scratch.GetCurrentAnimatorStateInfo(0).IsName("EnemyScratch"));
    }
}
