/*
 * Walks toward the current target by giving the target's position to bot.FindPathToLocation. All
 * phase handling comes from the base class.
 */
using SOLVEDEX.AI;

namespace SOLVEDEX.BT
{
    public class WalkToTargetActionBehaviour : WalkActionBehaviour, IPrediction<WalkToTargetActionBehaviour>
    {
        protected override bool FindPath(SmartBot bot, GameState state)
        {
            // Returning false with no target or a dead one sets PathFound to false, so every
            // Update fails until the behaviour is reinitialised.
            if (bot.TargetEnemy == null)
                return false;
            
            if (bot.TargetEnemy.IsDead())
                return false;
            
            // The path is fixed when the behaviour initialises. If the target moves later, it is
            // not followed until the next initialisation.
            return bot.FindPathToLocation(bot.TargetEnemy.pos);
        }

        #region Prediction System

        private PredictionData<WalkToTargetActionBehaviour> _prediction;
        
        public override Behaviour GetBehaviourPredictionInstance()
        {
            return GetPredictionInstance();
        }

        public WalkToTargetActionBehaviour GetPredictionInstance()
        {
            return _prediction.GetInstance(this);
        }

        public void CopyForPrediction(WalkToTargetActionBehaviour src)
        {
            // Copies the same walking state as the base class.
            Parent = (src.Parent == null) ? null : (Composite)src.Parent.GetBehaviourPredictionInstance();
            Status = src.Status;
            PreviousStatus = src.PreviousStatus;
            InputTimer = src.InputTimer;
            WaitLanding = src.WaitLanding;
            PathFound = src.PathFound;
            CurrentWalkPhase = src.CurrentWalkPhase;
            HorizontalMovementTargetX = src.HorizontalMovementTargetX;
            InputRecordIndex = src.InputRecordIndex;
            JumpRecordToRun = src.JumpRecordToRun;
            PrevReachedNode = src.PrevReachedNode;
            WalkPhaseForceOverride = src.WalkPhaseForceOverride;
            TempNodesList.CopyReferencesForPrediction(src.TempNodesList);
        }

        #endregion
    }
}
