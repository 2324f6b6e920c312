/*
 * Condition that succeeds when the bot is within a short radius of its own team's flag.
 */
using SOLVEDEX.AI;

namespace SOLVEDEX.BT {
    public class OwnFlagIsNearConditionBehaviour : Behaviour, IPrediction<OwnFlagIsNearConditionBehaviour> {
        /// <summary>
        /// Squared radius, so the cut-off is 5 units: an offset of (3, 4) gives exactly 25 and
        /// fails because the test is strict, while (3, 3) gives 18 and passes.
        /// </summary>
        private const double sqrDistance = 25;

#pragma warning disable 0649 // PredictionData is filled by code generator
        private PredictionData<OwnFlagIsNearConditionBehaviour> _prediction;
#pragma warning restore 0649

        public OwnFlagIsNearConditionBehaviour() {
        }

        protected override BehaviourStatus Update(SmartBot bot, GameState state, double dt) {
            var gameMode = state.gameMode as TeamCaptureTheFlag;
            var flag = gameMode.flags[bot.Player.team];
            // Reads flag.pos directly and does not look at isInBase or Carrier.
            bool near = (flag.pos - bot.Player.pos).LengthSquared() < sqrDistance;
            return near ? BehaviourStatus.Success : BehaviourStatus.Failure;
        }

        public override Behaviour GetBehaviourPredictionInstance() {
            return GetPredictionInstance();
        }

        public OwnFlagIsNearConditionBehaviour GetPredictionInstance() {
            return _prediction.GetInstance(this);
        }

        public void CopyForPrediction(OwnFlagIsNearConditionBehaviour src) {
            Parent = src.Parent == null ? null : (Composite)src.Parent.GetBehaviourPredictionInstance();
            Status = src.Status;
            PreviousStatus = src.PreviousStatus;
        }
    }
}
