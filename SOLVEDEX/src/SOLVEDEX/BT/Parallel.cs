/*
 * Ticks all of its children in the same update and combines their results under separate success
 * and failure policies. RequireOne ends on the first child with that outcome. RequireAll waits
 * until every child has it. When the node finishes, any children still running are aborted.
 */
using SOLVEDEX.AI;
using System;

namespace SOLVEDEX.BT {
    public class Parallel : Composite, IPrediction<Parallel> {

#pragma warning disable 0649 // PredictionData is filled by code generator
        private PredictionData<Parallel> _prediction;
#pragma warning restore 0649

        public enum Policy : byte {
            RequireOne = 0,
            RequireAll = 1
        }

        protected Policy SuccessPolicy;
        protected Policy FailurePolicy;

        public Parallel() {
            // The default constructor asks for all children to agree on both success and failure.
            SuccessPolicy = Policy.RequireAll;
            FailurePolicy = Policy.RequireAll;
        }

        public Parallel(Policy sPolicy, Policy fPolicy) {
            SuccessPolicy = sPolicy;
            FailurePolicy = fPolicy;
        }

        protected override BehaviourStatus Update(SmartBot bot, GameState state, double dt) {
            int successCount = 0;
            int failureCount = 0;
            for (int i = 0; i < Children.Count; i++) {
                var currentChild = Children[i];
                // A child that has already succeeded or failed keeps its status and is not ticked
                // again, yet it still counts toward the totals below.
                if (!currentChild.IsTerminated()) {
                    currentChild.Tick(bot, state, dt);
                }

                // Success is checked before failure, and children are scanned in list order, so
                // with RequireOne for both policies the first child in the list with either
                // outcome decides the result.
                if (currentChild.Status == BehaviourStatus.Success) {
                    if (SuccessPolicy == Policy.RequireOne) {
                        return BehaviourStatus.Success;
                    }
                    successCount += 1;
                }

                if (currentChild.Status == BehaviourStatus.Failure) {
                    if (FailurePolicy == Policy.RequireOne) {
                        return BehaviourStatus.Failure;
                    }
                    failureCount += 1;
                }
            }

            // The failure rule is tested first. With no children both counts equal zero, so
            // RequireAll failure returns Failure before success is considered.
            if (FailurePolicy == Policy.RequireAll && failureCount == Children.Count) {
                return BehaviourStatus.Failure;
            }

            if (SuccessPolicy == Policy.RequireAll && successCount == Children.Count) {
                return BehaviourStatus.Success;
            }

            // Example with three children and RequireAll for both: two successes and one running
            // child give counts of 2 and 0, so the node reports Running.
            return BehaviourStatus.Running;
        }

        protected override void OnTerminate(BehaviourStatus terminateStatus, SmartBot bot) {
            for (int i = 0; i < Children.Count; i++) {
                var currentChild = Children[i];
                // Only children still running are aborted, so finished children keep their Success
                // or Failure status.
                if (currentChild.IsRunning()) {
                    currentChild.Abort(bot);
                }
            }
        }

        public override Behaviour GetBehaviourPredictionInstance() {
            return GetPredictionInstance();
        }

        public Parallel GetPredictionInstance() {
            return _prediction.GetInstance(this);
        }

        public void CopyForPrediction(Parallel src) {
            Parent = src.Parent == null ? null : (Composite)src.Parent.GetBehaviourPredictionInstance();
            Status = src.Status;
            PreviousStatus = src.PreviousStatus;
            Children.CopyBehavioursForPrediction(src.Children);
            SuccessPolicy = src.SuccessPolicy;
            FailurePolicy = src.FailurePolicy;
        }
    }
}
