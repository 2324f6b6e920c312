using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace MinoVo.Messaging
{
    public class LineEditor : ILine
    {
        public bool isAvailable
        {
            get
            {
                return false;
            }
        }

        public bool isLoggedIn
        {
            get
            {
                return false;
            }
        }

        public string mid
        {
            get
            {
                // Null because no login ever happens in the editor.
                return null;
            }
        }

        /// <summary>
        /// Neither callback is ever invoked, so code waiting on login gets no reply in the editor.
        /// </summary>
        public void login(UnityAction onSuccess, UnityAction onFailed)
        {
            Debug.LogWarning("Not supported on Editor");
        }

        public void logout()
        {
            Debug.LogWarning("Not supported on Editor");
        }

        /// <summary>
        /// onFriendsLoaded is never called here, and from and to are ignored.
        /// </summary>
        public void getFriends(int from, int to, UnityAction<List<LineFriend>> onFriendsLoaded)
        {
            Debug.LogWarning("Not supported on Editor");
        }

        public void sendMessage(string message)
        {
            Debug.LogWarning("Not supported on Editor");
        }

        public void sharePicture(string path)
        {
            Debug.LogWarning("Not supported on Editor");
        }
    }
}
