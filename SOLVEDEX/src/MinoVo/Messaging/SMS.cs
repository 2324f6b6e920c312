namespace MinoVo.Messaging
{
    public static class SMS
    {
        private static bool _initialized = false;
        private static ISMS _instance;

        public static void Initialize()
        {
            #if UNITY_EDITOR
                _instance = new SMSEditor();
            #elif UNITY_ANDROID
                _instance = new SMSAndroid();
                (_instance as SMSAndroid).Initialize();
            #endif

            _initialized = _instance != null;
        }

        public static ISMS instance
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
