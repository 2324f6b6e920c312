using UnityEngine;
using UnityEngine.UI;
using MinoVo;
using MinoVo.UI;
using DG.Tweening;
using MinoVo.Audio;

namespace SOLVEDEX
{
    public class MatchLobbyPanel : UiPanelBase
    {
        public override void Init(IAppController appController)
        {
        }
    }
}
