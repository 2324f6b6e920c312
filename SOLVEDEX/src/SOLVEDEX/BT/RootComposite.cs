/*
 * Serves as the top of a tree. It ticks every child on each update, whatever their results, and
 * reports Running itself.
 */
using SOLVEDEX.AI;

namespace SOLVEDEX.BT {
    public class RootComposite : Composite, IPrediction<RootComposite> {
#pragma warning disable 0649 // PredictionData is filled by code generator
        private PredictionData<RootComposite> _prediction;
#pragma warning restore 0649

        public RootComposite() {
        }

        protected override BehaviourStatus Update(SmartBot bot, GameState state, double dt) {
            for (int i = 0; i < Children.Count; i++) {
                // Child results are ignored, so one child finishing or failing does not stop its
                // siblings from being ticked.
                Children[i].Tick(bot, state, dt);
            }
            // Because Update always returns Running, Tick calls OnInitialize only while the root
            // is not yet running and never calls OnTerminate.
            return BehaviourStatus.Running;
        }

        public override Behaviour GetBehaviourPredictionInstance() {
            return GetPredictionInstance();
        }

        public RootComposite GetPredictionInstance() {
            return _prediction.GetInstance(this);
        }

        public void CopyForPrediction(RootComposite src) {
            // Parent is mapped through its prediction instance and the children are copied, so the
            // prediction root mirrors the live one.
            Parent = src.Parent == null ? null : (Composite)src.Parent.GetBehaviourPredictionInstance();
            Status = src.Status;
            PreviousStatus = src.PreviousStatus;
            Children.CopyBehavioursForPrediction(src.Children);
        }
    }
}
