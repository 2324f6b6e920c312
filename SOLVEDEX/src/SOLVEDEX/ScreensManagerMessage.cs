/*
 * A game message that wraps a ScreensManagerCommand. Apply runs the command on the given
 * ScreensManager, and IsValid is false when the message was built with a null command.
 */
using Minovo.Core.Systems.Gamemessenger;

namespace SOLVEDEX
{
    public class ScreensManagerMessage : IGameMessage
    {
        private readonly ScreensManagerCommand _command;
        public ScreensManagerMessage(ScreensManagerCommand command)
        {
            _command = command;
        }

        public void Apply(ScreensManager instance)
        {
            _command.Execute(instance);
        }

        public bool IsValid()
        {
            return _command != null;
        }

    }
}
