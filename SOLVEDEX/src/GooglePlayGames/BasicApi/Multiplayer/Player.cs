/*
 * Defines the multiplayer player as a user profile; its internal constructor lets only the
 * plugin's assembly create players.
 */
namespace GooglePlayGames.BasicApi.Multiplayer
{

    /// <summary>
    /// Represents a player in the multiplayer service.
    /// </summary>
    public class Player : PlayGamesUserProfile
    {
        internal Player(string displayName, string playerId, string avatarUrl)
            : base(displayName, playerId, avatarUrl)
        {
        }
    }
}
