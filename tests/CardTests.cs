/*
 * Drives the card screens end to end in a headless engine host. Each test starts the game at a
 * scene, builds by hand the scene objects and inspector values the controllers read, and runs
 * engine time. It then clicks objects or fires named actions and checks texts, button states, the
 * live player and the player read back from storage. The static helpers are the shared setup: the
 * scene builders are called after the scene has loaded, and NewCard adds cards to the live player
 * before the first run lets the screens fill. The last four tests check the DeckManager rules the
 * screen tests rest on: levelling, evolving, XP gain and deck checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Data;
using Assets.Scripts.BaseClasses;
using Assets.Scripts.Data;
using Assets.Scripts.Models;
using Assets.Utils;
using Memory.Models;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The tests reach shared singletons (StateManager, DeckManager, MasterGameController), so each one
/// calls Game.Start before touching them and before building any scene objects.
/// </summary>
public class CardTests
{
    // ---- The host's part: the scenes' objects and inspector values, as the scene files hold them.

    static GameObject Child(GameObject parent, string name)
    {
        // Each child is parented under the given object, so later lookups by name (Find,
        // FindDeepChild, Game.Text) can reach it from the parent.
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    // A scene button: the script on the object, a "Button" and a "Text" below it.
    static GameObject SceneButton<T>(string name, string command) where T : ButtonController
    {
        var go = new GameObject(name);
        Child(go, "Button").AddComponent<Button>();
        Child(go, "Text").AddComponent<Text>();
        // The command name is set after the "Button" and "Text" children exist, in case the
        // controller looks them up when the component is added.
        go.AddComponent<T>().commandName = command;
        return go;
    }

    /// <summary>
    /// The seven filter effects in display order; the filter counts asserted in the Cards test and
    /// the deck icon counts in the deck builder test line up with this order.
    /// </summary>
    static readonly EffectEnum[] FilterEffects = { EffectEnum.AP, EffectEnum.Crush, EffectEnum.Bleed, EffectEnum.Poison, EffectEnum.Stun, EffectEnum.Vigor, EffectEnum.Armor };

    static GameObject Window(bool showLocked, bool filters = false)
    {
        // The card prefabs: full cards, and the deck slider's mini cards.
        Resources.Load<GameObject>("CardInfo").GetComponent<CardInfoController>();
        // Only the small prefab is set to mini mode; the full prefab is loaded without changes.
        Resources.Load<GameObject>("CardInfoSmall").GetComponent<CardInfoController>().MiniMode = true;
        var go = new GameObject("CardWindow");
        Child(go, "Content");
        var window = go.AddComponent<CardWindowController>();
        (window.across, window.margin, window.width, window.height, window.showLocked) = (4, 10, 200, 280, showLocked);
        window.EffectButtons = new List<GameObject>();
        // A window without filters gets an empty EffectButtons list rather than null.
        foreach (var effect in filters ? FilterEffects : new EffectEnum[0])
        {
            var button = new GameObject(effect + "Filter");
            Child(button, "Text").AddComponent<Text>();
            var filter = button.AddComponent<EffectFilterController>();
            filter.Effect = effect;
            // The "Selected" child is the filter's highlight image, kept separate from its "Text"
            // child that shows the count.
            filter.Image = Child(button, "Selected");
            window.EffectButtons.Add(button);
        }
        return go;
    }

    /// <summary>
    /// Returns the window's cards in display order, which the sorting and filter checks compare
    /// against.
    /// </summary>
    static List<GameObject> Cards(GameObject window) => window.transform.Find("Content").Cast<Transform>().Select(x => x.gameObject).ToList();

    static List<PlayerItem> Items(GameObject window) => Cards(window).Select(x => x.CardInfoController().Item).ToList();

    /// <summary>
    /// Matches by UniqueID and uses Single, so it throws if the card is not shown or is shown
    /// twice.
    /// </summary>
    static GameObject CardOf(GameObject window, PlayerItem item) => Cards(window).Single(x => x.CardInfoController().Item.UniqueID == item.UniqueID);

    static bool Interactable(GameObject button) => button.transform.FindDeepChild("Button").GetComponent<Button>().interactable;

    /// <summary>
    /// Only children named "ItemSelectionButton" count as choices; the panel's fixed children (deck
    /// buttons, confirm, item text) are skipped.
    /// </summary>
    static List<ItemSelectController> Choices(GameObject panel) => panel.transform.Cast<Transform>().Where(x => x.name == "ItemSelectionButton").Select(x => x.GetComponent<ItemSelectController>()).ToList();

    /// <summary>
    /// A new PlayerDataManager reads the player back from storage. The tests use it to check that
    /// an action saved its change, not only changed the live player.
    /// </summary>
    static Player Saved() => new PlayerDataManager().GetPlayer();

    static PlayerItem SavedCopy(PlayerItem item) => Saved().GameItems.Single(x => x.UniqueID == item.UniqueID);

    /// <summary>
    /// Raises an action by name, as a button or panel would, so confirm and cancel steps need no
    /// panel objects.
    /// </summary>
    static void Fire(string action) => StateManager.Instance.CallActionFired(action);

    static PlayerItem NewCard(RarityEnum rarity, ItemSubTypeEnum subType, int level = 1)
    {
        var item = DeckManager.Instance.GetItem(rarity, subType);
        item.Level = level;
        // The card goes into the player's collection only, not into any deck, so the screens list
        // it as a spare card.
        StateManager.Instance.player.GameItems.Add(item);
        return item;
    }

    // Goes to the scene as the game does and makes the new scene's canvas.
    static GameObject Enter(string scene, Dictionary<string, object> filters = null)
    {
        MasterGameController.Instance.ChangeScene(scene, filters);
        // A short run lets the scene load; the canvas is made afterwards so it belongs to the new
        // scene, and the tests read confirmation panel text from it.
        EngineHost.Run(0.02f);
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
        return new GameObject("Canvas").AddComponent<UICanvasController>().gameObject;
    }

    static CardsSceneController CardsScene()
    {
        var scene = new GameObject("CardsScene").AddComponent<CardsSceneController>();
        scene.LockButton = SceneButton<CardSceneButtonController>("LockButton", "lock");
        scene.EnhanceButton = SceneButton<CardSceneButtonController>("EnhanceButton", "enhance");
        scene.EvolveButton = SceneButton<CardSceneButtonController>("EvolveButton", "evolve");
        scene.SellButton = SceneButton<CardSceneButtonController>("SellButton", "sellcard");
        // The Cards scene shows locked cards and has effect filter buttons; the Enhance and index
        // windows are built without either.
        scene.CardWindow = Window(showLocked: true, filters: true);
        scene.CheckFilter = new GameObject("CheckFilter");
        Child(scene.CheckFilter, "Toggle").AddComponent<Toggle>();
        scene.CardsText = new GameObject("CardsText");
        scene.MessageText = new GameObject("MessageText");
        return scene;
    }

    static DeckSceneController DeckScene()
    {
        var deck = new GameObject("DeckScene").AddComponent<DeckSceneController>();
        deck.DeckSlider = new GameObject("DeckSlider");
        Child(deck.DeckSlider, "Content");
        var slider = deck.DeckSlider.AddComponent<DeckSliderController>();
        (slider.width, slider.margin, slider.height) = (100, 10, 140);
        deck.DeckText = new GameObject("DeckText");
        deck.ProblemText = new GameObject("ProblemText");
        deck.SelectionPanel = new GameObject("SelectionPanel");
        // The selection panel starts inactive with its fixed children; the item choices are added
        // at runtime when a consumable or talisman slot is clicked.
        foreach (var name in new[] { "DeckButton1", "DeckButton2", "DeckButton3", "DeckButton4", "ConfirmButton", "ItemText" })
            Child(deck.SelectionPanel, name);
        deck.SelectionPanel.SetActive(false);
        deck.Consumable1 = SceneButton<ButtonController>("Consumable1", "consumable1");
        deck.Consumable2 = SceneButton<ButtonController>("Consumable2", "consumable2");
        deck.Talisman = SceneButton<ButtonController>("Talisman", "talisman");
        Child(deck.Talisman, "TalismanImage").AddComponent<TalismanController>();
        deck.CardWindow = Window(showLocked: true);
        deck.SaveButton = SceneButton<ButtonController>("SaveButton", "save");
        deck.DeckButton = SceneButton<ButtonController>("DeckButton", "deck");
        (deck.MinWeapons, deck.MaxWeapons, deck.MaxPerType, deck.CardsPerDeck) = (15, 20, 8, 25);
        deck.ItemSelectPosition = new Vector2(100, -100);
        // Seven deck icons, one per filter effect, whose texts show the deck's count for each
        // effect.
        deck.DeckIcons = Enumerable.Range(1, 7).Select(i => new GameObject("DeckIcon" + i)).ToList();
        return deck;
    }

    // ---- One test a job.

    [Fact]
    public void MyCardsListsFiltersLocksEvolvesSellsAndOpensEnhance()
    {
        Game.Start("StartScreen");
        var player = StateManager.Instance.player;
        var canvas = Enter("Cards");
        // An unlocked card in no deck, at its grade's last level, with the orbs and coins to evolve.
        var spare = NewCard(RarityEnum.Common, ItemSubTypeEnum.Dagger, level: 3);
        player.Items[DropItemEnum.White_Orb] = 3;
        player.Items[DropItemEnum.Coins] = 1000;
        var scene = CardsScene();
        var window = scene.CardWindow;
        var filters = window.GetComponent<CardWindowController>().EffectButtons;
        EngineHost.Run(0.1f);

        // Expected display order: locked cards first, then higher grade, then higher rarity, then
        // higher level.
        var sorted = player.GameItems.OrderByDescending(x => x.Locked).ThenByDescending(x => x.GradeID).ThenByDescending(x => x.Rarity.RarityID).ThenByDescending(x => x.Level);
        Assert.Equal(sorted.Select(x => x.UniqueID), Items(window).Select(x => x.UniqueID));
        // 26 cards are owned: the 25 starters plus the spare.
        Assert.Equal("26/50", Game.Text(scene.CardsText, "Text"));
        Assert.Equal(new[] { "6", "6", "7", "1", "0", "2", "4" }, filters.Select(x => Game.Text(x, "Text")));

        // The first filter is AP. It shows the 6 cards its count names, all of subtype ID 3, and a
        // second click clears it back to all 26.
        Assert.True(EngineHost.Click(filters[0]));
        EngineHost.Run(0.05f);
        Assert.Equal(Enumerable.Repeat<int?>(3, 6), Items(window).Select(x => x.ItemClass.ItemSubTypeID));
        EngineHost.Click(filters[0]);
        EngineHost.Run(0.05f);
        Assert.Equal(26, Items(window).Count);

        var toggle = scene.CheckFilter.GetComponentInChildren<Toggle>();
        // With the deck check on, only the 25 cards of the first deck are shown, so the spare
        // drops out.
        toggle.isOn = true;
        EngineHost.Run(0.05f);
        Assert.Equal(25, Items(window).Intersect(player.Decks[0].items).Count());
        Assert.DoesNotContain(spare, Items(window));
        toggle.isOn = false;
        EngineHost.Run(0.05f);

        // A starter card: locked and in a deck, below its level cap.
        Assert.True(EngineHost.Click(CardOf(window, player.GameItems[0])));
        Assert.True(Interactable(scene.EnhanceButton));
        // A locked card in a deck can only be enhanced; evolve, sell and lock stay off.
        Assert.False(Interactable(scene.EvolveButton) || Interactable(scene.SellButton) || Interactable(scene.LockButton));

        Assert.True(EngineHost.Click(CardOf(window, spare)));
        Assert.False(Interactable(scene.EnhanceButton));
        Assert.True(Interactable(scene.EvolveButton) && Interactable(scene.SellButton) && Interactable(scene.LockButton));
        // The texts show held and needed amounts: 3 of 3 white orbs and 1000 of 1000 coins, the
        // same cost the evolve test takes from 10000 coins and 4 orbs.
        Assert.Equal(("3/3", "1000/1000"), (Game.Text(scene.MessageText, "ItemText"), Game.Text(scene.MessageText, "CoinText")));

        Assert.True(EngineHost.Click(scene.LockButton));
        Assert.False(Interactable(scene.SellButton));
        // Locking is written to storage at once, and locking turns selling off.
        Assert.True(SavedCopy(spare).Locked);
        EngineHost.Click(scene.LockButton);
        Assert.False(spare.Locked);

        Assert.True(EngineHost.Click(scene.EvolveButton));
        Assert.Equal("Card will be evolved to Grade 2", Game.Text(canvas, "PanelText"));
        Fire("panelconfirm");
        // The evolve spends all 1000 coins and 3 orbs, and the card restarts at level 1 of grade
        // 2.
        Assert.Equal((2, 1, 0, 0), (spare.GradeID, spare.Level, player.Items[DropItemEnum.Coins], player.Items[DropItemEnum.White_Orb]));
        // The XP text reads zero of the 750 a common card needs for the next level at grade 2.
        Assert.Equal("XP:0/750", Game.Text(CardOf(window, spare), "XPText"));
        Assert.Equal(2, SavedCopy(spare).GradeID);

        // Grade 2 enhances at 75 a level: the sale pays half, and the prompt names it.
        Assert.True(EngineHost.Click(scene.SellButton));
        // Half of 75 is 37.5, shown as 37. Coins were 0 after the evolve, so the sale leaves 37.
        Assert.Equal("Do you want to sell this card for 37?", Game.Text(canvas, "PanelText"));
        Fire("panelconfirm");
        EngineHost.Run(0.05f);
        Assert.Equal(37, player.Items[DropItemEnum.Coins]);
        Assert.DoesNotContain(spare, player.GameItems);
        // The window drops back from 26 to 25 cards once the sold card is gone.
        Assert.Equal(25, Items(window).Count);
        // The sold card is no longer selected: nothing can be sold, evolved, enhanced or locked again.
        Assert.False(Interactable(scene.SellButton) || Interactable(scene.EvolveButton) || Interactable(scene.EnhanceButton) || Interactable(scene.LockButton));

        var card = player.GameItems[3];
        EngineHost.Click(CardOf(window, card));
        // Enhance switches scenes and passes the selected card's UniqueID under "CardID" in the
        // state filters.
        Assert.True(EngineHost.Click(scene.EnhanceButton));
        EngineHost.Run(0.02f);
        Assert.Equal("Enhance", SceneManager.GetActiveScene().name);
        Assert.Equal(card.UniqueID, StateManager.Instance.Filters["CardID"]);
        Assert.Empty(Game.Exceptions);
    }

    [Fact]
    public void EnhancePicksCardsShowsXPLevelAndCostThenLevelsTheCard()
    {
        Game.Start("Cards");
        var player = StateManager.Instance.player;
        player.Items[DropItemEnum.Coins] = 1000;
        // An uncommon starter sword (grade 2: 900 XP to level 2, 1800 more to 3, 75 coins a card).
        var target = player.GameItems.First(x => x.Rarity.RarityID == 2 && x.ItemClass.ItemSubTypeID == (int)ItemSubTypeEnum.Sword);
        var small = NewCard(RarityEnum.Common, ItemSubTypeEnum.Sword);
        var big1 = NewCard(RarityEnum.Common, ItemSubTypeEnum.Axe, level: 3);
        var big2 = NewCard(RarityEnum.Common, ItemSubTypeEnum.Spear, level: 3);
        var extra = NewCard(RarityEnum.Common, ItemSubTypeEnum.Food);
        // The "CardID" filter tells the Enhance scene which card to level.
        var canvas = Enter("Enhance", new Dictionary<string, object> { { "CardID", target.UniqueID } });
        var screen = new GameObject("EnhanceScreen").AddComponent<EnhanceScreenController>();
        screen.MessageText = new GameObject("MessageText");
        screen.EnhanceButton = SceneButton<EnhanceButtonController>("EnhanceButton", null);
        screen.CardWindow = Window(showLocked: false);
        screen.EnhanceCard = new GameObject("EnhanceCard");
        // The card being enhanced is shown but cannot be selected.
        screen.EnhanceCard.AddComponent<CardInfoController>().NotSelectable = true;
        var window = screen.CardWindow;
        string Message() => Game.Text(screen.MessageText, "LevelText");
        EngineHost.Run(0.1f);

        // Only the unlocked cards, not the card being enhanced.
        Assert.Equal(new[] { small, big1, big2, extra }, Items(window).OrderBy(x => player.GameItems.IndexOf(x)));
        Assert.False(Interactable(screen.EnhanceButton));

        EngineHost.Click(CardOf(window, small));
        // 336 XP stays below the 900 needed for level 2, so the level reads 1 of a cap of 3. The
        // coin text reads 1000 held and 75 needed for one card.
        Assert.Equal("1 Cards  336 XP  Level 1/3", Message());
        Assert.Equal("1000/75", Game.Text(screen.MessageText, "CoinText"));
        Assert.True(Interactable(screen.EnhanceButton));
        EngineHost.Click(CardOf(window, small));
        // A second click deselects the card, clears the totals and turns the button off again.
        Assert.Equal("0 Cards  0 XP  Level 1/3", Message());
        Assert.False(CardOf(window, small).CardInfoController().Selected || Interactable(screen.EnhanceButton));

        EngineHost.Click(CardOf(window, big1));
        // 2024 XP passes 900, so level 2. With both level-3 cards, 4048 XP passes 900 + 1800 =
        // 2700, so level 3.
        Assert.Equal("1 Cards  2024 XP  Level 2/3", Message());
        EngineHost.Click(CardOf(window, big2));
        Assert.Equal("2 Cards  4048 XP  Level 3/3", Message());
        // At the cap a further pick is refused.
        EngineHost.Click(CardOf(window, extra));
        Assert.False(CardOf(window, extra).CardInfoController().Selected);
        Assert.Equal("2 Cards  4048 XP  Level 3/3", Message());

        Assert.True(EngineHost.Click(screen.EnhanceButton));
        Assert.Equal("All cards selected will be destroyed.", Game.Text(canvas, "PanelText"));
        Fire("panelconfirm");
        // XP past the cap is kept: 4048 − 900 − 1800 = 1348.
        Assert.Equal((3, 1348, 6m), (target.Level, target.XP, target.Value));
        // Two cards at 75 coins each: 1000 − 150 = 850.
        Assert.Equal(850, player.Items[DropItemEnum.Coins]);
        // The two consumed cards are removed; the unpicked small and extra cards remain after the
        // 25 starters.
        Assert.Equal(new[] { small, extra }, player.GameItems.Skip(25));
        Assert.Equal(3, SavedCopy(target).Level);
        // The enhance counts once toward mission 3 in the saved player.
        Assert.Equal(1, Saved().Missions.Single(x => x.MissionID == 3).CompleteQty);
        EngineHost.Run(0.05f);
        Assert.Equal(2, Items(window).Count);
        // The enhanced card's level text reads grade-level, here grade 2 at level 3.
        Assert.Equal("2-3", Game.Text(screen.EnhanceCard, "LevelText"));
        Assert.Equal("Max Level Reached", Game.Text(canvas, "DisplayText"));
        // At the cap the screen goes back once the message has shown.
        EngineHost.Run(1.6f);
        Assert.Equal("Cards", SceneManager.GetActiveScene().name);
        Assert.Empty(Game.Exceptions);
    }

    [Fact]
    public void CardIndexShowsEveryCardClassOnceAtItsLastGradeAndLevel()
    {
        Game.Start("CardIndex");
        var index = new GameObject("CardIndex").AddComponent<CardIndexController>();
        index.CardWindow = Window(showLocked: false);
        index.MessageText = new GameObject("MessageText");
        EngineHost.Run(0.1f);

        // The index holds every item class whose subtype has item type 1, each class once.
        var classes = StateManager.Instance.dataManager.ItemClassData.Data.Where(x => x.SubType().ItemTypeID == 1).Select(x => x.ItemClassID);
        var shown = Items(index.CardWindow);
        Assert.Equal(classes.OrderBy(x => x), shown.Select(x => x.ItemClassID).OrderBy(x => x));
        // Each shown card sits at its rarity's end grade and that grade's last level.
        Assert.All(shown, x => Assert.Equal((x.Rarity.EndGradeID, x.Grade.Levels), (x.GradeID, x.Level)));
        Assert.All(Cards(index.CardWindow), x => Assert.Equal("Max", Game.Text(x, "LevelText")));
        // Feast: 50 to 60 a grade over grades 5 to 10, so 60 + 10 x 5 at the last.
        var feast = Cards(index.CardWindow).Single(x => x.CardInfoController().Item.ItemClassID == (int)ItemClassEnum.Feast);
        Assert.Equal("110", Game.Text(feast, "ValueText"));
        EngineHost.Click(feast);
        // Clicking an index card does not select it.
        Assert.False(feast.CardInfoController().Selected);
        Assert.Empty(Game.Exceptions);
    }

    [Fact]
    public void DeckBuilderLoadsDecksAddsAndRemovesCardsPicksItemsAndSaves()
    {
        Game.Start("StartScreen");
        var player = StateManager.Instance.player;
        var canvas = Enter("Deck");
        var spare = NewCard(RarityEnum.Common, ItemSubTypeEnum.Dagger);
        NewCard(RarityEnum.Common, ItemSubTypeEnum.Talisman);
        // Two consumable kinds owned give two choices for the first consumable slot.
        DeckManager.Instance.ReceiveItem(ItemClassEnum.Minor_Potion, 3);
        DeckManager.Instance.ReceiveItem(ItemClassEnum.Bandaid, 2);
        var scene = DeckScene();
        var (slider, window, panel) = (scene.DeckSlider, scene.CardWindow, scene.SelectionPanel);
        string Problem() => Game.Text(scene.ProblemText, "Text");
        EngineHost.Run(0.1f);

        // The starting deck passes every check, so the problem text is empty and saving is
        // allowed.
        Assert.Equal("", Problem());
        Assert.Equal("25/25 cards     19/20 weapon.", Game.Text(scene.DeckText, "Text"));
        Assert.True(Interactable(scene.SaveButton));
        Assert.Equal(25, Items(slider).Count);
        // The window lists only cards outside the deck; the added talisman is not listed here, and
        // the spare dagger is.
        Assert.Equal(new[] { spare }, Items(window));
        // Deck icons count only cards in the deck. The spare dagger outside it leaves the fourth
        // count at 0, where the Cards scene showed 1 for its 26 cards.
        Assert.Equal(new[] { "6", "6", "7", "0", "0", "2", "4" }, scene.DeckIcons.Select(x => Game.Text(x, "Text")));

        var removed = player.Decks[0].items.First(x => x.ItemClass.ItemSubTypeID == (int)ItemSubTypeEnum.Sword);
        // Two clicks remove a card from the deck: the first selects it, the second acts on it. The
        // window below takes cards back the same way.
        EngineHost.Click(CardOf(slider, removed));
        EngineHost.Click(CardOf(slider, removed));
        EngineHost.Run(0.05f);
        Assert.Equal(24, Items(slider).Count);
        Assert.Contains(removed, Items(window));
        Assert.Equal("Deck must have 25 cards", Problem());
        // With 24 cards the deck fails its check, so both save and the deck button turn off.
        Assert.False(Interactable(scene.SaveButton) || Interactable(scene.DeckButton));

        EngineHost.Click(CardOf(window, spare));
        EngineHost.Click(CardOf(window, spare));
        EngineHost.Run(0.05f);
        Assert.Contains(spare, Items(slider));
        Assert.Equal("", Problem());
        Assert.True(Interactable(scene.SaveButton));

        Assert.True(EngineHost.Click(scene.Consumable1));
        EngineHost.Run(0.05f);
        Assert.Equal(2, Choices(panel).Count);
        EngineHost.Click(Choices(panel).Single(x => x.Item.ItemClassID == (int)ItemClassEnum.Minor_Potion).gameObject);
        // Confirming closes the panel and the slot text shows the picked consumable's owned count.
        Fire("itempanelconfirm");
        Assert.False(panel.activeSelf);
        Assert.Equal("3", Game.Text(scene.Consumable1, "Text"));

        // The other slot offers only the consumable not picked already.
        EngineHost.Click(scene.Consumable2);
        EngineHost.Run(0.05f);
        // The potion already sits in the first slot, so only the bandaid is offered.
        Assert.Equal((int)ItemClassEnum.Bandaid, Choices(panel).Single().Item.ItemClassID);
        EngineHost.Click(Choices(panel).Single().gameObject);
        Fire("itempanelconfirm");
        Assert.Equal("2", Game.Text(scene.Consumable2, "Text"));

        EngineHost.Click(scene.Talisman);
        EngineHost.Run(0.05f);
        EngineHost.Click(Choices(panel).Single().gameObject);
        Fire("itempanelconfirm");
        // Picking a talisman shows its image in the talisman slot.
        Assert.True(scene.Talisman.transform.Find("TalismanImage").gameObject.activeSelf);

        // Closing with unsaved changes stays in the Deck scene and asks first; cancelling keeps
        // the edits.
        Fire("close");
        EngineHost.Run(0.05f);
        Assert.Equal("Deck", SceneManager.GetActiveScene().name);
        Assert.Equal("You have unsaved changes to your deck, are you sure you want to leave?", Game.Text(canvas, "PanelText"));
        Fire("panelcancel");

        // Saving leaves for the start screen and locks the deck's cards, which is why the spare
        // dagger is now locked.
        Assert.True(EngineHost.Click(scene.SaveButton));
        EngineHost.Run(0.05f);
        Assert.Equal("StartScreen", SceneManager.GetActiveScene().name);
        Assert.True(spare.Locked);
        var deck = Saved().Decks[0].items;
        // 25 cards plus the three slot items, which are saved after the cards in slot order:
        // potion, bandaid, then the talisman.
        Assert.Equal(28, deck.Count);
        Assert.DoesNotContain(deck, x => x.UniqueID == removed.UniqueID);
        Assert.Equal(new[] { ItemClassEnum.Minor_Potion, ItemClassEnum.Bandaid, ItemClassEnum.Minor_Stun }, deck.Skip(25).Select(x => (ItemClassEnum)x.ItemClassID));
        Assert.Empty(Game.Exceptions);
    }

    // ---- The rules the jobs rest on.

    [Fact]
    public void LevelCardCarriesXPOverStopsAtTheGradeCapAndFollowsTheValueCurve()
    {
        Game.Start("Enhance");
        var dm = DeckManager.Instance;
        // Common Short Sword, grade 1: 3 levels, 500 XP to level 2, 1000 more to 3; value 1 to 3.
        var sword = dm.GetItem(RarityEnum.Common, ItemSubTypeEnum.Sword);
        sword.XP = 200;
        // The card's 200 XP is added to the gain: 200 + 299 = 499 stays level 1, 500 reaches level
        // 2, 1500 reaches level 3, and any larger total stays at the cap.
        Assert.Equal(new[] { 1, 2, 2, 3, 3 }, new[] { 299, 300, 1299, 1300, 100000 }.Select(xp => dm.CalcLevel(sword, xp)));

        dm.LevelCard(sword, 299);
        Assert.Equal((1, 499, 1m), (sword.Level, sword.XP, sword.Value));
        dm.LevelCard(sword, 401);
        // The XP left over past 500 carries over: 499 + 401 = 900, level 2 with 400.
        Assert.Equal((2, 400, 3m), (sword.Level, sword.XP, sword.Value));
        dm.LevelCard(sword, 100000);
        // At the cap the surplus is kept: 400 + 100000 − 1000 = 99400.
        Assert.Equal((3, 99400, 3m), (sword.Level, sword.XP, sword.Value));
        dm.LevelCard(sword, 50);
        // A card already at the cap gains no more XP.
        Assert.Equal(99400, sword.XP);

        // Legendary Feast at grade 6, one above its start: 61 at level 1 up to 70, 10/6 a level.
        var feast = dm.GetItem(RarityEnum.Legendary, ItemSubTypeEnum.Food);
        feast.GradeID = 6;
        dm.LevelCard(feast, 2340);
        // At this grade, 2340 XP reaches level 2 exactly, leaving 0.
        Assert.Equal((2, 0, 63m), (feast.Level, feast.XP, feast.Value));
        // From 0 XP, 4680 + 7020 is exactly enough for level 4; one less stops at level 3.
        Assert.Equal((3, 4), (dm.CalcLevel(feast, 4680 + 7019), dm.CalcLevel(feast, 4680 + 7020)));
        dm.LevelCard(feast, 4680 + 7020 + 5);
        Assert.Equal((4, 5, 66m), (feast.Level, feast.XP, feast.Value));
        dm.LevelCard(feast, 1000000);
        // A large gain stops at level 6, the last level of grade 6, at the top value.
        Assert.Equal((6, 70m), (feast.Level, feast.Value));
    }

    [Fact]
    public void EvolveCardTakesCoinsAndOrbsOfTheOldGradeAndStartsTheNextGradesValue()
    {
        Game.Start("Cards");
        var items = StateManager.Instance.player.Items;
        (items[DropItemEnum.Coins], items[DropItemEnum.White_Orb], items[DropItemEnum.Blue_Orb]) = (10000, 4, 5);
        var sword = DeckManager.Instance.GetItem(RarityEnum.Common, ItemSubTypeEnum.Sword);
        (sword.Level, sword.XP) = (3, 99);
        DeckManager.Instance.EvolveCard(sword);
        // Evolving a grade 1 card costs 1000 coins and 3 white orbs.
        Assert.Equal((9000, 1), (items[DropItemEnum.Coins], items[DropItemEnum.White_Orb]));
        // Evolving moves to the next grade and resets level and XP; the value starts at the new
        // grade's first level.
        Assert.Equal((2, 1, 0, 4m), (sword.GradeID, sword.Level, sword.XP, sword.Value));
        Assert.Equal((75, 750), (sword.Grade.EnhanceCost.Value, sword.XPToNextLevel()));
        // A fresh grade 2 card is below its cap, so it can enhance but not evolve.
        Assert.True(sword.AllowEnhance() && !sword.AllowEvolve());

        // Thor's value does not span (1 to 1), so no +1; grade 5 costs 225 x 20 coins and 5 blue orbs.
        var thor = new PlayerItem();
        // Thor is built straight from its class data, not through GetItem.
        thor.InitItem(StateManager.Instance.dataManager.ItemClassData.Data.Single(x => x.ItemClassID == (int)ItemClassEnum.Thor));
        thor.Level = 5;
        DeckManager.Instance.EvolveCard(thor);
        Assert.Equal((4500, 0), (items[DropItemEnum.Coins], items[DropItemEnum.Blue_Orb]));
        Assert.Equal((6, 2m), (thor.GradeID, thor.Value));
    }

    [Fact]
    public void XPGainWeighsGradeAndRarityAndDoublesWithTheXPBoost()
    {
        Game.Start("Enhance");
        PlayerItem Card(RarityEnum rarity, int grade = 0, int level = 1)
        {
            var item = DeckManager.Instance.GetItem(rarity, ItemSubTypeEnum.Food);
            item.GradeID = grade == 0 ? item.GradeID : grade;
            item.Level = level;
            return item;
        }
        int Gain(PlayerItem target, PlayerItem source) => DeckManager.Instance.XPGain(target, source);
        var common = Card(RarityEnum.Common);
        // Same grade and rarity: 500 x 0.8 x 0.75, doubled; each source level adds 500 more.
        Assert.Equal(600, Gain(common, Card(RarityEnum.Common)));
        Assert.Equal(3600, Gain(common, Card(RarityEnum.Common, level: 3)));
        // A target two grades up takes 0.4, far up no less than 0.2; each rarity step down 0.75.
        Assert.Equal(300, Gain(Card(RarityEnum.Common, grade: 3), Card(RarityEnum.Common)));
        Assert.Equal(46, Gain(Card(RarityEnum.Legendary, grade: 9), Card(RarityEnum.Common)));
        // A rarer source a grade up: 750 x 1.0 x 1.25 x 1.25.
        Assert.Equal(2342, Gain(common, Card(RarityEnum.Uncommon)));

        // While the boost time lies in the future, the gain doubles: 600 becomes 1200.
        StateManager.Instance.player.xpBoostTime = DateTime.Now.AddHours(1);
        Assert.Equal(1200, Gain(common, Card(RarityEnum.Common)));
    }

    [Fact]
    public void VerifyDeckShowsTheLastFailingRuleAndAllowsSaveOnlyWhenNoneFails()
    {
        Game.Start("Deck");
        var player = StateManager.Instance.player;
        var scene = DeckScene();
        EngineHost.Run(0.05f);

        // "7 Sword" is seven common swords, "1 Legendary Mace" one legendary mace.
        string Verify(params string[] cards)
        {
            // Each call rebuilds the second deck from scratch, so earlier cases do not carry over.
            player.Decks[1] = new Deck();
            foreach (var words in cards.Select(x => x.Split(' ')))
            {
                var rarity = words.Length == 3 ? Enum.Parse<RarityEnum>(words[1]) : RarityEnum.Common;
                var items = Enumerable.Range(0, int.Parse(words[0])).Select(_ => DeckManager.Instance.GetItem(rarity, Enum.Parse<ItemSubTypeEnum>(words.Last())));
                player.Decks[1].items.AddRange(items);
            }
            Fire("selectdeck2");
            var message = Game.Text(scene.ProblemText, "Text");
            // Saving is allowed exactly when no rule fails.
            Assert.Equal(message.Length == 0, Interactable(scene.SaveButton));
            // The second deck only becomes active when it passes; then the active deck is reset
            // for the next case.
            Assert.Equal(message.Length == 0 ? 1 : 0, player.ActiveDeck);
            player.ActiveDeck = 0;
            return message;
        }

        // 19 weapons and 6 other cards, 25 in all, passes every rule.
        Assert.Equal("", Verify("7 Sword", "6 Axe", "6 Spear", "4 Armor", "2 Food"));
        Assert.Equal("Deck must have 25 cards", Verify("7 Sword", "6 Axe", "6 Spear", "4 Armor", "1 Food"));
        // 25 cards, but 21 weapons fails only the weapon maximum.
        Assert.Equal("Max weapons is 20", Verify("7 Sword", "7 Axe", "7 Spear", "4 Armor"));
        // 14 weapons in 25 cards fails only the weapon minimum.
        Assert.Equal("Min weapons is 15", Verify("5 Sword", "5 Axe", "4 Spear", "5 Armor", "5 Food", "1 Epic Boost"));
        Assert.Equal("Sword count must be less than 8. You have 9.", Verify("9 Sword", "6 Axe", "5 Spear", "5 Armor"));
        Assert.Equal("You can only have a maximum of 5 armor cards", Verify("7 Sword", "6 Axe", "6 Spear", "6 Armor"));
        Assert.Equal("You must have at least three different types of weapon cards.", Verify("8 Sword", "8 Axe", "5 Armor", "4 Food"));
        // The legendaries are Balmung (sword), Mjolnir (mace) and Gungnir (spear).
        Assert.Equal("", Verify("6 Sword", "6 Axe", "6 Spear", "1 Legendary Sword", "1 Legendary Mace", "5 Armor"));
        Assert.Equal("You can only have two legendaries in your deck.", Verify("6 Sword", "6 Axe", "5 Spear", "1 Legendary Sword", "1 Legendary Mace", "1 Legendary Spear", "5 Armor"));
        // Two copies of the same legendary fail even though only two legendaries are present.
        Assert.Equal("You cannot have two of the same legendary in your deck.", Verify("6 Sword", "6 Axe", "6 Spear", "2 Legendary Sword", "5 Armor"));
        Assert.Empty(Game.Exceptions);
    }
}
