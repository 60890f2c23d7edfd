/*
 * Plain data holder for a card: a player item with its image index, sprite file name and unique
 * identifier.
 */
namespace Assets.Models
{
    using Assets.Scripts.Models;
    using System;

    /// <summary>
    /// A Card object.
    /// </summary>
    public class CardModel
    {
        public int ImageIndex { get; set; }

        public PlayerItem playerItem { get; set; }

        public Guid UniqueID { get; set; }

        public string spriteFileName { get; set; }
    }
}
