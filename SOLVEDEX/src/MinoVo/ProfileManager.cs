/*
 * Pushes the local user's profile to the server only when it has unsaved changes, and clears the
 * dirty mark once the server confirms the update.
 */
using UnityEngine;

namespace MinoVo
{
    public class ProfileManager : IProfileManager
    {
        readonly IAccountManager _accountManager;
        readonly IRPCService _rpcService;

        public ProfileManager(IAccountManager accountManager, IRPCService rpcService)
        {
            _accountManager = accountManager;
            _rpcService = rpcService;
        }

        public void UpdateLocalUserProfileIfNeeded() 
        {
            var profile = _accountManager.LocalUser.Profile;

            if (!profile.isDirty()) 
                return;
            

            // The profile is serialized here, so the request carries its state as of this call.
            var serializedProfile = profile.Serialize();

            var request = RPCFactory.UpdateProfile(serializedProfile,
                response =>
                {
                    if (response.Success)
                    {
                        // The mark is cleared only on success, so after a failure the profile
                        // stays dirty and the next call sends it again.
                        profile.clearDirty();
                        Debug.Log("<color=blue>-= Profile updated successfully =-</color>");
                    }
                    else
                    {
                        Debug.LogWarning("<color=blue>Failed to update local user's profile</color>");
                    }
                });
            
            // The request is queued first and then executed, the same two-step pattern
            // FriendsManager uses.
            _rpcService.AddRequest(request);
            _rpcService.ExecuteRequests();
        }
    }

}
