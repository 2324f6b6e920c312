/*
 * Holds per-skin animation settings built by a factory, plus a helper that maps vertical speed to
 * double-jump animation progress. Only "wolf" differs from the defaults, getting a looping double
 * jump. The speed multiplier is always 1.
 */
using UnityEngine;

namespace SOLVEDEX
{
    public class CharacterAnimationParams
    {
        private CharacterAnimationParams()
        {
            DoubleJumpSpeedMult = 1f;
        }

        public bool DoubleJumpLoop { get; private set; }
        public float DoubleJumpSpeedMult { get; private set; }

        public static CharacterAnimationParams CreateAnimationParamsFor(string skinName)
        {
            CharacterAnimationParams res = new CharacterAnimationParams();
            switch (skinName)
            {
                case "wolf":
                    res.DoubleJumpLoop = true;
                    break;
            }
            return res;
        }

        public float GetDoubleJumpAnimationFactor(Player player, GameState gameState)
        {
            float jumpSpeed = (float)gameState.playerConstants.jumpSpeed;
            // Runs from +jumpSpeed to -jumpSpeed. Rising at full jump speed gives 0, falling at
            // the same speed gives 1, and standing still gives 0.5; values outside are clamped.
            // Example: jumpSpeed 10 and spd.y 5 give 0.25.
            float factor = Mathf.InverseLerp(jumpSpeed, -jumpSpeed, (float)player.spd.y);
            return factor;
        }
    }
}
