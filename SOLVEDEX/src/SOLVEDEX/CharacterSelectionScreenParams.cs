/*
 * Describes the character selection screen with a BackToMainMenu flag. The flag starts false and
 * callers may change it after construction.
 */
namespace SOLVEDEX
{
    public class CharacterSelectionScreenParams : ScreenParamsBase
    {
        public CharacterSelectionScreenParams()
        {
            BackToMainMenu = false;
            ScreenType = ScreenType.CharacterSelectionScreen;
        }

        public bool BackToMainMenu { get; set; }
    }
}
