/*
 * Hands WhatsApp availability checks, message text and picture paths to a native Android plugin
 * class using static calls.
 */
using UnityEngine;

namespace MinoVo.Messaging
{
    public class WhatsappAndroid : IWhatsapp
    {
        private const string androidPluginName = "com.minovo.social.Whatsapp";

        /// <summary>
        /// Because it is static, all instances share it; Initialize creates it only when running on
        /// Android, and the other members depend on that having happened.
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
