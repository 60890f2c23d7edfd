/*
 * Runs the card memory board. CreateBoard draws pairs from the game deck through GetNextCard,
 * shuffles them and lays them out in a grid, and FlipCard matches clicked cards two at a time. A
 * matched pair loses one copy. The other copy is staged in a column at deployAreaX, up to four
 * cards, and later matches go straight to the game controller's PlayCard. flippedCard, secondCard,
 * the staged list and remainingCards carry state between flips, delayed Invoke calls and the Peek,
 * Match and Scramble actions. A new board is built when remainingCards reaches zero.
 */
using Assets.Data;
using Assets.Models;
using Assets.Scripts.ScriptableObjects;
using Assets.Utils;
using Memory.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class BoardController : MonoBehaviour
{
    /// <summary>
    /// flippedCard is the first face-up card of the current attempt, and secondCard is its match,
    /// held until StageCard destroys it.
    /// </summary>
    GameObject flippedCard, secondCard;
    public Vector2 topRight;
    public int across, down;
    public float margin;
    public float deployAreaX;
    public Vector2 cardDims;
    Vector2 startPos;
    float xMargin;
    private GameObject _cardPrefab;
    /// <summary>
    /// Pairs still on the board: CreateBoard sets it to across * down / 2, and it drops by one per
    /// matched pair.
    /// </summary>
    private int remainingCards;

    /// <summary>
    /// Staged cards in slot order; a card's index here is its slot for PositionStagedCard.
    /// </summary>
    private List<GameObject> cards = new List<GameObject>();

    private const int MaxAcross = 7;
    private const int MaxDown = 4;
    private void SetPositions()
    {
        // Shifts the grid right and down by how far the board falls short of the 7 by 4 maximum.
        // With across 5, down 3 and margin 0.1, xMargin is 2 * 0.2 + 0.1 = 0.5, startPos.x gains 2
        // + 0.2 = 2.2, and startPos.y drops by 2 - 0.1 = 1.9.
        xMargin = ((MaxAcross - across) * .2f) + margin;
        startPos = new Vector2(topRight.x, topRight.y);
        startPos.x += (MaxAcross - across) + (margin * (MaxAcross - across));
        startPos.y -= (MaxDown - down) * 2 - (margin * (MaxDown - down));
    }

    // Use this for initialization
    void Awake()
    {
        // Registers this board in the shared game variables; the Card prefab is loaded once here
        // for CreateBoard.
        StateManager.Instance.gameVariables.boardController = this;
        _cardPrefab = Resources.Load<GameObject>("Card");
    }

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Peek(float time)
    {
        // Staged cards are skipped so they keep their state; Unpeek runs after time seconds to
        // turn the rest back.
        var cards = GameObject.FindGameObjectsWithTag("Card");
        foreach (GameObject card in cards)
        {
            if (!card.CardController().Staged)
            {
                card.CardController().ChangeState(true);
            }
        }

        Invoke("Unpeek", time);
    }

    public void Unpeek()
    {
        var cards = GameObject.FindGameObjectsWithTag("Card");
        foreach (GameObject card in cards)
        {
            // A card flipped before the peek stays face up, waiting for its pair.
            if (!card.CardController().Staged && card != flippedCard)
            {
                card.CardController().ChangeState(false);
            }
        }
    }

    public void ResetStaged()
    {
        // Rebuilds the staged list from the scene cards that report Staged, which drops entries
        // for destroyed or played cards; the new order comes from FindGameObjectsWithTag, not from
        // the old slots.
        var cards = GameObject.FindGameObjectsWithTag("Card");
        var newCards = new List<GameObject>();
        foreach (var card in cards)
        {
            if (card.CardController().Staged)
            {
                newCards.Add(card);
            }
        }
        this.cards = newCards;
    }

    /// <summary>
    /// Matches up to number pairs still on the board (not a card flipped and waiting for its
    /// pair) as if the player had flipped them: each stages its card, or plays it past three
    /// staged, and counts down the board.
    /// </summary>
    public void Match(int number)
    {
        // Leaving out flippedCard also leaves out its partner, because that partner forms a group
        // of one and only groups of exactly two count.
        var pairs = GameObject.FindGameObjectsWithTag("Card").Where(x => !x.CardController().Staged && x != flippedCard)
            .GroupBy(x => x.CardController().cardModel.UniqueID).Where(x => x.Count() == 2).Take(number).ToList();
        foreach (var pair in pairs)
        {
            var card = pair.First();
            // One copy is destroyed and the other stands for the pair, as in StageCard.
            Destroy(pair.Last());
            remainingCards--;
            // With four cards already staged, the match is played at once instead of staged.
            if (cards.Count > 3)
            {
                StateManager.Instance.gameVariables.gameController.PlayCard(card);
            }
            else
            {
                PositionStagedCard(cards.Count, card);
                cards.Add(card);
                card.CardController().Stage();
                StateManager.Instance.gameVariables.player.ItemStaged(card.CardController().cardModel);
            }
        }

        if (remainingCards == 0)
        {
            this.CreateBoard();
        }
    }

    public void Scramble()
    {
        // Staged cards are destroyed too, so the staged list is cleared to match before a new
        // board is drawn.
        var cards = GameObject.FindGameObjectsWithTag("Card");
        foreach(var card in cards)
        {
            Destroy(card);
        }

        this.cards.Clear();

        CreateBoard();
    }

    public void FlipCard(GameObject card)
    {
        var cardCont = card.CardController();
        // This is the second flip of an attempt: the board stays in transition until StageCard or
        // ChangeTransition clears it 0.5 seconds later.
        if (flippedCard != null)
        {
            StateManager.Instance.gameVariables.InTransition = true;
            CardController oldCard = flippedCard.CardController();
            
            // A match counts only while the game controller reports InPlay; otherwise it takes the
            // mismatch path.
            if (CheckMatch(card) && StateManager.Instance.gameVariables.gameController.InPlay)
            {
                secondCard = card;
                cardCont.ChangeState(true, false);
                // The delay keeps the second card face up briefly before StageCard destroys it.
                Invoke("StageCard", 0.5f);
            }
            else
            {

                // On a mismatch both cards get ChangeState(true, true), and flippedCard is cleared
                // at once so the next click starts a new attempt.
                cardCont.ChangeState(true, true);
                oldCard.ChangeState(true, true);
                Invoke("ChangeTransition", 0.5f);
                flippedCard = null;
            }
        }
        else
        {
            // First flip: the card stays face up and waits in flippedCard for its partner.
            flippedCard = card;
            cardCont.ChangeState(true, false);
        }
    }

    

    public void PlayCard(GameObject card)
    {
        var cardCont = card.CardController();
        // Drops the played card by its model's UniqueID, plus any null entries, then moves the
        // rest up to close the gap: with A, B and C staged and B played, A stays in slot 0 and C
        // moves to slot 1.
        cards = cards.Where(x => x != null).Where(x => x.CardController().cardModel.UniqueID != cardCont.cardModel.UniqueID).ToList();
        StateManager.Instance.gameVariables.gameController.PlayCard(card);
        for(int ix = 0; ix < cards.Count; ix++)
        {
            PositionStagedCard(ix, cards[ix]);
        }
    }

    void PositionStagedCard(int number, GameObject card)
    {
        // Slots stack downward from topRight.y, one card height plus margin apart; with cardDims.y
        // 2 and margin 0.1, slot 2 sits at topRight.y - 4.2.
        card.transform.position = new Vector2(deployAreaX, topRight.y - (cardDims.y * number) - (number * margin));
    }

    void StageCard()
    {
        try
        {
            // Runs from FlipCard after a match, and flippedCard becomes the staged or played card
            // for the pair.
            Destroy(secondCard);
            secondCard = null;
            remainingCards--;

            if (cards.Count > 3)
            {
                StateManager.Instance.gameVariables.gameController.PlayCard(flippedCard);
            }
            else if (flippedCard != null) // Should never be null but it seems to be an issue...
            {
                PositionStagedCard(cards.Count, flippedCard);
                cards.Add(flippedCard);
                flippedCard.CardController().Stage();
                StateManager.Instance.gameVariables.player.ItemStaged(flippedCard.CardController().cardModel);
            }

            flippedCard = null;
            secondCard = null;
            StateManager.Instance.gameVariables.InTransition = false;
            if (remainingCards == 0)
            {
                this.CreateBoard();
            }
        }
        catch (Exception ex)
        {
            Debug.Log(ex.ToString());
            // The pair is given up so the board takes clicks again.
            flippedCard = null;
            secondCard = null;
            StateManager.Instance.gameVariables.InTransition = false;
        }

    }

    void ChangeTransition()
    {
        // Ends the mismatch pause that FlipCard started.
        StateManager.Instance.gameVariables.InTransition = false;
    }
    
    bool CheckMatch(GameObject card)
    {
        // Both copies of a pair share one CardModel, whose UniqueID GetNextCard set to a new Guid,
        // so only the two halves of a pair compare equal. FlipCard checks that flippedCard is set
        // before calling this.
        return flippedCard.CardController().cardModel.UniqueID == card.CardController().cardModel.UniqueID;
    }

    public void CreateBoard()
    {
        SetPositions();

        List<CardModel> playCards = new List<CardModel>();
        // Copied into a new list because GetNextCard removes each card it draws.
        playCards.AddRange(Assets.Data.DeckManager.Instance.GetGameDeck());

        bool matchCard = true;
        CardModel card = null;

        int totalCards = down * across;
        List<CardModel> allCards = new List<CardModel>();
        // Start by assigning cards
        int ix = 0;
        // A new card is drawn on every other pass and added twice, so each model fills two slots;
        // a 4 by 3 board takes 6 draws for its 12 slots.
        for(int remaining = totalCards; remaining > 0; remaining--)
        {
            if (matchCard)
            {
                card = GetNextCard(playCards);
            }

            matchCard = !matchCard;
            allCards.Add(card);
        }

        // Each card gets a random sort key, which shuffles the order; ThenBy only reorders cards
        // whose first keys tie.
        var randomCards = allCards.OrderBy(x => UnityEngine.Random.value).ThenBy(x => UnityEngine.Random.value).ToArray();
        // Fills the grid column by column, taking the shuffled cards in order. Column x is offset
        // x * (cardDims.x + xMargin) to the right of startPos, and row y is offset y * (cardDims.y
        // + margin) below it.
        for (int x = 0; x < across; x++)
        {
            for (int y = 0; y < down; y++)
            {

                Vector2 pos = new Vector2(startPos.x + (cardDims.x * x) + (xMargin * x), startPos.y + (cardDims.y * y * -1) + (margin * y * -1));
                var obj = Instantiate(_cardPrefab);
                obj.tag = "Card";

                obj.transform.position = pos;
                obj.CardController().cardModel = randomCards[ix];
                ix++;
            }
        }

        remainingCards = across * down / 2;
    }

    private CardModel GetNextCard(List<CardModel> cards)
    {
        // Legendary cards are always drawn first, one per pair, before any random draw.
        var card = cards.Where(x => x.playerItem.Rarity.RarityID == (int)RarityEnum.Legendary).FirstOrDefault();
        if (card == null)
        {
            // Random.Range with integers excludes the upper bound, so the index falls inside a
            // non-empty list; an empty list makes the lookup throw.
            var randomIx = UnityEngine.Random.Range(0, cards.Count);
            card = cards[randomIx];

            // If this is hand wrap, remove all of the same item
            if (card.playerItem.ItemClass.ItemSubTypeID == (int)ItemSubType.Hand_Wrap)
            {
                var toRemove = new List<int>();

                // Every entry sharing the drawn card's ItemClassID is removed, so no other hand
                // wrap of that class can come up on this board.
                for (int ix = 0; ix < cards.Count; ix++)
                {
                    if (cards[ix].playerItem.ItemClassID == card.playerItem.ItemClassID)
                    {
                        toRemove.Add(ix);
                    }
                }

                // Removing from the highest index down keeps the lower collected indices valid.
                for (int ix = toRemove.Count - 1; ix >= 0; ix--)
                {
                    cards.RemoveAt(toRemove[ix]);
                }
            }
            else
            {
                cards.RemoveAt(randomIx);
            }

            
        }
        else
        {
            // Remove
            for (int ix = 0; ix < cards.Count; ix++)
            {
                // Removes the first entry with the legendary card's playerItem.UniqueID, so the
                // next call finds the next legendary card or falls back to a random draw.
                if (cards[ix].playerItem.UniqueID == card.playerItem.UniqueID)
                {
                    cards.RemoveAt(ix);
                    break;
                }
            }
        }

        // The new id for each draw is what CheckMatch and Match use to tell pairs apart.
        card.UniqueID = Guid.NewGuid();

        return card;
    }
}
