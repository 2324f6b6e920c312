/*
 * Base for commands that act on a PlayerGameManager when executed.
 */
namespace SOLVEDEX.PlayerGame.Commands
{
	public abstract class PlayerGameManagerCommand
	{
		public abstract void Execute(PlayerGameManager instance);
	}
}
