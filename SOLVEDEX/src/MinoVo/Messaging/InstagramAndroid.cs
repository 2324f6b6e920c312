/*
 * Forwards Instagram availability checks, message text and picture paths to a native Android
 * plugin class through static calls, passing each argument straight through.
 */
using UnityEngine;

namespace MinoVo.Messaging
{
    public class InstagramAndroid : IInstagram
    {
        private const string androidPluginName = "com.minovo.social.Instagram";

        /// <summary>
        /// Every instance shares this handle, and only Initialize on Android creates it; the other
        /// members use it directly, so Initialize must run first there.
        /// </summary>
        private static AndroidJavaClass pluginClass;

        public void Initialize()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                pluginClass = new AndroidJavaClass(androidPluginName);
            }
        }

        public bool isAvailable
        {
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
