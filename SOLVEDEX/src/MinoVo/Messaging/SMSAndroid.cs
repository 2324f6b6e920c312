/*
 * Sends SMS text through a native Android plugin, first checking that the send permission is held
 * and asking for it if it is not.
 */
using UnityEngine;
using SOLVEDEX.Permissions;

namespace MinoVo.Messaging
{
    public class SMSAndroid : ISMS
    {
        private static AndroidJavaClass _pluginClass;
        private const string AndroidPluginName = "com.minovo.social.SMS";
        private const string AndroidPermission = "android.permission.SEND_SMS";

        public void Initialize()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                _pluginClass = new AndroidJavaClass(AndroidPluginName);
            }
        }

        public bool isAvailable
        {
            get
            {
                return _pluginClass.CallStatic<bool>("IsAvailable");
            }
        }

        public void sendMessage(string message)
        {
            // Wrapping the call in a closure lets the same send run either at once or later from
            // inside the permission callback.
            System.Action send = () => _pluginClass.CallStatic("SendMessage", message);
            if (!AndroidPermissionsController.Instance.HasPermission(AndroidPermission))
            {
                // The send happens only when the request reports Granted; any other status drops
                // the message and tells the caller nothing.
                AndroidPermissionsController.Instance.RequestPermission(AndroidPermission, (status) =>
                {
                    if (status == AndroidPermissionsController.PermissionStatus.Granted)
                    {
                        send();
                    }
                });
            }
            else
            {
                send();
            }
        }
    }
}
