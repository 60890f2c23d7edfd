/*
 * Runs the in-game shop screen: it fills the gold, platinum, legendary and epic panels with item
 * buttons and cards, then reacts to string actions raised through StateManager.ActionFired and to
 * card selections. A purchase takes two steps: ConfirmPurchase stores the pending order in the
 * rwi_ fields and opens a confirm panel, and the later "panelconfirm" action completes it through
 * BuyItem or BuyConsumableItem. When a purchase fails for lack of currency, NotEnough swaps the
 * pending order for currencyItem, so the next confirm switches to a shop tab instead of buying.
 * Free daily rewards, in-app pack grants and the one-time legendary or epic card pick share the
 * same player state and resource displays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Data;
using Assets.Scripts.Models;
using Assets.Utils;
using Memory;
using Memory.DataManagers;
using Memory.Models;
using UnityEngine;
using UnityEngine.UI;

public class ShopController : MonoBehaviour
{
    public GameObject coinPanel;
    public GameObject platPanel;
    public GameObject goldPanel;
    public GameObject legPanel;
    public GameObject epicPanel;

    public GameObject coinButton;
    public GameObject platButton;
    public GameObject goldButton;

    public GameObject FreeGoldButton;
    public GameObject FreePlatButton;

    public GameObject platResource;
    public GameObject goldResource;

    /// <summary>
    /// Content containers inside each panel's scroll area, found in Start; every generated shop
    /// button or card is parented under one of them.
    /// </summary>
    private GameObject platContent;
    private GameObject goldContent;
    private GameObject legContent;
    private GameObject epicContent;

    /// <summary>
    /// currentPanel and currentButton are declared but never assigned or read in this class.
    /// </summary>
    private GameObject currentPanel;
    private GameObject currentButton;

    private CardInfoController selectedCard;

    /// <summary>
    /// Number of buttons already placed in each shop; AddShopItem uses it for the next x slot, and
    /// the Load methods use it to size the content width.
    /// </summary>
    private int goldCount = 0;
    private int platCount = 0;

    /// <summary>
    /// Non-null only between NotEnough and the next "panelconfirm" or "panelcancel"; while set,
    /// confirming switches tabs instead of completing a purchase.
    /// </summary>
    private DropItemEnum? currencyItem = null;

    /// <summary>
    /// These strings are both the action names that switch tabs and the panel keys passed to
    /// SetButtons and AddShopItem.
    /// </summary>
    public const string GOLD_PANEL = "goldshop";
    public const string PLAT_PANEL = "platinumshop";
    public const string COIN_PANEL = "coinshop";

    /// <summary>
    /// Pending order written by ConfirmPurchase; exactly one of rwi_rewardItem or rwi_item is
    /// expected to be non-null, and CompletePurchase uses that to pick the buy path.
    /// </summary>
    DropItemEnum? rwi_rewardItem = null;
    ItemClassEnum? rwi_item = null;
    int rwi_itemqty;
    DropItemEnum rwi_costItem;
    int rwi_cost;

    /// <summary>
    /// True when the card pick is the legendary one, false when it is the epic one; it decides
    /// which panel's confirm button a card selection enables and which panel "confirmlegendary"
    /// closes.
    /// </summary>
    bool legPick;

    GameObject _cardInfoObj;

    /// <summary>
    /// Currency that was short in the last failed purchase; NotEnough reads it after a delay to
    /// name that currency in the prompt.
    /// </summary>
    DropItemEnum _notEnough;

    private void Awake()
    {
        // Sets the static singleton in Awake, so other scripts can call the public purchase
        // methods before or during Start.
        Instance = this;
    }

    void Start()
    {
        StateManager.Instance.ActionFired += Instance_ActionFired;
        StateManager.Instance.CardSelected += Instance_CardSelected;
        _cardInfoObj = Resources.Load<GameObject>("CardInfo");

        // The content objects must be found before the Load calls, because AddShopItem and
        // AddLegendary parent new objects under them.
        goldContent = goldPanel.transform.FindDeepChild("Content").gameObject;
        platContent = platPanel.transform.FindDeepChild("Content").gameObject;
        legContent = legPanel.transform.FindDeepChild("Content").gameObject;
        epicContent = epicPanel.transform.FindDeepChild("Content").gameObject;

        LoadGoldShop();
        LoadPlatShop();
        LoadLegendaries();
        LoadEpics();

        if (StateManager.Instance.player.NoAds)
        {
            hideAds();
        }

        // A legendary pack that was bought but whose card was never chosen reopens the pick panel
        // on every launch until "confirmlegendary" sets LegPickReceived.
        if (StateManager.Instance.player.LegPickPurchased && !StateManager.Instance.player.LegPickReceived)
        {
            legPick = true;
            legPanel.SetActive(true);
        }

        SetButtons(StateManager.Instance.ShopScreen);
        SetGoldReward();
        SetPlatReward();
    }

    /// <summary>
    /// Hides the third coin item and moves the fourth and fifth one slot left. The fifth moves
    /// first so it can copy the fourth's x before the fourth takes the third's x.
    /// </summary>
    private void hideAds()
    {
        var coin3 = coinPanel.transform.FindDeepChild("IAPShopItem3");
        var coin4 = coinPanel.transform.FindDeepChild("IAPShopItem4");
        var coin5 = coinPanel.transform.FindDeepChild("IAPShopItem5");

        coin3.gameObject.SetActive(false);
        coin5.position = new Vector2(coin4.position.x, coin5.position.y);
        coin4.position = new Vector2(coin3.position.x, coin4.position.y);
    }

    /// <summary>
    /// Unsubscribes from the singleton's events so a destroyed shop no longer receives actions.
    /// </summary>
    void OnDestroy()
    {
        StateManager.Instance.ActionFired -= Instance_ActionFired;
        StateManager.Instance.CardSelected -= Instance_CardSelected;
    }

    private void SetGoldReward()
    {
        // The limit of 3 here matches the limit checked in the "freegold" case.
        FreeGoldButton.UpdateText("Text", string.Format("Free Daily Gold {0}/3", StateManager.Instance.player.goldRewards));
    }

    private void SetPlatReward()
    {
        FreePlatButton.UpdateText("Text", string.Format("Free Daily Platinum {0}/1", StateManager.Instance.player.platRewards));
    }

    /// <summary>
    /// Deselects the previous card only when a different card is picked, so tapping the same card
    /// twice leaves it selected. Any selection then enables the confirm button of the active pick
    /// panel.
    /// </summary>
    private void Instance_CardSelected(object sender, CardSelectedEventArgs e)
    {
        var ctrl = e.Card.CardInfoController();

        if ((selectedCard != null) && (ctrl.Item.UniqueID != selectedCard.Item.UniqueID))
        {
            selectedCard.Selected = false;
        }

        selectedCard = ctrl;
        if (legPick)
        {
            legPanel.transform.FindDeepChild("CanvasButton").GetComponent<Button>().interactable = true;
        }
        else
        {
            epicPanel.transform.FindDeepChild("CanvasButton").GetComponent<Button>().interactable = true;
        }

    }

    private void Instance_ActionFired(object sender, ActionFiredEventArgs e)
    {
        switch (e.Action)
        {
            case GOLD_PANEL:
            case PLAT_PANEL:
            case COIN_PANEL:
                SetButtons(e.Action);
                break;
            // The confirm panel is shared. After a failed purchase, a Coins shortfall opens the
            // platinum tab and any other shortfall opens the coin tab. Otherwise a stored order is
            // completed.
            case "panelconfirm":

                if (currencyItem != null)
                {
                    if (currencyItem.Value == DropItemEnum.Coins)
                    {
                        SetButtons(PLAT_PANEL);
                    }
                    else
                    {
                        SetButtons(COIN_PANEL);
                    }

                    currencyItem = null;
                }
                else if (rwi_rewardItem != null || rwi_item != null)
                {
                    CompletePurchase();
                }

                break;
            // Once under the daily limit, players with NoAds get the reward at once. Others
            // confirm with "freegoldconfirm", which shows an ad carrying the "freegoldcomplete"
            // action that this switch handles.
            case "freegold":
                if (StateManager.Instance.player.goldRewards >= 3)
                {
                    StateManager.Instance.canvasController.ShowConfirmPanel("You have used all your rewards for today. Come back tomorrow for more free gold.", false, "", "");
                }
                else if (!StateManager.Instance.player.NoAds)
                {
                    StateManager.Instance.canvasController.ShowConfirmPanel(string.Format("Would you like to watch an ad for {0} gold?", StateManager.Instance.dataManager.PlayerData.GoldReward()), true, "freegoldconfirm", "");
                }
                else
                {
                    FreeGoldComplete();
                }
                break;
            case "freeplat":
                if (StateManager.Instance.player.platRewards >= 1)
                {
                    StateManager.Instance.canvasController.ShowConfirmPanel("You have used all your rewards for today. Come back tomorrow for more.", false, "", "");
                }
                else if (!StateManager.Instance.player.NoAds)
                {
                    StateManager.Instance.canvasController.ShowConfirmPanel(string.Format("Would you like to watch an ad for {0} platinum?", StateManager.Instance.dataManager.PlayerData.PlatReward()), true, "freeplatconfirm", "");
                }
                else
                {
                    FreePlatComplete();
                }
                break;
            // The ad gets the completion action name as a string; the matching cases below grant
            // the reward.
            case "freeplatconfirm":
                AdController.Instance.ShowAd("freeplatcomplete");
                break;
            case "freegoldconfirm":
                AdController.Instance.ShowAd("freegoldcomplete");
                break;
            case "freeplatcomplete":
                FreePlatComplete();
                break;
            case "freegoldcomplete":
                FreeGoldComplete();
                break;
            // Drops both the pending order and the currency redirect, so a later "panelconfirm"
            // does nothing.
            case "panelcancel":
                currencyItem = null;
                rwi_cost = 0;
                rwi_item = null;
                rwi_rewardItem = null;
                break;
            // Adds the chosen card to the player's items and closes whichever pick panel is open.
            // For the legendary pick it also records receipt, so Start will not reopen the panel.
            case "confirmlegendary":
                StateManager.Instance.player.GameItems.Add(selectedCard.Item);

                if (legPick)
                {
                    StateManager.Instance.player.LegPickReceived = true;
                    legPanel.SetActive(false);
                }
                else
                {
                    epicPanel.SetActive(false);
                }

                StateManager.Instance.dataManager.PlayerData.SaveData();
                SoundController.Instance.PlaySound(SoundsEnum.CashRegister);
                StateManager.Instance.canvasController.SetDisplayText("Purchase Successful", 1.5f);
                MasterGameController.Instance.DoBackup();

                break;
        }
    }

    private void FreePlatComplete()
    {
        // The timestamp is set on every platinum claim; since only one claim is allowed, that is
        // also the first claim.
        StateManager.Instance.player.platReceivedStart = DateTime.Now;
        DeckManager.Instance.ReceiveReward(DropItemEnum.Platinum, StateManager.Instance.dataManager.PlayerData.PlatReward());
        StateManager.Instance.player.platRewards += 1;
        StateManager.Instance.canvasController.SetDisplayText("Reward Received", 1.5f);
        SetPlatReward();
        SetResources();
    }

    private void FreeGoldComplete()
    {
        // The gold timestamp is set only on the first of the up to three claims, so it marks when
        // the current set of claims began.
        if (StateManager.Instance.player.goldRewards == 0)
        {
            StateManager.Instance.player.goldReceivedStart = DateTime.Now;
        }

        DeckManager.Instance.ReceiveReward(DropItemEnum.Coins, StateManager.Instance.dataManager.PlayerData.GoldReward());
        StateManager.Instance.player.goldRewards += 1;
        StateManager.Instance.canvasController.SetDisplayText("Reward Received", 1.5f);
        SetGoldReward();
        SetResources();
    }

    private void SetResources()
    {
        this.platResource.GetComponent<ResourceDisplayController>().SetResources();
        this.goldResource.GetComponent<ResourceDisplayController>().SetResources();
    }

    /// <summary>
    /// Shows only the panel that matches the key and disables that tab's button, so the current tab
    /// cannot be pressed again. An unknown key hides all three panels and enables all three
    /// buttons.
    /// </summary>
    private void SetButtons(string panel)
    {
        goldPanel.SetActive(panel == GOLD_PANEL);
        coinPanel.SetActive(panel == COIN_PANEL);
        platPanel.SetActive(panel == PLAT_PANEL);

        goldButton.GetComponent<Button>().interactable = panel != GOLD_PANEL;
        coinButton.GetComponent<Button>().interactable = panel != COIN_PANEL;
        platButton.GetComponent<Button>().interactable = panel != PLAT_PANEL;
    }

    /// <summary>
    /// Runs through Invoke half a second after a failed buy. It clears the pending order and stores
    /// the short currency in currencyItem, so confirming the prompt switches tabs.
    /// </summary>
    private void NotEnough()
    {
        rwi_rewardItem = null;
        rwi_item = null;
        currencyItem = rwi_costItem;

        var item = DropItemDataManager.GetById((int)_notEnough);

        StateManager.Instance.canvasController.ShowConfirmPanel(string.Format("You do not have enough {0}. Would you like to get more?", item.Name), true, "", "");
    }

    /// <summary>
    /// The Expand_Deck offer is shown only while MaxCards is below 200. So the platinum shop has 13
    /// buttons, or 12 once the cap is reached.
    /// </summary>
    private void LoadPlatShop()
    {
        AddShopItem(PLAT_PANEL, DropItemEnum.Coins, null, 25000, DropItemEnum.Platinum, 100, "25000 Gold");
        AddShopItem(PLAT_PANEL, DropItemEnum.Coins, null, 100000, DropItemEnum.Platinum, 300, "100000 Gold");

        if (StateManager.Instance.player.MaxCards < 200)
        {
            AddShopItem(PLAT_PANEL, DropItemEnum.Expand_Deck, null, 10, DropItemEnum.Platinum, 80, "Expand Deck by 10");
        }
        
        AddShopItem(PLAT_PANEL, DropItemEnum.Epic_Summon, null, 1, DropItemEnum.Platinum, 300, "Epic Selection");

        AddShopItem(PLAT_PANEL, null, ItemClassEnum.Major_Potion, 10, DropItemEnum.Platinum, 20, "10 Major Potions");
        AddShopItem(PLAT_PANEL, null, ItemClassEnum.Triage, 10, DropItemEnum.Platinum, 20, "10 Triage");
        AddShopItem(PLAT_PANEL, null, ItemClassEnum.Slow, 10, DropItemEnum.Platinum, 20, "10 Slows");

        AddShopItem(PLAT_PANEL, null, ItemClassEnum.Long_Peek, 5, DropItemEnum.Platinum, 20, "5 Peeks");

        AddShopItem(PLAT_PANEL, null, ItemClassEnum.Revive, 1, DropItemEnum.Platinum, 50, "Revive");

        AddShopItem(PLAT_PANEL, null, ItemClassEnum.Major_Leeching_Poison, 50, DropItemEnum.Platinum, 20, "50 Major Leaching Poison");
        AddShopItem(PLAT_PANEL, null, ItemClassEnum.Major_Crippling_Poison, 50, DropItemEnum.Platinum, 20, "50 Major Crippling Poison");
        AddShopItem(PLAT_PANEL, null, ItemClassEnum.Major_Wounding_Poison, 50, DropItemEnum.Platinum, 20, "50 Major Wounding Poison");
        AddShopItem(PLAT_PANEL, null, ItemClassEnum.Major_Acidic_Poison, 50, DropItemEnum.Platinum, 20, "50 Major Acidic Poison");

        var rt = platContent.GetComponent<RectTransform>();
        // The width comes from the button count. With 13 buttons it is 13 * 320 - 1750 + 20 =
        // 2430; with 12 it is 2110.
        rt.sizeDelta = new Vector2((platCount * 320) - 1750 + 20, rt.sizeDelta.y);
    }

    private void LoadGoldShop()
    {
        AddShopItem(GOLD_PANEL, null, ItemClassEnum.Minor_Potion, 10, DropItemEnum.Coins, 500, "10 Minor Potions");
        AddShopItem(GOLD_PANEL, null, ItemClassEnum.Bandaid, 10, DropItemEnum.Coins, 500, "10 Bandaids");
        AddShopItem(GOLD_PANEL, null, ItemClassEnum.Minor_Slow, 10, DropItemEnum.Coins, 500, "10 Minor Slows");
        AddShopItem(GOLD_PANEL, null, ItemClassEnum.Quick_Peek, 10, DropItemEnum.Coins, 5000, "10 Quick Peeks");
        AddShopItem(GOLD_PANEL, null, ItemClassEnum.Potion, 10, DropItemEnum.Coins, 5000, "10 Potions");
        AddShopItem(GOLD_PANEL, null, ItemClassEnum.Slow, 10, DropItemEnum.Coins, 5000, "10 Slows");
        AddShopItem(GOLD_PANEL, null, ItemClassEnum.Bandage, 10, DropItemEnum.Coins, 5000, "10 Bandages");

        AddShopItem(GOLD_PANEL, null, ItemClassEnum.Minor_Leeching_Poison, 50, DropItemEnum.Coins, 2000, "50 Minor Leaching Poison");
        AddShopItem(GOLD_PANEL, null, ItemClassEnum.Minor_Crippling_Poison, 50, DropItemEnum.Coins, 2000, "50 Minor Crippling Poison");
        AddShopItem(GOLD_PANEL, null, ItemClassEnum.Minor_Wounding_Poison, 50, DropItemEnum.Coins, 2000, "50 Minor Wounding Poison");
        AddShopItem(GOLD_PANEL, null, ItemClassEnum.Minor_Acidic_Poison, 50, DropItemEnum.Coins, 2000, "50 Minor Acidic Poison");

        var rt = goldContent.GetComponent<RectTransform>();
        // With the 11 gold items this gives 11 * 320 - 1750 + 20 = 1790.
        rt.sizeDelta = new Vector2((goldCount * 320) - 1750 + 20, rt.sizeDelta.y);
    }

    /// <summary>
    /// A DropItemEnum reward goes through BuyItem and a consumable class through BuyConsumableItem.
    /// The pending order is cleared afterwards whether or not the buy succeeded.
    /// </summary>
    private void CompletePurchase()
    {
        if (rwi_rewardItem != null)
        {
            BuyItem(rwi_rewardItem.Value, rwi_itemqty, rwi_costItem, rwi_cost);
        }
        else
        {
            BuyConsumableItem(rwi_item.Value, rwi_itemqty, rwi_costItem, rwi_cost);
        }

        rwi_rewardItem = null;
        rwi_item = null;
    }

    private void AddShopItem(string panel, DropItemEnum? rewardItem, ItemClassEnum? consumableItem, int itemQty, DropItemEnum costItem, int costQty, string title)
    {
        // Any panel key other than PLAT_PANEL goes to the gold content and goldCount.
        GameObject content = panel == PLAT_PANEL ? platContent : goldContent;
        // The count is read before it is incremented below. The first button is placed at x = 20,
        // the second at 340, the third at 660.
        int count = panel == PLAT_PANEL ? platCount : goldCount;
        var option = Instantiate(Resources.Load<GameObject>("ShopItem"), content.transform);
        var button = option.GetComponent<ShopButtonController>();
        var wid = 320;

        button.ItemQty = itemQty;
        button.RewardItem = rewardItem;
        button.ConsumableItem = consumableItem;
        button.CostItem = costItem;
        button.CostQty = costQty;
        button.Title = title;

        float x = 20 + count * wid;
        float y = -40;
        var loc = new Vector2(x, y);
        option.transform.localPosition = loc;

        if (panel == PLAT_PANEL) { platCount += 1; }
        else { goldCount += 1; }
    }

    private void LoadLegendaries()
    {
        // Every item class with legendary rarity gets a card, wrapped in a new PlayerItem. The
        // content width is then count * 220 - 850 + 20, for example 10 cards give 1370.
        var legs = StateManager.Instance.dataManager.ItemClassData.Data.Where(x => x.RarityID == (int)RarityEnum.Legendary).ToList();
        const float wid = 220;

        for (var i = 0; i < legs.Count; i++)
        {
            var item = new PlayerItem();
            item.InitItem(legs[i]);
            AddLegendary(item, i, legContent);
        }

        var rt = legContent.GetComponent<RectTransform>();
        rt.sizeDelta = new Vector2((legs.Count * wid) - 850 + 20, rt.sizeDelta.y);
    }

    private void LoadEpics()
    {
        // Epics are limited to classes whose subtype is a card. Otherwise this mirrors
        // LoadLegendaries and shares AddLegendary for layout.
        var epics = StateManager.Instance.dataManager.ItemClassData.Data.Where(x => x.RarityID == (int)RarityEnum.Epic && x.SubType().ItemTypeID == (int)ItemTypeEnum.Card).ToList();
        const float wid = 220;

        for (var i = 0; i < epics.Count; i++)
        {
            var item = new PlayerItem();
            item.InitItem(epics[i]);
            AddLegendary(item, i, epicContent);
        }

        var rt = epicContent.GetComponent<RectTransform>();
        rt.sizeDelta = new Vector2((epics.Count * wid) - 850 + 20, rt.sizeDelta.y);
    }

    /// <summary>
    /// Places one card in a 220-wide slot centred from x = 110. Index 0 sits at 110 and index 2 at
    /// 550, all at y = -150.
    /// </summary>
    private void AddLegendary(PlayerItem item, int idx, GameObject contentObj)
    {
        const float wid = 220f;

        var option = Instantiate(_cardInfoObj, contentObj.transform);
        var card = option.GetComponent<CardInfoController>();
        card.Item = item;

        float x = 110 + idx * wid;
        float y = -150;
        var loc = new Vector2(x, y);
        option.transform.localPosition = loc;
    }

    /// <summary>
    /// Grants platinum and saves a backup. The amount is not checked here.
    /// </summary>
    public void BuyPlatinum(int amount)
    {
        StateManager.Instance.canvasController.SetDisplayText("Purchase Successful", 1.5f);

        DeckManager.Instance.ReceiveReward(DropItemEnum.Platinum, amount);
        SetResources();
        MasterGameController.Instance.DoBackup();
    }

    /// <summary>
    /// Saves the NoAds flag before backing up. hideAds is called by name through Invoke after one
    /// second, so renaming that method breaks this call silently.
    /// </summary>
    public void RemoveAdds()
    {
        StateManager.Instance.canvasController.SetDisplayText("Purchase Successful", 1.5f);
        StateManager.Instance.player.NoAds = true;
        StateManager.Instance.dataManager.PlayerData.SaveData();
        MasterGameController.Instance.DoBackup();
        Invoke("hideAds", 1f);
    }

    /// <summary>
    /// Grants coins, potions and revives, then runs five epic summons. The summoned cards appear
    /// one second later through ShowCards, after the success text.
    /// </summary>
    public void StarterPack()
    {
        var epicSummon = SummonItemDataManager.GetById((int)SummonItemEnum.Epic_Summon);

        DeckManager.Instance.ReceiveReward(DropItemEnum.Coins, 10000);
        DeckManager.Instance.ReceiveItem(ItemClassEnum.Potion, 50);
        DeckManager.Instance.ReceiveItem(ItemClassEnum.Revive, 5);
        var cards = DeckManager.Instance.DoSummon(epicSummon, 5);
        StateManager.Instance.canvasController.SetDisplayText("Purchase Successful", 1f);
        StartCoroutine(ShowCards(cards));
        MasterGameController.Instance.DoBackup();
    }

    private IEnumerator ShowCards(List<PlayerItem> cards)
    {
        yield return new WaitForSeconds(1);
        StateManager.Instance.canvasController.ShowSummonPanel(cards);
    }

    /// <summary>
    /// Only stores the order and shows the prompt. Nothing is charged until the "panelconfirm"
    /// action reaches CompletePurchase.
    /// </summary>
    public void ConfirmPurchase(DropItemEnum? rewardItem, ItemClassEnum? item, int qty, DropItemEnum costItem, int cost, string description)
    {
        rwi_cost = cost;
        rwi_costItem = costItem;
        rwi_item = item;
        rwi_itemqty = qty;
        rwi_rewardItem = rewardItem;

        StateManager.Instance.canvasController.ShowConfirmPanel(string.Format("Your are about to purchase {0}", description), true, "", "");
    }

    /// <summary>
    /// DeckManager.BuyItem's result decides success. On failure the short currency is kept in
    /// _notEnough and the prompt opens after half a second.
    /// </summary>
    public void BuyConsumableItem(ItemClassEnum item, int qty, DropItemEnum costItem, int cost)
    {
        if (DeckManager.Instance.BuyItem(costItem, cost))
        {
            SetResources();
            StateManager.Instance.canvasController.SetDisplayText("Purchase Successful", 1.5f);
            DeckManager.Instance.ReceiveItem(item, qty);
        }
        else
        {
            _notEnough = costItem;
            Invoke("NotEnough", .5f);
        }
    }

    /// <summary>
    /// Opens the legendary pick at once and marks it purchased before saving. If the game closes
    /// before a card is chosen, Start reopens the panel.
    /// </summary>
    public void LegendaryPack()
    {
        legPick = true;
        legPanel.SetActive(true);
        DeckManager.Instance.ReceiveReward(DropItemEnum.Golden_Orb, 50);
        DeckManager.Instance.ReceiveReward(DropItemEnum.Coins, 10000);
        StateManager.Instance.player.LegPickPurchased = true;
        StateManager.Instance.dataManager.PlayerData.SaveData();
    }

    /// <summary>
    /// Same success and failure handling as BuyConsumableItem, with special rewards handled first.
    /// </summary>
    public void BuyItem(DropItemEnum item, int qty, DropItemEnum currency, int cost)
    {
        if (DeckManager.Instance.BuyItem(currency, cost))
        {
            // An epic summon only opens the epic pick. The card is granted later by
            // "confirmlegendary", and legPick is cleared so selection enables the epic confirm
            // button.
            if (item == DropItemEnum.Epic_Summon)
            {
                legPick = false;
                epicPanel.SetActive(true);
            }
            else if (item == DropItemEnum.Expand_Deck)
            {
                // Expand_Deck always adds 10 slots, whatever qty was passed.
                StateManager.Instance.player.MaxCards += 10;
                StateManager.Instance.dataManager.PlayerData.SaveData();
                StateManager.Instance.canvasController.SetDisplayText("Purchase Successful", 1.5f);
            }
            else
            {
                StateManager.Instance.canvasController.SetDisplayText("Purchase Successful", 1.5f);
                DeckManager.Instance.ReceiveReward(item, qty);
                // A backup runs only for platinum purchases costing at least 100. For example, the
                // 25000 gold pack at 100 platinum triggers one and a 20-platinum potion pack does
                // not.
                if (currency == DropItemEnum.Platinum && cost >= 100)
                {
                    MasterGameController.Instance.DoBackup();
                }
            }

            SetResources();
        }
        else
        {
            _notEnough = currency;
            Invoke("NotEnough", .5f);
        }

    }

    void Update()
    {

    }

    public static ShopController Instance { get; set; }
}
