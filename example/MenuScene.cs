/*
 * Builds the main menu scene as a GameObject tree in code. An inactive root holds the camera, the
 * MenuManager with its menu panels, the LoadingBar with the mission panel, twelve mission buttons
 * split over two chapters and the loading screen, and the DailyReward and EnergyTimer objects.
 * Build creates the objects and assigns the component fields while the root is still inactive, so
 * no component wakes before its references are set. Activate must come after Build, and it turns
 * the whole tree on at once.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The main menu scene "Shopmenu", built in code as the editor would lay it out: the menu
/// panels under MenuManager, the mission list under LoadingBar with its loading screen, and the
/// energy gate (DailyReward, EnergyTimer). It is built inactive and wired; Activate wakes it.
/// </summary>
public class MenuScene
{
    /// <summary>
    /// Build fills these fields, so callers reach the built components through them.
    /// </summary>
    public GameObject root, camera;
    public MenuManager menu;
    public LoadingBar missions;
    public DailyReward dailyReward;
    public EnergyTimer energyTimer;

    /// <summary>
    /// The object is parented before SetActive runs, so its activity in the hierarchy already
    /// follows the parent at that point. With a null parent it stays at the top level.
    /// </summary>
    public static GameObject Make(string name, GameObject parent, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The child is made active, so the component on it wakes only once all its parents are active
    /// too.
    /// </summary>
    static T Ui<T>(string name, GameObject parent) where T : Component => Make(name, parent).AddComponent<T>();

    public static MenuScene Build()
    {
        // The root starts inactive, so nothing below it is active in the hierarchy while Build
        // runs.
        var scene = new MenuScene { root = Make("Shopmenu", null, false) };
        var root = scene.root;
        scene.camera = Make("Main Camera", root);
        // Camera.main finds cameras by this tag and only on active objects, so it gives null until
        // Activate.
        scene.camera.tag = "MainCamera";
        scene.camera.AddComponent<Camera>();

        var menu = scene.menu = Make("MenuManager", root).AddComponent<MenuManager>();
        menu.anim = menu.gameObject.AddComponent<Animator>();
        menu.UIAudio = Ui<AudioSource>("UIAudio", root);
        menu.LoopSounds = Ui<AudioSource>("LoopSounds", root);
        // Homemenu is the only menu panel made active here; WeaponsMenu through ZombieConfig start
        // hidden.
        menu.Homemenu = Make("Homemenu", root);
        menu.WeaponsMenu = Make("WeaponsMenu", root, false);
        menu.ItemsMenu = Make("ItemsMenu", root, false);
        menu.Campaignmenu = Make("Campaignmenu", root, false);
        menu.Rewardmenu = Make("Rewardmenu", root, false);
        menu.ZombieLvlMenu = Make("ZombieLvlMenu", root, false);
        menu.ZombieConfig = Make("ZombieConfig", root, false);
        menu.Snipernotselectedpanel = Make("Snipernotselectedpanel", root, false);
        menu.SelectSniperPanel = Make("SelectSniperPanel", root, false);
        menu.Canvasorig = Make("Canvasorig", root);
        menu.yrsago = Make("yrsago", root, false);
        menu.whatsnew = Make("whatsnew", root, false);
        menu.TurnOFftheOfflinePAnels = Make("TurnOFftheOfflinePAnels", root);

        var bar = scene.missions = Make("LoadingBar", root).AddComponent<LoadingBar>();
        // MissionPanel sits under the hidden Campaignmenu, so the mission UI is active only while
        // that menu is.
        bar.MissionPanel = Make("MissionPanel", menu.Campaignmenu);
        bar.startButton = Ui<Button>("Start", bar.MissionPanel);
        bar.Chapter1 = Make("Chapter1", bar.MissionPanel);
        bar.Chapter2 = Make("Chapter2", bar.MissionPanel, false);
        bar.levelsbtn = new Button[12];
        // Index i gives the button "Mission" + (i + 1). Indexes 0 to 5 go under Chapter1 and 6 to
        // 11 under the hidden Chapter2; for example, i = 6 makes Mission7 in Chapter2.
        for (int i = 0; i < 12; i++) bar.levelsbtn[i] = Ui<Button>("Mission" + (i + 1), i < 6 ? bar.Chapter1 : bar.Chapter2);
        bar.Nextbtn = Ui<Button>("Next", bar.MissionPanel);
        bar.Previousbtn = Ui<Button>("Previous", bar.MissionPanel);
        bar.halo = Make("halo", bar.MissionPanel);
        bar.halo2 = Make("halo2", bar.MissionPanel, false);
        bar.textmeshObjectiveone = Ui<TextMeshProUGUI>("Objective1", bar.MissionPanel);
        bar.textmeshObjectivetwo = Ui<TextMeshProUGUI>("Objective2", bar.MissionPanel);
        bar.textmeshObjectivethree = Ui<TextMeshProUGUI>("Objective3", bar.MissionPanel);
        bar.Missionname = Ui<TextMeshProUGUI>("Missionname", bar.MissionPanel);
        // Only the Zigmapower text of this group is stored. EnergyIcon and EnergyFrame are bare
        // objects with no component.
        var energy = Make("Energy", bar.MissionPanel);
        Make("EnergyIcon", energy);
        Make("EnergyFrame", energy);
        bar.Zigmapower = Ui<Text>("Zigmapower", energy);
        // These panels hang from the root rather than MissionPanel, so showing them does not
        // depend on Campaignmenu being active.
        bar.TurnOntheAdspanel = Make("AdsPanel", root, false);
        bar.VideoSkippedPanel = Make("VideoSkippedPanel", root, false);
        bar.SelectSniperPanel = Make("SelectSniper", root, false);
        bar.NoSniperPanel = Make("NoSniper", root, false);
        bar.SelectBrenPanel = Make("SelectBren", root, false);
        bar.selectalvl = Make("SelectALevel", root, false);
        bar.LoadingScreen = Make("LoadingScreen", root, false);
        // The slider sits in a Bar child of the hidden LoadingScreen.
        bar.slider = Ui<Slider>("Slider", Make("Bar", bar.LoadingScreen));
        // Each chapter name gets a hidden group with three hidden pictures named by suffix, such
        // as SciFi1 to SciFi3 and Industrial1 to Industrial3. None of them is stored in a field.
        foreach (var chapter in new[] { "SciFi", "Industrial" })
        {
            var pictures = Make(chapter, bar.LoadingScreen, false);
            for (int i = 1; i <= 3; i++) Make(chapter + i, pictures, false);
        }

        scene.dailyReward = Make("DailyReward", root).AddComponent<DailyReward>();
        scene.energyTimer = Make("EnergyTimer", root).AddComponent<EnergyTimer>();
        // The timer object starts hidden, and its text is made under it.
        scene.energyTimer.TimerGameobject = Make("Timer", root, false);
        scene.energyTimer.EnergyRefillTimer = Ui<Text>("TimerText", scene.energyTimer.TimerGameobject);
        return scene;
    }

    /// <summary>
    /// Turning the root on makes every object below it that is active itself active in the
    /// hierarchy. The components then get Awake and OnEnable, with their fields already assigned.
    /// </summary>
    public void Activate() => root.SetActive(true);
}
