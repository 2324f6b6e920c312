namespace MinoVo.Messaging
{
    /// <summary>
    /// Picture sharing through Instagram (implemented per platform).
    /// </summary>
    public interface IInstagram
    {
        bool isAvailable { get; }
        void sharePicture(string path);
    }
}
