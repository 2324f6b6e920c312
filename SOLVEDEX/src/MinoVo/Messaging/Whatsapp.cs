namespace MinoVo.Messaging
{
    public static class Whatsapp
    {
        private static bool _initialized = false;
        private static IWhatsapp _instance;

        public static void Initialize()
        {
            #if UNITY_EDITOR
                _instance = new WhatsappEditor();
            #elif UNITY_ANDROID
                _instance = new WhatsappAndroid();
                (_instance as WhatsappAndroid).Initialize();
            #endif

            _initialized = _instance != null;
        }

        public static IWhatsapp instance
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
