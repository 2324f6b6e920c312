/*
 * Describes the gacha screen and which gacha type it opens on. The parameterless constructor picks
 * BRONZE, and the type stays settable afterwards.
 */
namespace SOLVEDEX
{
    public class GachaScreenParams : ScreenParamsBase
    {
        public GachaScreenParams()
        {
            GachaType = GachaType.BRONZE;
            ScreenType = ScreenType.GachaScreen;
        }

        public GachaScreenParams(GachaType gachaType)
        {
            GachaType = gachaType;
            ScreenType = ScreenType.GachaScreen;
        }

        public GachaType GachaType { get; set; }
    }
}
