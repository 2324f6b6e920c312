/*
 * A lobby panel for matches. Its Init accepts the controller and does nothing with it.
 */
using UnityEngine;
using UnityEngine.UI;
using MinoVo;
using MinoVo.UI;
using DG.Tweening;

namespace SOLVEDEX
{
    public class MatchLobbyPanel : UiPanelBase
    {
        public override void Init(IAppController appController)
        {
        }
    }
}
