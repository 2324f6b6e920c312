// Stand-in for UnityEngine.Application (Unity engine, not available off-device): runs as the build's
// platform (Android), in English, as version 1.0 of a plain app identifier and name; its folders lie
// under the engine stand-in's data folder (persistent/, cache/, StreamingAssets/), made when first asked
// for. Quit sends OnApplicationPause(true) (the app goes to the background), then OnApplicationQuit, and
// raises Engine.Quit; OpenURL only logs the address. logMessageReceived gets the Debug messages of the
// main thread (the one that called Engine.Boot), as in Unity.
using System;
using System.IO;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static string identifier { get { return "local.game.client"; } }
        public static string version { get { return "1.0"; } }
        public static string productName { get { return "Game"; } }
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
        public static bool isEditor { get { return false; } }
        public static int targetFrameRate { get; set; } = -1;

        public static string dataPath { get { return Folder(""); } }
        public static string persistentDataPath { get { return Folder("persistent"); } }
        public static string temporaryCachePath { get { return Folder("cache"); } }
        public static string streamingAssetsPath { get { return Folder("StreamingAssets"); } }

        private static string Folder(string name)
        {
            var path = Path.Combine(Engine.DataFolder, name).TrimEnd('/', '\\');
            Directory.CreateDirectory(path);
            return path;
        }

        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }

        public static void Quit() { Engine.DoQuit(); }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            if (Environment.CurrentManagedThreadId == Engine.MainThread) logMessageReceived?.Invoke(condition, stackTrace, type);
        }
    }
}
