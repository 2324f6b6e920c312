namespace MinoVo
{
    /// <summary>
    /// Sends the local user's profile to the server when it has changed (implemented by ProfileManager).
    /// </summary>
    public interface IProfileManager
    {
        void UpdateLocalUserProfileIfNeeded();
    }
}
