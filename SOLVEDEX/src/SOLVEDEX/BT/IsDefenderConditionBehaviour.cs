/*
 * Condition that succeeds when the shared CTF blackboard has assigned the Defender role to this
 * bot; the role is only read here, not assigned.
 */
using SOLVEDEX.AI;

namespace SOLVEDEX.BT {
    public class IsDefenderConditionBehaviour : Behaviour, IPrediction<IsDefenderConditionBehaviour> {
#pragma warning disable 0649 // PredictionData is filled by code generator
        private PredictionData<IsDefenderConditionBehaviour> _prediction;
#pragma warning restore 0649

        public IsDefenderConditionBehaviour() {
        }

        protected override BehaviourStatus Update(SmartBot bot, GameState state, double dt) {
            // The blackboard must be a CtfBlackboard; otherwise bh is null and GetRoleFor throws.
            var bh = state.AiBlackboard as CtfBlackboard;
            var isDefender = bh.GetRoleFor(bot) == CtfBotRole.Defender;
            return isDefender ? BehaviourStatus.Success : BehaviourStatus.Failure;
        }

        public override Behaviour GetBehaviourPredictionInstance() {
            return GetPredictionInstance();
        }

        public IsDefenderConditionBehaviour GetPredictionInstance() {
            return _prediction.GetInstance(this);
        }

        public void CopyForPrediction(IsDefenderConditionBehaviour src) {
            // Parent is swapped for its prediction instance so the predicted tree stays separate
            // from the live one.
            Parent = src.Parent == null ? null : (Composite)src.Parent.GetBehaviourPredictionInstance();
            Status = src.Status;
            PreviousStatus = src.PreviousStatus;
        }
    }
}
