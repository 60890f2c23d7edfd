/*
 * Checks the menu scenes by one pattern: Game.Start opens a scene, the test builds by hand the
 * controller objects that scene holds, runs a few frames through EngineHost, then clicks objects
 * or fires actions by name and reads the texts, the scene name and player fields. A requested
 * scene change takes effect only after a frame, and the new scene has no canvas until the test
 * adds one, which Load does; Press, Window and Rows wrap the usual button and scroll-window setup.
 * The last tests call PlayerData's UpdateDaily, ResetDailies and GainXP directly and check
 * missions, counters and stats.
 */
using System;
using System.Linq;
using Assets.Scripts.BaseClasses;
using Assets.Scripts.Models;
using Assets.Utils;
using Memory.DataManagers;
using Memory.Models;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// These read StateManager on every use, so after Load adds a new canvas they follow whatever
    /// StateManager holds at that moment.
    /// </summary>
    static Player Player => StateManager.Instance.player;

    static string Scene => SceneManager.GetActiveScene().name;

    static GameObject Canvas => StateManager.Instance.canvasController.gameObject;

    /// <summary>
    /// FindDeepChild finds a child named PanelText at any depth under the canvas.
    /// </summary>
    static string PanelText => Game.Text(Canvas, "PanelText");

    /// <summary>
    /// Runs a frame so a pending scene load takes effect, then makes the new scene's canvas.
    /// </summary>
    static void Load()
    {
        EngineHost.Run(0.05f);
        // The canvas is added after the run, so it belongs to the newly loaded scene rather than
        // the one being unloaded.
        new GameObject("Canvas").AddComponent<UICanvasController>();
    }

    /// <summary>
    /// A scroll window whose row prefab holds the row's script (the prefab is the same one per
    /// path, and GetComponent gives it the script when it has none yet).
    /// </summary>
    static ScrollWindowController Window<T>(string name) where T : Component
    {
        var prefab = Resources.Load<GameObject>("Prefabs/" + name);
        // The returned component is not used; the call is made only for its effect on the prefab.
        prefab.GetComponent<T>();
        var window = new GameObject(name + "Window").AddComponent<ScrollWindowController>();
        window.ItemPrefab = prefab;
        return window;
    }

    /// <summary>
    /// Rows are the direct children of the window's Content child in sibling order, so rows[i] is
    /// the i-th item the window listed.
    /// </summary>
    static GameObject[] Rows(ScrollWindowController window) => window.transform.Find("Content").Cast<Transform>().Select(x => x.gameObject).ToArray();

    /// <summary>
    /// Puts a button with the script in the scene, lets it start and clicks it, then loads the
    /// scene it asks for.
    /// </summary>
    static void Press<T>(Action<T> set = null) where T : ButtonController
    {
        var button = new GameObject(typeof(T).Name).AddComponent<T>();
        // set runs before the frame, so the button's fields are in place when it starts; Click
        // must report that the click was taken.
        set?.Invoke(button);
        EngineHost.Run(0.05f);
        Assert.True(EngineHost.Click(button.gameObject));
        Load();
    }

    static void Fire(string action) => StateManager.Instance.CallActionFired(action);

    [Fact]
    public void MenuAndCancelButtonsAndEscapeMoveThroughTheHistory()
    {
        Game.Start("StartScreen");
        // History becomes StartScreen, CardsScene, Enhance; cancel goes back one step and escape
        // one more.
        Press<MenuButtonController>(x => x.SceneName = "CardsScene");
        Assert.Equal("CardsScene", Scene);
        Press<MenuButtonController>(x => x.SceneName = "Enhance");
        Assert.Equal("Enhance", Scene);
        Press<CancelButtonController>();
        Assert.Equal("CardsScene", Scene);
        EngineHost.PressKey("escape");
        Load();
        Assert.Equal("StartScreen", Scene);

        // On StartScreen, with no earlier scene, escape stays and asks to exit; exitcancel closes
        // that question.
        EngineHost.Run(0.05f);
        EngineHost.PressKey("escape");
        EngineHost.Run(0.05f);
        Assert.Equal("StartScreen", Scene);
        Assert.Equal("Do you want to exit the game?", PanelText);
        Fire("exitcancel");

        // GamePlay is opened directly; escape leaves it where it is, while a cancel button with
        // ReturnToHome goes to StartScreen.
        MasterGameController.Instance.ChangeScene("GamePlay");
        Load();
        EngineHost.PressKey("escape");
        EngineHost.Run(0.1f);
        Assert.Equal("GamePlay", Scene);
        Press<CancelButtonController>(x => x.ReturnToHome = true);
        Assert.Equal("StartScreen", Scene);

        EngineHost.Run(0.05f);
        EngineHost.PressKey("escape");
        EngineHost.Run(0.1f);
        Assert.False(EngineHost.HasQuit);
        // Escape on StartScreen opens the exit question again, and its ConfirmButton quits.
        Assert.True(EngineHost.Click(Canvas.transform.FindDeepChild("ConfirmButton").gameObject));
        Assert.True(EngineHost.HasQuit);
        Assert.Empty(Game.Exceptions);
    }

    [Fact]
    public void MainScreenShowsTheProfileGivesAdRewardsAndShowsHelpOnce()
    {
        Game.Start("StartScreen");
        // HelpPanel is hidden first, so its being active after the main screen starts shows the
        // first-run help opened, with StartHelp recording it.
        Canvas.transform.Find("HelpPanel").gameObject.SetActive(false);
        Player.XP = 40;
        // Locked leaves the Play button non-interactable, and a completed mission turns the
        // mission alert on.
        Player.Locked = true;
        Player.Missions.Single(x => x.MissionID == 1).Completed = true;
        // Set 30 minutes and 10.5 seconds ahead; the XPBoost countdown is expected as minutes then
        // two-digit seconds, 30:10, while the expired reward boost reads 0:00.
        Player.xpBoostTime = DateTime.Now.AddMinutes(30).AddSeconds(10.5);

        var main = Game.MakeMainScreen();
        EngineHost.Run(1);
        Assert.Equal($"{Player.MaxEnergy}/{Player.MaxEnergy}", Game.Text(main.EnergyObject, "EnergyText"));
        Assert.Equal("Level 1", Game.Text(main.LevelText, "LevelText"));
        Assert.Equal($"40/{Player.XPNext}", Game.Text(main.LevelText, "XPText"));
        Assert.Equal("1.0", Game.Text(main.VersionText, "Text"));
        Assert.Equal("0", Game.Text(main.Gold, "Text"));
        Assert.Equal("30:10", Game.Text(main.XPBoost, "TimeText"));
        Assert.Equal("0:00", Game.Text(main.RewardBoost, "TimeText"));
        Assert.True(main.MissionAlert.activeSelf);
        Assert.False(main.PlayButton.transform.Find("Button").GetComponent<Button>().interactable);
        Assert.True(Canvas.transform.Find("HelpPanel").gameObject.activeSelf);
        Assert.True(Player.StartHelp);

        Player.Energy = 0;
        // With no energy, recharge asks before the video; after panelconfirm and a frame, energy
        // is full and Energy Recharged is shown.
        Fire("recharge");
        Assert.Equal("Would you like to watch a video to recharge your Energy?", PanelText);
        Fire("panelconfirm");
        EngineHost.Run(0.1f);
        Assert.Equal(Player.MaxEnergy, Player.Energy);
        Assert.Equal("Energy Recharged", Game.Text(Canvas, "DisplayText"));
        Fire("xpboost");
        Fire("panelconfirm");
        EngineHost.Run(0.1f);
        // The boost ends one hour from now; the range allows for time passed since the ad
        // finished.
        Assert.InRange(Player.xpBoostTime, DateTime.Now.AddMinutes(59), DateTime.Now.AddMinutes(60));
        Fire("rewardboost");
        // The reward panel is cancelled, so a later adcomplete gives nothing and the boost stays
        // expired.
        Fire("panelcancel");
        Fire("adcomplete");
        Assert.True(Player.rewardBoostTime < DateTime.Now);
        Fire("rewardboost");
        Fire("panelconfirm");
        EngineHost.Run(0.1f);
        Assert.InRange(Player.rewardBoostTime, DateTime.Now.AddMinutes(59), DateTime.Now.AddMinutes(60));

        // With NoAds, recharge and xpboost apply at once, with no panel and no frame.
        Player.NoAds = true;
        Player.Energy = 0;
        Player.xpBoostTime = DateTime.Now;
        Fire("recharge");
        Fire("xpboost");
        Assert.Equal(Player.MaxEnergy, Player.Energy);
        Assert.True(Player.xpBoostTime > DateTime.Now.AddMinutes(59));

        // Reopening StartScreen after the help was shown once leaves HelpPanel hidden.
        MasterGameController.Instance.ChangeScene("StartScreen");
        Load();
        Canvas.transform.Find("HelpPanel").gameObject.SetActive(false);
        Game.MakeMainScreen();
        EngineHost.Run(1);
        Assert.False(Canvas.transform.Find("HelpPanel").gameObject.activeSelf);
        Assert.Empty(Game.Exceptions);
    }

    [Fact]
    public void BoostButtonShowsOnlyWhileExpiredAndGivesAnHourAfterTheAdOrAtOnceWithNoAds()
    {
        Game.Start("PickLevel");
        // The XP boost still has ten minutes left, so its button hides itself, while the expired
        // reward boost's button stays shown.
        Player.xpBoostTime = DateTime.Now.AddMinutes(10);
        var xp = new GameObject("XPBoostButton");
        xp.AddComponent<AdBoosterController>().BoostType = BoostTypeEnum.XP;
        var reward = new GameObject("RewardBoostButton");
        reward.AddComponent<AdBoosterController>().BoostType = BoostTypeEnum.Rewards;
        EngineHost.Run(0.1f);
        Assert.False(xp.activeSelf);
        Assert.True(reward.activeSelf);
        // The click starts the ad, so right after it the boost is still expired; it is given after
        // a frame, and the button then hides.
        Assert.True(EngineHost.Click(reward));
        Assert.True(Player.rewardBoostTime < DateTime.Now);
        EngineHost.Run(0.1f);
        Assert.InRange(Player.rewardBoostTime, DateTime.Now.AddMinutes(59), DateTime.Now.AddMinutes(60));
        Assert.False(reward.activeSelf);

        // With NoAds the button invites a press, and the click gives the hour at once.
        Player.NoAds = true;
        Player.xpBoostTime = DateTime.Now;
        var noAds = new GameObject("XPBoostButton");
        noAds.AddComponent<AdBoosterController>().BoostType = BoostTypeEnum.XP;
        EngineHost.Run(0.1f);
        Assert.Equal("Press for double XP", Game.Text(noAds, "Text"));
        Assert.True(EngineHost.Click(noAds));
        Assert.True(Player.xpBoostTime > DateTime.Now.AddMinutes(59));
        Assert.False(noAds.activeSelf);
        Assert.Empty(Game.Exceptions);
    }

    /// <summary>
    /// Builds the PickLevel select window and current-level button, runs a frame so the rows fill,
    /// and returns both; each scene reload destroys them, so it is called again after each one.
    /// </summary>
    static (GameObject[] rows, GameObject current) MakeSelectLevel()
    {
        var window = Window<LevelButtonController>("LevelButton");
        new GameObject("SelectLevel").AddComponent<SelectLevelController>().ScrollingWindow = window.gameObject;
        var current = new GameObject("CurrentLevel");
        current.AddComponent<CurrentLevelButtonController>();
        EngineHost.Run(0.1f);
        return (Rows(window), current);
    }

    [Fact]
    public void LevelSelectOpensLevelsUpToTheNextAndChecksEnergyAndConsumablesBeforePlaying()
    {
        Game.Start("PickLevel");
        // With 5 levels cleared, level 6 is next: all 100 rows are listed, rows[2] is level 3, and
        // only rows numbered 6 or less can be clicked.
        Player.MaxLevelCleared = 5;
        var (rows, current) = MakeSelectLevel();
        Assert.Equal(100, rows.Length);
        Assert.Equal("Level 6", Game.Text(current, "Text"));
        Assert.Equal("3", Game.Text(rows[2], "Text"));
        Assert.All(rows, x => Assert.Equal(int.Parse(Game.Text(x, "Text")) <= 6, x.GetComponent<Button>().interactable));

        // With no energy, clicking a level shows the not-enough-energy panel, and noenergyconfirm
        // loads StartScreen.
        Player.Energy = 0;
        Assert.True(EngineHost.Click(rows[2]));
        Assert.StartsWith("You do not have enough energy", PanelText);
        Fire("noenergyconfirm");
        Load();
        Assert.Equal("StartScreen", Scene);

        Player.Energy = Player.MaxEnergy;
        // Deck 0 now holds a Minor Potion with only 2 in stock; the panel asks against 5, sets the
        // shop screen to goldshop, and confirming loads ShopScene.
        Player.Decks[0].items.Add(new PlayerItem { ItemClassID = (int)ItemClassEnum.Minor_Potion });
        Player.Consumables[(int)ItemClassEnum.Minor_Potion] = 2;
        MasterGameController.Instance.ChangeScene("PickLevel");
        Load();
        (rows, current) = MakeSelectLevel();
        Assert.True(EngineHost.Click(current));
        Assert.Equal("You only have 2/5 Minor Potion. Would you like to buy more?", PanelText);
        Assert.Equal("goldshop", StateManager.Instance.ShopScreen);
        Fire("panelconfirm");
        Load();
        Assert.Equal("ShopScene", Scene);

        MasterGameController.Instance.ChangeScene("PickLevel");
        Load();
        (rows, current) = MakeSelectLevel();
        Assert.True(EngineHost.Click(current));
        // Cancelling the buy question still starts the current level, range 6.
        Fire("panelcancel");
        Load();
        Assert.Equal("GamePlay", Scene);
        Assert.Equal(6, StateManager.Instance.gameVariables.LevelRange.LevelRangeID);

        // With 5 potions no question is asked; clicking rows[1] plays level range 2 at Level 1.
        Player.Consumables[(int)ItemClassEnum.Minor_Potion] = 5;
        MasterGameController.Instance.ChangeScene("PickLevel");
        Load();
        (rows, current) = MakeSelectLevel();
        Assert.True(EngineHost.Click(rows[1]));
        Load();
        Assert.Equal("GamePlay", Scene);
        Assert.Equal(2, StateManager.Instance.gameVariables.LevelRange.LevelRangeID);
        Assert.Equal(1, StateManager.Instance.gameVariables.Level);

        // Level 100 costs 36 energy.
        Player.MaxLevelCleared = 100;
        // Energy equal to the cost is enough; the current button stops at Level 100.
        Player.Energy = 36;
        MasterGameController.Instance.ChangeScene("PickLevel");
        Load();
        (rows, current) = MakeSelectLevel();
        Assert.Equal("Level 100", Game.Text(current, "Text"));
        Assert.True(EngineHost.Click(current));
        Load();
        Assert.Equal(100, StateManager.Instance.gameVariables.LevelRange.LevelRangeID);
        Assert.Empty(Game.Exceptions);
    }

    [Fact]
    public void MissionsAreListedWithProgressAndACompletedOneGivesItsRewardOnce()
    {
        Game.Start("Missions");
        // Counts set before the scene starts: rows[0] then shows 2 of 5 battles and rows[2] shows
        // 5/5.
        StateManager.Instance.dataManager.PlayerData.UpdateDaily(MissionTypeEnum.Complete_Battle_Daily, 0, 2);
        StateManager.Instance.dataManager.PlayerData.UpdateDaily(MissionTypeEnum.Enhance_Card_Daily, 0, 5);
        var window = Window<MissionItemController>("MissionItem");
        new GameObject("Missions").AddComponent<MissionSceneController>().ScrollWindow = window.gameObject;
        EngineHost.Run(0.1f);

        var rows = Rows(window);
        Assert.Equal(StateManager.Instance.dataManager.MissionData.Data.Count, rows.Length);
        Assert.Equal("Complete Battle (Daily)", Game.Text(rows[0], "MissionText"));
        Assert.Equal("2/5", Game.Text(rows[0], "MissionQty"));
        Assert.Equal("Clear Level 1", Game.Text(rows[4], "MissionText"));
        Assert.Equal("0/1", Game.Text(rows[4], "MissionQty"));
        Assert.Equal("1 Rare Summon", Game.Text(rows[3], "RewardQtyText"));
        Assert.Equal("5/5", Game.Text(rows[2], "MissionQty"));
        Assert.Equal("1000", Game.Text(rows[2], "RewardQtyText"));
        // An incomplete mission's row does not take the click.
        Assert.False(EngineHost.Click(rows[0]));

        // Claiming the completed mission adds its 1000 coins and shows them in the drop panel.
        Assert.True(EngineHost.Click(rows[2]));
        Assert.Equal(1000, Player.Items[DropItemEnum.Coins]);
        var panel = Canvas.transform.Find("DropItemPanel").gameObject;
        Assert.True(panel.activeSelf);
        Assert.Equal("x1000", Game.Text(panel, "DropItemText1"));
        EngineHost.Run(0.1f);
        // After a frame the list is rebuilt with the same count, and the claimed row no longer
        // takes a click, so the coins stay at 1000.
        rows = Rows(window);
        Assert.Equal(StateManager.Instance.dataManager.MissionData.Data.Count, rows.Length);
        Assert.False(EngineHost.Click(rows[2]));
        Assert.Equal(1000, Player.Items[DropItemEnum.Coins]);
        Assert.Empty(Game.Exceptions);
    }

    [Fact]
    public void InventoryListsOrbsAndConsumablesAndShowsTheSelectedDescription()
    {
        Game.Start("Inventory");
        Player.Items[DropItemEnum.White_Orb] = 3;
        Player.Consumables[(int)ItemClassEnum.Potion] = 2;
        var window = Window<InventoryButtonController>("InventoryButton");
        var inventory = new GameObject("Inventory").AddComponent<InventorySceneController>();
        inventory.ScrollWindow = window.gameObject;
        inventory.TextObject = new GameObject("Description");
        EngineHost.Run(0.1f);

        var rows = Rows(window);
        // Two rows, the orb first and then the consumable, each with its held quantity.
        Assert.Equal(new[] { "3", "2" }, rows.Select(x => Game.Text(x, "QtyText")));
        Assert.True(EngineHost.Click(rows[0]));
        Assert.Equal("Used to evolve common cards", Game.Text(inventory.TextObject, "Text"));
        Assert.True(EngineHost.Click(rows[1]));
        Assert.Equal("Heal for 100", Game.Text(inventory.TextObject, "Text"));
        // The selected row gets a non-clear color and the row selected before goes back to clear.
        Assert.Equal(Color.clear, rows[0].GetComponent<Image>().color);
        Assert.NotEqual(Color.clear, rows[1].GetComponent<Image>().color);
        Assert.Empty(Game.Exceptions);
    }

    [Fact]
    public void UpdateDailyCapsCountsClearsLevelsAndCreditsTheAllDailiesMission()
    {
        Game.Start("GamePlay");
        var data = StateManager.Instance.dataManager.PlayerData;
        PlayerMission Mission(int id) => Player.Missions.Single(x => x.MissionID == id);

        // Counts cap at the mission's target: 3 plus 3 gives 5, not 6, and reaching 5 completes
        // it.
        data.UpdateDaily(MissionTypeEnum.Complete_Battle_Daily, 0, 3);
        Assert.Equal(3, Mission(1).CompleteQty);
        Assert.False(Mission(1).Completed);
        data.UpdateDaily(MissionTypeEnum.Complete_Battle_Daily, 0, 3);
        Assert.Equal(5, Mission(1).CompleteQty);
        Assert.True(Mission(1).Completed);

        // Clear_Level with 3 completes mission 209 with a count of 1 and leaves 208 open.
        data.UpdateDaily(MissionTypeEnum.Clear_Level, 3);
        Assert.True(Mission(209).Completed);
        Assert.Equal(1, Mission(209).CompleteQty);
        Assert.False(Mission(208).Completed);

        // Mission 4 stays open after the battle wins and completes with a count of 1 once the
        // enhance count is added.
        data.UpdateDaily(MissionTypeEnum.Win_Battle_Daily, 0, 3);
        Assert.False(Mission(4).Completed);
        data.UpdateDaily(MissionTypeEnum.Enhance_Card_Daily, 0, 5);
        Assert.True(Mission(4).Completed);
        Assert.Equal(1, Mission(4).CompleteQty);
    }

    [Fact]
    public void ResetDailiesResetsYesterdaysDailiesAndFreeRewardCountersOnly()
    {
        Game.Start("StartScreen");
        var data = StateManager.Instance.dataManager.PlayerData;
        var daily = Player.Missions.Single(x => x.MissionID == 1);
        var level = Player.Missions.Single(x => x.MissionID == 207);
        // Both missions are marked done and received yesterday; only the daily one, id 1, is
        // reset.
        foreach (var mission in new[] { daily, level })
        {
            mission.Completed = mission.Received = true;
            mission.CompleteQty = 1;
            mission.startDate = DateTime.Now.AddDays(-1);
        }
        // Mission 4 is removed, so the single copy found afterwards shows the reset adds it back
        // once.
        Player.Missions.RemoveAll(x => x.MissionID == 4);
        // The gold counter dated yesterday resets to 0, while platinum dated today keeps its 1.
        Player.goldRewards = 3;
        Player.goldReceivedStart = DateTime.Now.AddDays(-1);
        Player.platRewards = 1;
        Player.platReceivedStart = DateTime.Now;

        data.ResetDailies();
        Assert.False(daily.Completed || daily.Received);
        Assert.Equal(0, daily.CompleteQty);
        Assert.Equal(DateTime.Now.Date, daily.startDate.Date);
        Assert.True(level.Completed && level.Received);
        Assert.Single(Player.Missions, x => x.MissionID == 4);
        Assert.Equal(0, Player.goldRewards);
        Assert.Equal(1, Player.platRewards);
    }

    [Fact]
    public void GainXPLevelsUpOnceACallCarriesTheRestAndStopsAtLevel100()
    {
        Game.Start("GamePlay");
        var data = StateManager.Instance.dataManager.PlayerData;
        int next = Player.XPNext, hp = Player.MaxHP, armor = Player.Armor, energy = Player.MaxEnergy, stamina = Player.Stamina;

        // One point short of XPNext does not level up.
        Assert.False(data.GainXP(next - 1));
        // From next-1 XP, adding next+2500 gives 2·next+2499; one level takes next away, leaving
        // next+2499 though that still exceeds the new XPNext of 2000, so only one level is gained
        // per call.
        Assert.True(data.GainXP(next + 2500));
        Assert.Equal(2, Player.Level);
        Assert.Equal(next + 2499, Player.XP);
        Assert.Equal(2000, Player.XPNext);
        // One level adds 10 max HP, 2 armor, 1 max energy and 1 stamina.
        Assert.Equal((hp + 10, armor + 2, energy + 1, stamina + 1), (Player.MaxHP, Player.Armor, Player.MaxEnergy, Player.Stamina));

        Player.Level = 100;
        // At level 100 no XP is added and GainXP reports no level gained.
        Assert.False(data.GainXP(1000000));
        Assert.Equal(100, Player.Level);
        Assert.Equal(next + 2499, Player.XP);
    }

    [Fact]
    public void EnergyRefillsOnePointEveryFiveMinutesUpToTheMaxWithTheCountdown()
    {
        Game.Start("StartScreen");
        var main = Game.MakeMainScreen();
        EngineHost.Run(0.1f);
        // Sets energy and the time of the last point, runs a second and returns the countdown
        // text.
        string Check(int energy, double secondsAgo)
        {
            Player.Energy = energy;
            Player.LastEnergy = DateTime.Now.AddSeconds(-secondsAgo);
            EngineHost.Run(1);
            return Game.Text(main.EnergyObject, "TimeText");
        }

        // 7:20.3 ago from 0: one point per 5 minutes gives 1, with 2:40 left to the next.
        Assert.Equal("2:40", Check(0, 7 * 60 + 20.3));
        Assert.Equal(1, Player.Energy);
        // 14:30.3 ago: two points, and LastEnergy moves forward only by the two whole steps, so it
        // stays about 4:30, 270 seconds, ago.
        Assert.Equal("0:30", Check(0, 14 * 60 + 30.3));
        Assert.Equal(2, Player.Energy);
        Assert.InRange((DateTime.Now - Player.LastEnergy).TotalSeconds, 270, 272);
        Assert.Equal($"2/{Player.MaxEnergy}", Game.Text(main.EnergyObject, "EnergyText"));
        // 6:00.3 ago from 3: one point to 4, with 4:00 left.
        Assert.Equal("4:00", Check(3, 6 * 60 + 0.3));
        Assert.Equal(4, Player.Energy);
        // 1:55.3 ago: no point yet, 3:05 left.
        Assert.Equal("3:05", Check(3, 60 + 55.3));
        Assert.Equal(3, Player.Energy);
        // An hour ago, one short of the max: energy stops at the max, the countdown reads 0:00 and
        // LastEnergy is reset to about now.
        Assert.Equal("0:00", Check(Player.MaxEnergy - 1, 60 * 60));
        Assert.Equal(Player.MaxEnergy, Player.Energy);
        Assert.True(Player.LastEnergy > DateTime.Now.AddMinutes(-1));
        Assert.Empty(Game.Exceptions);
    }
}
