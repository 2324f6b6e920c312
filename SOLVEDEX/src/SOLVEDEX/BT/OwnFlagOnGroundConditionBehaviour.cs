/*
 * Condition that succeeds when the bot's own flag is out of its base and nobody carries it.
 */
using SOLVEDEX.AI;

namespace SOLVEDEX.BT {
    public class OwnFlagOnGroundConditionBehaviour : Behaviour, IPrediction<OwnFlagOnGroundConditionBehaviour> {
#pragma warning disable 0649 // PredictionData is filled by code generator
        private PredictionData<OwnFlagOnGroundConditionBehaviour> _prediction;
#pragma warning restore 0649

        public OwnFlagOnGroundConditionBehaviour() {
        }

        protected override BehaviourStatus Update(SmartBot bot, GameState state, double dt) {
            var gameMode = state.gameMode as TeamCaptureTheFlag;
            var flag = gameMode.flags[bot.Player.team];
            // Both tests are needed: a flag in base also has no carrier, and a flag away from base
            // may be held by a player.
            bool free = !flag.isInBase && flag.Carrier == null;
            return free ? BehaviourStatus.Success : BehaviourStatus.Failure;
        }

        public override Behaviour GetBehaviourPredictionInstance() {
            return GetPredictionInstance();
        }

        public OwnFlagOnGroundConditionBehaviour GetPredictionInstance() {
            return _prediction.GetInstance(this);
        }

        public void CopyForPrediction(OwnFlagOnGroundConditionBehaviour src) {
            // Copies only the base state; the condition keeps no fields of its own.
            Parent = src.Parent == null ? null : (Composite)src.Parent.GetBehaviourPredictionInstance();
            Status = src.Status;
            PreviousStatus = src.PreviousStatus;
        }
    }
}
