/*
 * Lays out the player's card items as a grid of instantiated objects under a child named Content.
 * The Cards property builds the list lazily from game state, copies it into _allcards, updates the
 * effect buttons' counts and applies the current effect filter. ApplyFilters refills _cards from
 * _allcards and rebuilds the grid through LoadCards. SetDeck and LoadCards(true) drop the cached
 * list so the next read rebuilds it. Awake has to run before any loading, because it loads the
 * CardInfo prefab that LoadCards instantiates.
 */
using Assets.Scripts.Models;
using Assets.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CardWindowController : MonoBehaviour
{
    public int across;
    public float margin;
    public float width;
    public float height;
    public bool showLocked;
    public List<GameObject> EffectButtons;

    public bool OnlyActiveDeck { get; set; } = false;

    /// <summary>
    /// Unfiltered source for ApplyFilters and SetEffectCounts; _cards is the filtered view rebuilt
    /// from it.
    /// </summary>
    private List<PlayerItem> _allcards = new List<PlayerItem>();
    private List<PlayerItem> _cards;
    private GameObject _content;
    private List<GameObject> _childCards = new List<GameObject>();
    private Deck _deck;
    private GameObject _cardInfoObj;
    /// <summary>
    /// Selected effect as an int; 0 means no effect filter, so an effect whose value is 0 would act
    /// the same as none.
    /// </summary>
    private int filterEffect = 0;

    private GameObject Content
    {
        get
        {
            if (_content == null)
            {
                _content = gameObject.transform.FindDeepChild("Content").gameObject;
            }
            return _content;
        }
    }

    private List<PlayerItem> Cards
    {
        get
        {
            if (_cards == null)
            {
                // Only cards are listed. Every step below narrows this list and replaces it
                // with a new one.
                _cards = StateManager.Instance.player.GameItems.Where(x => x.ItemClass.SubType().ItemTypeID == (int)Memory.Models.ItemTypeEnum.Card).ToList();

                if (!showLocked)
                {
                    _cards = _cards.Where(x => !x.Locked).ToList();
                }

                // Cards already in the edited deck are left out. Awake sets an empty Deck, so by
                // default nothing is removed.
                if (_deck != null)
                {
                    var ids = _deck.items.Where(x => x.ItemClass.SubType().ItemTypeID == (int)Memory.Models.ItemTypeEnum.Card).Select(x => x.UniqueID).ToList();
                    _cards = _cards.Where(x => !ids.Contains(x.UniqueID)).ToList();
                }


                // Applied after the _deck step, so a card in both decks is still dropped.
                if (OnlyActiveDeck)
                {
                    var deck = StateManager.Instance.player.Decks[StateManager.Instance.player.ActiveDeck];

                    var ids = deck.items.Where(x => x.ItemClass.SubType().ItemTypeID == (int)Memory.Models.ItemTypeEnum.Card).Select(x => x.UniqueID).ToList();

                    _cards = _cards.Where(x => ids.Contains(x.UniqueID)).ToList();
                }

                if (StateManager.Instance.Filters.ContainsKey("CardID"))
                {
                    _cards = _cards.Where(x => x.UniqueID != StateManager.Instance.Filters["CardID"].ToString()).ToList();
                }

                _allcards.Clear();
                _allcards.AddRange(_cards);
                SetEffectCounts();
                // ApplyFilters ends in LoadCards, which reads Cards again; _cards is already set
                // by then, so the rebuild does not repeat.
                ApplyFilters();
            }

            // Sorting runs on every read, not only on rebuild. Descending on Locked puts locked
            // cards first, since true sorts after false.
            if (showLocked)
            {
                _cards = _cards.OrderByDescending(x => x.Locked).ThenByDescending(x => x.GradeID).ThenByDescending(x => x.Rarity.RarityID).ThenByDescending(x => x.Level).ToList();
            }
            else
            {
                _cards = _cards.OrderBy(x => x.GradeID).ThenByDescending(x => x.Rarity.RarityID).ThenByDescending(x => x.Level).ToList();
            }


            return _cards;
        }
    }

    private void SetHeight(float height)
    {
        RectTransform content = Content.GetComponent<RectTransform>();
        content.sizeDelta = new Vector2(content.sizeDelta.x, height);
    }

    public void ToggleFilter(Memory.Models.EffectEnum effect, bool active)
    {
        if (active)
        {
            filterEffect = (int)effect;
        }
        else
        {
            filterEffect = 0;
        }
        ApplyFilters();
    }

    private void ApplyFilters()
    {
        // SetCards stores the caller's list as _cards, so that same list object is cleared and
        // refilled here.
        _cards.Clear();
        if (filterEffect == 0)
        {
            _cards.AddRange(_allcards);
        }
        else
        {
            _cards.AddRange(_allcards.Where(x => x.ItemClass.SubType().EffectID.HasValue && x.ItemClass.SubType().EffectID.Value == filterEffect).ToList());
        }

        foreach (GameObject item in EffectButtons)
        {
            EffectFilterController con = item.GetComponent<EffectFilterController>();
            // Leaves only the button matching the filter selected; with filter 0 the others are
            // all deselected.
            if ((int)con.Effect != filterEffect)
            {
                con.Selected = false;
            }
        }

        ClearLoadedCards();
        LoadCards();
    }

    private void SetEffectCounts()
    {
        foreach (GameObject item in EffectButtons)
        {
            EffectFilterController con = item.GetComponent<EffectFilterController>();
            con.Parent = this;
            // Counted over _allcards, so the counts do not change when an effect filter is
            // applied.
            int count = _allcards.Where(x => x.ItemClass.SubType().EffectID.HasValue && x.ItemClass.SubType().EffectID.Value == (int)con.Effect).Count();
            con.SetQty(count);
        }
    }

    public void SetCards(List<PlayerItem> cards)
    {
        _cards = cards;
        _allcards.Clear();
        _allcards.AddRange(_cards);
        SetEffectCounts();
        ApplyFilters();
    }

    public void LoadCards(bool clear = false)
    {
        if (clear)
        {
            ClearCards();
        }

        // Example: 7 cards with across 3 gives ceil(7/3) = 3 rows.
        int rows = Mathf.CeilToInt((float)Cards.Count / (float)across);
        // Reading Cards may have rebuilt the list and loaded it already through ApplyFilters.
        ClearLoadedCards();

        // Example: 3 rows, height 100, margin 10 gives 3*115 + 90 + 9 = 444.
        float neededHeight = rows * (height + margin + 5f) + 20 + 70 + rows * 3;

        SetHeight(neededHeight);


        for (int i = 0; i < Cards.Count; i++)
        {
            int id = i + 1;

            // Slots are 1-based. With across 3, i = 4 gives id 5, row ceil(5/3) = 2 and column 5 %
            // 3 = 2; i = 5 gives column 0, which is corrected to 3.
            int y = Mathf.CeilToInt((float)id / (float)across);
            int x = id % across;

            if (x == 0)
            {
                x = across;
            }

            float m = height / 2f + margin;
            float maxm = width / 2f + margin + 5f;

            // Example: width 80, margin 10, column 2 gives maxm 55 and x = 90 + 55 - 10 = 135.
            // With height 100 and row 2, y = -120 - 60 = -180, since y grows downward.
            float x_pos = (x - 1) * (width + margin) + maxm - margin;
            float y_pos = (y - 1) * (height + (margin * 2)) * -1f - m;

            Vector2 pos = new Vector2(x_pos, y_pos);

            GameObject card = Instantiate(_cardInfoObj, Content.transform);
            card.transform.localPosition = pos;
            CardInfoController con = card.CardInfoController();
            con.Item = Cards[i];

            _childCards.Add(card);
        }
    }

    private void ClearCards()
    {
        // Setting this to null makes the next read of Cards rebuild the list from game state.
        _cards = null;
        ClearLoadedCards();
    }

    private void ClearLoadedCards()
    {
        foreach (GameObject card in _childCards)
        {
            Destroy(card);
        }
        // A fresh list replaces the one holding the destroyed objects.
        _childCards = new List<GameObject>();
    }

    public void SetDeck(Deck deck)
    {
        _deck = deck;
        ClearCards();
        LoadCards();
    }

    // Use this for initialization
    void Awake()
    {
        // Starts with an empty deck, so the deck exclusion in Cards has no ids to remove.
        _deck = new Deck();
        _cardInfoObj = Resources.Load<GameObject>("CardInfo");
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
