/*
 * Passes WeChat availability checks, message text and picture paths to a native Android plugin
 * through static calls.
 */
using UnityEngine;

namespace MinoVo.Messaging
{
    public class WeChatAndroid : IWeChat
    {
        private const string androidPluginName = "com.minovo.social.WeChat";

        /// <summary>
        /// One static handle serves all instances and is set only on Android by Initialize; every
        /// other member uses it, so Initialize must be called before them.
        /// </summary>
        private static AndroidJavaClass pluginClass;

        public void Initialize()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                pluginClass = new AndroidJavaClass(androidPluginName);
            }
        }

        public bool isAvailable {
            get
            {
                return pluginClass.CallStatic<bool>("IsAvailable");
            }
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
