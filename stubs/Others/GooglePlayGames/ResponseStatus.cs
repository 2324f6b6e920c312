// Stand-in for Google Play Games' GooglePlayGames.BasicApi.ResponseStatus (Play Games plugin for
// Unity, not on NuGet): success values are positive, errors negative (the game tests the sign).
namespace GooglePlayGames.BasicApi
{
    public enum ResponseStatus
    {
        Success = 1,
        SuccessWithStale = 2,
        LicenseCheckFailed = -1,
        InternalError = -2,
        NotAuthorized = -3,
        VersionUpdateRequired = -4,
        Timeout = -5,
    }
}
