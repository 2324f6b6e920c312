/*
 * Swaps the player's popcorn protobuf for the object captured at construction, through
 * SetPopcornProtobuf.
 */
using PBGame;

namespace SOLVEDEX.PlayerGame.Commands
{
    public class UpdatePopcorn : PlayerGameCommand
    {
        private readonly PBPopcorn _popcorn;

        public UpdatePopcorn(PBPopcorn popcorn)
        {
            _popcorn = popcorn;
        }

        public override void Execute(PlayerGameImpl instance)
        {
            instance.SetPopcornProtobuf(_popcorn);
        }
    }
}
