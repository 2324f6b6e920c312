namespace SOLVEDEX
{
    /// <summary>
    /// Photon application the clients of the common cluster join; rooms are only shared by clients of the same application.
    /// </summary>
    public static class NetConstants
    {
        public const string AppId = "YOUR_PHOTON_APP_ID";
    }
}
