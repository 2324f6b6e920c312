/*
 * Walk action that heads for the bot's own team flag, reading its position in FindPath, and copies
 * walk state for prediction.
 */
using SOLVEDEX.AI;

namespace SOLVEDEX.BT {
    public class WalkToOwnFlagActionBehaviour : WalkActionBehaviour, IPrediction<WalkToOwnFlagActionBehaviour> {
#pragma warning disable 0649 // PredictionData is filled by code generator
        private PredictionData<WalkToOwnFlagActionBehaviour> _prediction;
#pragma warning restore 0649

        public WalkToOwnFlagActionBehaviour() {
        }

        protected override bool FindPath(SmartBot bot, GameState state) {
            var gameMode = state.gameMode as TeamCaptureTheFlag;
            var flag = gameMode.flags[bot.Player.team];
            // Aims at flag.pos without checking whether the flag is in base, dropped or carried,
            // and returns FindPathToLocation's result unchanged.
            return bot.FindPathToLocation(flag.pos);
        }

        public override Behaviour GetBehaviourPredictionInstance() {
            return GetPredictionInstance();
        }

        public WalkToOwnFlagActionBehaviour GetPredictionInstance() {
            return _prediction.GetInstance(this);
        }

        public void CopyForPrediction(WalkToOwnFlagActionBehaviour src) {
            // Mirrors the other walk actions: base state, then every walk field, then
            // TempNodesList filled from the source's list, so the prediction copy resumes the walk
            // where the source left it.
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
