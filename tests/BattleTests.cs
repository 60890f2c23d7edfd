/*
 * Drives the battle screen end to end on the stub engine with xUnit. Battle builds a fresh
 * GamePlay scene, seeds Random, sets up the player profile and level 1, then wires up the board,
 * GameController, status bars, consumable slots, talisman and help button, and runs the engine for
 * a tenth of a second. It stores the controller and help button in static fields that the helpers
 * read, so each test calls it first. Tests act through OnMouseDown messages, engine touches,
 * button clicks and applied effects, advance EngineHost time, and read back cards by their Card
 * tag, panel flags and profile values. Every test ends by asserting that Game.Exceptions is empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Models;
using Assets.Scripts.BaseClasses;
using Assets.Scripts.Classes;
using Assets.Scripts.Logic_Controllers;
using Assets.Scripts.Models;
using Assets.Scripts.Models.GameModels;
using Assets.Scripts.Utils;
using Assets.Utils;
using Memory.Models;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class BattleTests
{
    /// <summary>
    /// Reassigned by every Battle call; PlayUntil and the tests read game, so a stale value from an
    /// earlier battle would point at destroyed objects.
    /// </summary>
    static GameController game;
    static GameObject helpButton;

    /// <summary>
    /// Starts the game and makes the GamePlay scene as its scene file holds it, after the level
    /// range is set as SelectLevelController does. Without prompts the help and ad offers are
    /// already answered in the profile.
    /// </summary>
    static Player Battle(bool prompts = false, Action<Player> profile = null)
    {
        var canvas = Game.Start("GamePlay");
        UnityEngine.Random.InitState(7);
        // Every panel starts hidden, so Shown later reports only the panels the battle itself
        // opens.
        foreach (var panel in new[] { "Panel", "HelpPanel", "DropItemPanel", "SummonResultsPanel", "ErrorPanel" })
            canvas.transform.Find(panel).gameObject.SetActive(false);
        var player = StateManager.Instance.player;
        if (!prompts)
        {
            player.StartHelp = true;
            player.lastAdRejected = DateTime.Now;
        }
        // The profile callback runs after the defaults, so it can override them, as the ad test
        // does by setting StartHelp with prompts on.
        profile?.Invoke(player);
        LevelLogic.InitializeLevel(1);

        // The Card prefab: its CardController, a collider of the card's size, a hidden face.
        var card = Resources.Load<GameObject>("Card");
        // The Card prefab is in no scene, so GetComponent adds a CardController without waking it;
        // Wake returns early for objects outside a scene.
        card.GetComponent<CardController>();
        // The collider is the same 1.5 by 2 as board.cardDims, so a touch at a card's position
        // falls inside that card.
        card.GetComponent<BoxCollider>().size = new Vector3(1.5f, 2, 1);
        card.transform.Find("Face").gameObject.SetActive(false);
        var board = new GameObject("Board").AddComponent<BoardController>();
        board.topRight = new Vector2(-6, 4);
        board.margin = 0.1f;
        // Staged cards sit at this x; the first test expects a staged card at position.x 8.
        board.deployAreaX = 8;
        board.cardDims = new Vector2(1.5f, 2);

        // AddComponent on a scene root wakes the controller at once, so its Awake runs before the
        // fields below are set; they are all in place before the Run at the end.
        game = new GameObject("GameController").AddComponent<GameController>();
        game.debuffStartPos = new Vector2(-8, 4);
        game.buffStartPos = new Vector2(-8, -4);
        game.debuffYSkip = 0.5f;
        game.MaxVisibleBuffs = game.MaxVisibleDebuffs = 4;
        game.HeartImage = new GameObject("HeartImage");
        game.AttackImage = new GameObject("AttackImage");
        game.ultimateObj = Bar("Ultimate", StatusType.BossUltimate);
        game.levelTextObj = new GameObject("LevelText");
        game.bossHP = Bar("BossHP", StatusType.BossHP);
        game.bossArmor = Bar("BossArmor", StatusType.BossDefense);
        game.playerHP = Bar("PlayerHP", StatusType.PlayerHP);
        game.playerArmor = Bar("PlayerArmor", StatusType.PlayerDefense);
        game.playerStamina = Bar("Stamina", StatusType.Stamina);
        Bar("BossAttack", StatusType.BossAttack);
        game.Consumable1 = Slot("Consumable1");
        game.Consumable2 = Slot("Consumable2");
        game.TalismanImage = new GameObject("TalismanImage");
        game.TalismanImage.AddComponent<TalismanController>().InGame = true;
        // The talisman starts inactive; the consumables test, whose deck holds a Stun item,
        // expects it active once the battle starts.
        game.TalismanImage.SetActive(false);
        new GameObject("Touch").AddComponent<TouchController>();
        helpButton = new GameObject("HelpButton");
        helpButton.AddComponent<HelpButtonController>().commandName = "openhelp";
        EngineHost.Run(0.1f);
        return player;
    }

    static GameObject Bar(string name, StatusType type)
    {
        var bar = new GameObject(name);
        bar.AddComponent<StatusBarController>().statusType = type;
        return bar;
    }

    static GameObject Slot(string name)
    {
        var slot = new GameObject(name);
        slot.AddComponent<ConsumableController>();
        var button = new GameObject("Button");
        button.AddComponent<Button>();
        // Setting the parent takes the Button out of the scene roots and nests it under the slot.
        button.transform.parent = slot.transform;
        return slot;
    }

    static GameVariables Vars => StateManager.Instance.gameVariables;

    static PlayerItem Item(ItemClassEnum itemClass)
    {
        var item = new PlayerItem();
        item.InitItem(Memory.DataManagers.ItemClassDataManager.GetById((int)itemClass));
        return item;
    }

    /// <summary>
    /// Only cards that are active in the hierarchy and tagged Card are returned, so destroyed or
    /// hidden cards drop out of Board and Staged.
    /// </summary>
    static IEnumerable<CardController> Cards => GameObject.FindGameObjectsWithTag("Card").Select(x => x.CardController());

    static List<CardController> Board => Cards.Where(x => !x.Staged).ToList();

    static List<CardController> Staged => Cards.Where(x => x.Staged).ToList();

    /// <summary>
    /// Groups the filtered board cards by UniqueID; First throws when no group still has exactly
    /// two cards, so a whole pair must remain on the board.
    /// </summary>
    static CardController[] Pair(Func<CardController, bool> which = null) => Board.Where(which ?? (x => true)).GroupBy(x => x.cardModel.UniqueID).First(x => x.Count() == 2).ToArray();

    static bool Face(CardController card) => card.transform.Find("Face").gameObject.activeSelf;

    static bool Shown(string panel) => StateManager.Instance.canvasController.transform.Find(panel).gameObject.activeSelf;

    /// <summary>
    /// 0.6 s lets a flip transition finish; the first card of a pair uses 0.02 s, so it is still
    /// face up when the second is clicked.
    /// </summary>
    static void Click(CardController card, float seconds = 0.6f)
    {
        card.gameObject.SendMessage("OnMouseDown");
        EngineHost.Run(seconds);
    }

    /// <summary>
    /// Plays as a player would: plays a staged card, else flips a pair, until done.
    /// </summary>
    static void PlayUntil(Func<bool> done)
    {
        // The 500-step cap ends a game that never reaches done; the Assert after the loop then
        // fails the test.
        for (int i = 0; i < 500 && !done(); i++)
        {
            // While the game is out of play, for example during a level change, the loop only
            // waits half a second.
            if (!game.InPlay)
                EngineHost.Run(0.5f);
            else if (Staged.Any())
                Click(Staged[0]);
            else
            {
                var pair = Pair();
                Click(pair[0], 0.02f);
                Click(pair[1]);
            }
        }
        Assert.True(done());
    }

    [Fact]
    public void BoardDealsPairsThatFlipStagePlayPeekAndMatch()
    {
        Battle();
        // A level deals 16 cards: 8 pairs of 2.
        Assert.Equal(4 * 4, Board.Count);
        Assert.All(Board.GroupBy(x => x.cardModel.UniqueID), x => Assert.Equal(2, x.Count()));
        Assert.All(Board, x => Assert.False(Face(x)));

        // A touch on a card flips it; a miss turns both back once the transition ends.
        var first = Board[0];
        EngineHost.AddTouch(first.transform.position);
        EngineHost.Run(0.02f);
        Assert.True(Face(first));
        var miss = Board.First(x => x.cardModel.UniqueID != first.cardModel.UniqueID);
        Click(miss, 0.02f);
        // After a miss both cards stay face up and InTransition holds until the 0.6 s run ends.
        Assert.True(Face(miss) && Vars.InTransition);
        EngineHost.Run(0.6f);
        Assert.False(Face(first) || Face(miss) || Vars.InTransition);

        // A pair stages beside the board; clicking the staged card plays it at the boss.
        var pair = Pair(x => x.cardModel.playerItem.IsWeapon());
        Click(pair[0], 0.02f);
        Click(pair[1]);
        var staged = Assert.Single(Staged);
        Assert.Same(pair[0], staged);
        Assert.Equal(8f, staged.transform.position.x);
        // Staging takes both cards off the board (16 to 14), and only the first card clicked shows
        // as staged.
        Assert.Equal(14, Board.Count);
        var boss = Vars.boss;
        int before = boss.HP + boss.Armor;
        Click(staged);
        Assert.True(boss.HP + boss.Armor < before);
        Assert.Empty(Staged);

        // Peek shows every board card for its time and leaves a card flipped before it face up.
        var flipped = Board[0];
        Click(flipped, 0.02f);
        EffectLogic.ApplyEffect(new GameEffect(EffectEnum.Peek, 0, 1));
        Assert.All(Board, x => Assert.True(Face(x)));
        // The Peek effect's last argument is 1, and 1.1 s later all cards are face down again
        // except the one flipped before the peek.
        EngineHost.Run(1.1f);
        Assert.True(Face(flipped));
        Assert.All(Board.Where(x => x != flipped), x => Assert.False(Face(x)));
        Click(flipped);
        Assert.True(Face(flipped));
        Click(Board.First(x => x != flipped && x.cardModel.UniqueID == flipped.cardModel.UniqueID));
        Assert.Same(flipped, Assert.Single(Staged));

        // Match takes face-down pairs as if flipped; the last pairs cleared deal a new board.
        EffectLogic.ApplyEffect(new GameEffect(EffectEnum.Match, 2, 0));
        EngineHost.Run(0.02f);
        // Match 2 takes two pairs: the 12 board cards become 8 and the 1 staged card becomes 3.
        Assert.Equal(8, Board.Count);
        Assert.Equal(3, Staged.Count);
        EffectLogic.ApplyEffect(new GameEffect(EffectEnum.Match, 4, 0));
        EngineHost.Run(0.02f);
        Assert.Equal(4, Staged.Count);
        // Match 4 clears the last 8 board cards and a new 16-card board is dealt; the staged count
        // then reads 4.
        Assert.Equal(16, Board.Count);
        Assert.Empty(Game.Exceptions);
    }

    [Fact]
    public void BossTimerAttacksAndDebuffsTickWithTheirStatusBars()
    {
        Battle();
        var boss = Vars.boss;
        var player = Vars.player;
        Assert.Equal(boss.HP.ToString(), Game.Text(game.bossHP, "StatusText"));
        Assert.Equal($"{player.HP} / {player.MaxHP}", Game.Text(game.playerHP, "StatusText"));

        // The boss attacks every Speed seconds: armor first, then HP, and a stamina point each.
        int armor = player.Armor, stamina = player.Stamina;
        // The extra 0.1 s carries the clock past the first attack. The expected armor assumes the
        // player starts with at least boss.Damage armor.
        EngineHost.Run(boss.Speed + 0.1f);
        Assert.Equal(armor - boss.Damage, player.Armor);
        Assert.Equal(stamina - 1, player.Stamina);
        player.Armor = 1;
        EngineHost.Run(boss.Speed);
        Assert.Equal(0, player.Armor);
        // With 1 armor, armor absorbs 1 and HP loses Damage - 1, so HP reads MaxHP - Damage + 1 if
        // it was full before.
        Assert.Equal(player.MaxHP - boss.Damage + 1, player.HP);
        Assert.Equal($"{player.HP} / {player.MaxHP}", Game.Text(game.playerHP, "StatusText"));

        // A stunned boss does not count down; bleed and acid still hurt each tick.
        EngineHost.Run(1);
        var next = boss.NextAttack;
        int hp = boss.HP, bossArmor = boss.Armor;
        EffectLogic.ApplyEffect(new GameEffect(EffectEnum.Stun, 0, 3));
        EffectLogic.ApplyEffect(new GameEffect(EffectEnum.Bleed, 2, 3));
        EffectLogic.ApplyEffect(new GameEffect(EffectEnum.Corrosion, 3, 3));
        var bars = GameObject.FindGameObjectsWithTag("Debuff");
        Assert.Equal(3, bars.Length);
        EngineHost.Run(1.1f);
        // 1.1 s into the 3 s bleed of 2 per tick, the bar reads value 2 with 2 s left.
        Assert.Equal("2 for 2s", Game.Text(bars.Single(x => x.StatusController().debuffType == BossDebuffs.Bleed), "StatusText"));
        EngineHost.Run(2);
        Assert.Equal(next, boss.NextAttack);
        Assert.Equal(0, boss.Armor);
        // Three ticks: bleed takes 3 × 2 = 6 HP; corrosion's 3 × 3 = 9 strips the armor first and
        // the rest reaches HP. With 4 armor, that is 6 + 5 = 11 HP lost.
        Assert.Equal(hp - 3 * 2 - (3 * 3 - bossArmor), boss.HP);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Debuff"));

        // A slowed boss counts down at the rest of its speed; a buff shows its bar.
        EffectLogic.ApplyEffect(new GameEffect(EffectEnum.Slow, 50, 5));
        EngineHost.Run(2);
        Assert.Equal(next - 1, boss.NextAttack / 1.5m);
        EffectLogic.ApplyEffect(new GameEffect(EffectEnum.HOT, 2, 5));
        EngineHost.Run(1);
        Assert.Equal(PlayerBuffs.HOT, Assert.Single(GameObject.FindGameObjectsWithTag("Buff")).StatusController().buffType);
        Assert.Empty(Game.Exceptions);
    }

    [Fact]
    public void ClearingTheRangeGivesRewardsSavesAndDismissSummonsAndLoadsPickLevel()
    {
        var player = Battle();
        // Adds a Common_Summon drop to the range; after the drop panel is dismissed, the player
        // holds two more game items.
        Vars.LevelRange.LevelRangeDropItems.Add(new LevelRangeDropItemModel(0, 1, (int)DropItemEnum.Common_Summon, 100, 2, 2));
        var cards = player.GameItems.Count;

        PlayUntil(() => Vars.Level == 2 && game.InPlay);
        // Reaching level 2 does not yet count as clearing the range, and the new boss starts at
        // full HP.
        Assert.Equal(0, player.MaxLevelCleared);
        Assert.Equal(Vars.boss.MaxHP, Vars.boss.HP);
        PlayUntil(() => Shown("DropItemPanel"));

        // The drop panel opens when the range ends, and the test expects Level to read 5 and
        // MaxLevelCleared 1.
        Assert.Equal(5, Vars.Level);
        Assert.Equal(1, player.MaxLevelCleared);
        Assert.Equal(200, player.XP);
        Assert.All(player.Decks[0].items, x => Assert.True(x.XP > 0 || x.Level > 1));
        Assert.True(player.Items[DropItemEnum.Coins] >= 100);
        Assert.True(player.Missions.Single(x => x.MissionID == 207).Completed);
        Assert.Equal(1, player.Missions.Single(x => x.MissionID == 1).CompleteQty);
        Assert.Equal("Clear", Game.Text(StateManager.Instance.canvasController.gameObject, "DropItemText"));
        // The save file is decrypted with the player's UniqueID as key; it must already hold the
        // cleared level, XP and coins before dismissal.
        var saved = JsonConvert.DeserializeObject<Player>(Crypto.DecryptStringAES(File.ReadAllText(Game.SavePath), player.UniqueID));
        Assert.Equal(1, saved.MaxLevelCleared);
        Assert.Equal(200, saved.XP);
        Assert.Equal(player.Items[DropItemEnum.Coins], saved.Items[DropItemEnum.Coins]);

        StateManager.Instance.CallActionFired("dropitemdismiss");
        Assert.Equal(cards + 2, player.GameItems.Count);
        Assert.True(Shown("SummonResultsPanel"));
        // LoadScene only takes effect at the end of a frame, so the scene name is read after a
        // short run.
        EngineHost.Run(0.1f);
        Assert.Equal("PickLevel", SceneManager.GetActiveScene().name);
        Assert.Empty(Game.Exceptions);
    }

    [Fact]
    public void DeathUsesAReviveThenEndsInDefeatWithSmallerRewards()
    {
        var player = Battle(profile: p =>
        {
            // One Revive charge in the profile and one Revive item in the deck.
            p.Consumables[(int)ItemClassEnum.Revive] = 1;
            p.Decks[0].items.Add(Item(ItemClassEnum.Revive));
        });
        PlayUntil(() => Vars.Level == 2 && game.InPlay);

        Vars.player.HP = 1;
        Vars.player.Armor = 0;
        // The revive fires on the first death; the test expects full HP and the charge spent, then
        // play resumes within 1.6 s.
        EngineHost.RunUntil(() => !game.InPlay, 20);
        Assert.Equal(Vars.player.MaxHP, Vars.player.HP);
        Assert.Equal(0, Vars.consumables.Single().Value);
        EngineHost.Run(1.6f);
        Assert.True(game.InPlay);

        Vars.player.HP = 1;
        Vars.player.Armor = 0;
        EngineHost.RunUntil(() => Shown("DropItemPanel"), 20);
        Assert.Equal("Defeat", Game.Text(StateManager.Instance.canvasController.gameObject, "DropItemText"));
        // Defeat grants 40 XP against 200 for clearing, and the used revive is gone from the
        // profile.
        Assert.Equal(40, player.XP);
        Assert.Equal(0, player.MaxLevelCleared);
        Assert.Equal(0, player.Consumables[(int)ItemClassEnum.Revive]);
        Assert.Empty(Game.Exceptions);
    }

    [Fact]
    public void ConsumablesSpendAndApplyAndTheTalismanFiresEachCooldown()
    {
        Battle(profile: p =>
        {
            p.Consumables[(int)ItemClassEnum.Match_One] = 3;
            p.Consumables[(int)ItemClassEnum.Minor_Slow] = 7;
            p.Decks[0].items.AddRange(new[] { Item(ItemClassEnum.Match_One), Item(ItemClassEnum.Minor_Slow), Item(ItemClassEnum.Stun) });
        });
        // Of the 7 Minor_Slow held, the battle takes 5 (the slot later reads 4 after one use) and
        // leaves 2 in the profile.
        Assert.Equal(2, StateManager.Instance.player.Consumables[(int)ItemClassEnum.Minor_Slow]);

        Assert.True(EngineHost.Click(game.Consumable1));
        Assert.True(EngineHost.Click(game.Consumable1));
        EngineHost.Run(0.02f);
        // Two clicks in the same frame spend only one charge: the slot reads 2 of 3 and a single
        // pair is staged.
        Assert.Equal("2", Game.Text(game.Consumable1, "Text"));
        Assert.Single(Staged);
        Assert.Equal(14, Board.Count);
        EngineHost.Run(0.6f);
        EngineHost.Click(game.Consumable1);
        EngineHost.Run(0.6f);
        EngineHost.Click(game.Consumable1);
        Assert.Equal(0, Vars.consumables.First().Value);
        // After the third charge is used the click returns false.
        Assert.False(EngineHost.Click(game.Consumable1));

        Assert.True(EngineHost.Click(game.Consumable2));
        Assert.Equal("4", Game.Text(game.Consumable2, "Text"));
        // A Minor_Slow applies a boss Slow of 20.
        Assert.Equal(20, Vars.boss.DebuffValue(BossDebuffs.Slow));

        // The Stun talisman counts down its 15 s cooldown, then stuns the boss for 6 s, and again.
        Assert.True(game.TalismanImage.activeSelf);
        Func<bool> stunned = () => Vars.boss.DebuffTime(BossDebuffs.Stun) > 0;
        Assert.True(EngineHost.RunUntil(stunned, 15));
        var fired = EngineHost.time;
        EngineHost.Run(5);
        // Five seconds after firing, the talisman's countdown text reads 10, which is 15 - 5.
        Assert.Equal("10", Game.Text(game.TalismanImage, "Text"));
        Assert.False(stunned());
        Assert.True(EngineHost.RunUntil(stunned, 15));
        // Two firings come 15 s apart, within 0.1 s.
        Assert.Equal(15, EngineHost.time - fired, 0.1);
        Assert.Empty(Game.Exceptions);
    }

    [Fact]
    public void StartSpendsEnergyShowsHelpThenTheAdOfferAndHelpPauses()
    {
        var player = Battle(prompts: true);
        int energy = player.Energy;
        Assert.True(Shown("HelpPanel"));
        Assert.False(game.InPlay);
        StateManager.Instance.CallActionFired("helppanelclose");
        Assert.False(Shown("HelpPanel"));
        // Energy is spent when the help panel closes; the ad offer panel then opens and no cards
        // are dealt until it is answered.
        Assert.Equal(energy - Vars.LevelRange.EnergyCost, player.Energy);
        Assert.True(Shown("Panel"));
        Assert.False(game.InPlay);
        Assert.Empty(Board);

        EngineHost.Run(0.1f);
        // Confirming the offer gives an XP boost ending more than 59 minutes ahead and starts play
        // with a full board.
        Assert.True(EngineHost.Click(StateManager.Instance.canvasController.transform.FindDeepChild("ConfirmButton").gameObject));
        EngineHost.Run(0.1f);
        Assert.False(Shown("Panel"));
        Assert.True(player.xpBoostTime > DateTime.Now.AddMinutes(59));
        Assert.True(game.InPlay);
        Assert.Equal(16, Board.Count);

        Assert.True(EngineHost.Click(helpButton));
        Assert.True(Shown("HelpPanel"));
        Assert.False(game.InPlay);
        StateManager.Instance.CallActionFired("helppanelclose");
        Assert.True(game.InPlay);

        // Declined, the offer is not made again for a day and the level starts at once.
        player = Battle(prompts: true, profile: p => p.StartHelp = true);
        Assert.True(Shown("Panel"));
        StateManager.Instance.CallActionFired("adcancel");
        Assert.True(game.InPlay);
        Assert.True(player.lastAdRejected > DateTime.Now.AddMinutes(-1));
        Assert.Empty(Game.Exceptions);
    }

    [Fact]
    public void DmgBossCapsArmorOverflowsToHPAndAddsItsBonuses()
    {
        Battle();
        var boss = Vars.boss = new BossLogic { HP = 1000, MaxHP = 1000, Armor = 4 };
        var player = Vars.player;
        var warrior = new WarriorLogic();
        // Every test weapon has value 10, so the expected numbers below follow from that.
        Func<ItemClassEnum, PlayerItem> weapon = x => { var item = Item(x); item.Value = 10; return item; };

        // Armor takes at most what it has and the rest reaches HP; stamina buys half again.
        player.Stamina = 0;
        warrior.DmgBoss(weapon(ItemClassEnum.Arming_Sword));
        // Armor 4 takes 4 of the 10 and HP takes 6: 1000 - 6 = 994.
        Assert.Equal((0, 994), (boss.Armor, boss.HP));
        player.Stamina = 3;
        warrior.DmgBoss(weapon(ItemClassEnum.Arming_Sword));
        // Spending one stamina point (3 to 2) makes the hit 10 × 1.5 = 15: 994 - 15 = 979.
        Assert.Equal((2, 979), (player.Stamina, boss.HP));

        // A spear's AP also hits HP through armor, half again on a stunned boss; an axe's crush
        // adds to the armor damage and never carries to HP.
        player.Stamina = 0;
        boss.Armor = 30;
        warrior.DmgBoss(weapon(ItemClassEnum.Stone_Spear));
        // The spear takes 10 armor (30 to 20) and also 10 HP (979 to 969); on the stunned boss the
        // HP part is 15 (969 to 954).
        Assert.Equal((20, 969), (boss.Armor, boss.HP));
        boss.AddDebuff(new BossDebuff(BossDebuffs.Stun, 0, 5));
        warrior.DmgBoss(weapon(ItemClassEnum.Stone_Spear));
        Assert.Equal((10, 954), (boss.Armor, boss.HP));
        boss.Armor = 15;
        warrior.DmgBoss(weapon(ItemClassEnum.Hand_Axe));
        // The axe removes all 15 armor with a value of 10, and HP stays at 954.
        Assert.Equal((0, 954), (boss.Armor, boss.HP));

        // A staged Flamma and a Boost buff raise the damage in turn; a Leech debuff heals the
        // player a share of it, half again on a bleeding boss.
        var flamma = Item(ItemClassEnum.Flamma);
        flamma.Value = 10;
        warrior.ItemStaged(new CardModel { playerItem = flamma });
        player.AddBuff(new PlayerBuff(PlayerBuffs.Boost, 50, 10));
        boss.AddDebuff(new BossDebuff(BossDebuffs.Leech, 50, 5));
        boss.AddDebuff(new BossDebuff(BossDebuffs.Bleed, 1, 5));
        player.HP = 10;
        warrior.DmgBoss(weapon(ItemClassEnum.Arming_Sword));
        // With these modifiers the sword's 10 becomes 17 boss HP lost, and the player heals 14.
        Assert.Equal(954 - 17, boss.HP);
        Assert.Equal(10 + 14, player.HP);
        Assert.Empty(Game.Exceptions);
    }

    [Fact]
    public void BossCheckTimerFloorsSlowAtTenPercentStopsWhenStunnedAndUsesSpecials()
    {
        Battle();
        var player = Vars.player;
        Func<BossSpecialEnum, BossLogic> boss = special =>
        {
            // Each special boss has speed 10 and damage 5; specialTime is 1 only when a special is
            // given, and the new boss replaces Vars.boss.
            var made = new BossLogic { HP = 50, MaxHP = 100, Speed = 10, Damage = 5, NextAttack = 10, special = special, specialTime = special == 0 ? 0 : 1, specialValue = 20, NextUltimate = 1 };
            made.Initialize();
            return Vars.boss = made;
        };

        var slowed = boss(0);
        slowed.AddDebuff(new BossDebuff(BossDebuffs.Slow, 60, 2));
        slowed.AddDebuff(new BossDebuff(BossDebuffs.Cripple, 50, 2));
        slowed.CheckTimer();
        // Slow 60 plus Cripple 50 would pass 100; the 9.9 factor shows the countdown still moved
        // 0.1 from 10, the ten percent floor.
        Assert.Equal(9.9m * 1.9m, slowed.NextAttack);
        slowed.AddDebuff(new BossDebuff(BossDebuffs.Stun, 0, 1));
        slowed.CheckTimer();
        Assert.Equal(9.9m * 1.9m, slowed.NextAttack);
        // With the stun, NextAttack holds, and after this second check the 2 s debuffs and the 1 s
        // stun have all run out.
        Assert.Empty(slowed.debuffs);
        player.Armor = 10;
        for (int i = 0; i < 9; i++)
            slowed.CheckTimer();
        Assert.Equal(10, player.Armor);
        slowed.CheckTimer();
        // Nine more checks leave the armor alone; the tenth brings the attack, and 5 damage takes
        // armor from 10 to 5.
        Assert.Equal(5, player.Armor);

        player.AddBuff(new PlayerBuff(PlayerBuffs.HOT, 1, 5));
        boss(BossSpecialEnum.HP_Regen).CheckTimer();
        // HP_Regen adds the 20 special value (50 to 70) and also strips the player's buffs.
        Assert.Equal(70, Vars.boss.HP);
        Assert.Empty(player.buffs);
        var regen = boss(BossSpecialEnum.Armor_Regen);
        regen.AddDebuff(new BossDebuff(BossDebuffs.Bleed, 1, 5));
        regen.CheckTimer();
        Assert.Equal(20, regen.Armor);
        // Armor_Regen sets armor to 20 and clears the boss's debuffs.
        Assert.Empty(regen.debuffs);
        player.HP = 30;
        boss(BossSpecialEnum.Ultimate).CheckTimer();
        // This fits 20 damage: the 5 armor left from above absorbs 5 and HP loses 15 (30 to 15).
        Assert.Equal((0, 15), (player.Armor, player.HP));
        var dealt = Cards.ToList();
        boss(BossSpecialEnum.Scramble).CheckTimer();
        EngineHost.Run(0.02f);
        Assert.Equal(16, Board.Count);
        // Scramble destroys every dealt card, so each reads == null through the stub's equality,
        // and deals a new 16.
        Assert.All(dealt, x => Assert.True(x == null));
        Assert.Empty(Game.Exceptions);
    }

    [Fact]
    public void PoisonsSpendOneChargeOfEachHeldPoisonAndBecomeBossDebuffs()
    {
        Battle();
        var boss = Vars.boss;
        boss.AddDebuff(new BossDebuff(BossDebuffs.Bleed, 5, 4));
        int hp = boss.HP;
        Vars.player.HP = 10;
        var items = new[] { ItemClassEnum.Minor_Acidic_Poison, ItemClassEnum.Minor_Leeching_Poison, ItemClassEnum.Minor_Crippling_Poison, ItemClassEnum.Minor_Wounding_Poison, ItemClassEnum.Match_One }.Select(Item).ToList();
        Vars.consumables = new Dictionary<PlayerItem, int> { [items[0]] = 2, [items[1]] = 1, [items[2]] = 0, [items[3]] = 1, [items[4]] = 3 };

        EffectLogic.ApplyEffect(new GameEffect(EffectEnum.Poison, 0, 0));

        // Each held poison loses one charge: acid 2 to 1, leech 1 to 0, wounding 1 to 0. The
        // crippling poison at 0 stays 0 and adds no debuff, and Match_One is untouched.
        Assert.Equal(new[] { 1, 0, 0, 0, 3 }, Vars.consumables.Values);
        Assert.Equal((5, 10), (boss.DebuffValue(BossDebuffs.Acid), boss.DebuffTime(BossDebuffs.Acid)));
        Assert.Equal((50, 20), (boss.DebuffValue(BossDebuffs.Leech), boss.DebuffTime(BossDebuffs.Leech)));
        Assert.Null(boss.GetDebuff(BossDebuffs.Cripple));
        Assert.Equal(10, Vars.player.HP);
        Assert.Equal(hp - 7, boss.HP);
        Assert.Empty(Game.Exceptions);
    }

    [Fact]
    public void AddBuffMergesARepeatedTypeAndBuffsTickOut()
    {
        Battle();
        var player = Vars.player;
        player.AddBuff(new PlayerBuff(PlayerBuffs.Boost, 10, 4));
        player.AddBuff(new PlayerBuff(PlayerBuffs.Boost, 5, 5));
        var boost = Assert.Single(player.buffs);
        // Two Boost buffs merge into a single buff of 13 lasting 7.
        Assert.Equal((13, 7), (boost.value, boost.time));

        player.AddBuff(new PlayerBuff(PlayerBuffs.HOT, 3, 1));
        player.HP = 10;
        player.Stamina = 0;
        player.CheckTimer();
        // One check: HOT 3 heals 10 to 13 and stamina rises 0 to 2; the 1 s HOT expires and the
        // boost drops from 7 to 6.
        Assert.Equal(13, player.HP);
        Assert.Equal(2, player.Stamina);
        Assert.Same(boost, Assert.Single(player.buffs));
        Assert.Equal(6, boost.time);
        Assert.Empty(Game.Exceptions);
    }
}
