/*
 * Decorates one child and swaps its Success and Failure results. Any other status, such as
 * Running, is passed through unchanged. CopyForPrediction links the copy's parent and child to
 * their prediction instances rather than the live nodes.
 */
using SOLVEDEX.AI;

namespace SOLVEDEX.BT {
    public class Inverter : Decorator, IPrediction<Inverter> {
#pragma warning disable 0649 // PredictionData is filled by code generator
        private PredictionData<Inverter> _prediction;
#pragma warning restore 0649

        public Inverter() {
        }

        public Inverter(Behaviour child) {
            SetChild(child);
        }

        protected override BehaviourStatus Update(SmartBot bot, GameState state, double dt) {
            // The child is ticked every time, and the returned status is the only input to the
            // mapping below.
            var childStatus = Child.Tick(bot, state, dt);
            if (childStatus == BehaviourStatus.Success) {
                return BehaviourStatus.Failure;
            }
            if (childStatus == BehaviourStatus.Failure) {
                return BehaviourStatus.Success;
            }
            return childStatus;
        }

        public override Behaviour GetBehaviourPredictionInstance() {
            return GetPredictionInstance();
        }

        public Inverter GetPredictionInstance() {
            return _prediction.GetInstance(this);
        }

        public void CopyForPrediction(Inverter src) {
            Parent = src.Parent == null ? null : (Composite)src.Parent.GetBehaviourPredictionInstance();
            Status = src.Status;
            PreviousStatus = src.PreviousStatus;
            Children.CopyBehavioursForPrediction(src.Children);
            // A null Child stays null. Otherwise the prediction copy of the child is used, so the
            // copied tree never points back into the live tree.
            Child = src.Child == null ? null : src.Child.GetBehaviourPredictionInstance();
        }
    }
}
