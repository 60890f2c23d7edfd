using Assets.Data;
using Assets.Scripts.Logic_Controllers;
using Assets.Utils;
using Memory.DataManagers;
using Memory.Models;
using System.Linq;
using UnityEngine;

/// <summary>
/// Test scene that starts level 1 with the player's first deck, seeding a common potion when the
/// player has no decks.
/// </summary>
public class gameSceneTestController : MonoBehaviour
{
    public int playerLevel;
    public int gameLevel;
    public int deckLevel;

    // Use this for initialization
    void Start()
    {
        var card = DeckManager.Instance.GetItem(RarityEnum.Common, ItemSubTypeEnum.Potion);

        if (!StateManager.Instance.player.Decks.Any())
        {
            // Gives 50 of the potion's item class as consumables.
            StateManager.Instance.player.Consumables.Add(card.ItemClass.ItemClassID, 50);
            // Decks[0] must already exist here even though Decks.Any() was false, otherwise this
            // line throws.
            StateManager.Instance.player.Decks[0].items.Add(card);
        }

        DeckManager.Instance.SetGameDeck(StateManager.Instance.player.Decks[0]);
        // Level 1 is set on the GameVariables that the battle's scripts filled in their Awake;
        // LevelLogic.InitializeLevel(1) would replace them and drop the controllers and the deck.
        StateManager.Instance.gameVariables.LevelRange = LevelRangeDataManager.GetById(1);
        StateManager.Instance.gameVariables.Level = 1;
        StateManager.Instance.gameVariables.gameController.StartLevel();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
