/*
 * Base for commands that act on a PlayerGameImpl when executed.
 */
namespace SOLVEDEX.PlayerGame.Commands
{
	public abstract class PlayerGameCommand
	{
		public abstract void Execute(PlayerGameImpl instance);
	}
}
