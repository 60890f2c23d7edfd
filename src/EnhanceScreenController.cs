/*
 * Runs the enhance screen, where the player sacrifices other cards to give XP to one card. Start
 * finds that card from the CardID filter and loads the card window. Each CardSelected event adds
 * or removes a card and its XP, and SetMessageText recomputes the coin cost, the level preview and
 * the button state. Enhance only shows a confirmation; EnhanceComplete runs when ActionFired
 * delivers panelconfirm. It then levels the card, charges coins, deletes the sacrificed cards and
 * saves, and OnDestroy removes both event handlers.
 */
using Assets.Data;
using Assets.Scripts.Models;
using Assets.Utils;
using Memory.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EnhanceScreenController : MonoBehaviour
{
    public GameObject MessageText, EnhanceButton, CardWindow, EnhanceCard;
    PlayerItem enhanceCard;
    private List<GameObject> selectedCards = new List<GameObject>();
    /// <summary>
    /// Total XP from the selected cards, kept in step with selectedCards by Instance_CardSelected.
    /// </summary>
    int xpGain = 0;
    /// <summary>
    /// True when the level preview reaches the grade's maximum; new selections are refused while it
    /// holds.
    /// </summary>
    bool maxXP;
    Color backColor = Color.clear;
    Text coinText;
    Image coinImage;
    Button _enhanceButton;
    CardWindowController _cardWindow;
    /// <summary>
    /// Computed by SetMessageText and charged by EnhanceComplete.
    /// </summary>
    int cost;

    public static EnhanceScreenController Instance { get; set; }


    private void SetMessageText()
    {
        if (coinImage == null)
        {
            coinImage = MessageText.transform.FindDeepChild("CoinImage").gameObject.GetComponent<Image>();
        }
        if (coinText == null)
        {
            coinText = MessageText.transform.FindDeepChild("CoinText").gameObject.GetComponent<Text>();
            // The label's starting colour is kept so it can be restored after being shown in red.
            backColor = coinText.color;
        }

        int totalCards = selectedCards.Select(x => x.CardInfoController().Item).ToList().Count();
        int newLevel = DeckManager.Instance.CalcLevel(enhanceCard, xpGain);
        // The cost is a flat per-card price from the target's grade: 3 cards at an EnhanceCost of
        // 100 cost 300, and with 250 coins the label reads 250/300 in red and the button stays
        // disabled.
        cost = totalCards * enhanceCard.Grade.EnhanceCost.Value;
        int playerHasCoins = StateManager.Instance.player.Items[DropItemEnum.Coins];

        coinImage.gameObject.SetActive(totalCards > 0);
        coinText.gameObject.SetActive(totalCards > 0);
        coinText.text = $"{playerHasCoins}/{cost}";
        maxXP = newLevel == enhanceCard.Grade.Levels;
        coinText.color = cost > playerHasCoins ? Color.red : backColor;
        // Relies on _enhanceButton, which Start assigns.
        _enhanceButton.interactable = xpGain > 0 && cost <= playerHasCoins;

        MessageText.UpdateText("LevelText", $"{totalCards} Cards  {xpGain} XP  Level {newLevel}/{enhanceCard.Grade.Levels}");
    }

    private void Awake()
    {
        StateManager.Instance.CardSelected += Instance_CardSelected;
        Instance = this;
    }

    private void Instance_CardSelected(object sender, CardSelectedEventArgs e)
    {
        var cardInfo = e.Card.CardInfoController();
        // Cards are compared by item UniqueID; picking a card that is already selected deselects
        // it and subtracts its XPGain.
        if (selectedCards.Where(x => x.CardInfoController().Item.UniqueID == cardInfo.Item.UniqueID).Any())
        {
            selectedCards = selectedCards.Where(x => x.CardInfoController().Item.UniqueID != cardInfo.Item.UniqueID).ToList();
            
            xpGain -= DeckManager.Instance.XPGain(enhanceCard, cardInfo.Item);
            cardInfo.Selected = false;
        }
        else
        {
            // Once the preview is at max level, further cards are rejected and their Selected flag
            // is reset.
            if (maxXP)
            {
                cardInfo.Selected = false;
                return;
            }
            selectedCards.Add(e.Card);
            xpGain += DeckManager.Instance.XPGain(enhanceCard, cardInfo.Item);
        }

        SetMessageText();
    }

    public void Enhance()
    {
        string message = "All cards selected will be destroyed.";
        // Rare and higher rarities trigger the extra warning in the confirmation text.
        if (selectedCards.Where(x => x.CardInfoController().Item.Rarity.RarityID > (int)RarityEnum.Uncommon).Any())
        {
            message += " Rare or greater rarity cards are included.";
        }


        // Nothing is spent here; the work happens in EnhanceComplete when the confirmation arrives
        // as panelconfirm.
        StateManager.Instance.canvasController.ShowConfirmPanel(message, true, String.Empty, String.Empty);
    }

    public void EnhanceComplete()
    {
        // The level before LevelCard is kept so the final message can tell a level-up from a plain
        // XP gain.
        int originalLevel = enhanceCard.Level;
        DeckManager.Instance.LevelCard(enhanceCard, xpGain);
        StateManager.Instance.player.Items[DropItemEnum.Coins] -= cost;

        bool leveledUp = enhanceCard.Level > originalLevel;

        // Delete the selected cards. This action is permanent
        var ids = selectedCards.Select(x => x.CardInfoController().Item.UniqueID).ToList();
        // Sacrificed cards are removed from the player's items by UniqueID before the data is
        // saved.
        StateManager.Instance.player.GameItems = StateManager.Instance.player.GameItems.Where(x => !ids.Contains(x.UniqueID)).ToList();

        _enhanceButton.interactable = false;

        StateManager.Instance.dataManager.PlayerData.UpdateDaily(MissionTypeEnum.Enhance_Card_Daily, 5, 1);
        StateManager.Instance.dataManager.PlayerData.SaveData();
        // The selection is cleared before SetMessageText so that cost and maxXP are recomputed
        // with no pending XP.
        xpGain = 0;
        selectedCards.Clear();
        _cardWindow.LoadCards(true);
        SetMessageText();
        RefreshCard();
        if (maxXP)
        {
            StateManager.Instance.canvasController.SetDisplayText($"Max Level Reached", 1.5f);
            // At max level there is nothing left to enhance, so the scene goes back once the
            // message has shown.
            Invoke("ReturnToPrev", 1.5f);
        }
        else
        {
            if (leveledUp)
            {
                StateManager.Instance.canvasController.SetDisplayText($"Enhanced to level {enhanceCard.Level}", 1.5f);

            }
            else
            {
                StateManager.Instance.canvasController.SetDisplayText($"Success", 1.5f);
            }
        }
    }

    void ReturnToPrev()
    {
        MasterGameController.Instance.ReturnToPrevScene();
    }

    private void Instance_ActionFired(object sender, ActionFiredEventArgs e)
    {
        switch(e.Action)
        {
            case "panelconfirm":
                EnhanceComplete();
                break;
        }
    }

    void RefreshCard()
    {
        EnhanceCard.GetComponent<CardInfoController>().Item = enhanceCard;
    }

    // Start is called before the first frame update
    void Start()
    {
        string id = StateManager.Instance.Filters["CardID"].ToString();
        enhanceCard = StateManager.Instance.player.GameItems.Where(x => x.UniqueID == id).FirstOrDefault();
        RefreshCard();

        StateManager.Instance.ActionFired += Instance_ActionFired;

        _enhanceButton = EnhanceButton.transform.FindDeepChild("Button").gameObject.GetComponent<Button>();
        _enhanceButton.interactable = false;

        _cardWindow = CardWindow.GetComponent<CardWindowController>();
        _cardWindow.LoadCards(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnDestroy()
    {
        // Unsubscribing stops the shared StateManager events from calling into a destroyed screen.
        StateManager.Instance.CardSelected -= Instance_CardSelected;
        StateManager.Instance.ActionFired -= Instance_ActionFired;
    }
}
