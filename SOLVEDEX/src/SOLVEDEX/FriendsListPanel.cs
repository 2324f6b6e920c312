/*
 * A panel that hosts the looping friends scroll list and exposes the AppController that its cells
 * look up. Init casts the controller, fills the list and subscribes to OnFriendsLoadedEvent so the
 * list refills when friends load. OnEnable refills only once Init has run, and OnDestroy removes
 * the subscription.
 */
using MinoVo;
using MinoVo.Social;
using MinoVo.UI;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class FriendsListPanel : UiPanelBase
    {

        [SerializeField]
        private LoopVerticalScrollRect _friendsScrollRect;

        public AppController AppController { get; private set; }

        public override void Init(IAppController appController)
        {
            // The controller must be the concrete AppController, because the as-cast gives null
            // otherwise.
            AppController = appController as AppController;

            RefreshFriendList();

            AppController.SocialContactsManager.OnFriendsLoadedEvent += RefreshFriendList;
        }

        private void OnEnable()
        {
            if (AppController != null) RefreshFriendList();
        }

        private void OnDestroy()
        {
            if (AppController != null)
            {
                AppController.SocialContactsManager.OnFriendsLoadedEvent -= RefreshFriendList;
            }
        }

        private void RefreshFriendList()
        {
            // totalCount is set before the cells are cleared and refilled, so the scroll rect uses
            // the current number of friends as its index range.
            _friendsScrollRect.totalCount = AppController.SocialContactsManager.FriendsCount;
            _friendsScrollRect.ClearCells();
            _friendsScrollRect.RefillCells();
        }
    }
}
