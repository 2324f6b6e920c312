/*
 * Idle action that never finishes. On each tick it may add a jump press to the bot's input based
 * on a random draw, and it always returns Running.
 */
using SOLVEDEX.AI;

namespace SOLVEDEX.BT
{
    public class StandJumpActionBehaviour : Behaviour, IPrediction<StandJumpActionBehaviour>
    {
        protected override BehaviourStatus Update(SmartBot bot, GameState state, double dt)
        {
            // Only when the draw from state.rng.MaxD(1.0) is below 0.01 is P.Up ORed into the
            // input. Other input bits are left as they are.
            double r = state.rng.MaxD(1.0);

            if (r < 0.01)
            {
                bot.Player.input |= P.Up;
            }

            return BehaviourStatus.Running;
        }

        #region Prediction System

        private PredictionData<StandJumpActionBehaviour> _prediction;
        
        public override Behaviour GetBehaviourPredictionInstance()
        {
            return GetPredictionInstance();
        }

        public StandJumpActionBehaviour GetPredictionInstance()
        {
            return _prediction.GetInstance(this);
        }

        public void CopyForPrediction(StandJumpActionBehaviour src)
        {
            // Parent is mapped to the parent's prediction instance, and the status pair is copied.
            Parent = (src.Parent == null) ? null : (Composite)src.Parent.GetBehaviourPredictionInstance();
            Status = src.Status;
            PreviousStatus = src.PreviousStatus;
        }

        #endregion
    }
}
