/*
 * Action that makes whoever carries the bot's own team flag the bot's TargetEnemy, failing when
 * the flag has no carrier.
 */
using SOLVEDEX.AI;

namespace SOLVEDEX.BT {
    public class SetThiefAsTargetActionBehaviour : Behaviour, IPrediction<SetThiefAsTargetActionBehaviour> {
#pragma warning disable 0649 // PredictionData is filled by code generator
        private PredictionData<SetThiefAsTargetActionBehaviour> _prediction;
#pragma warning restore 0649

        public SetThiefAsTargetActionBehaviour() {
        }

        protected override BehaviourStatus Update(SmartBot bot, GameState state, double dt) {
            var gameMode = state.gameMode as TeamCaptureTheFlag;
            var flag = gameMode.flags[bot.Player.team];
            // On Failure the existing TargetEnemy is kept, not cleared.
            if (flag.Carrier == null) {
                return BehaviourStatus.Failure;
            }
            // The carrier is taken as is: its team and whether it is dead are not checked here,
            // unlike in EnemyHasFlagConditionBehaviour.
            bot.TargetEnemy = flag.Carrier;
            return BehaviourStatus.Success;
        }

        public override Behaviour GetBehaviourPredictionInstance() {
            return GetPredictionInstance();
        }

        public SetThiefAsTargetActionBehaviour GetPredictionInstance() {
            return _prediction.GetInstance(this);
        }

        public void CopyForPrediction(SetThiefAsTargetActionBehaviour src) {
            // Parent is mapped to its prediction instance so the copied node points into the
            // predicted tree.
            Parent = src.Parent == null ? null : (Composite)src.Parent.GetBehaviourPredictionInstance();
            Status = src.Status;
            PreviousStatus = src.PreviousStatus;
        }
    }
}
