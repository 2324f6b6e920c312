using System.Collections.Generic;

namespace MinoVo
{
    /// <summary>
    /// Stores the player's social friends on the server (implemented by FriendsManager).
    /// </summary>
    public interface IFriendsManager
    {
        void SaveFacebookFriends(List<string> facebookIds);
    }
}
