using System;
using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;
using UnityEngine;

namespace MinoVo.Social
{
    /// <summary>
    /// Facebook login, profile, friends and invites, through the Facebook SDK (FB). A login links the Facebook
    /// account to the player (AccountLinker); the profile fills the local user's Facebook fields.
    /// </summary>
    public class FacebookManager
    {
        private static readonly string[] ReadPermissions = { "public_profile", "user_friends" };

        private AccountLinker _accountLinker;
        private IFriendsManager _friendsManager;
        private LocalUser _localUser;

        public event Action<AccountType> SocialProfileInfoLoaded;

        public event Action<IEnumerable<Dictionary<string, object>>> InvivitableFriendsLoaded;

        public bool IsLoggedIn { get; private set; }

        public void Init<TProfileType>(AccountManager<TProfileType> owner) where TProfileType : Profile, new()
        {
            _accountLinker = owner.AccountLinker;
            _friendsManager = owner.FriendsManager;
            _localUser = owner.LocalUser;
            FB.Init(() => IsLoggedIn = FB.IsLoggedIn);
        }

        public void Login()
        {
            FB.LogInWithReadPermissions(ReadPermissions, result =>
            {
                if (!string.IsNullOrEmpty(result.Error) || result.Cancelled || result.AccessToken == null)
                {
                    Debug.LogWarning("Facebook login failed: " + result.Error);
                    _accountLinker.LinkFailed(AccountType.Facebook);
                    return;
                }
                IsLoggedIn = true;
                _accountLinker.TryLinkAccount(AccountType.Facebook, result.AccessToken.UserId);
            });
        }

        public void Logout()
        {
            FB.LogOut();
            IsLoggedIn = false;
        }

        public void LoadFacebookProfileInfo(Action<bool> done = null)
        {
            if (!IsLoggedIn)
            {
                done.SafeInvoke(false);
                return;
            }
            FB.API("/me?fields=id,first_name,last_name,picture", HttpMethod.GET, result =>
            {
                bool success = string.IsNullOrEmpty(result.Error) && result.ResultDictionary != null;
                if (success)
                {
                    var me = result.ResultDictionary;
                    Profile profile = _localUser.Profile;
                    profile.facebookId = Convert.ToString(me["id"]);
                    profile.fbFirstName = Convert.ToString(me["first_name"]);
                    profile.fbLastName = Convert.ToString(me["last_name"]);
                    var picture = me["picture"] as Dictionary<string, object>;
                    var pictureData = picture == null ? null : picture["data"] as Dictionary<string, object>;
                    if (pictureData != null && !string.IsNullOrEmpty(pictureData["url"] as string))
                    {
                        profile.avatar = (string)pictureData["url"];
                    }
                    SocialProfileInfoLoaded.SafeInvoke(AccountType.Facebook);
                }
                done.SafeInvoke(success);
            });
        }

        public void LoadSaveFacebookFriends(Action<bool> done = null)
        {
            if (!IsLoggedIn)
            {
                done.SafeInvoke(false);
                return;
            }
            FB.API("/me/friends?fields=id", HttpMethod.GET, friendsResult =>
            {
                if (!string.IsNullOrEmpty(friendsResult.Error))
                {
                    done.SafeInvoke(false);
                    return;
                }
                _friendsManager.SaveFacebookFriends(Data(friendsResult).Select(f => Convert.ToString(f["id"])).ToList());
                FB.API("/me/invitable_friends?fields=id,first_name,last_name,picture", HttpMethod.GET, invitableResult =>
                {
                    bool success = string.IsNullOrEmpty(invitableResult.Error);
                    if (success && InvivitableFriendsLoaded != null)
                    {
                        InvivitableFriendsLoaded(Data(invitableResult));
                    }
                    done.SafeInvoke(success);
                });
            });
        }

        /// <summary>Requests sent to this player through Facebook: each one's data (type, from_uid, sent_time).</summary>
        public void GetFacebookRequests(Action<List<Dictionary<string, object>>> callback)
        {
            if (!IsLoggedIn)
            {
                callback.SafeInvoke(new List<Dictionary<string, object>>());
                return;
            }
            FB.API("/me/apprequests?fields=data", HttpMethod.GET, result =>
            {
                if (!string.IsNullOrEmpty(result.Error))
                {
                    callback.SafeInvoke(null);
                    return;
                }
                callback.SafeInvoke(Data(result)
                    .Select(request => BWMiniJSON.Json.Deserialize(Convert.ToString(request["data"])) as Dictionary<string, object>)
                    .Where(data => data != null).ToList());
            });
        }

        public void InviteFacebookFriendsToGame(string message, string title, double sentTime)
        {
            FB.AppRequest(message, null, null, null, null, InviteData(sentTime), title, LogRequest);
        }

        public void InviteFacebookFriendsRangeToGame(string title, string description, List<string> facebookIds, double sentTime)
        {
            FB.AppRequest(description, facebookIds, null, null, null, InviteData(sentTime), title, LogRequest);
        }

        public void InviteFacebookFriendToMatch(string description, string title, MatchInviteData data, string facebookId, Action<bool> callback)
        {
            var requestData = data.Serialize();
            requestData["type"] = "MatchInvite";
            requestData["from_uid"] = MultiDevice.GetUserId();
            FB.AppRequest(description, new List<string> { facebookId }, null, null, null, BWMiniJSON.Json.Serialize(requestData), title,
                result => callback.SafeInvoke(string.IsNullOrEmpty(result.Error) && !result.Cancelled));
        }

        private static string InviteData(double sentTime)
        {
            return BWMiniJSON.Json.Serialize(new Dictionary<string, object>
            {
                { "type", "Invite" }, { "from_uid", MultiDevice.GetUserId() }, { "sent_time", sentTime }
            });
        }

        private static void LogRequest(IAppRequestResult result)
        {
            Debug.LogFormat("Facebook invite request {0}: {1}", result.RequestID, result.Error ?? "sent");
        }

        private static List<Dictionary<string, object>> Data(IResult result)
        {
            object data;
            var list = result.ResultDictionary != null && result.ResultDictionary.TryGetValue("data", out data) ? data as IList<object> : null;
            return list == null ? new List<Dictionary<string, object>>() : list.OfType<Dictionary<string, object>>().ToList();
        }
    }
}
