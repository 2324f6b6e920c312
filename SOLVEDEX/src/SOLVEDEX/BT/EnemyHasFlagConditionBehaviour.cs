/*
 * Condition that succeeds while the bot's own team flag is carried by a living player of another
 * team.
 */
using SOLVEDEX.AI;

namespace SOLVEDEX.BT {
    public class EnemyHasFlagConditionBehaviour : Behaviour, IPrediction<EnemyHasFlagConditionBehaviour> {
#pragma warning disable 0649 // PredictionData is filled by code generator
        private PredictionData<EnemyHasFlagConditionBehaviour> _prediction;
#pragma warning restore 0649

        public EnemyHasFlagConditionBehaviour() {
        }

        protected override BehaviourStatus Update(SmartBot bot, GameState state, double dt) {
            // Requires the game mode to be TeamCaptureTheFlag; any other mode makes the as-cast
            // null and the next line throws.
            var gameMode = state.gameMode as TeamCaptureTheFlag;
            var flag = gameMode.flags[bot.Player.team];
            // A dead carrier or a teammate holding the flag both count as no theft, so the
            // condition fails.
            bool hasFlag = flag.Carrier != null && !flag.Carrier.IsDead() && flag.Carrier.team != bot.Player.team;
            return hasFlag ? BehaviourStatus.Success : BehaviourStatus.Failure;
        }

        public override Behaviour GetBehaviourPredictionInstance() {
            return GetPredictionInstance();
        }

        public EnemyHasFlagConditionBehaviour GetPredictionInstance() {
            return _prediction.GetInstance(this);
        }

        public void CopyForPrediction(EnemyHasFlagConditionBehaviour src) {
            // Parent is mapped to its prediction counterpart so the copy links to the parent's
            // prediction instance, not the live parent.
            Parent = src.Parent == null ? null : (Composite)src.Parent.GetBehaviourPredictionInstance();
            Status = src.Status;
            PreviousStatus = src.PreviousStatus;
        }
    }
}
