/*
 * Tests of the zombie-mode level list in the menu. Each test first sets PlayerPrefs. Open then
 * builds the menu scene and hangs a zombieModeLevel under ZombieLvlMenu with six level buttons,
 * star groups, banners, mission panel and loading screen. It activates the scene and presses the
 * menu's zombie level button, running a frame after each step. Tests then pick a level with a
 * GotoLevel method, call LoadtheLevel and run frames or seconds, asserting on buttons, stars,
 * panels, energy and the active scene's build index.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ZombieModeTests : EngineTest
{
    MenuScene scene;
    zombieModeLevel levels;
    /// <summary>
    /// stars[i] holds the three star objects of level i+1, filled by Open so asserts can read their
    /// activeSelf.
    /// </summary>
    GameObject[][] stars = new GameObject[6][];

    /// <summary>
    /// Creates a named child of parent and returns a newly added component of type T on it.
    /// </summary>
    static T Ui<T>(string name, GameObject parent) where T : Component => Make(name, parent).AddComponent<T>();

    // The zombie level list sits under the menu's ZombieLvlMenu; LoadingBar (the energy) is the menu's.
    void Open(int zlvlreach = 6)
    {
        // Set before the scene is built and activated; with zlvlreach 4, buttons 0 to 3 are
        // expected interactable and 4 and 5 not.
        PlayerPrefs.SetInt("zombiemodeunlocked", 1);
        PlayerPrefs.SetInt("zlvlreach", zlvlreach);
        scene = MenuScene.Build();
        var panel = scene.menu.ZombieLvlMenu;
        var z = levels = Make("ZombieLevels", panel).AddComponent<zombieModeLevel>();
        z.levelsbtn = new Button[6];
        var starGroups = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            z.levelsbtn[i] = Ui<Button>("ZLevel" + (i + 1), panel);
            starGroups[i] = Make("Stars" + (i + 1), z.levelsbtn[i].gameObject);
            stars[i] = new GameObject[3];
            // Each level's star group gets three children, Star0 to Star2, in order.
            for (int s = 0; s < 3; s++) stars[i][s] = Make("Star" + s, starGroups[i]);
        }
        (z.Level1Stars, z.Level2Stars, z.Level3Stars) = (starGroups[0], starGroups[1], starGroups[2]);
        (z.Level4Stars, z.Level5Stars, z.Level6Stars) = (starGroups[3], starGroups[4], starGroups[5]);
        z.banner1 = Make("IapBanner", panel);
        // Both banner packs start inactive, so an active pack after opening shows the banner code
        // turned it on.
        z.banner1.AddComponent<iapbanners>().Starterpack = Make("Starterpack", panel, false);
        z.banner2 = Make("VipBanner", panel);
        z.banner2.AddComponent<vipbanners>().Starterpack = Make("Vippack", panel, false);
        z.MissionPanel = Make("ZMissionPanel", panel);
        z.Levelname = Ui<TextMeshProUGUI>("Levelname", z.MissionPanel);
        z.Objective1 = Ui<TextMeshProUGUI>("Objective1", z.MissionPanel);
        z.Objective2 = Ui<TextMeshProUGUI>("Objective2", z.MissionPanel);
        z.Objective3 = Ui<TextMeshProUGUI>("Objective3", z.MissionPanel);
        z.Startbtn = Ui<Button>("ZStart", z.MissionPanel);
        z.Requirements = Make("Requirements", panel, false);
        z.NoSniperPanel = Make("ZNoSniper", panel, false);
        z.Sniperpanel = Make("ZSniper", panel, false);
        z.LoadingScreen = Make("ZLoadingScreen", panel, false);
        z.slider = Ui<Slider>("Slider", z.LoadingScreen);
        // The Slider is child 0 of LoadingScreen, so the three pictures are children 1 to 3 and
        // GetChild(3) in a test means Picture3.
        for (int i = 1; i <= 3; i++) Make("Picture" + i, z.LoadingScreen, false);
        scene.Activate();
        EngineHost.Frame();
        // Pressed only after a frame on the activated scene, then one more frame lets the zombie
        // list start.
        scene.menu.zombieLevelMenubtn();
        EngineHost.Frame();
    }

    void RunUntilLoaded()
    {
        // Ten frames; the tests expect any scene load to have finished within them.
        for (int i = 0; i < 10; i++) EngineHost.Frame();
    }

    [Fact]
    public void LevelListLocksStarsAndStartsTheChosenLevel()
    {
        // Level 1 has 2 stars and level 3 has 3; level 2 has no key, so all its stars stay off.
        PlayerPrefs.SetInt("CollectedStars", 2);
        PlayerPrefs.SetInt("CollectedStars3", 3);
        PlayerPrefs.SetInt("SelectedWeapon", 1);
        Open(zlvlreach: 4);

        for (int i = 0; i < 6; i++) Assert.Equal(i < 4, levels.levelsbtn[i].interactable);
        Assert.Equal(new[] { true, true, false }, System.Array.ConvertAll(stars[0], s => s.activeSelf));
        Assert.Equal(new[] { false, false, false }, System.Array.ConvertAll(stars[1], s => s.activeSelf));
        Assert.Equal(new[] { true, true, true }, System.Array.ConvertAll(stars[2], s => s.activeSelf));
        Assert.True(levels.banner1.GetComponent<iapbanners>().Starterpack.activeSelf);
        Assert.True(levels.banner2.GetComponent<vipbanners>().Starterpack.activeSelf);

        levels.GotoLevel4();
        Assert.Equal("THE KILLER MACHINE", levels.Levelname.text);
        Assert.Equal("TAKE 3 HEADSHOTS", levels.Objective2.text);
        levels.LoadtheLevel();
        // Loading spends energy: zigpow ends at 8 and the missions' Zigmapower text shows the same
        // value.
        Assert.Equal(8, PlayerPrefs.GetInt("zigpow"));
        Assert.Equal("8", scene.missions.Zigmapower.text);
        Assert.True(levels.LoadingScreen.activeSelf);
        Assert.False(levels.MissionPanel.activeSelf);
        Assert.True(levels.LoadingScreen.transform.GetChild(3).gameObject.activeSelf);
        RunUntilLoaded();
        // Level 4 loads build index 17, while level 5 in the next test loads 18.
        Assert.Equal(17, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(1f, levels.slider.value);
    }

    [Fact]
    public void LevelFiveWantsTheSniperAndTheOthersRefuseIt()
    {
        PlayerPrefs.SetInt("SelectedWeapon", 1);
        Open();
        levels.GotoLevel5();
        Assert.Equal("HELPING HANDS", levels.Levelname.text);
        levels.LoadtheLevel();
        Assert.True(levels.Sniperpanel.activeSelf);
        // 3.2 seconds runs long enough for the sniper panel to close itself.
        EngineHost.Run(3.2f);
        Assert.False(levels.Sniperpanel.activeSelf);

        // Levels other than 5 refuse the sniper (2) and the Desert Eagle (0, also a missing key).
        foreach (int weapon in new[] { 2, 0 })
        {
            PlayerPrefs.SetInt("SelectedWeapon", weapon);
            levels.GotoLevel1();
            levels.LoadtheLevel();
            Assert.True(levels.NoSniperPanel.activeSelf);
            EngineHost.Run(3.2f);
            Assert.False(levels.NoSniperPanel.activeSelf);
        }
        // Both refused attempts leave power at 10 and the menu scene, index 0, active.
        Assert.Equal(10, scene.missions.CurrentPower);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);

        PlayerPrefs.SetInt("SelectedWeapon", 2);
        levels.GotoLevel5();
        levels.LoadtheLevel();
        RunUntilLoaded();
        Assert.Equal(18, SceneManager.GetActiveScene().buildIndex);
        // The one accepted load spends 2 of the 10 power.
        Assert.Equal(8, scene.missions.CurrentPower);
    }

    [Fact]
    public void NoEnergyLoadsNothingAndDisablesStart()
    {
        PlayerPrefs.SetInt("zigpow", 0);
        // Zero energy with a refill timer that has just started, so no energy comes back during
        // the test.
        PlayerPrefs.SetString("LastTimer", System.DateTime.Now.Ticks.ToString()); // the refill wait has just begun
        PlayerPrefs.SetInt("SelectedWeapon", 1);
        Open();
        Assert.False(levels.Startbtn.interactable);
        levels.GotoLevel2();
        levels.LoadtheLevel();
        RunUntilLoaded();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        // The attempt still sets startmission to 1, though no scene loads and the loading screen
        // stays off.
        Assert.Equal(1, PlayerPrefs.GetInt("startmission"));
        Assert.False(levels.LoadingScreen.activeSelf);
    }

    [Fact]
    public void BannersStayOffForBuyers()
    {
        // A buyer flag: the iapbanners component ends disabled and neither pack is shown.
        PlayerPrefs.SetInt("Dontshowbannersnow", 1);
        Open();
        Assert.False(levels.banner1.GetComponent<iapbanners>().enabled);
        Assert.False(levels.banner1.GetComponent<iapbanners>().Starterpack.activeSelf);
        Assert.False(levels.banner2.GetComponent<vipbanners>().Starterpack.activeSelf);
    }
}
