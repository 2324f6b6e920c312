/*
 * Describes the popcorn screen, which has no extra data.
 */
namespace SOLVEDEX
{
    public class PopcornScreenParams : ScreenParamsBase
    {
        public PopcornScreenParams()
        {
            ScreenType = ScreenType.PopcornScreen;
        }
    }

}
