// Stand-in for the vendor's private services SDK, Mit_McServices.Newsfeed.NewsfeedManager (not on
// NuGet): the base of the game's news board manager. Awake registers the instance. The board's
// messages come from the vendor's service, which is not reachable off-device, so there are no
// unread messages and no urgent board to show.
using Mit_McServices.Newsfeed.Settings;
using UnityEngine;

namespace Mit_McServices.Newsfeed
{
    public abstract class NewsfeedManager : MonoBehaviour
    {
        protected static NewsfeedManager instance;

        protected virtual void Awake()
        {
            instance = this;
        }

        public uint GetUnreadUrgentMessagesCount()
        {
            return 0;
        }

        public bool CanShowUrgentBoard()
        {
            return false;
        }

        public abstract NewsfeedSettings Game_GetSettings();
        public abstract void Game_OnBoardWillAppear();
        public abstract void Game_OnBoardDidAppear();
        public abstract void Game_OnBoardWillDisappear();
        public abstract void Game_OnBoardDidDisappear();
        public abstract void Game_OnAvailabilityChanged(uint availability);
        public abstract void Game_OnUnreadMessagesCountChanged(uint currentUnreadMessagesCount);
    }
}

namespace Mit_McServices.Newsfeed.Settings
{
    public class NewsfeedSettings
    {
        public string ApplicationId { get; set; }
        public string DeviceId { get; set; }
        public bool IsSandbox { get; set; }
        public bool HasToShowBadge { get; set; }
        public int MinimumSessionDuration { get; set; }
    }
}
