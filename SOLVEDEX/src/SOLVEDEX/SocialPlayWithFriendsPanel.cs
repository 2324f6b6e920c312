/*
 * A social-screen tab whose Init only forwards the app controller to its friends list panel and
 * match lobby panel.
 */
using MinoVo;
using MinoVo.UI;
using UnityEngine;

namespace SOLVEDEX
{
    public class SocialPlayWithFriendsPanel : UiPanelBase
    {
        [Header("Panels"), SerializeField] private FriendsListPanel _friendsListPanel;
        [SerializeField] private MatchLobbyPanel _matchLobbyPanel;

        public override void Init(IAppController appController)
        {
            _friendsListPanel.Init(appController);
            _matchLobbyPanel.Init(appController);
        }
    }
}
