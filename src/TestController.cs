/*
 * Debug handler for the test scene. Awake turns on StateManager's debug flag. Named actions
 * received through ActionFired reset or max out the saved player, level the player up, advance
 * missions, level every owned item, or show the log. Most actions then refresh the main screen
 * when one exists and save player data. The subscription is added in Start and removed in
 * OnDestroy.
 */
using Assets.Scripts.Models;
using Assets.Utils;
using System.Linq;
using UnityEngine;
using Memory.Models;
using Assets.Data;
using System.Text;

public class TestController : MonoBehaviour
{
    public GameObject Platinum;
    public GameObject Gold;

    private void Awake()
    {
        StateManager.Instance.EnableDebug = true;
    }

    private void Start()
    {
        StateManager.Instance.ActionFired += Instance_ActionFired;
    }

    private void ResetCurrency()
    {
        Gold.GetComponent<ResourceDisplayController>().SetResources();
        Platinum.GetComponent<ResourceDisplayController>().SetResources();
    }

    private void Instance_ActionFired(object sender, ActionFiredEventArgs e)
    {
        switch (e.Action)
        {
            case "newplayer":
                {
                    StateManager.Instance.dataManager.PlayerData.NewPlayer();
                    // The player is re-read after NewPlayer so that StateManager holds the fresh
                    // object.
                    StateManager.Instance.player = StateManager.Instance.dataManager.PlayerData.GetPlayer();
                    MainScreenController.Instance?.SetVariables();
                    ResetCurrency();
                    StateManager.Instance.dataManager.PlayerData.SaveData();
                    break;
                }
            case "maxplayer":
                {
                    StateManager.Instance.dataManager.PlayerData.NewPlayer();
                    StateManager.Instance.player = StateManager.Instance.dataManager.PlayerData.GetPlayer();

                    var player = StateManager.Instance.player;

                    // Stats are written straight onto the new player before anything is saved.
                    player.MaxLevelCleared = 100;
                    player.MaxCards = 500;
                    // Dictionary.Add throws on an existing key, so these lines depend on a new
                    // player starting without entries for these orbs.
                    player.Items.Add(DropItemEnum.Blue_Orb, 1000);
                    player.Items.Add(DropItemEnum.White_Orb, 1000);
                    player.Items.Add(DropItemEnum.Purple_Orb, 1000);
                    player.Items.Add(DropItemEnum.Green_Orb, 1000);
                    player.Items.Add(DropItemEnum.Golden_Orb, 1000);

                    // Grants one fresh copy of every item class that is not a consumable, at
                    // level 1 with no XP.
                    player.GameItems.AddRange(StateManager.Instance.dataManager.ItemClassData.Data.Where(x => x.SubType().ItemTypeID != (int)ItemTypeEnum.Consumable).Select(x => new PlayerItem
                    {
                        Cooldown = x.CooldownStart ?? 0,
                        ItemClass = x,
                        GradeID = x.Rarity().StartGradeID,
                        Level = 1,
                        Locked = false,
                        UniqueID = System.Guid.NewGuid().ToString(),
                        Value = x.StartValue,
                        XP = 0
                    }).ToList());

                    ResetCurrency();
                    MainScreenController.Instance?.SetVariables();
                    StateManager.Instance.dataManager.PlayerData.SaveData();
                    break;
                }
            case "levelplayer":
                {
                    StateManager.Instance.dataManager.PlayerData.LevelUp();
                    MainScreenController.Instance?.SetVariables();
                    StateManager.Instance.dataManager.PlayerData.SaveData();
                    break;
                }
            case "missions":
                {
                    // Incrementing first means the Clear_Level update receives the new highest
                    // level.
                    StateManager.Instance.player.MaxLevelCleared++;
                    StateManager.Instance.dataManager.PlayerData.UpdateDaily(MissionTypeEnum.Clear_Level, StateManager.Instance.player.MaxLevelCleared, 1);

                    StateManager.Instance.dataManager.PlayerData.UpdateDaily(MissionTypeEnum.Win_Battle_Daily, 3, 1);
                    StateManager.Instance.dataManager.PlayerData.UpdateDaily(MissionTypeEnum.Complete_Battle_Daily, 5, 1);
                    StateManager.Instance.dataManager.PlayerData.UpdateDaily(MissionTypeEnum.Enhance_Card_Daily, 5, 1);

                    MainScreenController.Instance?.SetVariables();
                    StateManager.Instance.dataManager.PlayerData.SaveData();
                    break;
                }
            case "allcards":
                {
                    foreach (var item in StateManager.Instance.player.GameItems)
                    {
                        // Every owned item, not only cards, goes through LevelCard with the same
                        // amount.
                        DeckManager.Instance.LevelCard(item, 5000);
                    }

                    StateManager.Instance.dataManager.PlayerData.SaveData();
                    MainScreenController.Instance?.SetVariables();

                    break;
                }
            case "showlog":
                {
                    var sb = new StringBuilder();

                    foreach (var message in StateManager.Instance.LogMessages)
                        sb.AppendLine(message);

                    // The messages are joined one per line into a single error panel.
                    StateManager.Instance.canvasController.ShowError(sb.ToString());
                    // Clearing after display means the next showlog lists only messages logged
                    // since.
                    StateManager.Instance.LogMessages.Clear();
                    break;
                }
        }
    }

    private void OnDestroy()
    {
        StateManager.Instance.ActionFired -= Instance_ActionFired;
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
