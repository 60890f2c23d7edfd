/*
 * Drives the summon and shop screens through their UI and checks player state, label texts and the
 * saved profile. Each UI test starts a scene with StartIn, builds that screen's objects by hand,
 * then clicks them through EngineHost and advances time with short runs. StartIn sets the shared
 * static canvas, which PanelShown, PanelText, SummonPanel and Press all read, so StartIn must run
 * before any of them. The later tests call DeckManager and PlayerData methods directly to pin down
 * the draw, reward and spending rules. Every test that goes through StartIn ends by checking that
 * no exception was recorded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets.Data;
using Assets.Scripts.BaseClasses;
using Assets.Scripts.Data;
using Assets.Scripts.Models;
using Assets.Utils;
using Memory.DataManagers;
using Memory.Models;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Jobs 16 (summon) and 17 (shop), and the rules they rest on.
/// </summary>
public class ShopTests
{
    /// <summary>
    /// Reassigned by every StartIn call, so after a restart it points at the canvas of the newest
    /// scene and the old one is no longer reachable from the helpers.
    /// </summary>
    static UICanvasController canvas;

    /// <summary>
    /// Looked up on each access rather than cached, so after StartIn with newSave false it yields
    /// the player loaded from the save, not the instance from before the restart.
    /// </summary>
    static Player Player => StateManager.Instance.player;

    /// <summary>
    /// Creates a named child one level under parent; passing active false lets a panel start
    /// hidden, which the PanelShown and SummonPanel checks depend on.
    /// </summary>
    static GameObject Child(GameObject parent, string name, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// A null parent gives a root object; the shop's tab and free-reward buttons are made that way
    /// and then handed to the controller's fields. The Button component is what EngineHost.Click
    /// presses, and the ButtonController carries the command sent.
    /// </summary>
    static GameObject CommandButton(GameObject parent, string name, string command)
    {
        var go = parent == null ? new GameObject(name) : Child(parent, name);
        go.AddComponent<ButtonController>().commandName = command;
        go.AddComponent<Button>();
        return go;
    }

    /// <summary>
    /// The display is bound to one DropItemEnum, and its "Text" child is what the tests read to see
    /// the amount shown.
    /// </summary>
    static GameObject Resource(string name, DropItemEnum item)
    {
        var go = new GameObject(name);
        go.AddComponent<ResourceDisplayController>().Resource = item;
        return go;
    }

    /// <summary>
    /// The scene's canvas: the confirm panel and the summon results panel start hidden. The stand-in
    /// finds named children only one level down, so the panel's buttons sit on the canvas.
    /// </summary>
    static void StartIn(string scene, bool newSave = true)
    {
        // With newSave false the existing save is kept, so a restart reads the stored profile
        // instead of making a new one.
        canvas = Game.Start(scene, newSave);
        var root = canvas.gameObject;
        Child(root, "Panel", false);
        Child(root, "PanelText");
        CommandButton(root, "ConfirmButton", "");
        CommandButton(root, "CancelButton", "");
        var results = Child(root, "SummonResultsPanel", false);
        // Ten result slots, CardInfo1 to CardInfo10; the summon test expects exactly as many of
        // them active as cards were won, in draw order.
        for (int i = 1; i <= 10; i++)
            Child(results, $"CardInfo{i}").AddComponent<CardInfoController>();
    }

    /// <summary>
    /// Reads activeSelf, so the panel's own flag counts even if a parent were hidden.
    /// </summary>
    static bool PanelShown => canvas.transform.Find("Panel").gameObject.activeSelf;
    static string PanelText => Game.Text(canvas.gameObject, "PanelText");
    static GameObject SummonPanel => canvas.transform.Find("SummonResultsPanel").gameObject;

    /// <summary>
    /// The assert fails the test if the click is refused; the 0.1 s run lets the click's handlers
    /// finish before anything is checked.
    /// </summary>
    static void Press(string button)
    {
        Assert.True(EngineHost.Click(canvas.transform.Find(button).gameObject));
        EngineHost.Run(0.1f);
    }

    static void Click(GameObject go)
    {
        Assert.True(EngineHost.Click(go));
        EngineHost.Run(0.1f);
    }

    /// <summary>
    /// Returns the children of "Content" in hierarchy order; the tests index rows by position, so
    /// that order is part of what they check.
    /// </summary>
    static List<GameObject> Rows(GameObject window) => window.transform.Find("Content").Cast<Transform>().Select(x => x.gameObject).ToList();

    static SummonSceneController MakeSummonScene()
    {
        // The stand-in keeps one prefab per path: GetComponent gives it the row script once.
        var prefab = Resources.Load<GameObject>("SummonItem");
        prefab.GetComponent<SummonItemController>();
        // Every field is assigned before the 0.1 s run, so the rows and resource texts can be read
        // right after this helper returns.
        var summon = new GameObject("SummonScene").AddComponent<SummonSceneController>();
        summon.scrollWindow = new GameObject("ScrollWindow");
        summon.scrollWindow.AddComponent<ScrollWindowController>().ItemPrefab = prefab;
        summon.GoldResources = Resource("Gold", DropItemEnum.Coins);
        summon.PlatResources = Resource("Platinum", DropItemEnum.Platinum);
        EngineHost.Run(0.1f);
        return summon;
    }

    static ShopController MakeShopScene()
    {
        // The shop and card prefabs get their components touched once, in the same way as the
        // summon row prefab.
        Resources.Load<GameObject>("ShopItem").GetComponent<ShopButtonController>();
        Resources.Load<GameObject>("CardInfo").GetComponent<CardInfoController>();
        var shop = new GameObject("Shop").AddComponent<ShopController>();
        shop.coinPanel = new GameObject("CoinPanel");
        // Coin items sit at x = 300, 600, 900, 1200 and 1500; after RemoveAdds the paid-goods test
        // expects item 3 hidden and items 4 and 5 moved back to 900 and 1200.
        for (int i = 1; i <= 5; i++)
            Child(shop.coinPanel, $"IAPShopItem{i}").transform.position = new Vector2(i * 300, 10);
        shop.goldPanel = new GameObject("GoldPanel");
        shop.platPanel = new GameObject("PlatPanel");
        shop.legPanel = new GameObject("LegendaryPanel");
        shop.epicPanel = new GameObject("EpicPanel");
        // Both pick panels get a "CanvasButton" that starts non-interactable and then hide; the
        // epic test expects that button to refuse clicks until a card is chosen.
        foreach (var pick in new[] { shop.legPanel, shop.epicPanel })
        {
            CommandButton(pick, "CanvasButton", "confirmlegendary").GetComponent<Button>().interactable = false;
            pick.SetActive(false);
        }
        // The tab buttons send the controller's own panel constants as commands, and the open
        // tab's button is expected to be non-interactable.
        shop.coinButton = CommandButton(null, "CoinButton", ShopController.COIN_PANEL);
        shop.goldButton = CommandButton(null, "GoldButton", ShopController.GOLD_PANEL);
        shop.platButton = CommandButton(null, "PlatButton", ShopController.PLAT_PANEL);
        shop.FreeGoldButton = CommandButton(null, "FreeGoldButton", "freegold");
        shop.FreePlatButton = CommandButton(null, "FreePlatButton", "freeplat");
        shop.goldResource = Resource("Gold", DropItemEnum.Coins);
        shop.platResource = Resource("Platinum", DropItemEnum.Platinum);
        EngineHost.Run(0.1f);
        return shop;
    }

    /// <summary>
    /// Single throws when no row, or more than one row, has the title, so a missing or duplicated
    /// offer fails the test.
    /// </summary>
    static GameObject Offer(GameObject panel, string title) => Rows(panel).Single(x => x.GetComponent<ShopButtonController>().Title == title);

    [Fact]
    public void SummonListsShownItemsAndSummonsAfterConfirmShowingTheCards()
    {
        StartIn("Summon");
        // With 100 platinum the Rare Summon (10 single, 45 for five) can be bought either way,
        // while the Common Summon's multi button stays disabled because the player has no coins.
        Player.Items[DropItemEnum.Platinum] = 100;
        var summon = MakeSummonScene();

        var rows = Rows(summon.scrollWindow);
        Assert.Equal(new[] { "Common Summon", "Rare Summon", "Epic Summon" }, rows.Select(x => Game.Text(x, "MainText")));
        Assert.Equal("Uncommon - Epic", Game.Text(rows[1], "GradeText"));
        Assert.Equal("10", Game.Text(rows[1], "SingleAmountText"));
        Assert.Equal("45", Game.Text(rows[1], "MultiAmountText"));
        Assert.Equal("100", Game.Text(summon.PlatResources, "Text"));
        var multi = rows[1].transform.Find("MultipleSummon").GetComponent<Button>();
        Assert.True(multi.interactable);
        Assert.False(rows[0].transform.Find("MultipleSummon").GetComponent<Button>().interactable);

        Click(rows[1].transform.Find("SingleSummon").gameObject);
        Assert.Equal("Do you wish to purchase a Rare Summon?", PanelText);
        Press("ConfirmButton");
        Assert.False(PanelShown);
        Assert.Equal(90, Player.Items[DropItemEnum.Platinum]);
        // A new profile holds 25 starter cards, so one rare summon brings the count to 26 and the
        // won card is the last one.
        Assert.Equal(26, Player.GameItems.Count);
        Assert.Equal("90", Game.Text(summon.PlatResources, "Text"));
        Assert.True(SummonPanel.activeSelf);
        Assert.Same(Player.GameItems.Last(), SummonPanel.transform.Find("CardInfo1").GetComponent<CardInfoController>().Item);
        Assert.False(SummonPanel.transform.Find("CardInfo2").gameObject.activeSelf);
        StateManager.Instance.CallActionFired("summonresultsdismiss");
        Assert.False(SummonPanel.activeSelf);

        // Five summons cost 45, so 90 becomes 45; the batch may yield fewer than five cards, since
        // no class repeats within a batch.
        Click(rows[1].transform.Find("MultipleSummon").gameObject);
        Assert.Equal("Do you wish to purchase 5 Rare Summons?", PanelText);
        Press("ConfirmButton");
        Assert.Equal(45, Player.Items[DropItemEnum.Platinum]);
        var won = Player.GameItems.Skip(26).ToList();
        Assert.InRange(won.Count, 1, 5);
        // All ten slots are checked: slot i is active exactly when i is below the number won, and
        // then it shows the i-th won card.
        for (int i = 0; i < 10; i++)
        {
            var card = SummonPanel.transform.Find($"CardInfo{i + 1}");
            Assert.Equal(i < won.Count, card.gameObject.activeSelf);
            if (i < won.Count)
                Assert.Same(won[i], card.GetComponent<CardInfoController>().Item);
        }
        // A fresh PlayerDataManager reads from storage, so this confirms the platinum and the card
        // list were saved in the same order.
        var saved = new PlayerDataManager().GetPlayer();
        Assert.Equal(45, saved.Items[DropItemEnum.Platinum]);
        Assert.Equal(Player.GameItems.Select(x => x.UniqueID), saved.GameItems.Select(x => x.UniqueID));

        // 45 platinum still pays for five; a single summon leaves 35, too little.
        Assert.True(multi.interactable);
        StateManager.Instance.CallActionFired("summonresultsdismiss");
        // Another single summon takes 45 to 35, below the 45 a batch of five costs, so the multi
        // button must turn off.
        Click(rows[1].transform.Find("SingleSummon").gameObject);
        Press("ConfirmButton");
        Assert.False(multi.interactable);
        StateManager.Instance.CallActionFired("summonresultsdismiss");

        // Short of coins: gold is sold in the platinum shop; the rare summon row, its purchase
        // done, must not answer as well.
        Click(rows[0].transform.Find("SingleSummon").gameObject);
        Assert.Equal("You do not have enough to purchase this. Do you wish to purchase more?", PanelText);
        Press("ConfirmButton");
        // Confirming the shortfall panel opens the shop on the platinum tab, where gold is sold.
        Assert.Equal("ShopScene", SceneManager.GetActiveScene().name);
        Assert.Equal(ShopController.PLAT_PANEL, StateManager.Instance.ShopScreen);
        Assert.Empty(Game.Exceptions);
    }

    [Fact]
    public void SummonCancelLeavesTheSceneOpenAndTooManyCardsOffersSpace()
    {
        StartIn("Summon");
        Player.Items[DropItemEnum.Platinum] = 100;
        var summon = MakeSummonScene();
        var single = Rows(summon.scrollWindow)[1].transform.Find("SingleSummon").gameObject;

        // Cancel hides the panel and clears InSummon; the next click must open the panel again,
        // which shows the summon was not left locked.
        Click(single);
        Press("CancelButton");
        Assert.False(PanelShown);
        Assert.False(summon.InSummon);
        Click(single);
        Assert.True(PanelShown);
        Press("ConfirmButton");
        Assert.Equal(90, Player.Items[DropItemEnum.Platinum]);

        // With 26 cards held and a cap of 25 the summon is refused; confirming sends the player to
        // the platinum shop and the 90 platinum is not spent.
        Player.MaxCards = 25;
        Click(single);
        Assert.StartsWith("You have too many cards.", PanelText);
        Press("ConfirmButton");
        Assert.Equal(90, Player.Items[DropItemEnum.Platinum]);
        Assert.Equal("ShopScene", SceneManager.GetActiveScene().name);
        Assert.Equal(ShopController.PLAT_PANEL, StateManager.Instance.ShopScreen);
        Assert.Empty(Game.Exceptions);
    }

    [Fact]
    public void ShopSellsItsOffersAfterConfirmAndOffersTheOtherShopWhenShort()
    {
        StartIn("ShopScene");
        // The screen is chosen before the controller is created, so the gold tab is the one that
        // opens.
        StateManager.Instance.ShopScreen = ShopController.GOLD_PANEL;
        Player.Items[DropItemEnum.Coins] = 600;
        Player.Items[DropItemEnum.Platinum] = 80;
        var shop = MakeShopScene();

        Assert.True(shop.goldPanel.activeSelf);
        Assert.False(shop.platPanel.activeSelf || shop.coinPanel.activeSelf);
        Assert.False(shop.goldButton.GetComponent<Button>().interactable);
        var gold = Rows(shop.goldPanel);
        Assert.Equal(new[] { "10 Minor Potions", "10 Bandaids", "10 Minor Slows", "10 Quick Peeks", "10 Potions", "10 Slows", "10 Bandages",
            "50 Minor Leaching Poison", "50 Minor Crippling Poison", "50 Minor Wounding Poison", "50 Minor Acidic Poison" }, gold.Select(x => Game.Text(x, "TitleText")));
        // Rows are laid out 320 apart starting at 20: 20, 340, 660, up to 3220 for the eleventh.
        Assert.Equal(Enumerable.Range(0, 11).Select(i => 20f + i * 320), gold.Select(x => x.transform.localPosition.x));
        Assert.Equal("500", Game.Text(gold[0], "CostText"));
        var plat = Rows(shop.platPanel).Select(x => x.GetComponent<ShopButtonController>().Title).ToList();
        Assert.Equal(13, plat.Count);
        Assert.Equal(new[] { "25000 Gold", "100000 Gold", "Expand Deck by 10", "Epic Selection" }, plat.Take(4));
        Assert.Equal("600", Game.Text(shop.goldResource, "Text"));

        // The potions cost 500, so 600 coins become 100 and ten potions go to the consumables.
        Click(gold[0]);
        Assert.Equal("Your are about to purchase 10 Minor Potions", PanelText);
        Press("ConfirmButton");
        Assert.Equal(100, Player.Items[DropItemEnum.Coins]);
        Assert.Equal(10, Player.Consumables[(int)ItemClassEnum.Minor_Potion]);
        Assert.Equal("100", Game.Text(shop.goldResource, "Text"));
        Assert.Equal("Purchase Successful", Game.Text(canvas.gameObject, "DisplayText"));

        Click(gold[3]);
        Press("ConfirmButton");
        // The shortfall message is checked only after a further 0.5 s run, and the 100 coins must
        // be untouched.
        EngineHost.Run(0.5f);
        Assert.Equal("You do not have enough Coins. Would you like to get more?", PanelText);
        Assert.Equal(100, Player.Items[DropItemEnum.Coins]);
        Press("ConfirmButton");
        Assert.True(shop.platPanel.activeSelf);
        Assert.False(shop.goldPanel.activeSelf);

        // Expand Deck spends all 80 platinum and lifts the card cap from 50 to 60; the new cap is
        // also read back from the save.
        Click(Offer(shop.platPanel, "Expand Deck by 10"));
        Press("ConfirmButton");
        Assert.Equal(60, Player.MaxCards);
        Assert.Equal(0, Player.Items[DropItemEnum.Platinum]);
        Assert.Equal("0", Game.Text(shop.platResource, "Text"));
        Assert.Equal(60, new PlayerDataManager().GetPlayer().MaxCards);

        // With 0 platinum the Revive cannot be bought; confirming the shortfall opens the coin tab
        // and adds no Revive entry at all.
        Click(Offer(shop.platPanel, "Revive"));
        Press("ConfirmButton");
        EngineHost.Run(0.5f);
        Assert.Equal("You do not have enough Platinum. Would you like to get more?", PanelText);
        Press("ConfirmButton");
        Assert.True(shop.coinPanel.activeSelf);
        Assert.False(Player.Consumables.ContainsKey((int)ItemClassEnum.Revive));

        Click(shop.goldButton);
        Assert.True(shop.goldPanel.activeSelf);
        Assert.Empty(Game.Exceptions);
    }

    [Fact]
    public void FreeGoldAndPlatinumComeThroughAFinishedAdOrAtOnceWithNoAds()
    {
        StartIn("ShopScene");
        var shop = MakeShopScene();

        Click(shop.FreeGoldButton);
        Assert.Equal("Would you like to watch an ad for 500 gold?", PanelText);
        // A skipped ad grants nothing and leaves goldRewards at 0, so it does not use up a daily
        // claim.
        Advertisement.NextResult = ShowResult.Skipped;
        Press("ConfirmButton");
        Advertisement.NextResult = ShowResult.Finished;
        Assert.Equal(0, Player.Items[DropItemEnum.Coins]);
        Assert.Equal(0, Player.goldRewards);

        // Each claim pays 50 more than the one before: 500, then 550 (total 1050), then 600 (total
        // 1650).
        var expected = new[] { 500, 1050, 1650 };
        for (int i = 0; i < 3; i++)
        {
            Click(shop.FreeGoldButton);
            Press("ConfirmButton");
            Assert.Equal(expected[i], Player.Items[DropItemEnum.Coins]);
        }
        Assert.Equal("Free Daily Gold 3/3", Game.Text(shop.FreeGoldButton, "Text"));
        Assert.Equal("1650", Game.Text(shop.goldResource, "Text"));
        // After three claims the limit is reached, and confirming the refusal leaves the coins at
        // 1650.
        Click(shop.FreeGoldButton);
        Assert.StartsWith("You have used all your rewards for today.", PanelText);
        Press("ConfirmButton");
        Assert.Equal(1650, Player.Items[DropItemEnum.Coins]);

        // With NoAds set, the platinum reward is granted at once with no panel: 10 platinum, one
        // claim per day.
        Player.NoAds = true;
        Click(shop.FreePlatButton);
        Assert.False(PanelShown);
        Assert.Equal(10, Player.Items[DropItemEnum.Platinum]);
        Assert.Equal("Free Daily Platinum 1/1", Game.Text(shop.FreePlatButton, "Text"));
        Click(shop.FreePlatButton);
        Assert.Equal("You have used all your rewards for today. Come back tomorrow for more.", PanelText);
        Assert.Equal(10, Player.Items[DropItemEnum.Platinum]);
        Assert.Empty(Game.Exceptions);
    }

    [Fact]
    public void EpicSelectionAndLegendaryPackAddThePickedCard()
    {
        StartIn("ShopScene");
        // Epic Selection costs all 300 platinum; the panel's rows are all rarity 4.
        Player.Items[DropItemEnum.Platinum] = 300;
        StateManager.Instance.ShopScreen = ShopController.PLAT_PANEL;
        var shop = MakeShopScene();
        var epics = Rows(shop.epicPanel);
        Assert.All(epics, x => Assert.Equal(4, x.GetComponent<CardInfoController>().Item.Rarity.RarityID));

        Click(Offer(shop.platPanel, "Epic Selection"));
        Press("ConfirmButton");
        Assert.Equal(0, Player.Items[DropItemEnum.Platinum]);
        Assert.True(shop.epicPanel.activeSelf);
        var confirm = shop.epicPanel.transform.Find("CanvasButton").gameObject;
        // Before a card is picked the confirm button refuses the click; after the pick the chosen
        // card is appended to the player's cards and the panel closes.
        Assert.False(EngineHost.Click(confirm));
        Click(epics[2]);
        Click(confirm);
        Assert.Same(epics[2].GetComponent<CardInfoController>().Item, Player.GameItems.Last());
        Assert.False(shop.epicPanel.activeSelf);

        // Called directly, the legendary pack grants 50 golden orbs and 10000 coins and opens the
        // pick panel.
        shop.LegendaryPack();
        Assert.True(shop.legPanel.activeSelf);
        Assert.Equal(50, Player.Items[DropItemEnum.Golden_Orb]);
        Assert.Equal(10000, Player.Items[DropItemEnum.Coins]);

        // Back in the shop after a restart, the pick panel opens again and grants nothing again.
        StartIn("ShopScene", newSave: false);
        Assert.True(Player.LegPickPurchased);
        shop = MakeShopScene();
        Assert.True(shop.legPanel.activeSelf);
        Assert.Equal(10000, Player.Items[DropItemEnum.Coins]);
        Assert.Equal(50, Player.Items[DropItemEnum.Golden_Orb]);
        var legendary = Rows(shop.legPanel)[0];
        Assert.Equal(5, legendary.GetComponent<CardInfoController>().Item.Rarity.RarityID);
        Click(legendary);
        Click(shop.legPanel.transform.Find("CanvasButton").gameObject);
        Assert.False(shop.legPanel.activeSelf);
        Assert.Equal(legendary.GetComponent<CardInfoController>().Item.ItemClassID, Player.GameItems.Last().ItemClassID);

        // Once the pick has been taken, LegPickReceived is stored and a new shop keeps the pick
        // panel closed.
        StartIn("ShopScene", newSave: false);
        Assert.True(Player.LegPickReceived);
        Assert.False(MakeShopScene().legPanel.activeSelf);
        Assert.Empty(Game.Exceptions);
    }

    [Fact]
    public void StorePurchasesThroughTheStandInAnswerUnpaidAndChangeNothing()
    {
        StartIn("ShopScene");
        MakeShopScene();
        // The store controller is read from IAPController's private "controller" field through
        // reflection, so renaming that field breaks this test.
        var store = (IStoreController)typeof(IAPController).GetField("controller", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(IAPController.Instance);
        Assert.NotNull(store);
        // The whole player is serialized before and after the purchase; identical JSON means the
        // unpaid purchase changed nothing.
        var before = Newtonsoft.Json.JsonConvert.SerializeObject(Player);

        store.InitiatePurchase("100_gold_coins");
        EngineHost.Run(1);

        Assert.Equal(before, Newtonsoft.Json.JsonConvert.SerializeObject(Player));
        Assert.Empty(Game.Exceptions);
    }

    [Fact]
    public void PaidStoreGoodsAreGrantedWhenTheShopIsCalled()
    {
        StartIn("ShopScene");
        var shop = MakeShopScene();

        // Starting from 0, BuyPlatinum adds 500 and the shown amount follows at once.
        shop.BuyPlatinum(500);
        Assert.Equal(500, Player.Items[DropItemEnum.Platinum]);
        Assert.Equal("500", Game.Text(shop.platResource, "Text"));

        // NoAds is saved immediately, but the coin panel layout only changes after the 1.1 s run.
        shop.RemoveAdds();
        Assert.True(new PlayerDataManager().GetPlayer().NoAds);
        EngineHost.Run(1.1f);
        var coins = shop.coinPanel.transform;
        Assert.False(coins.Find("IAPShopItem3").gameObject.activeSelf);
        Assert.Equal(900, coins.Find("IAPShopItem4").position.x);
        Assert.Equal(1200, coins.Find("IAPShopItem5").position.x);

        // The starter pack gives 10000 coins, 50 potions, 5 revives and one to five cards of
        // rarity 3 to 5 beyond the 25 starter cards.
        shop.StarterPack();
        Assert.Equal(10000, Player.Items[DropItemEnum.Coins]);
        Assert.Equal(50, Player.Consumables[(int)ItemClassEnum.Potion]);
        Assert.Equal(5, Player.Consumables[(int)ItemClassEnum.Revive]);
        var cards = Player.GameItems.Skip(25).ToList();
        Assert.InRange(cards.Count, 1, 5);
        Assert.All(cards, x => Assert.InRange(x.Rarity.RarityID, 3, 5));
        // The results panel is still hidden at 0.5 s and shown by 1.1 s, with the first new card
        // in the first slot.
        EngineHost.Run(0.5f);
        Assert.False(SummonPanel.activeSelf);
        EngineHost.Run(0.6f);
        Assert.True(SummonPanel.activeSelf);
        Assert.Same(cards[0], SummonPanel.transform.Find("CardInfo1").GetComponent<CardInfoController>().Item);
        Assert.Empty(Game.Exceptions);
    }

    [Fact]
    public void DoSummonDrawsRaritiesFromTheGradeTableWithNoClassTwiceInABatch()
    {
        Game.Start("Summon");
        // A fixed seed makes the 40 batches repeatable; across them each summon must reach exactly
        // its listed rarities, for example id 2 only 2, 3 and 4.
        UnityEngine.Random.InitState(7);
        foreach (var (id, rarities) in new[] { (1, new[] { 1, 2, 3 }), (2, new[] { 2, 3, 4 }), (6, new[] { 5 }) })
        {
            var item = SummonItemDataManager.GetById(id);
            var seen = new HashSet<int>();
            for (int batch = 0; batch < 40; batch++)
            {
                var count = Player.GameItems.Count;
                // Each batch yields one to five cards of distinct classes, all of item type 1,
                // appended to the player's cards in the order returned.
                var cards = DeckManager.Instance.DoSummon(item, 5);
                Assert.InRange(cards.Count, 1, 5);
                Assert.Equal(cards.Count, cards.Select(x => x.ItemClassID).Distinct().Count());
                Assert.All(cards, x => Assert.Equal(1, x.ItemClass.SubType().ItemTypeID));
                Assert.Equal(cards, Player.GameItems.Skip(count));
                seen.UnionWith(cards.Select(x => x.Rarity.RarityID));
            }
            Assert.Equal(rarities, seen.OrderBy(x => x));
        }
    }

    [Fact]
    public void TalismanSummonDrawsOneTalismanOfItsRaritiesThatThePlayerLacks()
    {
        Game.Start("Summon");
        // Talismans are classes of subtype 2; the common pool is those of rarity 1 or 2 and needs
        // at least two entries for the next step to mean anything.
        var talismans = StateManager.Instance.dataManager.ItemClassData.Data.Where(x => x.SubType().ItemTypeID == 2).ToList();
        var common = talismans.Where(x => x.RarityID <= 2).ToList();
        Assert.True(common.Count > 1);

        UnityEngine.Random.InitState(3);
        // Summon id 5 yields a single talisman of rarity 3 or 4.
        var rare = DeckManager.Instance.DoSummon(SummonItemDataManager.GetById(5), 5);
        Assert.Single(rare);
        Assert.InRange(rare[0].Rarity.RarityID, 3, 4);

        // The player is given every common talisman but the first, so the draw must return that
        // one, the only class still lacking, and save it.
        foreach (var owned in common.Skip(1))
        {
            var item = new PlayerItem();
            item.InitItem(owned);
            Player.GameItems.Add(item);
        }
        var drawn = DeckManager.Instance.DoSummon(SummonItemDataManager.GetById((int)SummonItemEnum.Common_Talisman), 5);
        Assert.Single(drawn);
        Assert.Equal(common[0].ItemClassID, drawn[0].ItemClassID);
        Assert.Same(drawn[0], Player.GameItems.Last());
        Assert.Contains(drawn[0].UniqueID, new PlayerDataManager().GetPlayer().GameItems.Select(x => x.UniqueID));

        // With every class of the pool owned, the summon still grants one of them.
        var again = DeckManager.Instance.DoSummon(SummonItemDataManager.GetById((int)SummonItemEnum.Common_Talisman), 1);
        Assert.Contains(Assert.Single(again).ItemClassID, common.Select(x => x.ItemClassID));
    }

    [Fact]
    public void ReceiveRewardAndReceiveItemStoreWhatTheyShould()
    {
        Game.Start("ShopScene");
        // Coins add up to 150 and Green_Orb is stored, but Common_Summon adds no Items entry;
        // Expand_Deck raises the cap from 50 to 60 and also records 10 in Items.
        DeckManager.Instance.ReceiveReward(DropItemEnum.Coins, 100);
        DeckManager.Instance.ReceiveReward(DropItemEnum.Coins, 50);
        DeckManager.Instance.ReceiveReward(DropItemEnum.Green_Orb, 3);
        DeckManager.Instance.ReceiveReward(DropItemEnum.Common_Summon, 2);
        DeckManager.Instance.ReceiveReward(DropItemEnum.Expand_Deck, 10);
        Assert.Equal(150, Player.Items[DropItemEnum.Coins]);
        Assert.Equal(3, Player.Items[DropItemEnum.Green_Orb]);
        Assert.False(Player.Items.ContainsKey(DropItemEnum.Common_Summon));
        Assert.Equal(60, Player.MaxCards);
        Assert.Equal(10, Player.Items[DropItemEnum.Expand_Deck]);

        DeckManager.Instance.ReceiveItem(ItemClassEnum.Slow, 10);
        DeckManager.Instance.ReceiveItem(ItemClassEnum.Slow, 5);
        // Amounts for the same class add up to 15, and the unknown class 9999 is ignored rather
        // than stored.
        DeckManager.Instance.ReceiveItem((ItemClassEnum)9999, 5);
        Assert.Equal(15, Player.Consumables[(int)ItemClassEnum.Slow]);
        Assert.False(Player.Consumables.ContainsKey(9999));

        // Both kinds of reward are read back from the save.
        var saved = new PlayerDataManager().GetPlayer();
        Assert.Equal(150, saved.Items[DropItemEnum.Coins]);
        Assert.Equal(15, saved.Consumables[(int)ItemClassEnum.Slow]);
    }

    [Fact]
    public void BuyItemSpendsOnlyWhatThePlayerHas()
    {
        Game.Start("ShopScene");
        Player.Items[DropItemEnum.Coins] = 500;
        // An item the player has no entry for counts as none: the purchase fails and no key is
        // created.
        Assert.False(DeckManager.Instance.BuyItem(DropItemEnum.Golden_Orb, 1));
        Assert.False(Player.Items.ContainsKey(DropItemEnum.Golden_Orb));
        // 501 exceeds the 500 held, so nothing is spent; exactly 500 succeeds and leaves 0.
        Assert.False(DeckManager.Instance.BuyItem(DropItemEnum.Coins, 501));
        Assert.Equal(500, Player.Items[DropItemEnum.Coins]);
        Assert.True(DeckManager.Instance.BuyItem(DropItemEnum.Coins, 500));
        Assert.Equal(0, Player.Items[DropItemEnum.Coins]);
    }

    [Fact]
    public void GoldAndPlatRewardsGrowWithLevelAndClaimsAndDoubleWithTheBoost()
    {
        Game.Start("ShopScene");
        var data = StateManager.Instance.dataManager.PlayerData;
        // At level 1 with no claims the rewards are 500 gold and 10 platinum.
        Assert.Equal(500, data.GoldReward());
        Assert.Equal(10, data.PlatReward());
        Player.Level = 15;
        Player.goldRewards = 2;
        // At level 15 with two claims the gold reward is 1200; an active boost doubles it to 2400
        // and platinum from 10 to 20.
        Assert.Equal(1200, data.GoldReward());
        Player.rewardBoostTime = DateTime.Now.AddHours(1);
        Assert.Equal(2400, data.GoldReward());
        Assert.Equal(20, data.PlatReward());
    }
}
