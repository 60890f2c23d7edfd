using System;
using System.Collections.Generic;
using System.IO;
using Assets.Utils;
using Memory.Models;
using UnityEngine;
using UnityEngine.UI;

// The game keeps its state in statics (StateManager, the controllers' Instance), so tests run one
// at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part for the tests, as the Unity player and the scene files do it: a save folder,
/// the first scene with the kept game object that the title scene carries, and the scene's canvas.
/// </summary>
public static class Game
{
    /// <summary>
    /// Exceptions logged since the last Start (the stand-in logs them and goes on, as Unity does).
    /// </summary>
    public static readonly List<string> Exceptions = new List<string>();

    static Game()
    {
        Application.logMessageReceived += (condition, stackTrace, type) =>
        {
            if (type == LogType.Exception)
                Exceptions.Add(condition + Environment.NewLine + stackTrace);
        };
    }

    public static string SavePath => Path.Combine(Application.persistentDataPath, "playerDataData.json");

    /// <summary>
    /// Starts the game in the scene; with newSave the save folder is new, so this is a first run.
    /// </summary>
    public static UICanvasController Start(string scene, bool newSave = true)
    {
        if (newSave)
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N")));
        EngineHost.Start(scene);
        Exceptions.Clear();
        StateManager.Instance.EnableDebug = false;
        var game = new GameObject("GameManager");
        game.AddComponent<MasterGameController>();
        game.AddComponent<SoundController>();
        game.AddComponent<AdController>();
        game.AddComponent<IAPController>();
        game.AddComponent<HttpClientController>();
        return new GameObject("Canvas").AddComponent<UICanvasController>();
    }

    /// <summary>
    /// The StartScreen's main screen as the scene holds it, with its inspector fields.
    /// </summary>
    public static MainScreenController MakeMainScreen()
    {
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
        return main;
    }

    public static string Text(GameObject go, string child) => go.transform.FindDeepChild(child).GetComponent<Text>().text;
}
