/*
 * Describes the post-tutorial screen. Opening it clears the history, and StartShow stops music
 * along with the other audio.
 */
namespace SOLVEDEX
{
    public class TutorialEndScreenParams : ScreenParamsBase
    {
        public TutorialEndScreenParams()
        {
            ClearScreenHistoryOnOpen = true;
            ScreenType = ScreenType.TutorialEndScreen;
        }

        protected override bool IsRemoveMusic()
        {
            return true;
        }
    }
}
