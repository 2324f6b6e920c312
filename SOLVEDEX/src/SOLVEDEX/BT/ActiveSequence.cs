/*
 * Runs a sequence that restarts from its first child on every tick, so children that already
 * succeeded are checked again each frame. CopyForPrediction copies its status, parent link and
 * children onto a prediction instance.
 */
using SOLVEDEX.AI;

namespace SOLVEDEX.BT {
    public class ActiveSequence : Composite, IPrediction<ActiveSequence> {
#pragma warning disable 0649 // PredictionData is filled by code generator
        private PredictionData<ActiveSequence> _prediction;
#pragma warning restore 0649

        public ActiveSequence() {
        }

        protected override BehaviourStatus Update(SmartBot bot, GameState state, double dt) {
            //Keep going until a child behaviour doesn't succeed
            for (int i = 0; i < Children.Count; i++) {
                // No child index is stored between ticks. A child that has started running does
                // not stop earlier children from being ticked again. With no children the loop is
                // skipped and the sequence succeeds.
                var currentChild = Children[i].Tick(bot, state, dt);
                if (currentChild != BehaviourStatus.Success) {
                    // Children after the first non-successful one are neither ticked nor aborted
                    // on this tick.
                    return currentChild;
                }
            }
            return BehaviourStatus.Success;
        }

        public override Behaviour GetBehaviourPredictionInstance() {
            return GetPredictionInstance();
        }

        public ActiveSequence GetPredictionInstance() {
            return _prediction.GetInstance(this);
        }

        public void CopyForPrediction(ActiveSequence src) {
            Parent = src.Parent == null ? null : (Composite)src.Parent.GetBehaviourPredictionInstance();
            Status = src.Status;
            PreviousStatus = src.PreviousStatus;
            Children.CopyBehavioursForPrediction(src.Children);
        }
    }
}
