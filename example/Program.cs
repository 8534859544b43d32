using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The host's part of a start: the player opens the main menu scene "Shopmenu", runs its frames
/// and a player presses Weapons, Home, mission 1 and start; the menu then loads the mission.
/// </summary>
public static class Program
{
    public static void Main()
    {
        EngineHost.Reset();
        EngineHost.OpenScene("Shopmenu", 1);
        var scene = MenuScene.Build();
        scene.Activate();
        EngineHost.Run(0.5f);

        scene.menu.WeaponsMenubtn();
        EngineHost.Frame();
        Console.WriteLine("after Weapons: Weapons " + scene.menu.WeaponsMenu.activeSelf + ", Home " + scene.menu.Homemenu.activeSelf);
        scene.menu.homebtn();
        EngineHost.Frame();
        Console.WriteLine("after Home: Weapons " + scene.menu.WeaponsMenu.activeSelf + ", Home " + scene.menu.Homemenu.activeSelf);

        scene.missions.LevelSelector(1);
        scene.missions.LoadLevel();
        for (int frame = 0; frame < 100 && SceneManager.GetActiveScene().buildIndex != 2; frame++) EngineHost.Frame();

        Console.WriteLine("mission: " + scene.missions.Missionname.text);
        Console.WriteLine("energy: " + scene.missions.Zigmapower.text);
        Console.WriteLine("loading screen: " + scene.missions.LoadingScreen.activeSelf + ", slider " + scene.missions.slider.value);
        Console.WriteLine("start interactable: " + scene.missions.startButton.interactable);
        var active = SceneManager.GetActiveScene();
        Console.WriteLine("active scene: build index " + active.buildIndex);
    }
}
