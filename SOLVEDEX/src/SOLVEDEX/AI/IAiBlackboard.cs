using System.Collections.Generic;

namespace SOLVEDEX.AI
{
    // Knowledge the bots of a game mode share (CtfBlackboard: who attacks and who defends).
    public interface IAiBlackboard
    {
        void Register(SmartBot bot);
        void Update(GameState state, IEnumerable<SmartBot> smartBots, double dt);
        IAiBlackboard GetBlackboardPredictionInstance();
    }
}
