namespace MinoVo.Messaging
{
    public static class WeChat
    {
        private static bool _initialized = false;
        private static IWeChat _instance;

        public static void Initialize()
        {
            #if UNITY_EDITOR
                _instance = new WeChatEditor();
            #elif UNITY_ANDROID
                _instance = new WeChatAndroid();
                (_instance as WeChatAndroid).Initialize();
            #endif

            _initialized = _instance != null;
        }

        public static IWeChat instance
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
