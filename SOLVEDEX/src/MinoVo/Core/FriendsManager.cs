/*
 * Uploads the player's Facebook friend ids to the server. The list is wrapped in a
 * social.updateFacebookFriends request, which is queued on the RPC service and executed straight
 * away.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MinoVo.Core
{
    public class FriendsManager : IFriendsManager
    {
        readonly IAccountManager _accountManager;
        readonly IRPCService _rpcService;

        public FriendsManager(IAccountManager accountManager, IRPCService rpcService)
        {
            _accountManager = accountManager;
            _rpcService = rpcService;
        }

        public void SaveFacebookFriends(List<string> facebookIds)
        {
            // Only a successful response is logged. A failure produces no output and nothing is
            // retried.
            var request = RPCFactory.UpdateFacebookFriends(facebookIds,
                response =>
                {
                    if (response.Success)
                    {
                        Debug.Log("Facebook friends updated successfully");
                    }
                });

            _rpcService.AddRequest(request);
            _rpcService.ExecuteRequests();
        }
    }
}
