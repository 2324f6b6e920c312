/*
 * Command that carries a match result and, when executed, passes it to
 * RankManager.ApplyMatchResult to update the local player's trophies and rank.
 */
using RPC.Match;

namespace SOLVEDEX.Rankings.Commands
{
    public class ApplyMatchResultToRankings : RankManagerCommand
    {
        private OutMatchResult _result;

        public ApplyMatchResultToRankings(OutMatchResult result)
        {
            _result = result;
        }

        public override void Execute(RankManager instance)
        {
            instance.ApplyMatchResult(_result);
        }
    }
}
