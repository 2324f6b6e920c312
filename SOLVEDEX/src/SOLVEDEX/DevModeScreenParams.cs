/*
 * Describes the dev mode screen. Opening it clears the screen history, and StartShow stops music
 * along with the other audio.
 */
namespace SOLVEDEX
{
    public class DevModeScreenParams : ScreenParamsBase
    {
        public DevModeScreenParams()
        {
            ClearScreenHistoryOnOpen = true;
            ScreenType = ScreenType.DevModeScreen;
        }

        protected override bool IsRemoveMusic()
        {
            return true;
        }
    }
}
