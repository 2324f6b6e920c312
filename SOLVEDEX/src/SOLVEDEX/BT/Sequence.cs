/*
 * Composite that ticks its children in order and stops at the first child that does not succeed,
 * passing that Running or Failure result upward. Success is returned only after the last child
 * succeeds. The cursor is kept across Updates and reset in OnInitialize.
 */
using SOLVEDEX.AI;

namespace SOLVEDEX.BT
{
    public class Sequence : Composite, IPrediction<Sequence>
    {
        private int _currentChildIndex;

        protected override void OnInitialize(SmartBot bot, GameState state)
        {
            _currentChildIndex = 0;
        }

        protected override BehaviourStatus Update(SmartBot bot, GameState state, double dt)
        {
            while (true)
            {
                // After a Running result, the next Update continues from this child, so the
                // children before it that already succeeded are not ticked again.
                var status = Children[_currentChildIndex].Tick(bot, state, dt);

                if (status != BehaviourStatus.Success)
                    return status;

                // Example: with 2 children, a success at index 1 makes the index 2, which equals
                // Count, so the whole sequence succeeds.
                if (++_currentChildIndex != Children.Count)
                    continue;
                
                return BehaviourStatus.Success;
            }
        }

        #region Prediction System

        private PredictionData<Sequence> _prediction;
        
        public override Behaviour GetBehaviourPredictionInstance()
        {
            return GetPredictionInstance();
        }

        public Sequence GetPredictionInstance()
        {
            return _prediction.GetInstance(this);
        }

        public void CopyForPrediction(Sequence src)
        {
            Parent = (src.Parent == null) ? null : (Composite)src.Parent.GetBehaviourPredictionInstance();
            Status = src.Status;
            PreviousStatus = src.PreviousStatus;
            Children.CopyBehavioursForPrediction(src.Children);
            // The cursor is copied after the children, so the copy resumes at the same step.
            _currentChildIndex = src._currentChildIndex;
        }

        #endregion
    }
}
