/*
 * Describes the arena selection screen, which has no extra data.
 */
namespace SOLVEDEX
{
    public class ArenaSelectionScreenParams : ScreenParamsBase
    {
        public ArenaSelectionScreenParams()
        {
            ScreenType = ScreenType.ArenaSelectionScreen;
        }
    }
}
