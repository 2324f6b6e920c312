/*
 * Describes the profile screen, which has no extra data.
 */
namespace SOLVEDEX
{
    public class MyProfileScreenParams : ScreenParamsBase
    {
        public MyProfileScreenParams()
        {
            ScreenType = ScreenType.MyProfileScreen;
        }
    }

}
