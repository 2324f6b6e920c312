/*
 * Picks as target the first other player, in state.players order, that has hasBomb set. The target
 * is cleared before the scan, so Failure always leaves bot.TargetEnemy null and Success means a
 * bomb carrier was found.
 */
using SOLVEDEX.AI;
using UnityEngine;

namespace SOLVEDEX.BT
{
    public class FindBombTargetActionBehaviour : Behaviour, IPrediction<FindBombTargetActionBehaviour>
    {
        protected override BehaviourStatus Update(SmartBot bot, GameState state, double dt)
        {
            bot.TargetEnemy = null;
            Player player = bot.Player;
            for (int i = 0; i < state.players.Count; i++)
            {
                Player enemy = state.players[i];
                if (enemy == player)
                    continue;

                if (enemy.flags.hasBomb)
                {
                    bot.TargetEnemy = enemy;
                    // Stopping at the first match means that, among several carriers, the one with
                    // the lowest index wins.
                    break;
                }
            }

            return (bot.TargetEnemy != null)
                ? BehaviourStatus.Success
                : BehaviourStatus.Failure;
        }

        #region Prediction System

        private PredictionData<FindBombTargetActionBehaviour> _prediction;
        
        public override Behaviour GetBehaviourPredictionInstance()
        {
            return GetPredictionInstance();
        }

        public FindBombTargetActionBehaviour GetPredictionInstance()
        {
            return _prediction.GetInstance(this);
        }

        public void CopyForPrediction(FindBombTargetActionBehaviour src)
        {
            // Parent is mapped to the parent's prediction instance, and the status pair is copied
            // from src.
            Parent = (src.Parent == null) ? null : (Composite)src.Parent.GetBehaviourPredictionInstance();
            Status = src.Status;
            PreviousStatus = src.PreviousStatus;
        }

        #endregion
    }
}
