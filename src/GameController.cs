/*
 * Runs one battle session over a range of levels. Init charges energy and may first offer an ad
 * prompt, and StartLevel then starts each level, with the boss and player timers polled once a
 * second while InPlay is true. Damage and heal calls change the shared boss and player models in
 * StateManager.Instance.gameVariables: a boss reaching zero HP ends the level, and the player
 * reaching zero HP ends the game unless a revive is used. Action strings from the canvas and ads
 * arrive through ActionFired and carry the start, pause and resume flow. The calls run in the
 * order Init, StartLevel, then EndLevel and StartLevel for each further level, then GameOver and
 * EndGame.
 */
using Assets.Data;
using Assets.Scripts.Classes;
using Assets.Scripts.Data;
using Assets.Scripts.Logic_Controllers;
using Assets.Scripts.Models;
using Assets.Utils;
using Memory.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;


public class GameController : MonoBehaviour
{
    public int PlayerStartHP;
    public int PlayerStartArmor;
    /// <summary>
    /// Screen positions of the first debuff and buff icon; debuffs stack downward from
    /// debuffStartPos and buffs stack upward from buffStartPos.
    /// </summary>
    public Vector2 debuffStartPos;
    public Vector2 buffStartPos;
    /// <summary>
    /// Vertical spacing between icons, used by both the buff stack and the debuff stack.
    /// </summary>
    public float debuffYSkip;
    /// <summary>
    /// Blinks while player HP is below 20% of MaxHP.
    /// </summary>
    public GameObject HeartImage;
    /// <summary>
    /// Shown for half a second whenever the player takes positive damage.
    /// </summary>
    public GameObject AttackImage;
    /// <summary>
    /// Status objects whose StatusController shows the signed damage or heal text for each stat.
    /// </summary>
    public GameObject bossHP;
    public GameObject bossArmor;
    public GameObject playerArmor;
    public GameObject playerHP;
    public GameObject ultimateObj;
    public GameObject levelTextObj;
    public GameObject playerStamina;
    /// <summary>
    /// The first consumable entry goes to Consumable1 and every later entry goes to Consumable2.
    /// </summary>
    public GameObject Consumable1;
    public GameObject Consumable2;
    public GameObject TalismanImage;

    /// <summary>
    /// Longer buff or debuff lists are cut to their first entries up to these counts before icons
    /// are made.
    /// </summary>
    public int MaxVisibleDebuffs;
    public int MaxVisibleBuffs;

    /// <summary>
    /// One icon GameObject per status type, so a type never gets two icons.
    /// </summary>
    private Dictionary<BossDebuffs, GameObject> debuffs = new Dictionary<BossDebuffs, GameObject>();
    private Dictionary<PlayerBuffs, GameObject> buffs = new Dictionary<PlayerBuffs, GameObject>();
    /// <summary>
    /// Filled by EndGame with rolled drops and handed to the reward panel.
    /// </summary>
    private Dictionary<DropItemEnum, int> rewards = new Dictionary<DropItemEnum, int>();

    /// <summary>
    /// Set once a final outcome is reached; blocks repeat GameOver calls and further player timer
    /// ticks.
    /// </summary>
    private bool gameOver;

    /// <summary>
    /// Carries the outcome from GameOver to the delayed EndGame call.
    /// </summary>
    private bool _cleared;

    /// <summary>
    /// True while the heartbeat loop and heart blink are running, so they start only once per
    /// low-HP spell.
    /// </summary>
    private bool nearDeath;

    /// <summary>
    /// Set when an ad prompt is shown; the action handlers start the level only when this is set.
    /// </summary>
    private bool waitToStart;

    /// <summary>
    /// Snapshot of InPlay taken by PauseLevel and restored by ResumeLevel; CheckRevive sets it to
    /// true so play resumes after a revive.
    /// </summary>
    private bool wasInPlay;

    /// <summary>
    /// Set on first startup when help is shown; Init is deferred until the help panel closes.
    /// </summary>
    private bool needsInit;

    /// <summary>
    /// Gates the timers, the boss timer tick and the status text; the timers keep running while
    /// this is false.
    /// </summary>
    public bool InPlay { get; set; }

    /// <summary>
    /// Registers this controller in the shared game variables before any Start runs, and falls back
    /// to range 1, level 1 when no range was chosen.
    /// </summary>
    void Awake()
    {
        StateManager.Instance.gameVariables.gameController = this;
        GamePlayerLogic.SetGamePlayer();
        if(StateManager.Instance.gameVariables.LevelRange == null)
        {
            StateManager.Instance.gameVariables.LevelRange = Memory.DataManagers.LevelRangeDataManager.GetById(1);
            StateManager.Instance.gameVariables.Level = 1;
        }
    }
    
    /// <summary>
    /// Subscribes to actions, and on first startup shows help and delays Init until
    /// "helppanelclose" arrives.
    /// </summary>
    void Start()
    {
        StateManager.Instance.ActionFired += Instance_ActionFired;

        if(!StateManager.Instance.player.StartHelp) //Start Guide if first startup
        {
            needsInit = true;
            StateManager.Instance.player.StartHelp = true;
            StateManager.Instance.canvasController.ShowHelp(true);
        }
        else
        {
            Init();
        }
    }

    /// <summary>
    /// Charges the range's energy cost, then either starts the level at once or shows an ad prompt
    /// and waits for its action.
    /// </summary>
    private void Init()
    {

        var player = StateManager.Instance.player;

        // Energy is taken on every Init, before any prompt, so cancelling an ad does not refund
        // it.
        player.Energy -= StateManager.Instance.gameVariables.LevelRange.EnergyCost;//deduct energy for play

        Debug.Log("Game Controller Start");
        if (!player.NoAds)
        {
            Debug.Log("Checking Ads");
            // The XP ad is offered only when the XP boost has expired and the last rejection is
            // over a day old; the reward ad is offered only if the XP ad was not.
            if (player.xpBoostTime < DateTime.Now && player.lastAdRejected.AddDays(1) < DateTime.Now) //Prompt for XP Boost Ad
            {
                Debug.Log("XP Ad Selected");
                StateManager.Instance.canvasController.ShowConfirmPanel("Would you like to watch an ad for Double XP for 1 Hour?", true, "adxpconfirm", "adcancel");
                waitToStart = true;
            }
            else
            {
                Debug.Log("XP Ad skipped");
                if (player.rewardBoostTime < DateTime.Now && player.lastAdRejected.AddDays(1) < DateTime.Now) //Prompt for Reward Boost Ad
                {
                    Debug.Log("Reward ad selected");
                    StateManager.Instance.canvasController.ShowConfirmPanel("Would you like to watch an ad for Double Rewards for 1 Hour?", true, "adrewardconfirm", "adcancel");
                    waitToStart = true;
                }
            }
        }
        // When a prompt is showing, the level is started later by the "adcancel", "adfailed" or
        // ad-complete actions.
        if (!waitToStart)
            StartLevel();
        else
            Debug.Log("Start Level skipped");

    }

    void OnDestroy()
    {
        StateManager.Instance.ActionFired -= Instance_ActionFired;
    }

    /// <summary>
    /// Dispatches action strings raised through StateManager; unknown actions are ignored.
    /// </summary>
    void Instance_ActionFired(object sender, ActionFiredEventArgs e)
    {
        string action = e.Action;

        switch(action)
        {
            case "dropitemdismiss":
                MasterGameController.Instance.ChangeScene("PickLevel");
                break;
            case "adcancel":
                // For example, a rejection now blocks both ad prompts in Init until this time plus
                // one day has passed.
                StateManager.Instance.player.lastAdRejected = DateTime.Now;//Set last rejection so player is not prompted for Ad again for 24 hours
                if (waitToStart)
                    StartLevel();
                break;
            case "adxpconfirm":
                // The action string passed to ShowAd comes back through ActionFired when the ad
                // completes.
                AdController.Instance.ShowAd("adxpcomplete");
                break;
            case "adxpcomplete":
                StateManager.Instance.player.xpBoostTime = DateTime.Now.AddHours(1); //Set 1 hour xp boost
                if (waitToStart)
                    StartLevel();
                break;
            case "adrewardconfirm":
                AdController.Instance.ShowAd("adrewardcomplete");
                break;
            case "adfailed":
                if (waitToStart)
                    StartLevel();
                break;
            case "openhelp":
                PauseLevel();
                break;
            // Closing help either resumes a level paused by "openhelp" or, after the first-startup
            // help, runs the deferred Init.
            case "helppanelclose":
                if (!needsInit)
                    ResumeLevel();
                else
                {
                    needsInit = false;
                    Init();
                }
                break;
            case "adrewardcomplete":
                StateManager.Instance.player.rewardBoostTime = DateTime.Now.AddHours(1); ////Set 1 hour Reward boost
                if (waitToStart)
                    StartLevel();
                break;
        }
    }

    /// <summary>
    /// Shows the text for 1.5 seconds through the canvas.
    /// </summary>
    private void SetMsgText(string text, bool timedhide = true)
    {
        StateManager.Instance.canvasController.SetDisplayText(text, 1.5f);
    }
    
    /// <summary>
    /// Called from Init, from the ad actions, and by Invoke two seconds after EndLevel clears a
    /// level.
    /// </summary>
    public void StartLevel()
    {
        Debug.Log("Level Started");
        LevelLogic.SetLevel();
        int LevelofRange = StateManager.Instance.gameVariables.Level;
        // The board, consumables and talisman are set up only on the first level of a range and
        // carry over to later levels.
        if (LevelofRange == 1) //set player for new range
        {
            StateManager.Instance.gameVariables.boardController.CreateBoard();
            SetConsumables();
            SetTalisman();
        }
        // Stopping and then starting the game mode restarts the game music for each level.
        SoundController.Instance.PlayGameMode(false);
        SoundController.Instance.PlayGameMode(true);
        // The last level of the range is the boss level: with Levels = 5, level 5 shows "Boss" and
        // switches to the boss loop.
        if (LevelofRange == StateManager.Instance.gameVariables.LevelRange.Levels)
        {
            SetMsgText("Boss");
            SoundController.Instance.PlayGameMode(false);
            SoundController.Instance.PlayLoop(SoundLoops.Boss, true);
        }
        else
            SetMsgText($"Level {StateManager.Instance.gameVariables.LevelRange.LevelRangeID}-{LevelofRange}");

        // The ultimate indicator appears only for a boss with a positive specialTime.
        if (StateManager.Instance.gameVariables.boss.specialTime > 0)
            ultimateObj.SetActive(true);
        else
            ultimateObj.SetActive(false);

        levelTextObj.UpdateText("Text", $"Level {StateManager.Instance.gameVariables.LevelRange.LevelRangeID}-{LevelofRange}");

        // Both timers tick every second after a one-second delay; pausing only clears InPlay,
        // which the ticks check.
        InvokeRepeating("CheckBossTimers", 1f, 1); //Start Boss Attack Cycle
        InvokeRepeating("CheckPlayerTimers", 1f, 1);
        // Clears the transition flag that EndLevel sets between levels.
        StateManager.Instance.gameVariables.InTransition = false;
        StateManager.Instance.gameVariables.boardController.ResetStaged();
        InPlay = true;
    }

    /// <summary>
    /// Only the first talisman in the list is shown; with none, the image is left as it is.
    /// </summary>
    private void SetTalisman()
    {
        if (StateManager.Instance.gameVariables.talismans.Any())//load talisman
        {
            TalismanImage.GetComponent<TalismanController>().SetTalisman(StateManager.Instance.gameVariables.talismans[0]);
            TalismanImage.SetActive(true);
        }
    }

    /// <summary>
    /// Refreshes quantities in the same dictionary order SetConsumables used to assign the slots.
    /// </summary>
    public void UpdateConsumables()
    {
        var slot = 1;
        foreach (var consumable in StateManager.Instance.gameVariables.consumables)
        {
            ((slot == 1) ? Consumable1 : Consumable2).ConsumableController().SetQty(consumable.Value);
            slot++;
        }
    }

    /// <summary>
    /// Assigns consumables to slots and hides unused slots; with one consumable the counter ends at
    /// 2 and Consumable2 is hidden.
    /// </summary>
    private void SetConsumables()
    {
        //create my consumables
        var slot = 1;
        foreach (var consumable in StateManager.Instance.gameVariables.consumables)
        {
            var obj = (slot == 1) ? Consumable1 : Consumable2;
            if (obj != null)
                obj.ConsumableController().SetConsumable(consumable.Key, consumable.Value);
            slot++;
        }

        if (slot<3) //disable remaining item slots
        {
            for (; slot < 3; slot++)
            {
                var obj = (slot == 1) ? Consumable1 : Consumable2;
                obj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Skipped while paused, so boss attacks do not advance.
    /// </summary>
    void CheckBossTimers()
    {
        if (!InPlay)
            return;

        StateManager.Instance.gameVariables.boss.CheckTimer();
    }

    /// <summary>
    /// Stops after game over even if InPlay is still true, and skips ticks while paused.
    /// </summary>
    void CheckPlayerTimers()
    {
        if (gameOver == true)
            return;

        if (this.InPlay)
            StateManager.Instance.gameVariables.player.CheckTimer();
    }

    /// <summary>
    /// Called when boss HP drops to zero. It stops play and the timers and clears boss debuffs,
    /// then either ends the game as cleared on the last level or moves to the next level after two
    /// seconds.
    /// </summary>
    void EndLevel()
    {
        InPlay = false;
        StateManager.Instance.gameVariables.InTransition = true;
        StopInvokes();
        StateManager.Instance.gameVariables.boss.ClearDebuffs();
        if(StateManager.Instance.gameVariables.Level == StateManager.Instance.gameVariables.LevelRange.Levels)
        {
            GameOver(true);
            return;
        }

        StateManager.Instance.gameVariables.Level++;
        SetMsgText($"Clear");
        Invoke("StartLevel", 2);
    }

    /// <summary>
    /// Uses the first consumable of the revive class with a positive count. It restores HP to max,
    /// resets armor to the player's base armor and keeps the larger of base and current stamina. It
    /// returns true so GameOver stops there.
    /// </summary>
    bool CheckRevive()
    {
        var player = StateManager.Instance.gameVariables.player;

        var revive = StateManager.Instance.gameVariables.consumables.Where(x => x.Key.ItemClass.ItemClassID == (int)ItemClassEnum.Revive && x.Value > 0).ToList();

        if (revive.Count>0)
        {
            wasInPlay = true;
            StateManager.Instance.gameVariables.consumables[revive[0].Key] -= 1;
            UpdateConsumables();
            //revive player
            player.HP = player.MaxHP;
            player.Armor = StateManager.Instance.player.Armor;
            player.Stamina = (StateManager.Instance.player.Stamina > player.Stamina) ? StateManager.Instance.player.Stamina : player.Stamina;
            StateManager.Instance.canvasController.SetDisplayText($"Revive Used", 1.5f);
            // ResumeLevel restores InPlay from wasInPlay, which was set to true above.
            Invoke("ResumeLevel", 1.5f);
            SoundController.Instance.PlaySound(SoundsEnum.Rez);
            nearDeath = false;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Restores the InPlay value saved by PauseLevel and unpauses the active sound loop.
    /// </summary>
    private void ResumeLevel()
    {
        InPlay = wasInPlay;
        SoundController.Instance.PauseActiveLoop(false);
    }

    /// <summary>
    /// Saves InPlay before clearing it so ResumeLevel can restore the earlier state.
    /// </summary>
    private void PauseLevel()
    {
        wasInPlay = this.InPlay;
        InPlay = false;
        SoundController.Instance.PauseActiveLoop(true);
    }

    /// <summary>
    /// Handles both outcomes once. A defeat first tries a revive. Otherwise it locks gameOver,
    /// records progress, returns unused consumables to the player's inventory, updates daily
    /// missions and calls EndGame after 1.5 seconds.
    /// </summary>
    void GameOver(bool cleared)
    {
        if (gameOver)
            return;//ignore additional outcomes

        InPlay = false;

        HeartImage.SetActive(false);
        CancelInvoke("ToggleHeartImage");

        if (!cleared && CheckRevive())//check for revive
            return;

        var player = StateManager.Instance.player;

        gameOver = true;
        StopInvokes();

        if (cleared)
        {
            if (StateManager.Instance.player.MaxLevelCleared < StateManager.Instance.gameVariables.LevelRange.LevelRangeID)
            {
                StateManager.Instance.player.MaxLevelCleared = StateManager.Instance.gameVariables.LevelRange.LevelRangeID;
                StateManager.Instance.dataManager.PlayerData.UpdateDaily(MissionTypeEnum.Clear_Level, StateManager.Instance.gameVariables.LevelRange.LevelRangeID);
            }
        }

        foreach (var consumable in StateManager.Instance.gameVariables.consumables)//save any non-used consumables to player data
        {
            // Adds onto the player's count for that item class id, so the player's Consumables
            // must already hold the key.
            player.Consumables[consumable.Key.ItemClass.ItemClassID] += consumable.Value;
        }

        if (cleared)
        {
            StateManager.Instance.dataManager.PlayerData.UpdateDaily(MissionTypeEnum.Win_Battle_Daily, 3);
        }

        StateManager.Instance.dataManager.PlayerData.UpdateDaily(MissionTypeEnum.Complete_Battle_Daily, 5);

        _cleared = cleared;

        StateManager.Instance.canvasController.SetDisplayText((_cleared ? "Level Clear" : "Defeat"), 1.5f);

        Invoke("EndGame", 1.5f);
    }

    /// <summary>
    /// Plays the result music, rolls drops and grants XP, all scaled by the share of levels
    /// finished. Dying on level 3 of 5 gives (3-1)/5 = 0.4, and clearing gives 5/5 = 1.
    /// </summary>
    void EndGame()
    {
        var player = StateManager.Instance.player;
        var lvlRange = StateManager.Instance.gameVariables.LevelRange;
        float PctStagesMet = (float)((_cleared) ? StateManager.Instance.gameVariables.Level : StateManager.Instance.gameVariables.Level - 1) / lvlRange.Levels; //adjustment of rewards based on progress

        SoundController.Instance.PlayGameMode(false);
        SoundController.Instance.PlayLoop(SoundLoops.Boss, false);
        if (_cleared == true)
            SoundController.Instance.PlayLoop(SoundLoops.Victory, true);
        else
            SoundController.Instance.PlayLoop(SoundLoops.Defeat, true);


        foreach (var drop in StateManager.Instance.gameVariables.LevelRange.LevelRangeDropItems) //drop rewards
        {
            // Drop chance scales with progress: Pct 50 at 0.4 gives 25, which passes when the roll
            // from 0 to 99 is 25 or lower.
            float rollChance = (float)drop.Pct * PctStagesMet;
            
            // Quantities scale too but never fall below 1: QtyMin 2 and QtyMax 5 at 0.4 floor to 0
            // and 2, and become 1 and 2.
            var qtyMax = Mathf.FloorToInt((float)drop.QtyMax * PctStagesMet);
            var qtyMin = Mathf.FloorToInt((float)drop.QtyMin * PctStagesMet);
            if (qtyMin < 1) qtyMin = 1;
            if (qtyMax < qtyMin) qtyMax = qtyMin;

            if (UnityEngine.Random.Range(0, 100) <= rollChance) //reward
            {
                int qty = UnityEngine.Random.Range(qtyMin, qtyMax) * ((player.rewardBoostTime > DateTime.Now) ? 2 : 1); //adjust for boost
                // Dictionary.Add throws on a repeated key, so each DropItemID may appear only once
                // among the range's drops.
                rewards.Add((DropItemEnum)drop.DropItemID, qty);
            }
        }

        // XP rounds up: StartXP 100 at 0.4 gives 40, or 80 with an active boost; every deck card
        // then gets ceil(80 * 0.2) = 16.
        int xp = Mathf.CeilToInt((float)lvlRange.StartXP.Value * PctStagesMet) * ((player.xpBoostTime > DateTime.Now) ? 2 : 1);
        int partialXP = Mathf.CeilToInt(xp * .2f);

        foreach (var card in StateManager.Instance.gameVariables.deck)
        {
            DeckManager.Instance.LevelCard(card, partialXP);
        }

        var xpText = $"{xp} XP Gained. {partialXP} XP Gained by all Cards in Deck.";

        foreach (var reward in rewards)
        {
            DeckManager.Instance.ReceiveReward(reward.Key, reward.Value);
        }

        // GainXP reports whether the player leveled up; data is saved after all XP and rewards are
        // applied.
        bool levelUp = StateManager.Instance.dataManager.PlayerData.GainXP(xp);
        StateManager.Instance.dataManager.PlayerData.SaveData();

        StateManager.Instance.canvasController.ShowRewardPanel(rewards, _cleared ? "Clear" : "Defeat", xpText);

        if (levelUp)
        {
            StateManager.Instance.canvasController.SetDisplayText("Level Up", 1.5f);
        }
    }

    void StopInvokes()
    {
        CancelInvoke("CheckBossTimers"); // Stop Boss Attack Cycle
        CancelInvoke("CheckPlayerTimers");
    }

    /// <summary>
    /// Maps each buff type to the sprite index of its status bar icon, with -1 for types that have
    /// none.
    /// </summary>
    int GetBuffIcon(PlayerBuffs buffType)
    {
        switch (buffType)
        {
            case PlayerBuffs.HOT:
                return 5;
            case PlayerBuffs.Bleed:
                return 2;
            case PlayerBuffs.Boost:
                return 7;
            case PlayerBuffs.AP:
                return 0;
            case PlayerBuffs.Stun:
                return 6;
            default:
                return -1;
        }
    }

    /// <summary>
    /// Maps each debuff type to the sprite index of its status bar icon, with -1 for types that
    /// have none.
    /// </summary>
    int GetDebuffIcon(BossDebuffs debuffType)
    {
        switch (debuffType)
        {
            case BossDebuffs.Bleed:
                return 2;
            case BossDebuffs.Slow:
                return 3;
            case BossDebuffs.Stun:
                return 6;
            case BossDebuffs.Acid:
                return 10;
            case BossDebuffs.Cripple:
                return 12;
            case BossDebuffs.Leech:
                return 8;
            default:
                return -1;
        }
    }

    /// <summary>
    /// A negative value heals the boss, capped at MaxHP: DamageBoss(-10) at full HP leaves HP
    /// unchanged but still shows +10. HP at zero or below ends the level.
    /// </summary>
    public void DamageBoss(int value)
    {
        StateManager.Instance.gameVariables.boss.HP -= value;
        if (StateManager.Instance.gameVariables.boss.HP > StateManager.Instance.gameVariables.boss.MaxHP)
            StateManager.Instance.gameVariables.boss.HP = StateManager.Instance.gameVariables.boss.MaxHP;

        bossHP.StatusController().SetDmgText(value * -1);
        if (value > 0)
        {
            SoundController.Instance.PlaySound(SoundsEnum.BossHit);
        }
        if (StateManager.Instance.gameVariables.boss.HP <= 0)
            EndLevel();
    }

    /// <summary>
    /// Armor is not clamped; the hit sound depends on whether armor is still above zero after the
    /// hit.
    /// </summary>
    public void DamageBossArmor(int value)
    {
        StateManager.Instance.gameVariables.boss.Armor -= value;
        if (value > 0)
        {
            if (StateManager.Instance.gameVariables.boss.Armor > 0)
            {
                SoundController.Instance.PlaySound(SoundsEnum.BossArmorHit);
            }
            else
            {
                SoundController.Instance.PlaySound(SoundsEnum.BossArmorBreak);
            }
        }

        bossArmor.StatusController().SetDmgText(value * -1);
    }

    void HideAttackImage()
    {
        AttackImage.SetActive(false);
    }

    /// <summary>
    /// Run every half second by InvokeRepeating from DamagePlayer, so the heart blinks while HP is
    /// low.
    /// </summary>
    void ToggleHeartImage()
    {
        this.HeartImage.SetActive(!HeartImage.activeInHierarchy);
    }

    /// <summary>
    /// Zero is ignored; positive values damage and negative values heal, capped at MaxHP. Death
    /// calls GameOver; otherwise HP under 20% starts the heartbeat, and HP at or above it stops it.
    /// </summary>
    public void DamagePlayer(int value)
    {
        if (value == 0)
            return;

        StateManager.Instance.gameVariables.player.HP -= value;
        playerHP.StatusController().SetDmgText(value * -1);
        if (value > 0)
        {
            SoundController.Instance.PlaySound(SoundsEnum.PlayerHit);
            AttackImage.SetActive(true);
            Invoke("HideAttackImage", 0.5f);
        }
        else
        {
            SoundController.Instance.PlaySound(SoundsEnum.Heal);
        }
        if (StateManager.Instance.gameVariables.player.HP > StateManager.Instance.gameVariables.player.MaxHP)
            StateManager.Instance.gameVariables.player.HP = StateManager.Instance.gameVariables.player.MaxHP;

        if (StateManager.Instance.gameVariables.player.HP <= 0)
        {
            GameOver(false);
            // The heartbeat stops after GameOver, including when a revive was used.
            SoundController.Instance.PlayLoop(SoundLoops.Heartbeat, false);
            return;
        }

        // With MaxHP 100, HP 19 gives 0.19 and starts the warning, while HP 20 clears it.
        if ((float)StateManager.Instance.gameVariables.player.HP / (float)StateManager.Instance.gameVariables.player.MaxHP < .2f)
        {
            if (!nearDeath)
            {
                SoundController.Instance.PlayLoop(SoundLoops.Heartbeat, true);
                InvokeRepeating("ToggleHeartImage", .5f, .5f);
                nearDeath = true;
            }
        }
        else
        {
            nearDeath = false;
            SoundController.Instance.PlayLoop(SoundLoops.Heartbeat, false);
            CancelInvoke("ToggleHeartImage");
            HeartImage.SetActive(false);
        }
    }

    /// <summary>
    /// A negative value restores armor and plays the power-up sound instead of a hit.
    /// </summary>
    public void DamagePlayerArmor(int value)
    {
        StateManager.Instance.gameVariables.player.Armor -= value;
        if (value > 0)
        {
            if (StateManager.Instance.gameVariables.player.Armor > 0)
            {
                SoundController.Instance.PlaySound(SoundsEnum.PlayerArmorHit);
            }
            else
            {
                SoundController.Instance.PlaySound(SoundsEnum.PlayerArmorBreak);
            }
        }
        else
        {
            SoundController.Instance.PlaySound(SoundsEnum.PowerUp);
        }

        playerArmor.StatusController().SetDmgText(value * -1);
    }

    /// <summary>
    /// A negative value restores stamina and plays the power-up sound; positive costs play no
    /// sound.
    /// </summary>
    public void DamagePlayerStamina(int value)
    {
        StateManager.Instance.gameVariables.player.Stamina -= value;
        playerStamina.StatusController().SetDmgText(value * -1);
        if (value < 0)
            SoundController.Instance.PlaySound(SoundsEnum.PowerUp);
    }

    /// <summary>
    /// Passes the card's model to the player before the card object is destroyed.
    /// </summary>
    public void PlayCard(GameObject card)
    {
        StateManager.Instance.gameVariables.player.ItemPlayed(card.CardController().cardModel);

        Destroy(card);
    }
    
    /// <summary>
    /// Syncs buff icons with the list: it cuts the list to the cap, creates missing icons, destroys
    /// icons whose type is absent, then repositions them.
    /// </summary>
    public void SetBuffs(List<PlayerBuffs> playerBuffs)
    {
        //first enforce max value
        if (playerBuffs.Count > this.MaxVisibleBuffs)
            playerBuffs = playerBuffs.Take(this.MaxVisibleBuffs).ToList();

        //create missing buffs
        foreach (var buff in playerBuffs)
        {
            if (!this.buffs.ContainsKey(buff))
                CreateBuff(buff);
        }

        //delete buffs not in list
        foreach (var buff in this.buffs.Where(x => !playerBuffs.Contains(x.Key)).ToList())
        {
            Destroy(buff.Value);
            this.buffs.Remove(buff.Key);
        }

        PositionBuffs();
    }

    public void SetDebuffs(List<BossDebuffs> bossDebuffs)
    {
        //first enforce max value
        if (bossDebuffs.Count > this.MaxVisibleDebuffs)
            bossDebuffs = bossDebuffs.Take(this.MaxVisibleDebuffs).ToList();

        //create missing debuffs
        foreach (var debuff in bossDebuffs)
        {
            if (!this.debuffs.ContainsKey(debuff))
                CreateDebuff(debuff);
        }

        //delete debuffs not in list
        foreach (var debuff in this.debuffs.Where(x => !bossDebuffs.Contains(x.Key)).ToList())
        {
            Destroy(debuff.Value);
            this.debuffs.Remove(debuff.Key);
        }

        PositionDebuffs();
    }
    /// <summary>
    /// Instantiates the StatusBar prefab from Resources; the icon has no position until
    /// PositionDebuffs runs.
    /// </summary>
    private void CreateDebuff(BossDebuffs debuff)
    {
        var GO = Instantiate<GameObject>(Resources.Load<GameObject>("StatusBar"));
        GO.tag = "Debuff";
        var ctrl = GO.StatusController();
        ctrl.debuffType = debuff;
        ctrl.spriteIndex = GetDebuffIcon(debuff);
        ctrl.statusType = StatusType.Debuff;
        this.debuffs.Add(debuff, GO);
    }
    private void CreateBuff(PlayerBuffs buff)
    {
        var GO = Instantiate<GameObject>(Resources.Load<GameObject>("StatusBar"));
        GO.tag = "Buff";
        var ctrl = GO.StatusController();
        ctrl.buffType = buff;
        ctrl.spriteIndex = GetBuffIcon(buff);
        ctrl.statusType = StatusType.Buff;
        this.buffs.Add(buff, GO);
    }

    /// <summary>
    /// Adds the buff to the player model, then calls the player's SetBuffs to refresh.
    /// </summary>
    public void AddBuff(PlayerBuff buff)
    {
        StateManager.Instance.gameVariables.player.AddBuff(buff);
        StateManager.Instance.gameVariables.player.SetBuffs();
    }

    /// <summary>
    /// Removes only the icon and leaves the player model untouched; unknown types are ignored.
    /// </summary>
    public void RemoveBuff(PlayerBuff buff)
    {
        if (this.buffs.ContainsKey(buff.buffType))
        {
            Destroy(this.buffs[buff.buffType]);
            this.buffs.Remove(buff.buffType);
            PositionBuffs();
        }
    }

    /// <summary>
    /// Adds the debuff to the boss model, then calls the boss's SetDebuffs to refresh.
    /// </summary>
    public void AddDebuff(BossDebuff debuff)
    {
        StateManager.Instance.gameVariables.boss.AddDebuff(debuff);
        StateManager.Instance.gameVariables.boss.SetDebuffs();
    }

    public void RemoveDebuff(BossDebuffs debuffType)
    {
        if (this.debuffs.ContainsKey(debuffType))
        {
            Destroy(this.debuffs[debuffType]);
            this.debuffs.Remove(debuffType);
            PositionDebuffs();
        }
    }

    /// <summary>
    /// Only active icons get a slot, in dictionary order; the third active icon (i = 2) sits at
    /// buffStartPos.y + 2 * debuffYSkip.
    /// </summary>
    public void PositionBuffs()
    {
        int i = 0;
        foreach (KeyValuePair<PlayerBuffs, GameObject> buff in this.buffs)
        {
            if (buff.Value.activeInHierarchy)
            {
                Vector2 v = new Vector2(buffStartPos.x, buffStartPos.y + (i * debuffYSkip));
                buff.Value.transform.position = v;
                i++;
            }
        }
    }

    /// <summary>
    /// Stacks downward: the third active icon sits at debuffStartPos.y - 2 * debuffYSkip.
    /// </summary>
    public void PositionDebuffs()
    {
        int i = 0;
        foreach (KeyValuePair<BossDebuffs, GameObject> debuff in this.debuffs)
        {
            if (debuff.Value.activeInHierarchy)
            {
                Vector2 v = new Vector2(debuffStartPos.x, debuffStartPos.y - (i * debuffYSkip));
                debuff.Value.transform.position = v;
                i++;
            }
        }
    }

    /// <summary>
    /// Builds the label for a status bar, and returns an empty string while not in play. A debuff
    /// with value 5 and 3 seconds left reads "5 for 3s", or "3" when its value is 0.
    /// </summary>
    public string GetStatusText(StatusType statusType, BossDebuffs debuffType, PlayerBuffs buffType)
    {
        if (!InPlay)
            return string.Empty;

        var boss = StateManager.Instance.gameVariables.boss;
        var player = StateManager.Instance.gameVariables.player;

        switch (statusType)
        {
            case StatusType.BossDefense:
                return boss.Armor.ToString();
            case StatusType.BossHP:
                return boss.HP.ToString();
            case StatusType.PlayerDefense:
                return player.Armor.ToString();
            case StatusType.PlayerHP:
                return $"{player.HP} / {player.MaxHP}";
            case StatusType.BossAttack:
                return $"{boss.Damage} in {boss.NextAttack}s";
            case StatusType.Debuff:
                int time = boss.DebuffTime(debuffType);
                if (time > 0)
                {
                    int value = boss.DebuffValue(debuffType);
                    return (value > 0) ? $"{value} for {time}s" : $"{time}";
                }
                return string.Empty;
            case StatusType.Buff:
                int btime = player.BuffTime(buffType);
                if (btime > 0)
                {
                    int value = player.BuffValue(buffType);
                    return (value > 0) ? $"{value} for {btime}s" : $"{btime}";
                }
                return string.Empty;
            case StatusType.Stamina:
                return player.Stamina.ToString();
            case StatusType.BossUltimate:
                return $"{boss.NextUltimate}s";
            default:
                return string.Empty;
        }
    }

    void Update()
    {

    }
}
