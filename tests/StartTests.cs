/*
 * Checks that the first start creates and saves a level-1 profile with 25 locked starter cards,
 * encrypted under the profile's own ID, and that continue opens StartScreen. A second start must
 * read the same profile back and relink deck entries to card instances. It must throw when the
 * file was encrypted under another key or is gone.
 */
using System;
using System.IO;
using System.Linq;
using Assets.Scripts.BaseClasses;
using Assets.Scripts.Data;
using Assets.Scripts.Utils;
using Assets.Utils;
using Memory.Models;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstRunMakesAndSavesANewProfileAndContinueLoadsTheStartScreen()
    {
        Game.Start("TitleScreen");
        new GameObject("TitleScreen").AddComponent<TitleScreenController>();
        var continueButton = new GameObject("ContinueButton");
        continueButton.AddComponent<ButtonController>().commandName = "continue";
        EngineHost.Run(1);

        var player = StateManager.Instance.player;
        Assert.Equal(1, player.Level);
        Assert.Equal(25, player.GameItems.Count);
        Assert.All(player.GameItems, x => Assert.True(x.Locked));
        // The first of the four decks holds exactly the starter cards, in the same order.
        Assert.Equal(player.GameItems, player.Decks[0].items);
        Assert.Equal(4, player.Decks.Count);
        Assert.Equal(0, player.Items[DropItemEnum.Coins]);
        Assert.Equal(0, player.Items[DropItemEnum.Platinum]);
        Assert.NotEmpty(player.Missions);

        // The ID does not appear in the stored text, but decrypting with the ID as key reveals it.
        var saved = File.ReadAllText(Game.SavePath);
        Assert.DoesNotContain(player.UniqueID, saved);
        Assert.Contains(player.UniqueID, Crypto.DecryptStringAES(saved, player.UniqueID));

        Assert.True(EngineHost.Click(continueButton));
        EngineHost.Run(0.1f);
        Assert.Equal("StartScreen", SceneManager.GetActiveScene().name);
        Assert.Empty(Game.Exceptions);
    }

    [Fact]
    public void SecondStartReadsTheSameProfileAndAStoredIdWithoutItsFileThrows()
    {
        Game.Start("TitleScreen");
        var first = StateManager.Instance.player;
        first.Items[DropItemEnum.Coins] = 1234;
        StateManager.Instance.dataManager.PlayerData.SaveData();

        Game.Start("TitleScreen", newSave: false);
        var player = StateManager.Instance.player;
        Assert.NotSame(first, player);
        Assert.Equal(first.UniqueID, player.UniqueID);
        Assert.Equal(1234, player.Items[DropItemEnum.Coins]);
        // Each deck entry must be the very card object with the same UniqueID, not a separate
        // copy.
        Assert.All(player.Decks[0].items, x => Assert.Same(player.GameItems.Single(y => y.UniqueID == x.UniqueID), x));

        File.WriteAllText(Game.SavePath, Crypto.EncryptStringAES("{}", "another key"));
        // A file encrypted under another key fails to load, and a deleted file gives the "Unable
        // to load user data" error.
        Assert.ThrowsAny<Exception>(() => new PlayerDataManager().GetPlayer());
        File.Delete(Game.SavePath);
        Assert.Equal("Unable to load user data", Assert.Throws<Exception>(() => new PlayerDataManager().GetPlayer()).Message);
    }
}
