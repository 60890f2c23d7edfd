/*
 * Drives one summon offer on the summon screen: it shows the offer's text, costs and currency
 * image, and wires a single-summon and a five-summon button. A button press first runs the
 * purchase check, then opens a confirm panel. The player's answer arrives later as a named action
 * through StateManager.ActionFired, and Instance_ActionFired routes it to completing the summon,
 * moving to a shop scene, or cancelling. SetSummon keeps this item's flags and the scene-wide
 * SummonSceneController.InSummon in step, so a press on any item is ignored while a confirm is
 * pending.
 */
using Assets.Data;
using Assets.Models;
using Assets.Utils;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Memory.DataManagers;
using Memory.Models;

public class SummonItemController : MonoBehaviour, IItemController
{
    private SummonItemModel _item;
    private Button _singleSummon;
    private Button _multiSummon;
    /// <summary>
    /// Set on every button press, even when the purchase check then fails, so the shop and cancel
    /// answers still reach this item.
    /// </summary>
    private bool _summonActive;
    /// <summary>
    /// Either 1 or 5, passed to CheckPurchase to choose which cost applies.
    /// </summary>
    private int _summonQty = 1;
    private List<Assets.Scripts.Models.PlayerItem> _summonItems;
    /// <summary>
    /// True only once a purchase confirm panel has been shown, so the completion actions act only
    /// after that.
    /// </summary>
    private bool inSummon;

    /// <summary>
    /// Assigning this performs all setup: texts and colours, the currency sprite taken from the
    /// drop item's image index, button listeners, and registration with the scene controller.
    /// </summary>
    public object Item
    {
        set
        {
            _item = (SummonItemModel)value;

            gameObject.UpdateText("MainText", _item.Description);
            gameObject.UpdateText("GradeText", _item.SubDescription);
            gameObject.UpdateText("SingleAmountText", _item.SingleCost.ToString());
            gameObject.UpdateText("MultiAmountText", _item.TenCost.ToString());
            gameObject.UpdateTextColor("MainText", _item.Color);
            gameObject.UpdateTextColor("GradeText", _item.Color);

            var imageIndex = DropItemDataManager.GetById(_item.DropItemID).ImageIndex;
            gameObject.transform.FindDeepChild("MultiImage").gameObject.GetComponent<Image>().sprite = StateManager.Instance.CardImages["DropItems"][imageIndex];
            gameObject.transform.FindDeepChild("SingleImage").gameObject.GetComponent<Image>().sprite = StateManager.Instance.CardImages["DropItems"][imageIndex];

            _singleSummon = gameObject.transform.FindDeepChild("SingleSummon").GetComponent<Button>();
            _multiSummon = gameObject.transform.FindDeepChild("MultipleSummon").GetComponent<Button>();

            _singleSummon.onClick.AddListener(SingleSummon);
            _multiSummon.onClick.AddListener(MultiSummon);

            // Registering here lets SummonSceneController.SetResources refresh this item's buttons
            // after every summon.
            SummonSceneController.Instance.SummonItems.Add(this);
            SetButtonStatus();
        }
    }

    public void SetButtonStatus()
    {
        // The indexer needs an existing entry for this currency; CheckPurchase tests ContainsKey
        // before reading the balance.
        var currentAmount = StateManager.Instance.player.Items[(DropItemEnum)_item.DropItemID];
        // The comparison is strictly greater than, so holding exactly MaxCards cards still leaves
        // the button usable.
        var tooManyCards = StateManager.Instance.player.GetByType(ItemTypeEnum.Card).Count > StateManager.Instance.player.MaxCards;

        // single purchase ok all the time!
        _multiSummon.interactable = currentAmount >= _item.TenCost && !tooManyCards;
    }

    private bool CheckPurchase(int Qty)
    {
        // A quantity of 5 is charged TenCost; any other quantity is charged SingleCost.
        var cost = Qty == 5 ? _item.TenCost : _item.SingleCost;
        var tooManyCards = StateManager.Instance.player.GetByType(ItemTypeEnum.Card).Count > StateManager.Instance.player.MaxCards;

        // A missing currency entry and a low balance both lead to the shop offer. This test comes
        // before the card-limit test, so a player short on both sees only the currency message.
        if (!StateManager.Instance.player.Items.ContainsKey((DropItemEnum)_item.DropItemID) || StateManager.Instance.player.Items[(DropItemEnum)_item.DropItemID] < cost)
        {
            StateManager.Instance.canvasController.ShowConfirmPanel("You do not have enough to purchase this. Do you wish to purchase more?", true, "summonmore", "summoncancel");
            return false;
        }
        if (tooManyCards)
        {
            StateManager.Instance.canvasController.ShowConfirmPanel("You have too many cards. You can make room by selling cards or using them for evolving. Do you wish to purchase more space?", true, "summontoomanyconfirm", "summoncancel");
            return false;
        }

        return true;
    }

    private void SingleSummon()
    {
        // The scene-wide flag blocks a new press on any item while a confirm panel is pending.
        if (SummonSceneController.Instance.InSummon) return;

        _summonActive = true;
        _summonQty = 1;

        if (CheckPurchase(_summonQty))
        {
            SingleSummonConfirm();
        }
    }

    private void SingleSummonConfirm()
    {
        SetSummon(true);
        StateManager.Instance.canvasController.ShowConfirmPanel(string.Format("Do you wish to purchase a {0}?", _item.Description), true, "singlesummon", "summoncancel");
    }

    private void SetSummon(bool active)
    {
        _summonActive = active;
        inSummon = active;
        SummonSceneController.Instance.InSummon = active;
    }

    private void SingleSummonComplete()
    {
        SetSummon(false);

        SummonSceneController.Instance.DoSummon(_item, 1, _item.SingleCost);

        // An Epic_Summon additionally triggers MasterGameController.DoBackup once the summon has
        // been handed to the scene.
        if (_item.SummonItemID == (int)SummonItemEnum.Epic_Summon) MasterGameController.Instance.DoBackup();
    }

    private void MultiSummon()
    {
        if (SummonSceneController.Instance.InSummon) return;

        _summonActive = true;
        _summonQty = 5;

        if (CheckPurchase(_summonQty))
        {
            MultiSummonConfirm();
        }
    }

    private void MultiSummonConfirm()
    {
        StateManager.Instance.canvasController.ShowConfirmPanel(string.Format("Do you wish to purchase 5 {0}s?", _item.Description), true, "multisummon", "summoncancel");
        SetSummon(true);
    }

    private void MultiSummonComplete()
    {
        SetSummon(false);

        SummonSceneController.Instance.DoSummon(_item, 5, _item.TenCost);

        if (_item.SummonItemID == (int)SummonItemEnum.Epic_Summon) MasterGameController.Instance.DoBackup();
    }

    private void Start()
    {
        // The handler is removed in OnDestroy, so the shared StateManager event does not keep
        // calling a destroyed item.
        StateManager.Instance.ActionFired += Instance_ActionFired;
    }

    private void OnDestroy()
    {
        StateManager.Instance.ActionFired -= Instance_ActionFired;
    }

    private void Instance_ActionFired(object sender, ActionFiredEventArgs e)
    {
        // Every item receives every action, so only the item whose button was pressed goes on to
        // act on the shared action names.
        if (!_summonActive) return;

        if (e.Action == "singlesummon" && inSummon)
        {
            SingleSummonComplete();
        }
        if (e.Action == "multisummon" && inSummon)
        {
            MultiSummonComplete();
        }
        if (e.Action == "summonmore")
        {
            // A coin summon sends the player to the platinum shop, anything else to the coin shop.
            StateManager.Instance.ShopScreen = _item.DropItemID == (int)DropItemEnum.Coins ? "platinumshop" : "coinshop";
            MasterGameController.Instance.ChangeScene("ShopScene");
        }
        if (e.Action == "summontoomanyconfirm")
        {
            StateManager.Instance.ShopScreen = "platinumshop";
            MasterGameController.Instance.ChangeScene("ShopScene");
        }
        // Clearing the flags here lets the buttons on all items respond again.
        if (e.Action == "summoncancel")
        {
            SetSummon(false);
        }
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
