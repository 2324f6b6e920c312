/*
 * Condition node that succeeds only when a target enemy exists, the bot's y is strictly less than
 * the target's, and AIHelper.IsOnTheEdge accepts the target on the current tilemap. The prediction
 * region lets the node hand out and fill a copy of itself.
 */
using SOLVEDEX.AI;

namespace SOLVEDEX.BT
{
    public class TargetOnBlindSpotConditionBehaviour : Behaviour, IPrediction<TargetOnBlindSpotConditionBehaviour>
    {
        protected override BehaviourStatus Update(SmartBot bot, GameState state, double dt)
        {
            if (bot.TargetEnemy == null)
            {
                return BehaviourStatus.Failure;
            }

            Player target = bot.TargetEnemy;
            // Both positions are cast to IVec2 before comparing, so equal y values, such as 3 and
            // 3, fail the strict check.
            var botPos = (IVec2)bot.Player.pos;
            var targetPos = (IVec2)target.pos;
            if (!(botPos.y < targetPos.y))
                return BehaviourStatus.Failure;

            TileMap map = state.tilemap;
            return AIHelper.IsOnTheEdge(target, map) 
                    ? BehaviourStatus.Success 
                    : BehaviourStatus.Failure;
        }

        #region Prediction System

        private PredictionData<TargetOnBlindSpotConditionBehaviour> _prediction;
        
        public override Behaviour GetBehaviourPredictionInstance()
        {
            return GetPredictionInstance();
        }

        public TargetOnBlindSpotConditionBehaviour GetPredictionInstance()
        {
            return _prediction.GetInstance(this);
        }

        public void CopyForPrediction(TargetOnBlindSpotConditionBehaviour src)
        {
            // The copy's parent is the parent's own prediction instance, not the live parent,
            // while a null parent stays null.
            Parent = (src.Parent == null) ? null : (Composite)src.Parent.GetBehaviourPredictionInstance();
            Status = src.Status;
            PreviousStatus = src.PreviousStatus;
        }

        #endregion
    }
}
