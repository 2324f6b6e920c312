/*
 * Describes the AI lab level selection screen, which has no extra data.
 */
namespace SOLVEDEX
{
    public class AiLabLevelSelectionScreenParams : ScreenParamsBase
    {
        public AiLabLevelSelectionScreenParams()
        {
            ScreenType = ScreenType.AiLabLevelSelectionScreen;
        }
    }
}
