/*
 * Reacts to an accepted friendship event. When the friend was recruited, it records the sender as
 * a gang friend, lets the social rewards manager process rewards, and saves the player game. In
 * every case it then queues a main-screen popup that confirms the friendship with a single OK
 * button.
 */
using MinoVo.Social;

namespace SOLVEDEX
{
    public class FriendshipAcceptedEventHandler : IPlayerComEventHandler
    {
        private readonly AppController _appController;
        public FriendshipAcceptedEventHandler(AppController appController)
        {
            _appController = appController;
        }

        public void HandleEvent(PlayerComEventBase playerComEvent)
        {
            FriendshipAcceptedEvent e = playerComEvent as FriendshipAcceptedEvent;
            if (e.Recruited)
            {
                PlayerGameManager playerGameManager = _appController.PlayerGameManager;
                playerGameManager.GetPlayerGame().AddGangFriend(e.FromPlayerId);
                _appController.SocialRewardsManager.ProcessReward(_appController);
                // Saving comes after the friend and the reward step, so both changes are written
                // in one save.
                playerGameManager.Save(true);
            }

            PopupManager popupManager = _appController.PopupManager;
            _appController.PopupManager.AddMainScreenPopupMessage(
                PopupType.AcceptFriendship, (a) =>
                {
                    a.ShowSingleButtonPopup("FRIENDSHIP_ACCEPTED_TITLE", "FRIENDSHIP_ACCEPTED_DESC", "BUTTON_OK", null, null);
                });
        }
    }
}
