/*
 * Tests weapon selection in the menu, the secondary weapons shop and the in-level switch between
 * primary and secondary guns. Picker and Shop build the menu-side components with their gun
 * objects, buttons and labels. Tests call the button methods directly and check stored PlayerPrefs
 * keys, active objects and label texts. The last test seeds SelectedWeapon and FluxEquipped before
 * activation, so the level-side switch starts from those stored choices.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class WeaponTests : EngineTest
{
    static T Ui<T>(string name, GameObject parent) where T : Component => Make(name, parent).AddComponent<T>();

    /// <summary>
    /// Only the Desert Eagle starts active; the other five guns and the click sound sit under the
    /// given parent.
    /// </summary>
    static SwitchWeapon Picker(GameObject parent)
    {
        var w = Make("WeaponPicker", parent).AddComponent<SwitchWeapon>();
        var guns = Make("PrimaryWeapons", parent);
        w.Deserteaglegun = Make("Deserteagle", guns);
        w.m4a1sopmodgun = Make("m4a1sopmod", guns, false);
        w.Snipergun = Make("Sniper", guns, false);
        w.m9gun = Make("m9", guns, false);
        w.shotgun = Make("Shotgun", guns, false);
        w.brenlightgun = Make("Bren", guns, false);
        w.ClickSound = Ui<AudioSource>("Click", parent);
        return w;
    }

    [Fact]
    public void PickingAPrimaryGunShowsOnlyItAndStoresIt()
    {
        var root = Make("WeaponsMenu", null, false);
        var w = Picker(root);
        root.SetActive(true);
        EngineHost.Frame();
        var all = new[] { w.Deserteaglegun, w.m4a1sopmodgun, w.Snipergun, w.m9gun, w.shotgun, w.brenlightgun };
        // Each row pairs a button with the one gun expected active and the stored index; ump has
        // no gun here, so after it all six are expected inactive.
        var picks = new (Action pick, GameObject shown, int stored)[]
        {
            (w.m4a1sopmod, w.m4a1sopmodgun, 1), (w.Sniper, w.Snipergun, 2), (w.m9, w.m9gun, 4),
            (w.bren, w.brenlightgun, 5), (w.shotgunfunc, w.shotgun, 7), (w.Deserteagle, w.Deserteaglegun, 0), (w.ump, null, 3),
        };
        foreach (var (pick, shown, stored) in picks)
        {
            pick();
            // Default -1 makes a missing key fail the check.
            Assert.Equal(stored, PlayerPrefs.GetInt("SelectedWeapon", -1));
            foreach (var gun in all) Assert.Equal(gun == shown, gun.activeSelf);
        }
        Assert.True(w.ClickSound.isPlaying);
    }

    [Fact]
    public void PickingTheSniperLetsMissionThreeStart()
    {
        var scene = MenuScene.Build();
        var w = Picker(scene.menu.WeaponsMenu);
        scene.Activate();
        EngineHost.Frame();
        // With no sniper chosen, mission 3 opens SelectSniperPanel instead of loading; once the
        // sniper is picked, the scene at build index 4 is active within ten frames.
        scene.missions.LevelSelector(3);
        scene.missions.LoadLevel();
        Assert.True(scene.missions.SelectSniperPanel.activeSelf);

        scene.menu.WeaponsMenubtn();
        w.Sniper();
        scene.missions.LoadLevel();
        for (int i = 0; i < 10; i++) EngineHost.Frame();
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
    }

    /// <summary>
    /// Activating the root and running one frame applies the stored cash and unlock state before a
    /// test presses anything.
    /// </summary>
    SWF Shop()
    {
        var root = Make("WeaponsShop", null, false);
        var s = root.AddComponent<SWF>();
        s.Totalcash = Ui<Text>("Cash", root);
        s.BuyAudio = Ui<AudioSource>("Buy", root);
        (s.BuyQuaserButton, s.EquipQuaser) = (Make("BuyQuaser", root), Make("EquipQuaser", root));
        (s.BuyFluxButton, s.EquipFlux) = (Make("BuyFlux", root), Make("EquipFlux", root));
        (s.BuymachinegunButton, s.EquipMachineGun) = (Make("BuyMachineGun", root), Make("EquipMachineGun", root));
        s.EquipQuasertxt = Ui<Text>("QuaserLabel", s.EquipQuaser);
        s.EquipFluxtxt = Ui<Text>("FluxLabel", s.EquipFlux);
        s.EquipMachineGuntxt = Ui<Text>("MachineGunLabel", s.EquipMachineGun);
        s.Equips4Guntxt = Ui<Text>("S4Label", root);
        root.SetActive(true);
        EngineHost.Frame();
        return s;
    }

    [Fact]
    public void ShopBanksTheEarningsAndBuysOnlyWhatTheMoneyCovers()
    {
        // Start banks TotalCash into ShopMoney: 6000 + 1000 gives 7000, and TotalCash becomes 0.
        PlayerPrefs.SetInt("ShopMoney", 6000);
        PlayerPrefs.SetInt("TotalCash", 1000);
        var s = Shop();
        Assert.Equal(7000, PlayerPrefs.GetInt("ShopMoney"));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal("7000", s.Totalcash.text);
        Assert.Equal("EQUIPED", s.Equips4Guntxt.text);
        Assert.True(s.BuyFluxButton.activeSelf);
        Assert.False(s.EquipFlux.activeSelf);

        // At 7000, Flux and the machine gun are not bought and unbought Flux is not equipped, so
        // nothing changes and no buy sound plays.
        s.BuyFlux();
        s.BuyMachinegun();
        s.EquipFluxFunction();
        Assert.Equal(7000, PlayerPrefs.GetInt("ShopMoney"));
        Assert.True(s.BuyFluxButton.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("FluxEquipped"));
        Assert.False(s.BuyAudio.isPlaying);

        // The Quaser costs 6500, leaving 500; it swaps its buy button for an equip button.
        s.BuyQuaser();
        Assert.Equal(500, PlayerPrefs.GetInt("ShopMoney"));
        Assert.Equal("500", s.Totalcash.text);
        Assert.False(s.BuyQuaserButton.activeSelf);
        Assert.True(s.EquipQuaser.activeSelf);
        Assert.True(s.BuyAudio.isPlaying);

        PlayerPrefs.SetInt("ShopMoney", 16000);
        // The machine gun costs exactly 16000, bringing the balance to 0.
        s.BuyMachinegun();
        Assert.Equal(0, PlayerPrefs.GetInt("ShopMoney"));
        Assert.True(s.EquipMachineGun.activeSelf);
    }

    [Fact]
    public void OneSidearmIsEquippedAtATime()
    {
        // Seeded unlocks make the shop show equip buttons instead of buy buttons.
        PlayerPrefs.SetInt("QuaserUnlocked", 1);
        PlayerPrefs.SetInt("MachineUnlocked", 1);
        var s = Shop();
        Assert.False(s.BuyQuaserButton.activeSelf);
        Assert.True(s.EquipMachineGun.activeSelf);
        string[] Labels() => new[] { s.Equips4Guntxt.text, s.EquipQuasertxt.text, s.EquipFluxtxt.text, s.EquipMachineGuntxt.text };

        // Equipping one sidearm labels it EQUIPED and the rest EQUIP, and clears the previous
        // one's Equipped key; a frame runs before each label check.
        s.EquipQuaserFunction();
        EngineHost.Frame();
        Assert.Equal(new[] { "EQUIP", "EQUIPED", "EQUIP", "EQUIP" }, Labels());
        s.EquipMachineGunFunction();
        EngineHost.Frame();
        Assert.Equal(new[] { "EQUIP", "EQUIP", "EQUIP", "EQUIPED" }, Labels());
        Assert.Equal(0, PlayerPrefs.GetInt("QuaserEquipped"));
        s.EquipS4PistolFunction();
        EngineHost.Frame();
        Assert.Equal(new[] { "EQUIPED", "EQUIP", "EQUIP", "EQUIP" }, Labels());
        Assert.Equal(0, PlayerPrefs.GetInt("MachineGunEquipped"));
    }

    [Fact]
    public void InALevelTheSwitchShowsThePrimaryOrTheEquippedSecondary()
    {
        PlayerPrefs.SetInt("SelectedWeapon", 5);
        PlayerPrefs.SetInt("FluxEquipped", 1);
        var root = Make("Player", null, false);
        var sw = root.AddComponent<SwichWeapons>();
        sw.PrimaryGun = Make("PrimaryGun", root);
        sw.SecondaryGun = Make("SecondaryGun", root, false);
        sw.S4Gun = Make("S4", sw.SecondaryGun);
        sw.QuaserGun = Make("Quaser", sw.SecondaryGun, false);
        sw.FluxGun = Make("Flux", sw.SecondaryGun, false);
        sw.MachineGun = Make("MachineGun", sw.SecondaryGun, false);
        sw.Primaryicons = Make("PrimaryIcons", root);
        sw.SecondaryIcons = Make("SecondaryIcons", root, false);
        foreach (var icon in new[] { "Deserteagle", "m4a1", "Shotgun", "Bren", "m9" }) Make(icon, sw.Primaryicons, false);
        foreach (var icon in new[] { "S4", "Quaser", "Flux", "MachineGun" }) Make(icon, sw.SecondaryIcons, false);
        root.SetActive(true);
        EngineHost.Frame();
        // Stored weapon 5 shows only the icon at index 3, the Bren in this icon order.
        for (int i = 0; i < 5; i++) Assert.Equal(i == 3, sw.Primaryicons.transform.GetChild(i).gameObject.activeSelf);

        // The secondary gun and icons replace the primary ones, and the stored Flux choice shows
        // the Flux gun and its icon at index 2 instead of the S4.
        sw.secondaryweapon();
        Assert.True(sw.SecondaryGun.activeSelf);
        Assert.False(sw.PrimaryGun.activeSelf);
        Assert.False(sw.Primaryicons.activeSelf);
        Assert.True(sw.FluxGun.activeSelf);
        Assert.False(sw.S4Gun.activeSelf);
        Assert.True(sw.SecondaryIcons.transform.GetChild(2).gameObject.activeSelf);

        sw.primaryweapon();
        Assert.True(sw.PrimaryGun.activeSelf);
        Assert.True(sw.Primaryicons.activeSelf);
        Assert.False(sw.SecondaryIcons.activeSelf);
    }
}
