/*
 * Fills a card window with one card for every card class in the game data, each set to its
 * rarity's end grade and a high level, as a browsing index. Selection is turned off here. Whenever
 * a CardSelected event arrives, the card's Selected flag is cleared again, so the index never
 * keeps a card highlighted.
 */
using System;
using System.Linq;
using Assets.Data;
using Assets.Scripts.Models;
using Assets.Utils;
using Memory.DataManagers;
using System.Collections.Generic;
using UnityEngine;
using Memory.Models;

public class CardIndexController : MonoBehaviour
{
    public GameObject CardWindow;
    public GameObject MessageText;


    private CardWindowController _cardWindow;

    public static CardIndexController Instance { get; set; }

    // Use this for initialization
    void Awake()
    {
        Instance = this;
        StateManager.Instance.CardSelected += new EventHandler<CardSelectedEventArgs>(Instance_CardSelected);

    }

    void OnDestroy()
    {
        StateManager.Instance.CardSelected -= new EventHandler<CardSelectedEventArgs>(Instance_CardSelected);

    }

    void Instance_CardSelected(object sender, CardSelectedEventArgs e)
    {
        e.Card.CardInfoController().Selected = false;
    }

    // Use this for initialization
    void Start()
    {
        _cardWindow = CardWindow.GetComponent<CardWindowController>();
        _cardWindow.SetCards(GetCards());
        _cardWindow.LoadCards(false);
    }

    List<PlayerItem> GetCards()
    {
        // Only card classes are listed; each starts at the rarity's end grade with its end
        // value.
        var playerCards = StateManager.Instance.dataManager.ItemClassData.Data
            .Where(x => x.SubType().ItemTypeID == (int)ItemTypeEnum.Card ).Select((x) => new PlayerItem
            {
                GradeID = x.Rarity().EndGradeID,
                ItemClassID = x.ItemClassID,
                Level = 1,
                Value = x.EndValue
            }).ToList();

        // Each card's level is set to one below its grade's Levels count before
        // DeckManager.LevelCard is called with 100000. For example, a grade with 5 levels starts
        // the card at level 4.
        playerCards.ForEach(x =>
        {
            x.Level = x.Grade.Levels - 1;
            DeckManager.Instance.LevelCard(x, 100000);
        });


        return playerCards;
    }

    void Update()
    {
    }
}
