namespace MinoVo
{
    public static class AppDefinesConverter
    {
#if SOLVEDEX_DEBUG
        public static bool SolvedexDebug = true;
#else
        public static bool SolvedexDebug = false;
#endif

        public static bool UnityEditor = false;
        public static bool UnityStandalone = false;

        public static bool UnityIos = false;
        public static bool UnityIphone = false;

        public static bool UnityAndroid = true;

#if CONFIG_CHECK
        public static bool ConfigCheck = true;
#else
        public static bool ConfigCheck = false;
#endif

        public static bool RpcCommandFakeServer = false;
        public static bool SolvedexProdServer = false;

#if MC_DEBUG
        public static bool McDebug = true;
#else
        public static bool McDebug = false;
#endif
    }
}
