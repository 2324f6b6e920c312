/*
 * Wraps a CharacterManagerCommand so it can travel as a game message. CharactersManager.OnMessage
 * recognises this type and calls Apply, which runs the command against that manager.
 */
using Minovo.Core.Systems.Gamemessenger;
using SOLVEDEX.CharacterSystem.Commands;

namespace SOLVEDEX.CharacterSystem
{
    public class CharacterManagerMessage : IGameMessage
    {
        private readonly CharacterManagerCommand _command;

        public CharacterManagerMessage(CharacterManagerCommand command)
        {
            _command = command;
        }

        public void Apply(CharactersManager instance)
        {
            _command.Execute(instance);
        }

        public bool IsValid()
        {
            return _command != null;
        }
    }
}
