/*
 * Game message that wraps a RankManager command. RankManager.OnMessage calls Apply to run the
 * command, and IsValid reports whether a command was supplied.
 */
using Minovo.Core.Systems.Gamemessenger;

namespace SOLVEDEX.Rankings.Commands
{
    public class RankManagerMessage : IGameMessage
    {
        private readonly RankManagerCommand _command;

        public RankManagerMessage(RankManagerCommand command)
        {
            _command = command;
        }

        public void Apply(RankManager instance)
        {
            _command.Execute(instance);
        }

        public bool IsValid()
        {
            return _command != null;
        }
    }
}
