/*
 * Reports Success exactly while the bot's own player has the hasBomb flag, and Failure otherwise.
 * It has no state beyond the base status pair.
 */
using SOLVEDEX.AI;

namespace SOLVEDEX.BT
{
    public class HasBombConditionBehaviour : Behaviour, IPrediction<HasBombConditionBehaviour>
    {
        protected override BehaviourStatus Update(SmartBot bot, GameState state, double dt)
        {
            // This is read fresh every tick, so a Sequence gated by it stops as soon as the bomb
            // flag clears.
            return (bot.Player.flags.hasBomb)
                ? BehaviourStatus.Success
                : BehaviourStatus.Failure;
        }

        #region Prediction System

        private PredictionData<HasBombConditionBehaviour> _prediction;
        
        public override Behaviour GetBehaviourPredictionInstance()
        {
            return GetPredictionInstance();
        }

        public HasBombConditionBehaviour GetPredictionInstance()
        {
            return _prediction.GetInstance(this);
        }

        public void CopyForPrediction(HasBombConditionBehaviour src)
        {
            // Parent is mapped to the parent's prediction instance, and the status pair is copied.
            Parent = (src.Parent == null) ? null : (Composite)src.Parent.GetBehaviourPredictionInstance();
            Status = src.Status;
            PreviousStatus = src.PreviousStatus;
        }

        #endregion
    }
}
