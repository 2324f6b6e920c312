/*
 * Describes the loading screen. Opening it clears the screen history.
 */
namespace SOLVEDEX
{
    public class LoadingScreenParams : ScreenParamsBase
    {
        public LoadingScreenParams()
        {
            ScreenType = ScreenType.LoadingScreen;
            ClearScreenHistoryOnOpen = true;
        }
    }
}
