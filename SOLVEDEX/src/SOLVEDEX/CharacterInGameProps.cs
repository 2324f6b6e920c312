/*
 * Holds three per-character multipliers, each starting at 1, the multiplicative identity, until a
 * caller sets them.
 */
namespace SOLVEDEX
{
    public class CharacterInGameProps
    {
        public double SpeedMult { get; set; }
        public double InvulnerabilityTimeMult { get; set; }
        public double CooldownTimeMult { get; set; }

        public CharacterInGameProps()
        {
            SpeedMult = 1;
            InvulnerabilityTimeMult = 1;
            CooldownTimeMult = 1;
        }
    }
}
