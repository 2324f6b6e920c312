using MinoVo.Social;

namespace MinoVo
{
    /// <summary>
    /// The logged-in user, as the profile, friends and linking code see it (implemented by AccountManager).
    /// </summary>
    public interface IAccountManager
    {
        LocalUser LocalUser { get; }
    }
}
