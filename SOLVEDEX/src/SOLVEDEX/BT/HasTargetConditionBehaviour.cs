/*
 * Succeeds while bot.TargetEnemy is set, and fails otherwise. The target's health is not checked
 * here.
 */
using SOLVEDEX.AI;

namespace SOLVEDEX.BT
{
    public class HasTargetConditionBehaviour : Behaviour, IPrediction<HasTargetConditionBehaviour>
    {
        protected override BehaviourStatus Update(SmartBot bot, GameState state, double dt)
        {
            // The target could be dead at this point. Dead targets are cleared by
            // EvadeActionBehaviour and rejected by FindTargetActionBehaviour.
            return (bot.TargetEnemy != null)
                ? BehaviourStatus.Success
                : BehaviourStatus.Failure;
        }

        #region Prediction System

        private PredictionData<HasTargetConditionBehaviour> _prediction;
        
        public override Behaviour GetBehaviourPredictionInstance()
        {
            return GetPredictionInstance();
        }

        public HasTargetConditionBehaviour GetPredictionInstance()
        {
            return _prediction.GetInstance(this);
        }

        public void CopyForPrediction(HasTargetConditionBehaviour src)
        {
            // Parent is mapped to the parent's prediction instance, and the status pair is copied.
            Parent = (src.Parent == null) ? null : (Composite)src.Parent.GetBehaviourPredictionInstance();
            Status = src.Status;
            PreviousStatus = src.PreviousStatus;
        }

        #endregion
    }
}
