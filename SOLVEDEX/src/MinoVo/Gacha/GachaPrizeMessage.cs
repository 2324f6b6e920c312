/*
 * Wraps a gacha prize command as a game message. Applying it runs the command on a
 * GachaPrizeManager. IsValid only checks that a command was supplied.
 */
using Minovo.Core.Systems.Gamemessenger;

namespace MinoVo.Gacha
{
    public class GachaPrizeMessage : IGameMessage
    {
        private readonly Commands.GachaPrizeCommand _command;

        public GachaPrizeMessage (Commands.GachaPrizeCommand command)
        {
            _command = command;
        }

        public void Apply(GachaPrizeManager instance)
        {
            _command.Execute(instance);
        }

        public bool IsValid()
        {
            return _command != null;
        }
    }
    
}
