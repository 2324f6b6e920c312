namespace SOLVEDEX.PhotonExtensions
{
    public enum ClientType
    {
        Common,
        China
    }
}
