/*
 * Drives the main menu screen by showing the player's energy, level, XP, boost timers and mission
 * alert, and by locking the menu buttons for a locked player. It also turns state-manager actions
 * into ad prompts, rewards, scene changes and panel toggles. Start schedules CheckEnergy every
 * second; CheckEnergy regenerates energy, refreshes the countdowns and then calls SetVariables. Ad
 * rewards run in steps held in adcode: a request stores the code and shows a confirm panel,
 * panelconfirm plays the ad, adcomplete grants what adcode names, and panelcancel clears it.
 */
using Assets.Scripts.Models;
using Assets.Utils;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class MainScreenController : MonoBehaviour
{
    public GameObject EnergyObject;
    public GameObject RegisterButton;
    public GameObject LevelText;
    public GameObject XPBoost;
    public GameObject RewardBoost;
    public GameObject MissionAlert;
    public GameObject CloudSavePanel;
    public GameObject Platinum;
    public GameObject Gold;
    public GameObject PlayButton;
    public GameObject CardsButton;
    public GameObject DeckButton;
    public GameObject SummonButton;
    public GameObject StoreButton;
    public GameObject MissionButton;
    public GameObject VersionText;
    public static MainScreenController Instance { get; set; }
    /// <summary>
    /// Pending ad reward, one of "recharge", "xpboost" or "rewardboost"; empty when nothing is
    /// pending.
    /// </summary>
    private string adcode = string.Empty;

    /// <summary>
    /// Update text controls on page
    /// </summary>
    public void SetVariables()
    {
        Player player = StateManager.Instance.player;
        EnergyObject.UpdateText("EnergyText", string.Format("{0}/{1}", player.Energy, player.MaxEnergy));
        LevelText.UpdateText("LevelText", string.Format("Level {0}", player.Level));
        
        // At level 100 or above the XP counter is blanked instead of showing progress.
        if (player.Level >= 100)
        {
            LevelText.UpdateText("XPText", "");
        }
        else
        {
            LevelText.UpdateText("XPText", $"{player.XP}/{player.XPNext}");
        }

        // The alert shows while at least one mission is completed but its reward has not yet been
        // collected.
        bool showMission = player.Missions.Where(x => x.Completed && !x.Received).Any();

        MissionAlert.SetActive(showMission);
    }

    public void ResetCurrency()
    {
        Gold.GetComponent<ResourceDisplayController>().SetResources();
        Platinum.GetComponent<ResourceDisplayController>().SetResources();
    }

    /// <summary>
    /// Enables or disables the nested "Button" of all six menu buttons together, following the
    /// player's Locked flag.
    /// </summary>
    public void SetLocked()
    {
        bool locked = StateManager.Instance.player.Locked;

        PlayButton.transform.FindDeepChild("Button").GetComponent<Button>().interactable = !locked;
        CardsButton.transform.FindDeepChild("Button").GetComponent<Button>().interactable = !locked;
        DeckButton.transform.FindDeepChild("Button").GetComponent<Button>().interactable = !locked;
        SummonButton.transform.FindDeepChild("Button").GetComponent<Button>().interactable = !locked;
        StoreButton.transform.FindDeepChild("Button").GetComponent<Button>().interactable = !locked;
        MissionButton.transform.FindDeepChild("Button").GetComponent<Button>().interactable = !locked;
    }

    /// <summary>
    /// Energy grows by one point per full five minutes since LastEnergy, and LastEnergy advances
    /// only by the minutes consumed, so leftover time carries over. Example: 7 min 20 s elapsed
    /// gives totalMins 7, remainderMin 2 and secs 20. One point is added, LastEnergy moves forward
    /// 5 minutes, and the countdown reads (5-2-1):(60-20) = "2:40".
    /// </summary>
    private void CheckEnergy()
    {
        Player player = StateManager.Instance.player;

        // Returns early while no player is loaded.
        if (player == null)
        {
            return;
        }

        int energyTimer = 5;
        DateTime now = DateTime.Now;
        TimeSpan ts = now.Subtract(player.LastEnergy);
        int totalMins = (int)ts.TotalMinutes;
        int remainderMin = totalMins % energyTimer;
        int secs = (int)ts.TotalSeconds - (totalMins * 60);

        // On an exact minute, secs becomes 60 and one minute is borrowed. With 7 min 0 s elapsed,
        // remainderMin drops from 2 to 1 and the countdown reads "3:00" rather than "2:60".
        if (secs == 0)
        {
            secs = 60;
            remainderMin -= 1;
        }

        // Energy
        if (ts.TotalMinutes > energyTimer)
        {
            int count = totalMins / energyTimer;
            player.Energy += count;
            player.LastEnergy = player.LastEnergy.AddMinutes(count * energyTimer);
        }

        string tl = "";

        // At or above the cap, energy is clamped to MaxEnergy and the clock restarts from now, so
        // time spent full never banks extra points.
        if (player.Energy >= player.MaxEnergy)
        {
            player.LastEnergy = now;
            player.Energy = player.MaxEnergy;
            tl = "0:00";
        }
        else
        {
            // Minutes left in the current interval, then seconds padded to two digits; a leading
            // zero is added when 60 - secs is below 10.
            tl = string.Format("{0}:{1}{2}", ((energyTimer - remainderMin) - 1), secs > 50 ? "0" : "", 60 - secs);
        }

        EnergyObject.UpdateText("TimeText", tl);

        // XP Boost
        if (player.xpBoostTime < now)
        {
            // An expired boost shows "0:00"; otherwise the remaining minutes and zero-padded
            // seconds are shown, so 12 min 5 s reads "12:05".
            XPBoost.UpdateText("TimeText", "0:00");
        }
        else
        {
            ts = player.xpBoostTime.Subtract(now);
            XPBoost.UpdateText("TimeText", $"{ts.Minutes}:{(ts.Seconds < 10 ? "0" : "")}{ts.Seconds}");
        }

        // Reward Boost
        if (player.rewardBoostTime < now)
        {
            RewardBoost.UpdateText("TimeText", "0:00");
        }
        else
        {
            ts = player.rewardBoostTime.Subtract(now);
            RewardBoost.UpdateText("TimeText", $"{ts.Minutes}:{(ts.Seconds < 10 ? "0" : "")}{ts.Seconds}");
        }

        // Refreshes the energy, level and mission alert after regeneration.
        SetVariables();
    }

    private void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    private void Start()
    {
        // Subscribed here and removed in OnDestroy; this one handler serves every action string
        // below.
        StateManager.Instance.ActionFired += Instance_ActionFired;
        SetVariables();
        SetLocked();
        // First check after half a second, then once per second while the screen exists.
        InvokeRepeating("CheckEnergy", 0.5f, 1f);
        VersionText.UpdateText("Text", Application.version);

        // The help screen appears only on the first visit; the flag is saved at once so it is not
        // shown again.
        if (!StateManager.Instance.player.StartHelp)
        {
            StateManager.Instance.canvasController.ShowHelp(true);
            StateManager.Instance.player.StartHelp = true;
            StateManager.Instance.dataManager.PlayerData.SaveData();
        }

        StateManager.Instance.dataManager.PlayerData.ResetDailies();

        // A cloud backup is started when the last one is more than a day old.
        if(StateManager.Instance.player.lastBackup < DateTime.Now.AddDays(-1))
        {
            DoBackup();
        }
    }

    /// <summary>
    /// Hands the backup to the persistent MasterGameController, which records the time only on
    /// success.
    /// </summary>
    private async System.Threading.Tasks.Task DoBackup()
    {
        MasterGameController.Instance.DoBackup();
    }

    private void OnDestroy()
    {
        // Detaching keeps the state manager from calling into this destroyed screen, and
        // CancelInvoke stops the energy timer.
        StateManager.Instance.ActionFired -= Instance_ActionFired;
        CancelInvoke("CheckEnergy");
    }

    private void Instance_ActionFired(object sender, ActionFiredEventArgs e)
    {
        switch (e.Action)
        {
            case "recharge":
                RechargeEnergy();
                break;

            case "adcomplete":
                // The reward granted depends on the pending request in adcode; each boost lasts 60
                // minutes from now and is saved.
                if (adcode == "recharge")
                {
                    RechargeEnergyComplete();
                }

                if(adcode == "xpboost")
                {
                    StateManager.Instance.player.xpBoostTime = DateTime.Now.AddMinutes(60);
                    StateManager.Instance.canvasController.SetDisplayText("Boost Received", 1.5f);
                    StateManager.Instance.dataManager.PlayerData.SaveData();
                }

                if (adcode == "rewardboost")
                {
                    StateManager.Instance.player.rewardBoostTime = DateTime.Now.AddMinutes(60);
                    StateManager.Instance.canvasController.SetDisplayText("Boost Received", 1.5f);
                    StateManager.Instance.dataManager.PlayerData.SaveData();
                }

                break;

            case "cardindex":
                MasterGameController.Instance.ChangeScene("CardIndex");
                break;

            case "transfer":
                CloudSavePanel.SetActive(true);
                break;

            case "closetransfer":
                CloudSavePanel.SetActive(false);
                break;

            case "xpboost":
                // Without NoAds the request is stored in adcode and a confirm panel is shown;
                // confirming leads to panelconfirm and then adcomplete.
                if (!StateManager.Instance.player.NoAds)
                {
                    adcode = e.Action;
                    StateManager.Instance.canvasController.ShowConfirmPanel("Would you like to watch a short ad for a 1 hour of double XP?", true, "", "");
                }
                else
                {
                    StateManager.Instance.player.xpBoostTime = DateTime.Now.AddMinutes(60);
                    StateManager.Instance.canvasController.SetDisplayText("Boost Received", 1.5f);
                }
                break;

            case "rewardboost":
                if (!StateManager.Instance.player.NoAds)
                {
                    adcode = e.Action;
                    StateManager.Instance.canvasController.ShowConfirmPanel("Would you like to watch a short ad for a 1 hour of double rewards?", true, "", "");
                }
                else
                {
                    StateManager.Instance.player.rewardBoostTime = DateTime.Now.AddMinutes(60);
                    StateManager.Instance.canvasController.SetDisplayText("Boost Received", 1.5f);
                }
                break;

            case "rechargeconfirm":
                // Grants the recharge directly, without checking adcode.
                RechargeEnergyComplete();
                break;

            case "panelconfirm":
                AdController.Instance.ShowAd("");
                break;
            case "panelcancel":
                // With adcode cleared, a later adcomplete matches no request and grants nothing.
                adcode = string.Empty;
                break;

            case "inventory":
                MasterGameController.Instance.ChangeScene("Inventory");
                break;
        }
    }

    /// <summary>
    /// NoAds players recharge immediately; others get a confirm panel, and adcode "recharge" lets
    /// adcomplete finish the recharge.
    /// </summary>
    private void RechargeEnergy()
    {
        if (StateManager.Instance.player.NoAds)
        {
            RechargeEnergyComplete();
            return;
        }

        adcode = "recharge";
        StateManager.Instance.canvasController.ShowConfirmPanel("Would you like to watch a video to recharge your Energy?", true, "", "");
    }
    /// <summary>
    /// Fills energy to MaxEnergy and refreshes the displayed texts.
    /// </summary>
    private void RechargeEnergyComplete()
    {
        StateManager.Instance.player.Energy = StateManager.Instance.player.MaxEnergy;
        StateManager.Instance.canvasController.SetDisplayText("Energy Recharged", 1.5f);
        SetVariables();
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
