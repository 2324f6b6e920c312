namespace SOLVEDEX
{
	/// <summary>
	/// Matchmaking lobby of a one-vs-one room: the player-vs-player lobby with two slots.
	/// </summary>
	public class OneVsOneLobbyScreenController : PvpLobbyScreenController
	{
	}
}
