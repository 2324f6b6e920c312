// Stand-in for Google Play Games' GooglePlayGames.PlayGamesUserProfile (Play Games plugin for
// Unity, not on NuGet): a player's name, id and avatar URL.
namespace GooglePlayGames
{
    public class PlayGamesUserProfile
    {
        public PlayGamesUserProfile(string displayName, string playerId, string avatarUrl)
        {
            userName = displayName;
            id = playerId;
            AvatarURL = avatarUrl;
        }

        public string userName { get; private set; }
        public string id { get; private set; }
        public string AvatarURL { get; private set; }
    }
}
