/*
 * Describes the social screen, which has no extra data.
 */
namespace SOLVEDEX
{
    public class SocialScreenParams : ScreenParamsBase
    {
        public SocialScreenParams()
        {
            ScreenType = ScreenType.SocialScreen;
        }
    }
}
