/*
 * Walk action that sends the bot back to its own team's base by choosing that base's position in
 * FindPath; the rest is the shared prediction copy.
 */
using SOLVEDEX.AI;

namespace SOLVEDEX.BT {
    public class WalkToOwnBaseActionBehaviour : WalkActionBehaviour, IPrediction<WalkToOwnBaseActionBehaviour> {
#pragma warning disable 0649 // PredictionData is filled by code generator
        private PredictionData<WalkToOwnBaseActionBehaviour> _prediction;
#pragma warning restore 0649

        public WalkToOwnBaseActionBehaviour() {
        }

        protected override bool FindPath(SmartBot bot, GameState state) {
            var gameMode = state.gameMode as TeamCaptureTheFlag;
            // Indexes bases by the bot's own team, unlike the enemy variants that use 1 - team.
            var ownBase = gameMode.bases[bot.Player.team];
            return bot.FindPathToLocation(ownBase.pos);
        }

        public override Behaviour GetBehaviourPredictionInstance() {
            return GetPredictionInstance();
        }

        public WalkToOwnBaseActionBehaviour GetPredictionInstance() {
            return _prediction.GetInstance(this);
        }

        public void CopyForPrediction(WalkToOwnBaseActionBehaviour src) {
            // Parent becomes its prediction instance so the copy stays inside the predicted tree;
            // the walk fields follow so phase, timers and jump record carry over, and a field
            // missing from this list would keep the copy's old value.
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
