/*
 * Groups PlayerItem entries, in a list that starts empty, with a Description.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Models
{
    public class Deck
    {
        public List<PlayerItem> items { get; set; } = new List<PlayerItem>();

        public string Description { get; set; }
    }
}
