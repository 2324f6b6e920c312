/*
 * Condition that succeeds while the bot itself carries the opposing team's flag.
 */
using SOLVEDEX.AI;

namespace SOLVEDEX.BT {
    public class HasFlagConditionBehaviour : Behaviour, IPrediction<HasFlagConditionBehaviour> {
#pragma warning disable 0649 // PredictionData is filled by code generator
        private PredictionData<HasFlagConditionBehaviour> _prediction;
#pragma warning restore 0649

        public HasFlagConditionBehaviour() {
        }

        protected override BehaviourStatus Update(SmartBot bot, GameState state, double dt) {
            var gameMode = state.gameMode as TeamCaptureTheFlag;
            // 1 - team assumes two teams numbered 0 and 1: team 0 reads flags[1], team 1 reads
            // flags[0].
            var flag = gameMode.flags[1 - bot.Player.team];
            // Carrier is matched by OwnerId rather than by reference, so it holds for any Player
            // object with the bot player's owner id.
            bool hasFlag = flag.Carrier != null && flag.Carrier.OwnerId == bot.Player.OwnerId;
            return hasFlag ? BehaviourStatus.Success : BehaviourStatus.Failure;
        }

        public override Behaviour GetBehaviourPredictionInstance() {
            return GetPredictionInstance();
        }

        public HasFlagConditionBehaviour GetPredictionInstance() {
            return _prediction.GetInstance(this);
        }

        public void CopyForPrediction(HasFlagConditionBehaviour src) {
            // Only the base behaviour state is copied; this condition keeps no state of its own.
            Parent = src.Parent == null ? null : (Composite)src.Parent.GetBehaviourPredictionInstance();
            Status = src.Status;
            PreviousStatus = src.PreviousStatus;
        }
    }
}
