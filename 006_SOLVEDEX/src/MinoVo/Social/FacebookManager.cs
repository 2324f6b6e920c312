using System;
using System.Collections.Generic;
using UnityEngine;

namespace MinoVo.Social
{
    /// <summary>
    /// Facebook login, profile, friends and invites. The Facebook SDK is not available off-device, so the
    /// player never gets logged in here: logins report a failed link and requests answer "not logged in".
    /// </summary>
    public class FacebookManager
    {
        private AccountLinker _accountLinker;
        private IFriendsManager _friendsManager;

        public event Action<AccountType> SocialProfileInfoLoaded;

        public event Action<IEnumerable<Dictionary<string, object>>> InvivitableFriendsLoaded;

        public bool IsLoggedIn { get; private set; }

        public void Init<TProfileType>(AccountManager<TProfileType> owner) where TProfileType : Profile, new()
        {
            _accountLinker = owner.AccountLinker;
            _friendsManager = owner.FriendsManager;
        }

        public void Login()
        {
            Debug.LogWarning("Facebook login is not available on this platform");
            _accountLinker.LinkFailed(AccountType.Facebook);
        }

        public void Logout()
        {
            IsLoggedIn = false;
        }

        public void LoadFacebookProfileInfo(Action<bool> done = null)
        {
            if (IsLoggedIn && SocialProfileInfoLoaded != null)
            {
                SocialProfileInfoLoaded(AccountType.Facebook);
            }
            done.SafeInvoke(IsLoggedIn);
        }

        public void LoadSaveFacebookFriends(Action<bool> done = null)
        {
            if (IsLoggedIn)
            {
                _friendsManager.SaveFacebookFriends(new List<string>());
                if (InvivitableFriendsLoaded != null)
                {
                    InvivitableFriendsLoaded(new List<Dictionary<string, object>>());
                }
            }
            done.SafeInvoke(IsLoggedIn);
        }

        public void GetFacebookRequests(Action<List<Dictionary<string, object>>> callback)
        {
            callback.SafeInvoke(new List<Dictionary<string, object>>());
        }

        public void InviteFacebookFriendsToGame(string message, string title, double sentTime)
        {
            Debug.LogWarning("Facebook invites are not available on this platform");
        }

        public void InviteFacebookFriendsRangeToGame(string title, string description, List<string> facebookIds, double sentTime)
        {
            Debug.LogWarning("Facebook invites are not available on this platform");
        }

        public void InviteFacebookFriendToMatch(string description, string title, MatchInviteData data, string facebookId, Action<bool> callback)
        {
            callback.SafeInvoke(false);
        }
    }
}
