/*
 * Checks how a level ends: Shopmanager arming the selected gun and paying out on a win, and the
 * star-rating and unlock scripts writing progress to PlayerPrefs. It also covers the mission
 * Timer, the pause menu and slow motion. BuildLevel and BuildTimer assemble an inactive level and
 * switch its root on last. Tests that loop over several scripts or weapons reset the engine host
 * between passes, so each pass starts from an empty world. Deactivating the one object tagged
 * Enemy is how these tests win a level.
 */
using System;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelEndTests : EngineTest
{
    /// <summary>
    /// Public GameObject fields of Shopmanager, filled by reflection with objects of the same name;
    /// the names also let GameObject.Find look each gun up.
    /// </summary>
    static readonly string[] Guns = { "Sniper", "deserteaglegun", "m4a1sopmod", "m9", "shotgun", "brenlighgun", "m4a1sopmodparent", "Deserteagleparent", "m9parent" };
    GameObject root, enemy;
    Shopmanager shop;

    T Ui<T>(string name) where T : Component => Make(name, root).AddComponent<T>();

    // A level: one soldier tagged Enemy, the guns, and the win panel as the first of three canvas panels.
    void BuildLevel(int weapon)
    {
        // Written before the level wakes, so Shopmanager reads the chosen weapon when it starts.
        PlayerPrefs.SetInt("SelectedWeapon", weapon);
        root = Make("Level", null, false);
        enemy = Make("Soldier", root);
        enemy.tag = "Enemy";
        shop = Ui<Shopmanager>("Shopmanager");
        // Each gun starts as an active child of the level, so a gun still found after activation
        // is one Shopmanager left on.
        foreach (var gun in Guns) typeof(Shopmanager).GetField(gun).SetValue(shop, Make(gun, root));
        shop.Combokilltxt = Ui<Text>("Combo");
        shop.HeadshotTXt = Ui<Text>("Headshots");
        shop.Moneytxt = Ui<Text>("Money");
        shop.LoopSound = Ui<AudioSource>("Loop");
        shop.MissionCompletedsounds = Ui<AudioSource>("Completed");
        var canvas = Make("Canvas", root);
        // WinPanel is child 0 of the canvas, PausePanel child 1 and Controls child 2; the win
        // check expects Controls hidden.
        shop.WinPanel = Make("WinPanel", canvas, false);
        Make("PausePanel", canvas, false);
        Make("Controls", canvas);
    }

    [Fact]
    public void ShopmanagerArmsTheWeaponAndShowsTheWinPanelWhenNoEnemyIsLeft()
    {
        BuildLevel(1);
        // Started so the win can be seen stopping it.
        shop.LoopSound.Play();
        root.SetActive(true);
        EngineHost.Run(0.5f);
        // Weapon 1 shows the m4a1sopmod gun and its parent, and none of the other guns checked.
        Assert.True(shop.m4a1sopmod.activeSelf && shop.m4a1sopmodparent.activeSelf);
        Assert.False(shop.Sniper.activeSelf || shop.deserteaglegun.activeSelf || shop.m9.activeSelf);
        Assert.False(shop.WinPanel.activeSelf);

        // By the tiers in the bonus test, 4 headshots pay 1000 and 13 combo kills pay 1000, so the
        // win should bank 2000.
        shop.Headshotstaken = 4;
        shop.Combokills = 13;
        // Losing the last active Enemy is what wins the level.
        enemy.SetActive(false);
        EngineHost.Frame();
        Assert.True(shop.WinPanel.activeSelf);
        Assert.False(shop.WinPanel.transform.parent.GetChild(2).gameObject.activeSelf);
        Assert.True(shop.LevelCompleted && shop.MissionCompletedsounds.isPlaying && !shop.LoopSound.isPlaying);
        Assert.Equal(1, PlayerPrefs.GetInt("Levelmenuactivation"));
        // Cash is checked a frame after the win panel; by then TotalCash and the money text both
        // read 2000.
        EngineHost.Frame();
        Assert.Equal(2000, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal("2000", shop.Moneytxt.text);
    }

    [Fact]
    public void EachSelectedWeaponShowsOnlyItsGun()
    {
        // Each weapon number paired with the guns expected visible; weapon 3 leaves every gun
        // shown.
        var shown = new (int weapon, string[] guns)[] {
            (0, new[] { "deserteaglegun", "Deserteagleparent" }), (2, new[] { "Sniper" }),
            (4, new[] { "m9", "m9parent" }), (5, new[] { "brenlighgun" }), (7, new[] { "shotgun" }), (3, Guns) };
        foreach (var (weapon, guns) in shown)
        {
            EngineHost.Reset();
            BuildLevel(weapon);
            root.SetActive(true);
            EngineHost.Frame();
            // GameObject.Find returns only active objects, so each gun must be found exactly when
            // it is in the expected list; the message names the weapon and gun on failure.
            foreach (var gun in Guns) Assert.True((Array.IndexOf(guns, gun) >= 0) == (GameObject.Find(gun) != null), weapon + " " + gun);
        }
    }

    [Fact]
    public void HeadshotAndComboTiersPayTheirBonusAndZombieLevelsOpenTheZombieMenu()
    {
        // The level runs in a scene named Zombielvl3. At the end, the test expects this scene to
        // set the zombie-menu flag rather than the level-menu flag.
        EngineHost.OpenScene("Zombielvl3", 16);
        BuildLevel(0);
        enemy.SetActive(false);
        root.SetActive(true);
        // Rows run in order on one won level. Headshots: 1 and 3 pay 700, 4 and 5 pay 1000, 6 and
        // 8 pay 1200, 9 and 12 pay 1400, 13 to 19 pay 1600. Combos: 1 and 3 pay 400, 4 and 6 pay
        // 550, 7 and 8 pay 700, 9 and 12 pay 900, 13 to 20 pay 1000. The 0/0 row keeps the
        // previous 1600/1000 rather than paying nothing.
        var rows = new (int heads, int combos, int headBonus, int comboBonus)[] {
            (1, 1, 700, 400), (4, 4, 1000, 550), (3, 3, 700, 400), (5, 6, 1000, 550), (6, 7, 1200, 700), (9, 9, 1400, 900),
            (8, 8, 1200, 700), (13, 13, 1600, 1000), (12, 12, 1400, 900), (18, 19, 1600, 1000), (0, 0, 1600, 1000), (19, 20, 1600, 1000) };
        foreach (var row in rows)
        {
            shop.Headshotstaken = row.heads;
            shop.Combokills = row.combos;
            // Two frames per row, because the payout lands a frame after the counts change.
            EngineHost.Frame();
            EngineHost.Frame();
            Assert.Equal((row.headBonus, row.comboBonus), (shop.Headshotbonus, shop.combokillbonus));
            // The combo text shows the combo bonus, not the number of combo kills.
            Assert.Equal(row.comboBonus.ToString(), shop.Combokilltxt.text);
            // TotalCash equals the current pair of bonuses, not a running sum: the 3/3 row leaves
            // 700 + 400 = 1100 even after a larger row.
            Assert.Equal(row.headBonus + row.comboBonus, PlayerPrefs.GetInt("TotalCash"));
        }
        Assert.Equal(1, PlayerPrefs.GetInt("ZombiemenuActivation"));
        Assert.Equal(0, PlayerPrefs.GetInt("Levelmenuactivation"));
    }

    [Fact]
    public void StarScriptsRateTheLevelAndUnlockTheNextZombieLevel()
    {
        // For each script: its PlayerPrefs star key, the zlvlreach value it should write, and
        // (combos, heads, stars) cases applied in order on one won level.
        var scripts = new (Type type, string key, int unlocks, (int combos, int heads, int stars)[] cases)[] {
            (typeof(StarRatings), "CollectedStars", 2, new[] { (3, 0, 3), (0, 1, 2), (0, 0, 1) }),
            (typeof(Starrating2), "CollectedStars2", 3, new[] { (3, 3, 3), (2, 0, 2), (1, 5, 1) }),
            (typeof(Starrating3), "CollectedStars3", 4, new[] { (3, 4, 3), (3, 0, 2), (0, 2, 1) }),
            (typeof(Starrating4), "CollectedStars4", 5, new[] { (8, 8, 3), (9, 0, 2), (5, 9, 1) }),
            (typeof(Starrate5), "CollectedStars5", 6, new[] { (7, 7, 3), (8, 0, 2), (4, 9, 1) }),
            (typeof(Star6), "CollectedStars6", 0, new[] { (0, 0, 0), (1, 0, 1), (0, 2, 2), (4, 3, 3) }) };
        foreach (var (type, key, unlocks, cases) in scripts)
        {
            EngineHost.Reset();
            BuildLevel(0);
            var rating = root.AddComponent(type);
            var stars = new GameObject[3];
            // Star1 to Star3 are public fields on each rating script, found by name; the stars
            // start hidden.
            for (int i = 0; i < 3; i++) type.GetField("Star" + (i + 1)).SetValue(rating, stars[i] = Make("Star" + (i + 1), root, false));
            root.SetActive(true);
            EngineHost.Frame();
            // The sum of both keys is checked to be 0 while the enemy is still active.
            Assert.Equal(0, PlayerPrefs.GetInt(key) + PlayerPrefs.GetInt("zlvlreach"));

            enemy.SetActive(false);
            foreach (var (combos, heads, count) in cases)
            {
                shop.Combokills = combos;
                shop.Headshotstaken = heads;
                EngineHost.Frame();
                // The saved count and the shown stars follow the latest counts even when they
                // fall, so a rating can drop from 3 to 1 within one level.
                Assert.Equal(count, PlayerPrefs.GetInt(key));
                for (int i = 0; i < 3; i++) Assert.Equal(i < count, stars[i].activeSelf);
            }
            // The first five scripts write zombie levels 2 through 6; Star6 leaves zlvlreach at 0.
            Assert.Equal(unlocks, PlayerPrefs.GetInt("zlvlreach"));
        }
    }

    [Fact]
    public void UnlockScriptsRaiseLevelReachedOnceNoEnemyIsLeft()
    {
        // Unlock scripts for levels 1 to 13 in order; index level - 1 picks the script for that
        // level.
        var unlocks = new[] { typeof(Unlocklvl1), typeof(Unlocklvl2), typeof(unlocklvl3), typeof(Unlocklvl4), typeof(unlocklvl5), typeof(unlocklvl6),
            typeof(unlocklvl7), typeof(unlocklvl8), typeof(unlocklvl9), typeof(unlocklvl10), typeof(unlocklvl11), typeof(unlocklvl12), typeof(unlock13) };
        for (int level = 1; level <= 13; level++)
        {
            EngineHost.Reset();
            PlayerPrefs.SetInt("LevelReached", level - 1);
            var soldier = Make("Soldier");
            soldier.tag = "Enemy";
            // Objects made without a parent are active at once, so the script starts on the next
            // frame with the soldier still alive.
            Make("Level").AddComponent(unlocks[level - 1]);
            EngineHost.Frame();
            // While the Enemy is active the stored level stays at level - 1; deactivating it
            // raises the level by one.
            Assert.Equal(level - 1, PlayerPrefs.GetInt("LevelReached"));
            soldier.SetActive(false);
            EngineHost.Frame();
            Assert.Equal(level, PlayerPrefs.GetInt("LevelReached"));
        }
        // A player already at 9 who finishes level 4 keeps 9: the unlock never lowers
        // LevelReached.
        EngineHost.Reset();
        PlayerPrefs.SetInt("LevelReached", 9);
        Make("Level 4").AddComponent<Unlocklvl4>();
        EngineHost.Frame();
        Assert.Equal(9, PlayerPrefs.GetInt("LevelReached"));
    }

    // The Timer joins the level built so far, or a bare level with one soldier tagged Enemy.
    Timer BuildTimer(float limit)
    {
        // A fresh Gunscript instance for every timer; the first timer test checks playershoot on
        // it.
        Gunscript.instance = Make("Gun", null, false).AddComponent<Gunscript>();
        // root is null unless BuildLevel already ran in this test.
        if (root == null)
        {
            root = Make("Level", null, false);
            enemy = Make("Soldier", root);
            enemy.tag = "Enemy";
        }
        var timer = Ui<Timer>("Timer");
        timer.TimeTocompleteMission = limit;
        timer.Timertxt = Ui<Text>("Timertxt");
        timer.Missionfailed = Make("Missionfailed", root, false);
        root.SetActive(true);
        return timer;
    }

    [Fact]
    public void TimerCountsAndFailsTheMissionAtItsLimit()
    {
        var timer = BuildTimer(5f);
        EngineHost.Run(2f);
        // After 2 s the text reads about 1.98, so it shows time counted up, not time left, which
        // would be near 3.
        Assert.Equal(1.98f, float.Parse(timer.Timertxt.text), 2);
        Assert.True(Gunscript.instance.playershoot);
        // At 4.9 s the mission is still open; by 5.1 s the 5 s limit has failed it and the text
        // reads "0.0".
        EngineHost.Run(2.9f);
        Assert.False(timer.Missionfailed.activeSelf);
        EngineHost.Run(0.2f);
        Assert.True(timer.Missionfailed.activeSelf);
        Assert.Equal("0.0", timer.Timertxt.text);
    }

    [Fact]
    public void TimerNeverFailsAMissionWonBeforeItsLimit()
    {
        // BuildLevel runs first, so the timer joins a full level with a Shopmanager.
        BuildLevel(0);
        var timer = BuildTimer(5f);
        EngineHost.Run(1f);
        enemy.SetActive(false);
        // Running 5 s past the win covers the 5 s limit, which must not fail the mission.
        EngineHost.Run(5f);
        Assert.False(timer.Missionfailed.activeSelf);
        Assert.NotEqual("0.0", timer.Timertxt.text);
    }

    [Fact]
    public void TimerStopsWhenNoEnemyIsLeftAndFailsWhenAnAllyIsShot()
    {
        var timer = BuildTimer(60f);
        EngineHost.Run(1f);
        enemy.SetActive(false);
        EngineHost.Frame();
        // The text is expected to freeze once no Enemy is left.
        var stopped = timer.Timertxt.text;
        EngineHost.Run(1f);
        Assert.Equal(stopped, timer.Timertxt.text);

        // Shooting an ally fails the mission even after the timer has stopped, and resets the text
        // to "0.0".
        timer.CheckShootingAlly = true;
        EngineHost.Frame();
        Assert.True(timer.Missionfailed.activeSelf);
        Assert.Equal("0.0", timer.Timertxt.text);
    }

    [Fact]
    public void PauseStopsTimeAndMainMenuShowsTheInterstitialAndLoadsShopmenu()
    {
        root = Make("Level", null, false);
        var gui = Ui<guimanager>("guimanager");
        gui.UI = Make("UI", root);
        gui.pausepanel = Make("PausePanel", root, false);
        gui.UISound = root.AddComponent<AudioSource>();
        var ads = Ui<AdmobInterstitalads>("Ads");
        root.SetActive(true);
        EngineHost.Frame();

        // Pausing sets timeScale to 0, shows the pause panel, sets stoptime and hides the main UI;
        // Resume undoes all of it.
        gui.pause();
        EngineHost.Frame();
        Assert.Equal(0f, Time.timeScale);
        Assert.True(gui.pausepanel.activeSelf && gui.stoptime && !gui.UI.activeSelf);
        gui.Resume();
        EngineHost.Frame();
        Assert.Equal(1f, Time.timeScale);
        Assert.True(gui.UI.activeSelf && !gui.pausepanel.activeSelf);

        gui.pause();
        EngineHost.Frame();
        // The interstitial is a private field of AdmobInterstitalads, read by reflection so the
        // test can count how often it was shown.
        var ad = (InterstitialAd)typeof(AdmobInterstitalads).GetField("interstitial", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ads);
        // Called while paused: it shows the ad once and loads Shopmenu at once, and the time scale
        // is back to 1 on the next frame.
        gui.Mainmenu();
        Assert.Equal(1, ad.shownCount);
        Assert.Equal("Shopmenu", SceneManager.GetActiveScene().name);
        EngineHost.Frame();
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void SlowMotionRecoversToNormalTimeOverItsLength()
    {
        // Expected start is a 0.05 time scale with a fixed step of 0.001, which is 0.02 × 0.05.
        // The time scale then climbs 0.5 per second, from 0.05 to 0.55 after one second, and stops
        // at 1 with the fixed step back at 0.02.
        Make("TimeManager").AddComponent<TimeManager>().DoSlowMotion();
        Assert.Equal(0.05f, Time.timeScale);
        Assert.Equal(0.001f, Time.fixedDeltaTime, 5);
        EngineHost.Run(1f);
        Assert.Equal(0.55f, Time.timeScale, 3);
        EngineHost.Run(1f);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0.02f, Time.fixedDeltaTime, 5);
    }
}
