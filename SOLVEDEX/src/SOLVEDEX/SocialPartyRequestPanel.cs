/*
 * A social-screen tab whose Init is empty, adding nothing to UiPanelBase.
 */
using MinoVo.UI;
using MinoVo;

namespace SOLVEDEX
{
    public class SocialPartyRequestPanel : UiPanelBase
    {
        public override void Init(IAppController appController)
        {
        }
    }
}
