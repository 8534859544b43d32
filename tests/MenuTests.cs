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

        scene.menu.Camapaign();
        Assert.True(scene.menu.yrsago.activeSelf);
        EngineHost.Run(3.9f);
        Assert.NotEqual("Story2", SceneManager.GetActiveScene().name);
        EngineHost.Run(0.2f);
        Assert.Equal("Story2", SceneManager.GetActiveScene().name);

        PlayerPrefs.SetInt("DialogueAppear", 1);
        scene.menu.Camapaign();
        Assert.True(scene.menu.Campaignmenu.activeSelf);
        Assert.False(scene.menu.Homemenu.activeSelf);
    }
}
