/*
 * Describes the power-up selection screen, optionally for a given character. With the
 * parameterless constructor, selectedChar stays null.
 */
namespace SOLVEDEX
{
    public class PowerUpSelectionScreensParams : ScreenParamsBase
    {
        public PowerUpSelectionScreensParams()
        {
            ScreenType = ScreenType.PowerUpSelectionScreen;
        }

        public PowerUpSelectionScreensParams(Character character)
        {
            selectedChar = character;
            ScreenType = ScreenType.PowerUpSelectionScreen;
        }
        public Character selectedChar { get; private set; }
    }

}
