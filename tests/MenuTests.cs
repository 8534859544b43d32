/*
 * Exercises the main menu built by MenuScene: panel buttons, the campaign story, zombie mode, the
 * what's-new panel and the jump to missions requested through PlayerPrefs. Each test builds and
 * activates a fresh scene and runs one frame so the menu's start-up runs. It then calls the button
 * methods directly and checks which panels are active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : EngineTest
{
    [Fact]
    public void PanelButtonsShowTheirPanelAndHideTheOthers()
    {
        var scene = MenuScene.Build();
        scene.Activate();
        EngineHost.Frame();
        var menu = scene.menu;

        // Each button is expected to hide the panel that was open before it, and presses play the
        // UI sound.
        menu.WeaponsMenubtn();
        Assert.True(menu.WeaponsMenu.activeSelf);
        Assert.False(menu.Homemenu.activeSelf);
        menu.ItemsMenubtn();
        Assert.True(menu.ItemsMenu.activeSelf);
        Assert.False(menu.WeaponsMenu.activeSelf);
        menu.Rewardmenufunction();
        Assert.True(menu.Rewardmenu.activeSelf);
        Assert.False(menu.ItemsMenu.activeSelf);
        menu.homebtn();
        Assert.True(menu.Homemenu.activeSelf);
        Assert.False(menu.Rewardmenu.activeSelf);
        Assert.True(menu.UIAudio.isPlaying);
    }

    [Fact]
    public void CampaignPlaysTheStoryOnAFirstVisitAndOpensTheMissionsLater()
    {
        var scene = MenuScene.Build();
        scene.Activate();
        EngineHost.Frame();

        // On a first visit the story panel shows and Story2 loads after about 4 s: not yet at 3.9,
        // done by 4.1.
        scene.menu.Camapaign();
        Assert.True(scene.menu.yrsago.activeSelf);
        EngineHost.Run(3.9f);
        Assert.NotEqual("Story2", SceneManager.GetActiveScene().name);
        EngineHost.Run(0.2f);
        Assert.Equal("Story2", SceneManager.GetActiveScene().name);

        // Once the dialogue has been seen, the same button opens the missions instead.
        PlayerPrefs.SetInt("DialogueAppear", 1);
        scene.menu.Camapaign();
        Assert.True(scene.menu.Campaignmenu.activeSelf);
        Assert.False(scene.menu.Homemenu.activeSelf);
    }

    [Fact]
    public void ZombieModeOpensItsConfigWhileLockedAndItsLevelsOnceUnlocked()
    {
        var scene = MenuScene.Build();
        scene.Activate();
        EngineHost.Frame();
        var menu = scene.menu;

        // While locked, the button shows the zombie config and leaves the home menu open.
        menu.zombieLevelMenubtn();
        Assert.True(menu.ZombieConfig.activeSelf);
        Assert.False(menu.ZombieLvlMenu.activeSelf);
        Assert.True(menu.Homemenu.activeSelf);

        PlayerPrefs.SetInt("zombiemodeunlocked", 1);
        menu.zombieLevelMenubtn();
        Assert.True(menu.ZombieLvlMenu.activeSelf);
        Assert.False(menu.Homemenu.activeSelf);

        // Marked seen so Camapaign opens a panel instead of starting the story; every other button
        // must close the zombie level menu.
        PlayerPrefs.SetInt("DialogueAppear", 1);
        foreach (var press in new System.Action[] { menu.WeaponsMenubtn, menu.ItemsMenubtn, menu.Rewardmenufunction, menu.Camapaign })
        {
            menu.zombieLevelMenubtn();
            press();
            Assert.False(menu.ZombieLvlMenu.activeSelf);
        }
    }

    [Fact]
    public void WhatsNewShowsOnceAndTheFinishedDialogueOpensTheMissions()
    {
        var scene = MenuScene.Build();
        scene.Activate();
        EngineHost.Frame();
        var menu = scene.menu;
        // On a first open the what's-new panel shows and the loop music waits.
        Assert.True(menu.whatsnew.activeSelf);
        Assert.False(menu.LoopSounds.isPlaying);
        menu.Turnoffwhatsnew();
        Assert.False(menu.whatsnew.activeSelf);

        var camera = scene.camera.GetComponent<Camera>();
        // Narrowed so DialogueFinished can be seen restoring a field of view of 60.
        camera.fieldOfView = 35;
        menu.DialogueFinished();
        Assert.Equal(1, PlayerPrefs.GetInt("DialogueAppear"));
        Assert.Equal(60f, camera.fieldOfView);
        Assert.True(menu.Campaignmenu.activeSelf);
        Assert.False(menu.Homemenu.activeSelf);
        Assert.True(menu.LoopSounds.isPlaying);

        // The menu opened again, asked by another scene to go straight to the missions.
        Object.Destroy(scene.root);
        // Unity defers Destroy to the end of the frame, so this frame runs before the second menu
        // is built, leaving no old menu alongside it.
        EngineHost.Frame();
        PlayerPrefs.SetInt("SettingsApplied", 1);
        PlayerPrefs.SetInt("Levelmenuactivation", 1);
        var next = MenuScene.Build();
        next.Activate();
        EngineHost.Frame();
        Assert.False(next.menu.whatsnew.activeSelf);
        Assert.True(next.menu.LoopSounds.isPlaying);
        Assert.True(next.menu.Campaignmenu.activeSelf);
        // The request is consumed: Levelmenuactivation is written back to 0.
        Assert.Equal(0, PlayerPrefs.GetInt("Levelmenuactivation"));
    }
}
