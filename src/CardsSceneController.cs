/*
 * Runs the card management scene. A card window lists the player's cards, and selecting one
 * enables lock, enhance, evolve and sell actions for it. Button presses arrive as action codes on
 * StateManager's ActionFired event. Sell and evolve first open a confirm panel and record which
 * one in action, so a later "panelconfirm" knows what to run. The current card is kept in
 * selectedCard and cardInfo, which every action reads, and the message area shows what an evolve
 * would cost. Lock and evolve save player data, and a filter toggle reloads the window with only
 * active-deck cards.
 */
using System.Linq;
using Assets.Scripts.Models;
using Assets.Utils;
using Memory.DataManagers;
using Memory.Models;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Data;
using System;

public class CardsSceneController : MonoBehaviour
{
    public GameObject LockButton;
    public GameObject EnhanceButton;
    public GameObject EvolveButton;
    public GameObject SellButton;
    public GameObject CardWindow;
    public GameObject CheckFilter;
    public GameObject CardsText;
    public GameObject MessageText;

    GameObject selectedCard;
    CardInfoController cardInfo;
    GameObject EvolveText;
    /// <summary>
    /// Color.clear marks the text colour as not yet captured. The first SetMessageText call stores
    /// the coin text's own colour here so it can be restored after showing red.
    /// </summary>
    Color backColor = Color.clear;
    /// <summary>
    /// Holds "sellcard" or "evolve" while the confirm panel is open, and is cleared on cancel.
    /// </summary>
    string action = string.Empty;
    Image coinImage;
    Image itemImage;
    Text itemText;
    Text coinText;
    Button _lockButton;

    CardWindowController _cardWindow;

    /// <summary>
    /// The coins an evolve needs, set in SetMessageText as EnhanceCost times 20. For example, a
    /// cost of 30 needs 600 coins.
    /// </summary>
    int coinCost;

    // Use this for initialization
    void Awake()
    {
        StateManager.Instance.CardSelected += new EventHandler<CardSelectedEventArgs>(Instance_CardSelected);
        StateManager.Instance.ActionFired += new EventHandler<ActionFiredEventArgs>(Instance_ActionFired);
    }

    void Instance_ActionFired(object sender, ActionFiredEventArgs e)
    {
        switch (e.Action)
        {
            case "lock":
                LockCard();
                break;

            case "sellcard":
                action = e.Action;
                // The sale price is half of EnhanceCost times level, using integer division. A
                // cost of 15 at level 3 gives 45/2 = 22.
                int value = (cardInfo.Item.Grade.EnhanceCost.Value * cardInfo.Item.Level) / 2;
                StateManager.Instance.canvasController.ShowConfirmPanel(string.Format("Do you want to sell this card for {0}?", value));
                break;


            case "enhance":
                EnhanceCard();
                break;

            case "evolve":
                action = e.Action;
                StateManager.Instance.canvasController.ShowConfirmPanel(string.Format("Card will be evolved to Grade {0}", cardInfo.Item.GradeID+1));
                break;


            case "panelconfirm":
                // Any confirm that is not a sale is treated as an evolve, so action must be set
                // before the panel opens.
                if (action == "sellcard")
                    SellCard();
                else
                    EvolveCard();
                break;

            case "panelcancel":
                action = string.Empty;
                break;
        }
    }

    void SetCardsText()
    {
        var player = StateManager.Instance.player;
        // Counts only cards against MaxCards; the count turns red at or over the limit.
        var totalCards = player.GameItems.Where(x => x.ItemClass.SubType().ItemTypeID == (int)ItemTypeEnum.Card).Count();
        CardsText.UpdateText("Text", string.Format("{0}/{1}", totalCards, player.MaxCards));

        if (totalCards >= player.MaxCards)
        CardsText.UpdateTextColor("Text", Color.red);
        else
            CardsText.UpdateTextColor("Text", Color.white);
    }

    void SellCard()
    {
       
        // Recomputed with the same formula as the prompt, so the coins given match the price
        // shown.
        var value = (cardInfo.Item.Grade.EnhanceCost.Value * cardInfo.Item.Level) / 2;

        DeckManager.Instance.ReceiveReward(DropItemEnum.Coins, value);
        // The card is removed by UniqueID, and the player's list is replaced with a new one.
        StateManager.Instance.player.GameItems = StateManager.Instance.player.GameItems.Where(x => x.UniqueID != cardInfo.Item.UniqueID).ToList();
        CardWindow.GetComponent<CardWindowController>().SetDeck(null);
        SetCardsText();
        // The sold card is no longer selected, so none of its actions can run again.
        selectedCard = null;
        EnhanceButton.CardSceneButtonController().button.interactable = false;
        EvolveButton.CardSceneButtonController().button.interactable = false;
        SellButton.transform.FindDeepChild("Button").gameObject.GetComponent<Button>().interactable = false;
        _lockButton.interactable = false;
    }

    void SetMessageText()
    {
        if (EvolveText == null)
            EvolveText = MessageText.transform.FindDeepChild("EvolveText").gameObject;

        if (coinImage == null)
            coinImage = MessageText.transform.FindDeepChild("CoinImage").gameObject.GetComponent<Image>();

        if (itemImage == null)
            itemImage = MessageText.transform.FindDeepChild("DropItemImage").gameObject.GetComponent<Image>();

        if (itemText == null)
            itemText = MessageText.transform.FindDeepChild("ItemText").gameObject.GetComponent<Text>();

        if (coinText == null)
            coinText = MessageText.transform.FindDeepChild("CoinText").gameObject.GetComponent<Text>();


        if (backColor == Color.clear)
            backColor = coinText.color;

        if (cardInfo.Item.AllowEvolve())
        {
            // A player holding none of the evolve item has no dictionary entry, which counts as 0.
            var heldQty = StateManager.Instance.player.Items.ContainsKey((DropItemEnum)cardInfo.Item.Grade.DropItemID.Value)
            ? StateManager.Instance.player.Items[(DropItemEnum)cardInfo.Item.Grade.DropItemID.Value] : 0;
            string itemQty = string.Format("{0}/{1}", heldQty, cardInfo.Item.Grade.DropItemQty);

            // Coins are read without a key check, so a Coins entry must already exist in Items.
            var heldCoins = StateManager.Instance.player.Items[DropItemEnum.Coins];
            coinCost = cardInfo.Item.Grade.EnhanceCost.Value * 20;
            itemText.text = itemQty;
            coinText.text = string.Format("{0}/{1}", heldCoins, coinCost);
            // Each count turns red when short. Holding 3 of 5 items shows "3/5" in red, while 5/5
            // keeps the original colour.
            itemText.color = heldQty >= cardInfo.Item.Grade.DropItemQty ? backColor : Color.red;
            coinText.color = heldCoins >= coinCost ? backColor : Color.red;

            itemImage.sprite = StateManager.Instance.CardImages["DropItems"][DropItemDataManager.GetById(cardInfo.Item.Grade.DropItemID.Value).ImageIndex];
            coinImage.gameObject.SetActive(true);
            itemImage.gameObject.SetActive(true);
            // Evolve is enabled only when both the item and coin needs are met. This overrides the
            // AllowEvolve-only setting from SetActiveCard.
            EvolveButton.CardSceneButtonController().button.interactable = heldQty >= cardInfo.Item.Grade.DropItemQty && (heldCoins >= coinCost);
            EvolveText.SetActive(true);
        }
        else
        {
            MessageText.UpdateText("ItemText", "");
            MessageText.UpdateText("CoinText", "");
            coinImage.gameObject.SetActive(false);
            itemImage.gameObject.SetActive(false);
            EvolveText.SetActive(false);
        }
    }

    void Instance_CardSelected(object sender, CardSelectedEventArgs e)
    {
        SetActiveCard(e.Card);
    }

    public void SetActiveCard(GameObject card)
    {
        // Reselecting the same card does nothing. Choosing another card clears the old card's
        // highlight first.
        if (selectedCard != null)
        {
            if (cardInfo.Item.UniqueID != card.CardInfoController().Item.UniqueID)
                cardInfo.Selected = false;
            else
                return;
        }


        if (_lockButton == null)
        {
            _lockButton = LockButton.CardSceneButtonController().button;

        }

        selectedCard = card;
        cardInfo = card.CardInfoController();
        EnhanceButton.CardSceneButtonController().button.interactable = cardInfo.Item.AllowEnhance();
        EvolveButton.CardSceneButtonController().button.interactable = cardInfo.Item.AllowEvolve();
        // A locked card cannot be sold.
        SellButton.transform.FindDeepChild("Button").gameObject.GetComponent<Button>().interactable = !cardInfo.Item.Locked;
        // Lock is disabled for any card that appears in one of the player's decks.
        _lockButton.interactable = !StateManager.Instance.player.Decks.Where(x => x.items.Where(y => y.UniqueID == cardInfo.Item.UniqueID).Any()).Any();

        LockButton.UpdateText("Text", cardInfo.Item.Locked ? "Unlock" : "Lock");

        SetMessageText();
    }

    public void LockCard()
    {
        // The Locked setter on CardInfoController writes the item and shows or hides the lock
        // icon.
        cardInfo.Locked = !cardInfo.Item.Locked;
        LockButton.UpdateText("Text", cardInfo.Item.Locked ? "Unlock" : "Lock");
        SellButton.transform.FindDeepChild("Button").gameObject.GetComponent<Button>().interactable = !cardInfo.Item.Locked;
        StateManager.Instance.dataManager.PlayerData.SaveData();
    }

    public void EnhanceCard()
    {
        // The enhance scene receives the card's UniqueID under "CardID".
        var data = new Dictionary<string, object>();
        data.Add("CardID", cardInfo.Item.UniqueID);
        MasterGameController.Instance.ChangeScene("Enhance", data);
    }

    public void EvolveCard()
    {
        DeckManager.Instance.EvolveCard(cardInfo.Item);
        // Reassigning the same item runs BuildCard again, so the card redraws after EvolveCard
        // changed it.
        cardInfo.Item = cardInfo.Item; //Refresh card
        StateManager.Instance.canvasController.SetDisplayText("Success");
        StateManager.Instance.dataManager.PlayerData.SaveData();
        EnhanceButton.CardSceneButtonController().button.interactable = cardInfo.Item.AllowEnhance();
        // Evolve is switched off here, and SetMessageText then re-evaluates it if the evolved card
        // still allows evolving.
        EvolveButton.CardSceneButtonController().button.interactable = false;
        SetMessageText();
    }

    void OnDestroy()
    {
        // Both handlers are removed so StateManager no longer calls into this object after it is
        // destroyed.
        StateManager.Instance.CardSelected -= new EventHandler<CardSelectedEventArgs>(Instance_CardSelected);
        StateManager.Instance.ActionFired -= new EventHandler<ActionFiredEventArgs>(Instance_ActionFired);
    }

    // Use this for initialization
    void Start()
    {
        _cardWindow = CardWindow.GetComponent<CardWindowController>(); 
        _cardWindow.LoadCards(false);
        // Help is shown only once, because the flag is set and saved on the first visit.
        if (!StateManager.Instance.player.CardsHelp)
        {
            StateManager.Instance.canvasController.ShowHelp(true);
            StateManager.Instance.player.CardsHelp = true;
            StateManager.Instance.dataManager.PlayerData.SaveData();
        }

        var check = CheckFilter.transform.FindDeepChild("Toggle").gameObject.GetComponent<Toggle>();
        // The listener ignores the value it is passed and reads the toggle itself.
        check.onValueChanged.AddListener((c) =>
        {
             ToggleValueChanged(check);
        });

        SetCardsText();
    }

    void ToggleValueChanged(Toggle toggle)
    {
        // The window reloads only when the toggle differs from its current filter.
        if (toggle.isOn != _cardWindow.OnlyActiveDeck)
        {
            _cardWindow.OnlyActiveDeck = toggle.isOn;
            _cardWindow.LoadCards(true);
        }
    }

    void Update()
    {

    }
}
