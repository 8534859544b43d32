/*
 * Tests the mission selection bar in the Shopmenu scene: unlocked buttons, mission text, the
 * energy cost of starting, the sniper rule, energy refill and unlimited energy. Open loads
 * Shopmenu at build index 1, then builds and activates the menu scene, so the active build index
 * shows whether a mission started. Starting a mission costs 2 of the stored zigpow energy. It then
 * loads the scene numbered one past the mission while the loading slider fills.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MissionTests : EngineTest
{
    static MenuScene Open()
    {
        EngineHost.OpenScene("Shopmenu", 1);
        var scene = MenuScene.Build();
        // A long wait keeps the energy timer from refilling during a test; the refill test sets it
        // to 0 to force one.
        scene.energyTimer.minutestowait = 600000;
        scene.Activate();
        EngineHost.Frame();
        return scene;
    }

    [Fact]
    public void StartingAMissionSpendsTwoEnergyAndLoadsItsSceneWhileTheBarFills()
    {
        PlayerPrefs.SetInt("LevelReached", 3);
        var bar = Open().missions;
        // LevelReached 3 opens the first three mission buttons and no others.
        Assert.All(bar.levelsbtn.Take(3), b => Assert.True(b.interactable));
        Assert.All(bar.levelsbtn.Skip(3), b => Assert.False(b.interactable));
        Assert.Equal("Duty is first", bar.Missionname.text);

        bar.LevelSelector(2);
        Assert.Equal("on the way", bar.Missionname.text);
        Assert.Equal("unlock the door", bar.textmeshObjectivetwo.text);
        // 10 energy minus 2 leaves 8, both saved and shown; start is disabled while loading.
        bar.LoadLevel();
        Assert.Equal(8, PlayerPrefs.GetInt("zigpow"));
        Assert.Equal("8", bar.Zigmapower.text);
        Assert.False(bar.startButton.interactable);
        Assert.True(bar.LoadingScreen.activeSelf);
        Assert.False(bar.MissionPanel.activeSelf);

        // Two frames in, the slider is part full and Shopmenu is still active; five frames later
        // mission 2 has loaded as build index 3.
        EngineHost.Frame();
        EngineHost.Frame();
        float filling = bar.slider.value;
        Assert.InRange(filling, 0.1f, 0.9f);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        for (int i = 0; i < 5; i++) EngineHost.Frame();
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(1f, bar.slider.value);
    }

    [Fact]
    public void SniperMissionsStartOnlyWithTheSniperAndTheOthersNeverWithIt()
    {
        PlayerPrefs.SetInt("LevelReached", 12);
        var bar = Open().missions;
        for (int mission = 1; mission <= 12; mission++)
            foreach (int weapon in new[] { 0, 2 })
            {
                // Missions 3, 5, 9 and 11 need weapon 2; every other mission must start without
                // it.
                bool sniperMission = mission is 3 or 5 or 9 or 11, allowed = sniperMission == (weapon == 2);
                // Each pass reopens Shopmenu and resets the energy to 10 and both warning panels
                // to hidden.
                EngineHost.OpenScene("Shopmenu", 1);
                PlayerPrefs.SetInt("SelectedWeapon", weapon);
                PlayerPrefs.SetInt("zigpow", bar.CurrentPower = 10);
                bar.SelectSniperPanel.SetActive(false);
                bar.NoSniperPanel.SetActive(false);

                bar.LevelSelector(mission);
                bar.LoadLevel();
                // Allowed starts spend 2. A refused start keeps 10 and shows the sniper panel for
                // a sniper mission, or the no-sniper panel otherwise.
                Assert.Equal(allowed ? 8 : 10, PlayerPrefs.GetInt("zigpow"));
                Assert.Equal(!allowed && sniperMission, bar.SelectSniperPanel.activeSelf);
                Assert.Equal(!allowed && !sniperMission, bar.NoSniperPanel.activeSelf);
                for (int i = 0; i < 5; i++) EngineHost.Frame();
                Assert.Equal(allowed ? mission + 1 : 1, SceneManager.GetActiveScene().buildIndex);
                // The loading screen's second child is expected on for missions 1 to 6 and off
                // after them.
                if (allowed) Assert.Equal(mission <= 6, bar.LoadingScreen.transform.GetChild(1).gameObject.activeSelf);
            }
    }

    [Fact]
    public void OutOfEnergyTheAdOfferShowsAndTheTimerRefillsToTenAndReenablesStart()
    {
        PlayerPrefs.SetInt("LevelReached", 1);
        PlayerPrefs.SetInt("zigpow", 0);
        // The refill timer starts now, with no energy left.
        PlayerPrefs.SetString("LastTimer", DateTime.Now.Ticks.ToString());
        var scene = Open();
        var bar = scene.missions;
        Assert.False(bar.startButton.interactable);
        Assert.True(scene.energyTimer.TimerGameobject.activeSelf);
        Assert.Matches(@"^\d\dm\d\ds$", scene.energyTimer.EnergyRefillTimer.text);

        // Without energy, starting shows the ad offer, keeps the energy at 0 and loads nothing.
        bar.LoadLevel();
        Assert.True(bar.TurnOntheAdspanel.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("zigpow"));
        for (int i = 0; i < 5; i++) EngineHost.Frame();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.False(bar.startButton.interactable);

        // With no wait left, the next frame refills to 10, hides the timer and re-enables start; a
        // start then costs 2.
        scene.energyTimer.minutestowait = 0;
        EngineHost.Frame();
        Assert.Equal(10, PlayerPrefs.GetInt("zigpow"));
        Assert.Equal("10", bar.Zigmapower.text);
        Assert.False(scene.energyTimer.TimerGameobject.activeSelf);
        Assert.True(bar.startButton.interactable);
        bar.LoadLevel();
        Assert.Equal(8, PlayerPrefs.GetInt("zigpow"));
    }

    [Fact]
    public void AfterTheLastMissionTheMenuShowsTheSavedEnergyAndUnlocksZombieMode()
    {
        // With all thirteen levels reached, the stored 6 energy is shown and kept, zombie mode is
        // unlocked, and halo2 sits on the twelfth button.
        PlayerPrefs.SetInt("LevelReached", 13);
        PlayerPrefs.SetInt("zigpow", 6);
        var bar = Open().missions;
        Assert.Equal("6", bar.Zigmapower.text);
        Assert.Equal(6, bar.CurrentPower);
        Assert.Equal(1, PlayerPrefs.GetInt("zombiemodeunlocked"));
        Assert.Equal(bar.levelsbtn[11].transform.position, bar.halo2.transform.position);
    }

    [Fact]
    public void UnlimitedEnergyShowsInfinityAndNeverRunsOut()
    {
        PlayerPrefs.SetInt("LevelReached", 1);
        PlayerPrefs.SetInt("UnlimitedEnergy", 1);
        var bar = Open().missions;
        // The energy text's parent holds two children that unlimited energy hides.
        var energy = bar.Zigmapower.transform.parent;
        Assert.Equal("INFINITY", bar.Zigmapower.text);
        Assert.False(energy.GetChild(0).gameObject.activeSelf);
        Assert.False(energy.GetChild(1).gameObject.activeSelf);

        // Starting does not spend energy shown as INFINITY; the stored value stays above 10.
        bar.LoadLevel();
        EngineHost.Frame();
        Assert.Equal("INFINITY", bar.Zigmapower.text);
        Assert.True(PlayerPrefs.GetInt("zigpow") > 10);
    }

    [Fact]
    public void ChaptersSwapAndStartWithNoMissionPromptsForThreeSeconds()
    {
        // With nothing reached, only the first mission button is open.
        var bar = Open().missions;
        Assert.True(bar.levelsbtn[0].interactable);
        Assert.False(bar.levelsbtn[1].interactable);
        // Next is disabled while chapter 2 shows, and Previous while chapter 1 shows.
        bar.Nextch();
        Assert.False(bar.Chapter1.activeSelf);
        Assert.True(bar.Chapter2.activeSelf);
        Assert.False(bar.Nextbtn.interactable);
        Assert.True(bar.Previousbtn.interactable);
        bar.previousch();
        Assert.True(bar.Chapter1.activeSelf);
        Assert.False(bar.Chapter2.activeSelf);
        Assert.True(bar.Nextbtn.interactable);
        Assert.False(bar.Previousbtn.interactable);

        // Starting with no mission chosen shows the select-a-mission prompt for about 3 s, costs
        // nothing and stays in Shopmenu.
        bar.LoadLevel();
        Assert.True(bar.selectalvl.activeSelf);
        EngineHost.Run(3f);
        Assert.True(bar.selectalvl.activeSelf);
        EngineHost.Run(0.2f);
        Assert.False(bar.selectalvl.activeSelf);
        Assert.Equal("10", bar.Zigmapower.text);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }
}
