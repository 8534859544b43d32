/*
 * Checks in-app purchases and rewarded video payouts through PlayerPrefs and the shop's labels.
 * Shop builds the menu scene with the shop, two banner holders and the purchase manager, seeds
 * 1000 cash and 3 health, activates the scene and runs one frame. FromController reads a product
 * from the purchase manager's private static store controller, so a test can hand ProcessPurchase
 * a PurchaseEventArgs directly. Pressing the buy buttons is expected to fail and grant nothing.
 * Processing a product grants exactly what its theory row lists.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class StoreTests : EngineTest
{
    // The menu scene with the shop, the zombie screen's two offers and the purchase manager.
    static (MenuScene scene, IAPmanager iap, Shopmenu shop, GameObject starter, GameObject vip) Shop()
    {
        var scene = MenuScene.Build();
        var shop = Make("Shop", scene.root).AddComponent<Shopmenu>();
        shop.Totalcash = Make("Totalcash", shop.gameObject).AddComponent<Text>();
        shop.healthtxt = Make("healthtxt", shop.gameObject).AddComponent<Text>();
        var starter = Make("Starterpack", scene.root, false);
        var vip = Make("Vippack", scene.root, false);
        Make("iapbanners", scene.root).AddComponent<iapbanners>().Starterpack = starter;
        Make("vipbanners", scene.root).AddComponent<vipbanners>().Starterpack = vip;
        var iap = Make("IAP", scene.root).AddComponent<IAPmanager>();
        PlayerPrefs.SetInt("ShopMoney", 1000);
        PlayerPrefs.SetInt("HEALTH", 3);
        // ZombieConfig starts active so that a zombie-mode unlock can be seen hiding it.
        scene.menu.ZombieConfig.SetActive(true);
        scene.Activate();
        EngineHost.Frame();
        return (scene, iap, shop, starter, vip);
    }

    static Product FromController(string id) => ((IStoreController)typeof(IAPmanager)
        .GetField("m_StoreController", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).products.WithID(id);

    [Fact]
    public void ABuyPressIsAnsweredUnpaidAndGrantsNothing()
    {
        var s = Shop();
        // Purchase failures are observed only through OnPurchaseFailed log lines, so stdout is
        // captured; the finally block restores it even if a buy call throws.
        var log = new StringWriter();
        var stdout = Console.Out;
        Console.SetOut(log);
        try
        {
            s.iap.Buy15000cash();
            s.iap.Buyzombiemode();
            s.iap.BuyVipPack();
            s.iap.BuyOfflinePack();
        }
        finally { Console.SetOut(stdout); }

        Assert.Contains("OnPurchaseFailed: FAIL. Product: 'cash15000'", log.ToString());
        Assert.Contains("OnPurchaseFailed: FAIL. Product: 'offlinepack'", log.ToString());
        Assert.Equal(1000, PlayerPrefs.GetInt("ShopMoney"));
        Assert.Equal(0, PlayerPrefs.GetInt("zombiemodeunlocked") + PlayerPrefs.GetInt("UnlimitedEnergy") + PlayerPrefs.GetInt("OFFLINEMODE"));
        Assert.Equal(3, PlayerPrefs.GetInt("HEALTH"));
        Assert.True(s.scene.menu.ZombieConfig.activeSelf);
        Assert.True(s.starter.activeSelf && s.vip.activeSelf);
    }

    /// <summary>
    /// Columns give the product, ShopMoney after starting at 1000, unlimited energy, zombie mode,
    /// starter banner hidden, vip banner hidden, offline mode and health. For example, vippack adds
    /// 15000 for 16000 and 20 health for 23, and hides the vip banner.
    /// </summary>
    [Theory]
    [InlineData("cash15000", 16000, false, false, false, false, false, 3)]
    [InlineData("unlimitedenergy", 6000, true, false, false, false, false, 3)]
    [InlineData("zombiemode", 1000, false, true, false, false, false, 3)]
    [InlineData("starterpack", 6000, true, true, true, false, false, 3)]
    [InlineData("vippack", 16000, true, true, false, true, false, 23)]
    [InlineData("offlinepack", 16000, true, false, false, true, true, 3)]
    public void APaidProductGrantsWhatItSells(string id, int cash, bool energy, bool zombie, bool starterOff, bool vipOff, bool offline, int health)
    {
        var s = Shop();
        var result = s.iap.ProcessPurchase(new PurchaseEventArgs(FromController(id)));

        Assert.Equal(PurchaseProcessingResult.Complete, result);
        Assert.Equal(cash, PlayerPrefs.GetInt("ShopMoney"));
        // The cash label is checked only for rows that change the balance.
        if (cash != 1000) Assert.Equal(cash.ToString(), s.shop.Totalcash.text);
        var zig = s.scene.missions.Zigmapower;
        Assert.Equal(energy, PlayerPrefs.GetInt("UnlimitedEnergy") == 1);
        Assert.Equal(energy, zig.text == "UNLIMITED ENERGY");
        // With unlimited energy, both children of the label's parent at indexes 0 and 1 are
        // hidden.
        Assert.Equal(!energy, zig.transform.parent.GetChild(0).gameObject.activeSelf);
        Assert.Equal(!energy, zig.transform.parent.GetChild(1).gameObject.activeSelf);
        Assert.Equal(zombie, PlayerPrefs.GetInt("zombiemodeunlocked") == 1);
        Assert.Equal(!zombie, s.scene.menu.ZombieConfig.activeSelf);
        Assert.Equal(!starterOff, s.starter.activeSelf);
        Assert.Equal(!vipOff, s.vip.activeSelf);
        // Hiding either banner also sets Dontshowbannersnow.
        Assert.Equal(starterOff || vipOff, PlayerPrefs.GetInt("Dontshowbannersnow") == 1);
        Assert.Equal(offline, PlayerPrefs.GetInt("OFFLINEMODE") == 1);
        Assert.Equal(health, PlayerPrefs.GetInt("HEALTH"));
        if (health != 3) Assert.Equal("23", s.shop.healthtxt.text);
    }

    [Fact]
    public void AFinishedVideoPays500AndASkippedOrFailedOneNothing()
    {
        var ads = Make("Ads", null, false).AddComponent<UnityAdsCont>();
        ads.Totalcash = Make("Totalcash", ads.gameObject).AddComponent<Text>();
        ads.VideoFailed = Make("VideoFailed", ads.gameObject).AddComponent<Text>();
        PlayerPrefs.SetInt("ShopMoney", 1200);
        ads.gameObject.SetActive(true);

        ads.showunityads(); // before Start: no ad ready, the SDK is initialised for the next press
        Assert.Equal(1200, PlayerPrefs.GetInt("ShopMoney"));
        // A frame lets Start run; the next press then pays 500, moving 1200 to 1700 in both
        // PlayerPrefs and the label.
        EngineHost.Frame();
        ads.showunityads();
        Assert.Equal(1700, PlayerPrefs.GetInt("ShopMoney"));
        Assert.Equal("1700", ads.Totalcash.text);

        foreach (var result in new[] { ShowResult.Skipped, ShowResult.Failed })
        {
            // Skipped and failed results are injected through Advertisement.nextResult, and
            // neither changes the balance or the label.
            Advertisement.nextResult = result;
            ads.showunityads();
            Assert.Equal(1700, PlayerPrefs.GetInt("ShopMoney"));
            Assert.Equal("1700", ads.Totalcash.text);
        }
    }
}
