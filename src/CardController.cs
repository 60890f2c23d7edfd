using Assets.Models;
using Assets.Utils;
using UnityEngine;

/// <summary>
/// One card of the memory board: shows its face or its back, and hands a click to the board, which
/// flips a face-down card and plays a staged one.
/// </summary>
public class CardController : MonoBehaviour
{
    private bool faceUp;

    public CardModel cardModel { get; set; }

    /// <summary>
    /// Matched and kept face up beside the board until played.
    /// </summary>
    public bool Staged { get; private set; }

    /// <summary>
    /// Shows the card's face when true, its back when false.
    /// </summary>
    public void ChangeState(bool showFace)
    {
        faceUp = showFace;
        var face = transform.Find("Face").gameObject;
        face.GetComponent<SpriteRenderer>().sprite = StateManager.Instance.CardImages[cardModel.spriteFileName][cardModel.ImageIndex];
        face.SetActive(showFace);
    }

    /// <summary>
    /// With turnBack the card shows its face for as long as the board's miss transition, then
    /// turns face down again.
    /// </summary>
    public void ChangeState(bool showFace, bool turnBack)
    {
        ChangeState(showFace);

        if (turnBack)
        {
            Invoke("TurnBack", 0.5f);
        }
    }

    /// <summary>
    /// A card matched in the meantime (the Match effect) stays face up.
    /// </summary>
    private void TurnBack()
    {
        if (!Staged)
        {
            ChangeState(false);
        }
    }

    public void Stage()
    {
        Staged = true;
        ChangeState(true);
    }

    /// <summary>
    /// A click during a transition or out of play, or on a face-up board card, is ignored.
    /// </summary>
    void OnMouseDown()
    {
        var gameVariables = StateManager.Instance.gameVariables;

        if (gameVariables.InTransition || !gameVariables.gameController.InPlay)
        {
            return;
        }

        if (Staged)
        {
            gameVariables.boardController.PlayCard(gameObject);
        }
        else if (!faceUp)
        {
            gameVariables.boardController.FlipCard(gameObject);
        }
    }
}
