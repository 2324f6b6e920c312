/*
 * Runs a selector that re-evaluates its choice on every tick instead of sticking with the child it
 * picked earlier. When a different child is chosen than on the previous tick, the one that was
 * active before is aborted. CopyForPrediction mirrors its state onto a prediction copy.
 */
using SOLVEDEX.AI;
using System;

namespace SOLVEDEX.BT {
    public class ActiveSelector : Selector, IPrediction<ActiveSelector> {
#pragma warning disable 0649 // PredictionData is filled by code generator
        private PredictionData<ActiveSelector> _prediction;
#pragma warning restore 0649

        public ActiveSelector() {
        }

        protected override void OnInitialize(SmartBot bot, GameState state) {
            // Children.Count serves as a "no child active" index, so the first Update after
            // initialization has nothing to abort.
            CurrentChildIndex = Children.Count;
        }

        protected override BehaviourStatus Update(SmartBot bot, GameState state, double dt) {
            var oldCurrentChildIndex = CurrentChildIndex;
            // The base initialization runs on every tick, not just on start. The index saved
            // before it is what lets the check below notice that the selection moved to another
            // child.
            base.OnInitialize(bot, state);
            var status = base.Update(bot, state, dt);
            if (oldCurrentChildIndex != Children.Count) {
                if (CurrentChildIndex != oldCurrentChildIndex) {
                    Children[oldCurrentChildIndex].Abort(bot);
                }
            }
            return status;
        }

        public override Behaviour GetBehaviourPredictionInstance() {
            return GetPredictionInstance();
        }

        public ActiveSelector GetPredictionInstance() {
            return _prediction.GetInstance(this);
        }

        public void CopyForPrediction(ActiveSelector src) {
            Parent = src.Parent == null ? null : (Composite)src.Parent.GetBehaviourPredictionInstance();
            Status = src.Status;
            PreviousStatus = src.PreviousStatus;
            Children.CopyBehavioursForPrediction(src.Children);
            CurrentChildIndex = src.CurrentChildIndex;
        }
    }
}
