/*
 * Describes the debug screen, which has no extra data.
 */
namespace SOLVEDEX
{
    public class DebugScreenParams : ScreenParamsBase
    {
        public DebugScreenParams()
        {
            ScreenType = ScreenType.DebugScreen;
        }
    }
}
