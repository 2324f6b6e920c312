/*
 * Game message that carries one timeline command. When the manager receives it, Apply runs the
 * command on that manager; IsValid reports false when no command was given.
 */
using Minovo.Core.Systems.Gamemessenger;
using SOLVEDEX.Timeline.Commands;
using JetBrains.Annotations;

namespace SOLVEDEX.Timeline
{
    public class TimelineMessage : IGameMessage
    {
        private readonly TimelineCommand _command;

        public TimelineMessage(TimelineCommand command)
        {
            _command = command;
        }

        public void Apply([NotNull] TimelineProcessManager instance)
        {
            _command.Execute(instance);
        }

        public bool IsValid()
        {
            return _command != null;
        }
    }
}
