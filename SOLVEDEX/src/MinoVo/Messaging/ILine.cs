using System.Collections.Generic;
using UnityEngine.Events;

namespace MinoVo.Messaging
{
    /// <summary>
    /// Line login, friends and sharing (implemented per platform).
    /// </summary>
    public interface ILine
    {
        bool isAvailable { get; }
        bool isLoggedIn { get; }
        string mid { get; }
        void login(UnityAction onSuccess, UnityAction onFailed);
        void logout();
        void getFriends(int from, int to, UnityAction<List<LineFriend>> onFriendsLoaded);
        void sendMessage(string message);
        void sharePicture(string path);
    }
}
