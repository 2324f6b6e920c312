namespace MinoVo.Messaging
{
    /// <summary>
    /// Text messages through the device (implemented per platform).
    /// </summary>
    public interface ISMS
    {
        bool isAvailable { get; }
        void sendMessage(string message);
    }
}
