// Stand-in for UnityEngine.AndroidJavaObject (Unity engine, not available off-device): the game is built
// as an Android app, so this stands for the device's Java side, kept tiny: every call succeeds; an
// AndroidJavaObject-typed result (the activity, the application) is a plain object; the device facts that
// the platform plugin is asked for (device id, app identifier, version, bundle name, SDK level, country
// code) come from the engine stand-in's own settings; any other result is the type's default.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }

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
                default: return null;
            }
        }

        private static T Result<T>(string name)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(name);
            return Answer(name) is T answer ? answer : default(T);
        }

        public void CallStatic(string methodName, params object[] args) { }
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return Result<ReturnType>(methodName); }
        public ReturnType Call<ReturnType>(string methodName, params object[] args) { return Result<ReturnType>(methodName); }
        public FieldType GetStatic<FieldType>(string fieldName) { return Result<FieldType>(fieldName); }

        public void Dispose() { }
    }
}
