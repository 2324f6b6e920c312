using Minovo.Core.Systems.Gamemessenger;
using SOLVEDEX.PlayerGame.Commands;

namespace SOLVEDEX.PlayerGame
{
	/// <summary>
	/// Carries a PlayerGameCommand to the player's game state (PlayerGameImpl).
	/// </summary>
	public class PlayerGameMessage : IGameMessage
	{
		private readonly PlayerGameCommand _command;

		public PlayerGameMessage(PlayerGameCommand command)
		{
			_command = command;
		}

		public void Apply(PlayerGameImpl instance)
		{
			_command.Execute(instance);
		}

		public bool IsValid()
		{
			return _command != null;
		}
	}
}
