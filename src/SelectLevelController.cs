/*
 * Handles picking a level: it stores the choice, then checks energy and the active deck's
 * consumables, and switches to gameplay when both pass. It also reacts to panel actions: it opens
 * the shop, starts the stored level anyway, or returns to the start screen when energy is short.
 */
using Assets.Data;
using Assets.Scripts.Logic_Controllers;
using Assets.Scripts.Models;
using Assets.Utils;
using Memory.DataManagers;
using Memory.Models;
using System;
using UnityEngine;

public class SelectLevelController : MonoBehaviour
{
    public GameObject ScrollingWindow;
    LevelRangeModel _level;
    public static SelectLevelController Instance { get; set; }

    public void LevelPicked(LevelRangeModel level) {
        // The level is stored first so that a later "panelcancel" action can still launch it.
        _level = level;
        Player player = StateManager.Instance.player;
        // The comparison is strict, so energy equal to the cost is enough; 5 energy against a cost
        // of 5 passes.
        if (player.Energy < level.EnergyCost)
        {
            StateManager.Instance.canvasController.ShowConfirmPanel("You do not have enough energy to continue, you can return to the start menu to recharge your energy.", true, "noenergyconfirm", "noenergycancel");
        }
        else if (DeckManager.Instance.CheckConsumables(player.Decks[player.ActiveDeck]))
        {
            // This runs only when CheckConsumables returns true for the active deck; otherwise
            // nothing starts here.
            LaunchLevel();
        }
    }

    private void LaunchLevel() {
        LevelLogic.InitializeLevel(_level.LevelRangeID);
        MasterGameController.Instance.ChangeScene("GamePlay");
    }

    private void Awake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        StateManager.Instance.ActionFired += Instance_ActionFired;
        ScrollingWindow.GetComponent<ScrollWindowController>().LoadItems<LevelRangeModel>(StateManager.Instance.dataManager.LevelRangeData.Data);
    }

    void OnDestroy()
    {
        StateManager.Instance.ActionFired -= Instance_ActionFired;
    }

    private void Instance_ActionFired(object sender, ActionFiredEventArgs e)
    {
        switch (e.Action) {
            case "panelconfirm":
                MasterGameController.Instance.ChangeScene("ShopScene");
                break;
            case "panelcancel":
                LaunchLevel();
                break;
            case "noenergyconfirm":
                MasterGameController.Instance.ChangeScene("StartScreen");
                break;
            default:
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
