/*
 * Runs the game headlessly on EngineHost as the Unity player would: it starts the TitleScreen
 * scene, builds its objects by hand, clicks the continue button, and prints what the start screen
 * shows. When a scene named StartScreen loads, the sceneLoaded handler builds that screen: a
 * MainScreenController with one plain object per field, plus Gold and Platinum displays bound to
 * their currencies. EngineHost raises sceneLoaded inside a frame, after destroying the old scene's
 * root objects, so the handler is added before any frame runs.
 */
using System;
using System.IO;
using Assets.Scripts.BaseClasses;
using Assets.Utils;
using Memory.Models;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part, as the Unity player would do it: makes the TitleScreen scene, presses
/// "continue", makes the StartScreen scene when it loads, and prints what the start screen shows.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // This must come before any object is made, because it destroys every existing object,
        // clears pending calls and input, and sets the scene name.
        EngineHost.Start("TitleScreen");
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name == "StartScreen")
                MakeStartScreen();
        };

        var game = new GameObject("GameManager");
        game.AddComponent<MasterGameController>();
        game.AddComponent<SoundController>();
        game.AddComponent<AdController>();
        game.AddComponent<IAPController>();
        // The inspector's server address: the cloud server stand-in's, when one is given.
        game.AddComponent<HttpClientController>().baseAddress = args.Length > 0 ? args[0] : null;
        new GameObject("Canvas").AddComponent<UICanvasController>();
        new GameObject("TitleScreen").AddComponent<TitleScreenController>();
        var continueButton = new GameObject("ContinueButton");
        continueButton.AddComponent<ButtonController>().commandName = "continue";

        // At the default step of 0.02 seconds this runs 50 frames, so the title scene's behaviours
        // have had Start and Update before the click.
        EngineHost.Run(1);
        // The click reaches onClick only when the button under ContinueButton is active and
        // interactable; otherwise nothing happens.
        EngineHost.Click(continueButton);
        // A pending scene switch takes effect at the end of a frame, and the following frames let
        // the new screen's behaviours start before they are read.
        EngineHost.Run(2);

        var main = MainScreenController.Instance;
        Console.WriteLine($"Scene: {SceneManager.GetActiveScene().name}");
        Console.WriteLine($"Profile: {StateManager.Instance.player.UniqueID}");
        Console.WriteLine($"Energy: {Text(main.EnergyObject, "EnergyText")}");
        Console.WriteLine($"Level: {Text(main.LevelText, "LevelText")}");
        Console.WriteLine($"XP: {Text(main.LevelText, "XPText")}");
        Console.WriteLine($"Version: {Text(main.VersionText, "Text")}");
        Console.WriteLine($"Coins: {Text(main.Gold, "Text")}, Platinum: {Text(main.Platinum, "Text")}");
        Console.WriteLine($"Saved to: {Path.Combine(Application.persistentDataPath, "playerDataData.json")}");
    }

    private static void MakeStartScreen()
    {
        new GameObject("Canvas").AddComponent<UICanvasController>();
        var main = new GameObject("MainScreen").AddComponent<MainScreenController>();
        main.EnergyObject = new GameObject("Energy");
        main.RegisterButton = new GameObject("RegisterButton");
        main.LevelText = new GameObject("Level");
        main.XPBoost = new GameObject("XPBoost");
        main.RewardBoost = new GameObject("RewardBoost");
        main.MissionAlert = new GameObject("MissionAlert");
        main.CloudSavePanel = new GameObject("CloudSavePanel");
        main.Platinum = new GameObject("Platinum");
        main.Platinum.AddComponent<ResourceDisplayController>().Resource = DropItemEnum.Platinum;
        main.Gold = new GameObject("Gold");
        main.Gold.AddComponent<ResourceDisplayController>().Resource = DropItemEnum.Coins;
        main.PlayButton = new GameObject("PlayButton");
        main.CardsButton = new GameObject("CardsButton");
        main.DeckButton = new GameObject("DeckButton");
        main.SummonButton = new GameObject("SummonButton");
        main.StoreButton = new GameObject("StoreButton");
        main.MissionButton = new GameObject("MissionButton");
        main.VersionText = new GameObject("VersionText");
    }

    /// <summary>
    /// Finds the named child anywhere below go and returns the string of its Text component.
    /// </summary>
    private static string Text(GameObject go, string child) => go.transform.FindDeepChild(child).GetComponent<Text>().text;
}
