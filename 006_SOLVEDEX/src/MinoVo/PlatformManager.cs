namespace MinoVo
{
    /// <summary>
    /// The device's own sign-in (Game Center / Google Play Games). Off-device there is none:
    /// GetPlatformManager returns null and AccountManager skips platform sign-in.
    /// </summary>
    public class PlatformManager
    {
        public static PlatformManager GetPlatformManager()
        {
            return null;
        }

        public void Init<TProfileType>(AccountManager<TProfileType> owner) where TProfileType : Profile, new()
        {
        }

        public void Login()
        {
        }

        public void Logout()
        {
        }
    }
}
