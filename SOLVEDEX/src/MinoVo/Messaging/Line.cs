using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace MinoVo.Messaging
{
    public class LineFriend
    {
        public readonly string displayName;
        public readonly string id;
        public readonly string mid;
        public readonly string pictureUrl;
        public readonly string profileImageUrl;
        public readonly string statusMessage;

        LineFriend(Dictionary<string, object> data)
        {
            displayName = data["displayName"] as string;
            id = data["id"] as string;
            mid = data["mid"] as string;
            pictureUrl = data["pictureUrl"] as string;
            profileImageUrl = data["profileImageUrl"] as string;
            statusMessage = data["statusMessage"] as string;
        }

        public static LineFriend create(Dictionary<string, object> data)
        {
            return new LineFriend(data);
        }
    }

    public static class Line
    {
        private static bool _initialized = false;
        private static ILine _instance;
        static GameObject lineGameObject;

        static void Initialize()
        {
            lineGameObject = new GameObject();
            lineGameObject.name = "LineEventHandler";
            LineEventHandler lineEventHandler = lineGameObject.AddComponent<LineEventHandler>();
            GameObject.DontDestroyOnLoad(lineGameObject);

            #if UNITY_EDITOR
                _instance = new LineEditor();
            #elif UNITY_ANDROID && !USE_LINEIAB
                _instance = new LineAndroid();
                (_instance as LineAndroid).Initialize(lineEventHandler);
            #endif

            _initialized = true;
        }

        public static ILine instance
        {
            get
            {
                if (!_initialized)
                {
                    Initialize();
                }
                return _instance;
            }
        }
    }
}
