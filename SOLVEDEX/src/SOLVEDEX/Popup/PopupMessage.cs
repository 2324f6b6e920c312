/*
 * Wraps a PopupCommand as a game message. Apply runs the command on the given PopupManager, and
 * IsValid reports whether a command was supplied.
 */
using SOLVEDEX.Popup.Commands;
using Minovo.Core.Systems.Gamemessenger;

namespace SOLVEDEX.Popup
{
    public class PopupMessage : IGameMessage
    {
        private readonly PopupCommand _command;

        public PopupMessage(PopupCommand command)
        {
            _command = command;
        }

        public void Apply(PopupManager instance)
        {
            _command.Execute(instance);
        }

        public bool IsValid()
        {
            return _command != null;
        }
    }
}
