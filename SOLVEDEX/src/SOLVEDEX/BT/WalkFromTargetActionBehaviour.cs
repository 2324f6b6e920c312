/*
 * Picks a walk destination as far as possible from bot.TargetEnemy among 10 randomly sampled nav
 * nodes, measuring from each tile centre. When the bot is in close range, it keeps only nodes on
 * its own side of the target, falling back to all samples if none remain. With no target or a dead
 * one, it returns the map centre without sampling.
 */
using System;
using System.Collections.Generic;
using SOLVEDEX.AI;

namespace SOLVEDEX.BT
{
    public class WalkFromTargetActionBehaviour : WalkActionBehaviour, IPrediction<WalkFromTargetActionBehaviour>
    {
        private readonly List<NavNode> _tempNodesList = new List<NavNode>();
        private readonly List<NavNode> _filteredTempNodesList = new List<NavNode>();

        protected override bool FindPath(SmartBot bot, GameState state)
        {
            Vec2 chosenPos = ChoosePostion(bot, state);
            return bot.FindPathToLocation(chosenPos);
        }

        private Vec2 ChoosePostion(SmartBot bot, GameState state)
        {
            // The map centre is the default result. It is returned when there is no living target
            // or no node is sampled.
            Vec2 chosenPos = new Vec2(state.tilemap.MapWidth / 2.0, state.tilemap.MapHeight / 2.0);
            if (bot.TargetEnemy == null || bot.TargetEnemy.IsDead())
            {
                return chosenPos;
            }
            
            NavGraph commonNavGraph = bot.AiManager.CommonNavGraph;
            commonNavGraph.ChooseRandomNodes(_tempNodesList, 10, state.rng);

            // Example: bot x 2, target x 5 keeps nodes whose centre x is below 5, so the escape
            // path does not cross the target.
            if (bot.Flags.IsInCloseRange)
            {
                bool botLocatedAtLeft = bot.Player.pos.x < bot.TargetEnemy.pos.x;
                for (int i = 0; i < _tempNodesList.Count; i++)
                {
                    Vec2 nodePos = ((Vec2)_tempNodesList[i].Position) + new Vec2(0.5, 0.5);
                    bool nodeLocatedAtLeft = nodePos.x < bot.TargetEnemy.pos.x;
                    if (botLocatedAtLeft == nodeLocatedAtLeft)
                        _filteredTempNodesList.Add(_tempNodesList[i]);
                }

                if (_filteredTempNodesList.Count > 0)
                {
                    _tempNodesList.Clear();
                    _tempNodesList.AddRange(_filteredTempNodesList);
                }
            }
            
            double dist = double.MinValue;
            for (int i = 0; i < _tempNodesList.Count; i++)
            {
                Vec2 pos = ((Vec2)_tempNodesList[i].Position) + new Vec2(0.5, 0.5);
                // True distance to the target. The largest wins, and ties keep the earlier node.
                double nodeDist = (bot.TargetEnemy.pos - pos).Length();
                if (nodeDist > dist)
                {
                    dist = nodeDist;
                    chosenPos = pos;
                }
            }
            
            _tempNodesList.Clear();
            _filteredTempNodesList.Clear();
            return chosenPos;
        }

        #region Prediction System

        private PredictionData<WalkFromTargetActionBehaviour> _prediction;
        
        public override Behaviour GetBehaviourPredictionInstance()
        {
            return GetPredictionInstance();
        }

        public WalkFromTargetActionBehaviour GetPredictionInstance()
        {
            return _prediction.GetInstance(this);
        }

        public void CopyForPrediction(WalkFromTargetActionBehaviour src)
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
