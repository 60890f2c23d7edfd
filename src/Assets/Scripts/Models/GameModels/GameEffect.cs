/*
 * Pairs an effect kind with a decimal value and cooldown; the constructor copies its three
 * arguments into the matching properties.
 */
using Assets.Utils;
using Memory.Models;

namespace Assets.Scripts.Models.GameModels
{
    public class GameEffect
    {
        public GameEffect(EffectEnum Effect, decimal Value, decimal Cooldown)
        {
            effect = Effect;
            value = Value;
            cooldown = Cooldown;
        }

        public EffectEnum effect { get; set; }
        public decimal value { get; set; }
        public decimal cooldown { get; set; }

    }
}
