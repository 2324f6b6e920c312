using GooglePlayGames;
using MinoVo.Social;
using UnityEngine;

namespace MinoVo
{
    /// <summary>
    /// The device's own sign-in: on Android, Google Play Games. Once the player's profile is loaded, Login signs the
    /// device's player in and links the Google account to the player (AccountLinker) unless the profile has it already;
    /// Logout signs out. Elsewhere there is none: GetPlatformManager returns null and AccountManager skips it.
    /// </summary>
    public class PlatformManager
    {
        private AccountLinker _accountLinker;
        private LocalUser _localUser;
        private string _googleId;

        public static PlatformManager GetPlatformManager()
        {
#if UNITY_ANDROID
            return new PlatformManager();
#else
            return null;
#endif
        }

        public void Init<TProfileType>(AccountManager<TProfileType> owner) where TProfileType : Profile, new()
        {
            _accountLinker = owner.AccountLinker;
            _localUser = owner.LocalUser;
            _accountLinker.OnLinkSuccess += OnLinkSuccess;
        }

        public void Login()
        {
            PlayGamesPlatform.Instance.Authenticate(success =>
            {
                if (!success)
                {
                    Debug.LogWarning("Google Play Games sign-in failed");
                    return;
                }
                _googleId = PlayGamesPlatform.Instance.GetUserId();
                if (_localUser.GetPlatformId(AccountType.Google) != _googleId)
                {
                    _accountLinker.TryLinkAccount(AccountType.Google, _googleId);
                }
            });
        }

        public void Logout()
        {
            PlayGamesPlatform.Instance.SignOut();
            _googleId = null;
        }

        private void OnLinkSuccess(AccountType accountType)
        {
            if (accountType == AccountType.Google)
            {
                _localUser.SetPlatformId(AccountType.Google, _googleId);
            }
        }
    }
}
