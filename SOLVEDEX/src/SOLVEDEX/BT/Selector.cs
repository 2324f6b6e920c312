/*
 * Composite that ticks its children in order and returns the first result that is not Failure.
 * Failure is returned only when every remaining child fails. CurrentChildIndex persists between
 * Updates and is reset only in OnInitialize.
 */
using SOLVEDEX.AI;

namespace SOLVEDEX.BT
{
    public class Selector : Composite, IPrediction<Selector>
    {
        protected int CurrentChildIndex;
        
        protected override void OnInitialize(SmartBot bot, GameState state)
        {
            CurrentChildIndex = 0;
        }

        protected override BehaviourStatus Update(SmartBot bot, GameState state, double dt)
        {
            while (true)
            {
                // When a child returned Running, the next Update resumes at that same child, so
                // earlier children are not re-checked until the selector is reinitialised.
                var status = Children[CurrentChildIndex].Tick(bot, state, dt);

                if (status != BehaviourStatus.Failure)
                    return status;

                // The index is advanced before the bounds test. Example: with 3 children, a
                // failure at index 2 makes it 3, which equals Count, so the selector fails.
                if (++CurrentChildIndex != Children.Count)
                    continue;
                
                return BehaviourStatus.Failure;
            }
        }

        #region Prediction System

        private PredictionData<Selector> _prediction;
        
        public override Behaviour GetBehaviourPredictionInstance()
        {
            return GetPredictionInstance();
        }

        public Selector GetPredictionInstance()
        {
            return _prediction.GetInstance(this);
        }

        public void CopyForPrediction(Selector src)
        {
            Parent = (src.Parent == null) ? null : (Composite)src.Parent.GetBehaviourPredictionInstance();
            Status = src.Status;
            PreviousStatus = src.PreviousStatus;
            // Children are copied before the index, so the resumed position refers to the copied
            // children.
            Children.CopyBehavioursForPrediction(src.Children);
            CurrentChildIndex = src.CurrentChildIndex;
        }

        #endregion
    }
}
