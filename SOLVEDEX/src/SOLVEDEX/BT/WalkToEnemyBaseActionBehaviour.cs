/*
 * Walk action that only chooses the destination, the opposing team's base, through FindPath, and
 * copies walk state for prediction.
 */
using SOLVEDEX.AI;

namespace SOLVEDEX.BT {
    public class WalkToEnemyBaseActionBehaviour : WalkActionBehaviour, IPrediction<WalkToEnemyBaseActionBehaviour> {
#pragma warning disable 0649 // PredictionData is filled by code generator
        private PredictionData<WalkToEnemyBaseActionBehaviour> _prediction;
#pragma warning restore 0649

        public WalkToEnemyBaseActionBehaviour() {
        }

        protected override bool FindPath(SmartBot bot, GameState state) {
            var gameMode = state.gameMode as TeamCaptureTheFlag;
            // 1 - team picks the other team's entry when teams are 0 and 1; the result of
            // FindPathToLocation is passed back unchanged as the found flag.
            var targetBase = gameMode.bases[1 - bot.Player.team];
            return bot.FindPathToLocation(targetBase.pos);
        }

        public override Behaviour GetBehaviourPredictionInstance() {
            return GetPredictionInstance();
        }

        public WalkToEnemyBaseActionBehaviour GetPredictionInstance() {
            return _prediction.GetInstance(this);
        }

        public void CopyForPrediction(WalkToEnemyBaseActionBehaviour src) {
            // Copies the base behaviour state and every walk field listed, so the predicted copy
            // carries on from the same walk phase, input record and reached node; a walk field
            // left out here would keep whatever value the copy held before.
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
