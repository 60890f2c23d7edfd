/*
 * Holds a player's MaxHP, HP, Armor and Stamina as plain integers.
 */
namespace Assets.Scripts.Models.GameModels
{
    public class GamePlayerModel
    {
        public int MaxHP { get; set; }
        public int HP { get; set; }
        public int Armor { get; set; }
        public int Stamina { get; set; }
    }
}
