/*
 * Bridges Android runtime permission requests between C# and a Java helper class. On device
 * builds, Awake stores the singleton and hands the plugin the current activity and this
 * GameObject's name. Results come back into OnRequestPermissionsResult as a JSON list, and each
 * entry raises OnPermissionStatusChanged. RequestPermission subscribes a one-shot listener to that
 * event, may wait for a rationale callback, and then asks the plugin. Outside an Android device
 * build, every permission is reported as granted.
 */
using System;
using System.Collections.Generic;
using MinoVo;
using BWMiniJSON;
using UnityEngine;

namespace SOLVEDEX.Permissions
{
    public class AndroidPermissionsController : MonoBehaviour
    {
        private static readonly string ClassName = "com.minovo.permissions.Util";

        private static AndroidJavaClass _pluginClass;
        /// <summary>
        /// Overwritten by each Awake, so it points at the most recently woken instance.
        /// </summary>
        private static AndroidPermissionsController _instance;

        public static AndroidPermissionsController Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// The events start with an empty handler, so raising them with no subscribers does
        /// nothing.
        /// </summary>
        public event Action<string, PermissionStatus> OnPermissionStatusChanged = (a, b) => { };
        public event Action<string> OnPermissionForbidden = a => { };
        public event Action<string, Action> OnShowPermissionRequestRationale = (a, b) => { };
        
        /// <summary>
        /// Maps the plugin's status strings. Any other string becomes Unknown in
        /// OnRequestPermissionsResult.
        /// </summary>
        private readonly Dictionary<string, PermissionStatus> _permissionsDict = new Dictionary<string, PermissionStatus>()
        {
            {"PERMISSION_DENIED", PermissionStatus.Denied},
            {"PERMISSION_GRANTED", PermissionStatus.Granted}
        };

        private void Awake()
        {
            _instance = this;

            if (AppDefinesConverter.UnityAndroid && !AppDefinesConverter.UnityEditor)
            {
                _pluginClass = new AndroidJavaClass(ClassName);

                using (var unityActivityJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (var activity = unityActivityJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        _pluginClass.CallStatic("Init", activity, gameObject.name);
                    }
                }
            }
        }

        /// <summary>
        /// Example: on a device that lacks the permission, the listener waits for a result with the
        /// same name. On a denial with no rationale due, it raises OnPermissionForbidden. It then
        /// passes the status to the callback and removes itself. If the permission is already held,
        /// or the app is not on a device, the callback gets Granted at once.
        /// </summary>
        public void RequestPermission(string permission, Action<PermissionStatus> onPermissionRequestResponse = null)
        {
            if (AppDefinesConverter.UnityAndroid && !AppDefinesConverter.UnityEditor && !HasPermission(permission))
            {
                // Declared before it is assigned so the lambda can unsubscribe itself.
                Action<string, PermissionStatus> onStatusChanged = null;
                onStatusChanged = (pid, newStatus) =>
                {
                    // Results for other permissions are ignored and leave this listener
                    // subscribed.
                    if (pid.Equals(permission))
                    {
                        if (newStatus == PermissionStatus.Denied)
                        {
                            if (!ShouldShowRequestPermissionRationale(pid))
                            {
                                if (OnPermissionForbidden != null)
                                    OnPermissionForbidden(pid);
                            }
                        }

                        if (onPermissionRequestResponse != null)
                        {
                            onPermissionRequestResponse(newStatus);
                        }

                        OnPermissionStatusChanged -= onStatusChanged;
                    }
                };

                OnPermissionStatusChanged += onStatusChanged;

                Action sendRequest = () =>
                {
                    _pluginClass.CallStatic("requestPermission", permission);
                };

                // When a rationale is due, the request is sent only once the rationale handler
                // invokes the action it was given.
                if (ShouldShowRequestPermissionRationale(permission))
                {
                    if (OnShowPermissionRequestRationale != null)
                    {
                        OnShowPermissionRequestRationale(permission, () => { sendRequest(); });
                    }
                    else
                    {
                        Debug.LogWarning("No callback for permission rationale. You should let the user know what you need the permission for");
                        sendRequest();
                    }
                }
                else
                {
                    sendRequest();
                }
            }
            else if (onPermissionRequestResponse != null)
            {
                onPermissionRequestResponse(PermissionStatus.Granted);
            }
        }

        /// <summary>
        /// Returns true off device. If the plugin call throws, the exception is logged and the
        /// result is false.
        /// </summary>
        public bool HasPermission(string permission)
        {
            bool result = false;
            try
            {
                if (AppDefinesConverter.UnityAndroid && !AppDefinesConverter.UnityEditor)
                    result = _pluginClass.CallStatic<bool>("checkSelfPermission", permission);
                else
                    result = true;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }

            return result;
        }

        /// <summary>
        /// Returns false off device, or when the plugin call throws.
        /// </summary>
        private bool ShouldShowRequestPermissionRationale(string permission)
        {
            bool result = false;
            if (AppDefinesConverter.UnityAndroid && !AppDefinesConverter.UnityEditor)
            {
                try
                {
                    result = _pluginClass.CallStatic<bool>("shouldShowRequestPermissionRationale", permission);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }

            return result;
        }

        /// <summary>
        /// Expects a JSON array of objects with "permission" and "status" keys. Input that is not
        /// an array is ignored, and entries missing either key are skipped.
        /// </summary>
        private void OnRequestPermissionsResult(string result)
        {
            var deserialized = Json.Deserialize(result) as List<object>;
            if (deserialized == null)
                return;

            foreach (var res in deserialized)
            {
                var permissionResult = res as Dictionary<string, object>;
                object permName;
                if (permissionResult != null && permissionResult.TryGetValue("permission", out permName))
                {
                    try
                    {
                        object status;
                        if (permissionResult.TryGetValue("status", out status))
                        {
                            PermissionStatus parsedStatus = _permissionsDict.Get(status as string, PermissionStatus.Unknown);

                            // Raised on _instance rather than this, so listeners on the latest
                            // instance receive it.
                            if (_instance.OnPermissionStatusChanged != null)
                                _instance.OnPermissionStatusChanged(permName as string, parsedStatus);
                        }
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }
        }

        public enum PermissionStatus
        {
            Unknown = -1,
            Denied = 0,
            Granted = 1
        }
    }
}
