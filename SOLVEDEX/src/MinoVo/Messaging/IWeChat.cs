namespace MinoVo.Messaging
{
    /// <summary>
    /// Sharing through WeChat (implemented per platform).
    /// </summary>
    public interface IWeChat
    {
        bool isAvailable { get; }
        void sendMessage(string message);
        void sharePicture(string path);
    }
}
