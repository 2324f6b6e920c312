/*
 * Condition that succeeds when the bot's current TargetEnemy is alive and is the one carrying the
 * bot's own team flag.
 */
using SOLVEDEX.AI;

namespace SOLVEDEX.BT {
    public class TargetHasFlagConditionBehaviour : Behaviour, IPrediction<TargetHasFlagConditionBehaviour> {
#pragma warning disable 0649 // PredictionData is filled by code generator
        private PredictionData<TargetHasFlagConditionBehaviour> _prediction;
#pragma warning restore 0649

        public TargetHasFlagConditionBehaviour() {
        }

        protected override BehaviourStatus Update(SmartBot bot, GameState state, double dt) {
            var gameMode = state.gameMode as TeamCaptureTheFlag;
            var flag = gameMode.flags[bot.Player.team];
            // The && chain is ordered so both null checks run before IsDead and OwnerId are read;
            // matching is by OwnerId, so a different Player object with the same owner id still
            // counts.
            bool has = flag.Carrier != null && bot.TargetEnemy != null &&
                !bot.TargetEnemy.IsDead() && flag.Carrier.OwnerId == bot.TargetEnemy.OwnerId;
            return has ? BehaviourStatus.Success : BehaviourStatus.Failure;
        }

        public override Behaviour GetBehaviourPredictionInstance() {
            return GetPredictionInstance();
        }

        public TargetHasFlagConditionBehaviour GetPredictionInstance() {
            return _prediction.GetInstance(this);
        }

        public void CopyForPrediction(TargetHasFlagConditionBehaviour src) {
            // Only base state is copied; there are no fields of its own.
            Parent = src.Parent == null ? null : (Composite)src.Parent.GetBehaviourPredictionInstance();
            Status = src.Status;
            PreviousStatus = src.PreviousStatus;
        }
    }
}
