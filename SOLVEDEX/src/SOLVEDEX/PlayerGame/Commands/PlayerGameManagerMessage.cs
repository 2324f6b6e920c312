/*
 * Wraps a PlayerGameManagerCommand in a game message that, when applied, runs the command against
 * a PlayerGameManager. The two commands in this file forward to the manager's rent and remove-rent
 * operations.
 */
using Minovo.Core.Systems.Gamemessenger;
using SOLVEDEX.PlayerGame;

namespace SOLVEDEX.PlayerGame.Commands
{
    public class PlayerGameManagerMessage : IGameMessage
    {
        private readonly PlayerGameManagerCommand _command = null;

        public PlayerGameManagerMessage(PlayerGameManagerCommand command)
        {
            _command = command;
        }

        /// <summary>
        /// No null check is made here. IsValid reports false for a message built with a null
        /// command.
        /// </summary>
        public void Apply(PlayerGameManager instance)
        {
            _command.Execute(instance);
        }

        public bool IsValid()
        {
            return _command != null;
        }
    } 

    public class RemoveRentedCharacter : PlayerGameManagerCommand
    {
        public RemoveRentedCharacter() { }

        public override void Execute(PlayerGameManager instance)
        {
            instance.RemoveRentedCharacter();
        }


    }

    public class RentCharacter : PlayerGameManagerCommand
    {
        private readonly string _characterId;
        
        public RentCharacter(string characterId)
        {
            _characterId = characterId;
        }
        
        public override void Execute(PlayerGameManager instance)
        {
            // The character id is fixed at construction and passed through unchanged at execution.
            instance.RentCharacter(_characterId);
        }


    }


}
