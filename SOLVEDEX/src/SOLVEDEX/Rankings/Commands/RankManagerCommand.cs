/*
 * Base for commands executed against a RankManager instance.
 */
namespace SOLVEDEX.Rankings.Commands
{
    public abstract class RankManagerCommand
    {
        public abstract void Execute(RankManager instance);
    }
}
