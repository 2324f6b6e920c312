/*
 * Describes the shop screen and the tab it opens on. The parameterless constructor picks the
 * Specials tab.
 */
namespace SOLVEDEX
{
    public class ShopScreenParams : ScreenParamsBase
    {
        public ShopScreenParams()
        {
            ShopTab = ShopTab.Specials;
            ScreenType = ScreenType.ShopScreen;
        }

        public ShopScreenParams(ShopTab shopTap)
        {
            ShopTab = shopTap;
            ScreenType = ScreenType.ShopScreen;
        }

        public ShopTab ShopTab { get; private set; }
    }
}
