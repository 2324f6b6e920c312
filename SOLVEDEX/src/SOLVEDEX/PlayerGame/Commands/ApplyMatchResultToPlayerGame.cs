/*
 * Command carrying a match result; executing it passes that result to the given
 * PlayerGameManager's ApplyMatchResult.
 */
using RPC;
using RSG;

namespace SOLVEDEX.PlayerGame.Commands
{
    public class ApplyMatchResultToPlayerGame : PlayerGameManagerCommand
    {
        private RPC.Match.OutMatchResult _result;

        public ApplyMatchResultToPlayerGame(RPC.Match.OutMatchResult result)
        {
            _result = result;
        }

        public override void Execute(PlayerGameManager instance)
        {
            instance.ApplyMatchResult(_result);
        }
    }
}
