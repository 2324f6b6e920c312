/*
 * Behaviour-tree walk action that plans a path to the floor beside the current target enemy.
 * FindPath fails when there is no living target. Otherwise it checks the tiles left and right of
 * the target and paths to a standable position on that row, preferring the left. The walking
 * itself is inherited from WalkActionBehaviour, and CopyForPrediction copies that inherited walk
 * state onto the prediction instance.
 */
using SOLVEDEX.AI;
using UnityEngine;

namespace SOLVEDEX.BT
{
    public class WalkToTargetFloorActionBehaviour : WalkActionBehaviour, IPrediction<WalkToTargetFloorActionBehaviour>
    {
        private PredictionData<WalkToTargetFloorActionBehaviour> _prediction;

        public WalkToTargetFloorActionBehaviour()
        {
        }

        protected override bool FindPath(SmartBot bot, GameState state)
        {
            // if target is null or dead, reject
            if (bot.TargetEnemy == null)
            {
                return false;
            }

            if (bot.TargetEnemy.IsDead())
            {
                return false;
            }

            IVec2 targetTilePosition = (IVec2)bot.TargetEnemy.pos;
            IVec2 leftTilePosition = targetTilePosition + IVec2.Left;
            IVec2 rightTilePosition = targetTilePosition + IVec2.Right;
            TileMap.TileBehaviorTypeProperties leftCell = state.tilemap.GetTileProps(leftTilePosition.x, leftTilePosition.y);
            TileMap.TileBehaviorTypeProperties rightCell = state.tilemap.GetTileProps(rightTilePosition.x, rightTilePosition.y);

            if (leftCell.Standable)
            {
                // Only the row is passed to FirstStandable and LastStandable, so the chosen tile
                // comes from those helpers given that row, not from the neighbour's column.
                IVec2 standablePosition = AIHelper.FirstStandable(state.tilemap, leftTilePosition.y);
                // Adding 0.5 on both axes aims at the middle of the tile instead of its corner.
                return bot.FindPathToLocation((Vec2)standablePosition + new Vec2(0.5, 0.5));
            }
            else if (rightCell.Standable)
            {
                IVec2 standablePosition = AIHelper.LastStandable(state.tilemap, rightTilePosition.y);
                return bot.FindPathToLocation((Vec2)standablePosition + new Vec2(0.5, 0.5));
            }
            else
            {
                return false;
            }
        }

        public override Behaviour GetBehaviourPredictionInstance()
        {
            return GetPredictionInstance();
        }

        public WalkToTargetFloorActionBehaviour GetPredictionInstance()
        {
            return _prediction.GetInstance(this);
        }

        public void CopyForPrediction(WalkToTargetFloorActionBehaviour src)
        {
            // The parent is replaced by its own prediction instance, cast back to Composite.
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

            PredictionExtensions.CopyReferencesForPrediction(TempNodesList, src.TempNodesList);
        }
    }
}
