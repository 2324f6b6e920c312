/*
 * Walk action whose own logic is picking the opposing team's flag as the path destination in
 * FindPath, plus copying walk state for prediction.
 */
using SOLVEDEX.AI;

namespace SOLVEDEX.BT {
    public class WalkToEnemyFlagActionBehaviour : WalkActionBehaviour, IPrediction<WalkToEnemyFlagActionBehaviour> {
#pragma warning disable 0649 // PredictionData is filled by code generator
        private PredictionData<WalkToEnemyFlagActionBehaviour> _prediction;
#pragma warning restore 0649

        public WalkToEnemyFlagActionBehaviour() {
        }

        protected override bool FindPath(SmartBot bot, GameState state) {
            var gameMode = state.gameMode as TeamCaptureTheFlag;
            // The target is the flag's current pos, so each FindPath call aims wherever that flag
            // lies at that moment; 1 - team swaps teams 0 and 1.
            var flag = gameMode.flags[1 - bot.Player.team];
            return bot.FindPathToLocation(flag.pos);
        }

        public override Behaviour GetBehaviourPredictionInstance() {
            return GetPredictionInstance();
        }

        public WalkToEnemyFlagActionBehaviour GetPredictionInstance() {
            return _prediction.GetInstance(this);
        }

        public void CopyForPrediction(WalkToEnemyFlagActionBehaviour src) {
            // Every walk field is copied alongside Status and Parent so prediction resumes
            // mid-walk; TempNodesList is refilled through CopyReferencesForPrediction rather than
            // reassigned, so each instance keeps its own list object.
            Parent = src.Parent == null ? null : (Composite)src.Parent.GetBehaviourPredictionInstance();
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
    }
}
