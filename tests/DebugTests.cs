/*
 * Drives the debug actions by name through StateManager.CallActionFired on a started StartScreen
 * and checks what each does to the player profile, the main screen texts and the save file, then
 * checks the log kept while debug is on. A second test builds the test scene's GameController,
 * board and test objects by hand and checks the battle that one short run starts. Both tests begin
 * with Game.Start, which gives a new save folder and sets EnableDebug false, so what is checked
 * comes from that run alone.
 */
using System.IO;
using System.Linq;
using Assets.Scripts.Utils;
using Assets.Utils;
using Memory.Models;
using UnityEngine;
using Xunit;

/// <summary>
/// The debug tools (job 21): TestController's actions, the log kept while debug is on, and the
/// test scene that starts level 1.
/// </summary>
public class DebugTests
{
    [Fact]
    public void TestControllerActionsChangeTheProfileAndShowTheKeptLog()
    {
        // The canvas is kept because the showlog check at the end finds ErrorPanel under it.
        var canvas = Game.Start("StartScreen");
        // The log of a fresh process: earlier tests ran in this one.
        StateManager.Instance.LogMessages.Clear();
        // Logged after the clear but before debug is on, so its absence later shows it was not
        // kept.
        Debug.Log("before debug");
        var main = Game.MakeMainScreen();
        var test = new GameObject("TestPanel").AddComponent<TestController>();
        test.Gold = main.Gold;
        test.Platinum = main.Platinum;
        // Game.Start set EnableDebug false, so here it is true after the main screen and
        // TestController were added, before any frame runs.
        Assert.True(StateManager.Instance.EnableDebug);
        EngineHost.Run(0.1f);
        var data = StateManager.Instance.dataManager;
        var first = StateManager.Instance.player;

        StateManager.Instance.CallActionFired("levelplayer");
        // levelplayer raises the level by one, 1 to 2, and the LevelText child shows it.
        Assert.Equal(2, first.Level);
        Assert.Equal("Level 2", Game.Text(main.LevelText, "LevelText"));

        // Coins are put on the old profile, so the Gold text reading 0 afterwards shows the new
        // player does not keep them.
        first.Items[DropItemEnum.Coins] = 700;
        StateManager.Instance.CallActionFired("newplayer");
        var player = StateManager.Instance.player;
        // newplayer replaces the player object, so the player is read again from StateManager here
        // and after maxplayer.
        Assert.NotEqual(first.UniqueID, player.UniqueID);
        Assert.Equal(1, player.Level);
        Assert.Equal("Level 1", Game.Text(main.LevelText, "LevelText"));
        Assert.Equal("0", Game.Text(main.Gold, "Text"));
        Assert.Equal(player.UniqueID, PlayerPrefs.GetString("uniqueid"));
        // The save at SavePath decrypts with the new UniqueID as the key and contains that id, so
        // newplayer also writes the save.
        Assert.Contains(player.UniqueID, Crypto.DecryptStringAES(File.ReadAllText(Game.SavePath), player.UniqueID));

        StateManager.Instance.CallActionFired("missions");
        Assert.Equal(1, player.MaxLevelCleared);
        Assert.True(player.Missions.Single(x => x.MissionID == 207).Completed);
        Assert.All(player.Missions.Where(x => x.MissionID < 4), x => Assert.Equal(1, x.CompleteQty));

        // Level and XP of every card are taken before allcards; Zip pairs them by position, so the
        // card order must not change.
        var cards = player.GameItems.Select(x => (x.Level, x.XP)).ToList();
        StateManager.Instance.CallActionFired("allcards");
        // Each card either rose a level or gained exactly 5000 XP, e.g. a card with 200 XP at the
        // same level now has 5200.
        Assert.All(player.GameItems.Zip(cards), x => Assert.True(x.First.Level > x.Second.Level || x.First.XP == x.Second.XP + 5000));

        StateManager.Instance.CallActionFired("maxplayer");
        player = StateManager.Instance.player;
        Assert.Equal(100, player.MaxLevelCleared);
        Assert.Equal(500, player.MaxCards);
        Assert.All(new[] { DropItemEnum.Blue_Orb, DropItemEnum.White_Orb, DropItemEnum.Purple_Orb, DropItemEnum.Green_Orb, DropItemEnum.Golden_Orb },
            x => Assert.Equal(1000, player.Items[x]));
        var classes = data.ItemClassData.Data.Where(x => x.SubType().ItemTypeID != (int)ItemTypeEnum.Consumable).Select(x => x.ItemClassID);
        // Past the first 25 items, the player holds one card per non-consumable item class, in
        // ItemClassData order.
        Assert.Equal(classes, player.GameItems.Skip(25).Select(x => x.ItemClassID));
        Assert.All(player.GameItems.Skip(25), x => Assert.Equal(1, x.Level));

        // Checked here, before the exception logged on purpose below is added to Game.Exceptions.
        Assert.Empty(Game.Exceptions);

        // Only messages logged while debug is on are kept; showlog shows them and clears them.
        Debug.Log("debug on");
        Debug.LogException(new System.InvalidOperationException("kept exception"));
        Assert.DoesNotContain(StateManager.Instance.LogMessages, x => x.Contains("before debug"));
        Assert.Contains(StateManager.Instance.LogMessages, x => x.StartsWith("debug on"));
        // showlog writes the kept messages, exceptions included, into ErrorPanel's text, shows the
        // panel and empties LogMessages.
        StateManager.Instance.CallActionFired("showlog");
        var errorPanel = canvas.transform.Find("ErrorPanel").gameObject;
        var shown = Game.Text(errorPanel, "Text");
        Assert.Contains("debug on", shown);
        Assert.Contains("kept exception", shown);
        Assert.True(errorPanel.activeSelf);
        Assert.Empty(StateManager.Instance.LogMessages);
    }

    [Fact]
    public void TheTestSceneStartsLevelOneWithDeckZero()
    {
        Game.Start("TestScene");
        var player = StateManager.Instance.player;
        // Another deck active and another range left from an earlier battle: the scene takes deck 0
        // and range 1 all the same.
        player.Decks[1].items.AddRange(player.Decks[0].items.Take(10));
        player.ActiveDeck = 1;
        StateManager.Instance.gameVariables.LevelRange = Memory.DataManagers.LevelRangeDataManager.GetById(5);
        // The scene's objects are built by hand: the GameController with its inspector objects, a
        // board with a 1 by 1 card size, and the scene's test controller; the short run then
        // starts level 1.
        var game = new GameObject("GameController").AddComponent<GameController>();
        game.ultimateObj = new GameObject("Ultimate");
        game.levelTextObj = new GameObject("LevelText");
        game.Consumable1 = new GameObject("Consumable1");
        game.Consumable2 = new GameObject("Consumable2");
        game.TalismanImage = new GameObject("Talisman");
        new GameObject("Board").AddComponent<BoardController>().cardDims = new Vector2(1, 1);
        new GameObject("Test").AddComponent<gameSceneTestController>();
        EngineHost.Run(0.1f);

        var variables = StateManager.Instance.gameVariables;
        var range = variables.LevelRange;
        Assert.Equal(1, range.LevelRangeID);
        Assert.Equal(1, variables.Level);
        Assert.Same(game, variables.gameController);
        Assert.True(game.InPlay);
        // The boss's HP is StartHP plus one HPIncr for level 1, and the board holds one Card
        // object per grid cell, Across times Down.
        Assert.Equal(range.StartHP + range.HPIncr, variables.boss.HP);
        Assert.Equal(player.Decks[0].items, variables.deck);
        Assert.Equal(range.Across * range.Down, GameObject.FindGameObjectsWithTag("Card").Length);
        Assert.Empty(Game.Exceptions);
    }
}
