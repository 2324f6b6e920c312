namespace MinoVo.Messaging
{
    /// <summary>
    /// Sharing through Whatsapp (implemented per platform).
    /// </summary>
    public interface IWhatsapp
    {
        bool isAvailable { get; }
        void sendMessage(string message);
        void sharePicture(string path);
    }
}
