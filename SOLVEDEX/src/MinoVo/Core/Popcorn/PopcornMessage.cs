/*
 * Carries one popcorn command through the game messenger. PopcornManager.OnMessage passes itself
 * to Apply, which runs the command against it.
 */
using Minovo.Core.Systems.Gamemessenger;

namespace MinoVo.Core.Popcorn
{
    public class PopcornMessage : IGameMessage
    {
        readonly Commands.PopcornCommand _command;

        public PopcornMessage(Commands.PopcornCommand command)
        {
            _command = command;
        }

        public void Apply(PopcornManager instance)
        {
            _command.Execute(instance);
        }

        /// <summary>
        /// A message built with a null command reports itself as invalid.
        /// </summary>
        public bool IsValid()
        {
            return _command != null;
        }
    }

}
