// Stand-in for UnityEngine.AndroidJavaObject (Unity engine, not available off-device): the game is built
// as an Android app, so this stands for the device's Java side, kept tiny: every call succeeds; an
// AndroidJavaObject-typed result (the activity, the application) is a plain object; the device facts that
// the platform plugin is asked for (device id, app identifier, version, bundle name, SDK level, country
// code) come from the engine stand-in's own settings; the messaging apps (SMS, WhatsApp, WeChat...) are
// installed and the app's permissions are AndroidPermissions'; a message "sent" through one is written to the console and
// kept in SentMessages (app class, text); the notifications plugin's calls reach DeviceNotifications; any
// other result is the type's default.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        private readonly string _className;

        public static readonly List<KeyValuePair<string, string>> SentMessages = new List<KeyValuePair<string, string>>();

        public AndroidJavaObject(string className, params object[] args) { _className = className; }

        private static object Answer(string name)
        {
            switch (name)
            {
                case "getDeviceId": return SystemInfo.deviceUniqueIdentifier;
                case "getAppIdentifier": return Application.identifier;
                case "getAppVersion": return Application.version;
                case "getBundleName": return Application.productName;
                case "getSDKLevel": return "30";
                case "getCountryCode": return "US";
                case "IsAvailable": return true;
                case "checkSelfPermission": return true;
                default: return null;
            }
        }

        private static T Result<T>(string name)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(name);
            return Answer(name) is T answer ? answer : default(T);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            StandIn.DeviceNotifications.Call(_className, methodName, args);
            StandIn.AndroidPermissions.Call(_className, methodName, args);
            if (methodName != "SendMessage") return;
            SentMessages.Add(new KeyValuePair<string, string>(_className, args[0] as string));
            Debug.Log("device: " + _className + " sends \"" + args[0] + "\"");
        }
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            if (StandIn.AndroidPermissions.IsPlugin(_className) && typeof(ReturnType) == typeof(bool))
                return (ReturnType)(object)StandIn.AndroidPermissions.Ask(methodName, (string)args[0]);
            return Result<ReturnType>(methodName);
        }
        public ReturnType Call<ReturnType>(string methodName, params object[] args) { return Result<ReturnType>(methodName); }
        public FieldType GetStatic<FieldType>(string fieldName) { return Result<FieldType>(fieldName); }

        public void Dispose() { }
    }
}
