using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Assets.Scripts.BaseClasses;
using Assets.Scripts.Models;
using Assets.Scripts.Utils;
using Assets.Utils;
using Memory.Models;
using Microsoft.AspNetCore.Builder;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Cloud save and restore (job 20) against the stand-in of the game's server, started for each
/// test on a free port of 127.0.0.1.
/// </summary>
public class CloudTests : IDisposable
{
    /// <summary>
    /// Engine seconds to wait for a reply; the first request of a run takes about a second of real
    /// time, some 20 engine seconds of frames.
    /// </summary>
    private const float Wait = 600;

    /// <summary>
    /// xUnit makes a new instance of the class for each test, so every test starts its own server;
    /// port 0 lets the system pick a free port.
    /// </summary>
    private readonly WebApplication server = CloudServer.Start(0);
    /// <summary>
    /// The trailing slash lets the failing test append a path segment to the address.
    /// </summary>
    private string Address => server.Urls.First() + "/";

    /// <summary>
    /// xUnit calls Dispose after each test, and this blocks until the server has stopped.
    /// </summary>
    public void Dispose() => server.StopAsync().Wait();

    /// <summary>
    /// Starts the game on the StartScreen with the server's address in the inspector field, makes
    /// the main screen with its cloud save panel and opens the panel.
    /// </summary>
    private static (MainScreenController main, CloudSaveController cloud) OpenCloudPanel(string address, Action<Player> before = null)
    {
        // Game.Start gives each call a new save folder, so a second call starts a different
        // profile with a new UniqueID.
        Game.Start("StartScreen");
        // The address is set before the main screen exists, so that the screen's requests go to
        // this server.
        HttpClientController.Instance.baseAddress = address;
        // This runs before the main screen is made, so the screen shows and backs up the changed
        // values.
        before?.Invoke(StateManager.Instance.player);
        var main = Game.MakeMainScreen();
        main.CloudSavePanel.SetActive(false);
        var cloud = main.CloudSavePanel.AddComponent<CloudSaveController>();
        cloud.ErrorText = Child(main.CloudSavePanel, "ErrorText");
        cloud.MessageText = Child(main.CloudSavePanel, "MessageText");
        cloud.SaveText = Child(main.CloudSavePanel, "SaveText");
        cloud.RestoreInput = Child(main.CloudSavePanel, "RestoreInput");
        cloud.Save = Child(main.CloudSavePanel, "Save");
        cloud.Save.AddComponent<ButtonController>().commandName = "cloudsave";
        cloud.Restore = Child(main.CloudSavePanel, "Restore");
        cloud.Restore.AddComponent<ButtonController>().commandName = "cloudrestore";
        var transfer = new GameObject("TransferButton");
        transfer.AddComponent<ButtonController>().commandName = "transfer";

        // At the default step of 0.02 this is five frames: enough for Start to run on the new
        // objects before the click, and for the panel's opening to take effect after it.
        EngineHost.Run(0.1f);
        Assert.True(EngineHost.Click(transfer));
        EngineHost.Run(0.1f);
        return (main, cloud);
    }

    private static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    private static string Error(CloudSaveController cloud) => cloud.ErrorText.GetComponent<Text>().text;
    private static string Message(CloudSaveController cloud) => cloud.MessageText.GetComponent<Text>().text;
    /// <summary>
    /// The button is looked up the same way EngineHost.Click finds it.
    /// </summary>
    private static bool Interactable(GameObject go) => go.GetComponentInChildren<Button>().interactable;

    [Fact]
    public void CloudSaveLocksTheProfileAndItsCodeRestoresItOnAnotherProfile()
    {
        var (main, cloud) = OpenCloudPanel(Address, player =>
        {
            StateManager.Instance.dataManager.PlayerData.LevelUp();
            player.Items[DropItemEnum.Coins] = 500;
            player.lastBackup = DateTime.Now.AddDays(-2);
        });
        // The reference is kept because the next OpenCloudPanel replaces
        // StateManager.Instance.player.
        var saved = StateManager.Instance.player;
        // The main screen's daily backup posts the profile and moves lastBackup once it is kept.
        Assert.True(EngineHost.RunUntil(() => saved.lastBackup > DateTime.Now.AddMinutes(-1), Wait));

        Assert.True(EngineHost.Click(cloud.Save));
        Assert.True(EngineHost.RunUntil(() => Message(cloud) == "Save Complete", Wait));
        Assert.True(saved.Locked);
        Assert.NotEmpty(saved.SaveCode);
        Assert.Equal(saved.SaveCode, cloud.RestoreInput.GetComponent<InputField>().text);
        Assert.False(Interactable(cloud.Save));
        Assert.False(Interactable(main.PlayButton));
        Assert.False(Interactable(main.StoreButton));
        // The save file is keyed by the player's UniqueID, so decrypting it shows that the lock
        // was written to disk as well as held in memory.
        var stored = JsonConvert.DeserializeObject<Player>(Crypto.DecryptStringAES(File.ReadAllText(Game.SavePath), saved.UniqueID));
        Assert.True(stored.Locked);
        Assert.Equal(saved.SaveCode, stored.SaveCode);

        (main, cloud) = OpenCloudPanel(Address);
        Assert.NotEqual(saved.UniqueID, StateManager.Instance.player.UniqueID);
        cloud.RestoreInput.GetComponent<InputField>().text = saved.SaveCode;
        Assert.True(EngineHost.Click(cloud.Restore));
        Assert.True(EngineHost.RunUntil(() => Message(cloud) == "Restore Complete", Wait));

        // The profile as it was posted, before the lock: it plays on this device.
        var restored = StateManager.Instance.player;
        Assert.Equal(saved.UniqueID, restored.UniqueID);
        Assert.Same(restored, StateManager.Instance.dataManager.PlayerData.GetPlayer());
        // Two is the level after the single LevelUp made before the profile was saved.
        Assert.Equal(2, restored.Level);
        Assert.False(restored.Locked);
        // After the restore, the stored id points at the restored profile.
        Assert.Equal(saved.UniqueID, PlayerPrefs.GetString("uniqueid"));
        Assert.Contains(saved.UniqueID, Crypto.DecryptStringAES(File.ReadAllText(Game.SavePath), saved.UniqueID));
        Assert.Equal("Level 2", Game.Text(main.LevelText, "LevelText"));
        Assert.Equal("500", Game.Text(main.Gold, "Text"));
        Assert.True(Interactable(main.PlayButton));
        Assert.True(Interactable(cloud.Restore));
        Assert.Empty(Game.Exceptions);
    }

    [Fact]
    public async Task EmptyAndUnknownCodesAndAFailingServerGiveTheirMessages()
    {
        // An empty code is refused before any request: the buttons stay enabled.
        var (_, cloud) = OpenCloudPanel(Address);
        var player = StateManager.Instance.player;
        Assert.True(EngineHost.Click(cloud.Restore));
        Assert.Equal("Please Enter Restore Code", Error(cloud));
        Assert.True(Interactable(cloud.Restore));

        cloud.RestoreInput.GetComponent<InputField>().text = "UNKNOWN1";
        Assert.True(EngineHost.Click(cloud.Restore));
        Assert.True(EngineHost.RunUntil(() => Error(cloud) == "Restore Data Not Found", Wait));
        Assert.True(Interactable(cloud.Restore) && Interactable(cloud.Save));
        Assert.Same(player, StateManager.Instance.player);

        // The stand-in answers 404 under a path it does not serve.
        var failing = Address + "missing/";
        (_, cloud) = OpenCloudPanel(failing);
        player = StateManager.Instance.player;
        Assert.True(EngineHost.Click(cloud.Save));
        Assert.True(EngineHost.RunUntil(() => Error(cloud) == "Cloud Save Failed", Wait));
        Assert.True(Interactable(cloud.Save) && Interactable(cloud.Restore));
        Assert.False(player.Locked);
        // A failed save leaves the profile without a code.
        Assert.Empty(player.SaveCode);

        (_, cloud) = OpenCloudPanel(failing);
        cloud.RestoreInput.GetComponent<InputField>().text = "UNKNOWN1";
        Assert.True(EngineHost.Click(cloud.Restore));
        Assert.True(EngineHost.RunUntil(() => Error(cloud) == "Restore Failed", Wait));
        Assert.True(Interactable(cloud.Restore) && Interactable(cloud.Save));

        // Task.Run runs the backup on a pool thread, which has no FrameContext set. Its
        // continuations are therefore not posted to the frame queue, which nothing drains here.
        var lastBackup = StateManager.Instance.player.lastBackup = DateTime.Now.AddDays(-2);
        await Task.Run(() => MasterGameController.Instance.DoBackup());
        Assert.Equal(lastBackup, StateManager.Instance.player.lastBackup);
        Assert.Empty(Game.Exceptions);
    }
}
