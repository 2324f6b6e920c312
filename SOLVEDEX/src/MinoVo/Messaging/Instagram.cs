namespace MinoVo.Messaging
{
    public static class Instagram
    {
        private static bool _initialized = false;
        private static IInstagram _instance;

        public static void Initialize()
        {
            #if UNITY_EDITOR
                _instance = new InstagramEditor();
            #elif UNITY_ANDROID
                _instance = new InstagramAndroid();
                (_instance as InstagramAndroid).Initialize();
            #endif

            _initialized = _instance != null;
        }

        public static IInstagram instance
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
