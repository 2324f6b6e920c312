/*
 * Bridges a Line plugin on Android. Initialize loads the native class and keeps an event handler.
 * Calls whose results come back later, login and getFriends, put their callbacks on that handler
 * before starting the native call, so the reply finds them. The other members are direct static
 * calls.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;

namespace MinoVo.Messaging
{
    public class LineAndroid : ILine
    {
        private const string androidPluginName = "com.minovo.social.Line";

        private static AndroidJavaClass pluginClass;
        private LineEventHandler lineEventHandler;

        public void Initialize(LineEventHandler lineEventHandler)
        {
            // No platform check happens here, unlike the other bridges, and the native Initialize
            // is called as soon as the class is loaded.
            pluginClass = new AndroidJavaClass(androidPluginName);
            pluginClass.CallStatic("Initialize");
            this.lineEventHandler = lineEventHandler;
        }
        public bool isAvailable
        {
            get
            {
                return pluginClass.CallStatic<bool>("IsAvailable");
            }
        }

        public bool isLoggedIn
        {
            get
            {
                return pluginClass.CallStatic<bool>("IsLoggedIn");
            }
        }

        public string mid
        {
            get
            {
                return pluginClass.CallStatic<string>("getMid");
            }
        }

        public void login(UnityAction onSuccess, UnityAction onFailed)
        {
            // Assigning rather than adding means each login replaces the callbacks of the one
            // before. The success wrapper logs the returned data and then runs onSuccess.
            lineEventHandler.onLoginSuccess = (data) =>
            {
                Debug.Log(data.ToString());
                onSuccess();
            };
            lineEventHandler.onLoginFailed = onFailed;
            pluginClass.CallStatic("Login");
        }

        public void logout()
        {
            pluginClass.CallStatic("Logout");
        }

        public void getFriends(int from, int len, UnityAction<List<LineFriend>> onFriendsLoaded)
        {
            // This callback is added with +=, so callbacks from earlier getFriends calls stay
            // subscribed alongside the new one.
            lineEventHandler.onFriendsLoaded += onFriendsLoaded;
            pluginClass.CallStatic("GetFriends", from, len);
        }

        public void sendMessage(string message)
        {
            pluginClass.CallStatic("SendMessage", message);
        }

        public void sharePicture(string path)
        {
            pluginClass.CallStatic("SharePicture", path);
        }

    }
}
