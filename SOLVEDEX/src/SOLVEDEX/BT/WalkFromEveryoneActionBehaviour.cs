/*
 * Picks a walk destination far from every living opponent, then lets the base walking logic follow
 * the path there. It samples 10 random nav nodes and scores each tile centre by its mean distance
 * to all living players whose OwnerId differs from the bot's. When close to a target, it first
 * keeps only nodes on the bot's own side of that target. The map centre is returned when no node
 * is sampled.
 */
using System;
using System.Collections.Generic;
using SOLVEDEX.AI;

namespace SOLVEDEX.BT
{
    public class WalkFromEveryoneActionBehaviour : WalkActionBehaviour, IPrediction<WalkFromEveryoneActionBehaviour>
    {
        /// <summary>
        /// These private lists are used for scoring in place of the base TempNodesList. Both are
        /// cleared before ChoosePostion returns.
        /// </summary>
        private readonly List<NavNode> _tempNodesList = new List<NavNode>();
        private readonly List<NavNode> _filteredTempNodesList = new List<NavNode>();

        protected override bool FindPath(SmartBot bot, GameState state)
        {
            Vec2 chosenPos = ChoosePostion(bot, state);
            return bot.FindPathToLocation(chosenPos);
        }

        private Vec2 ChoosePostion(SmartBot bot, GameState state)
        {
            NavGraph commonNavGraph = bot.AiManager.CommonNavGraph;
            commonNavGraph.ChooseRandomNodes(_tempNodesList, 10, state.rng);
            
            // While close to a target, candidates across the target's x are dropped so the bot
            // does not run through it. If that leaves none, all 10 samples are kept.
            if (bot.TargetEnemy != null && bot.Flags.IsInCloseRange)
            {
                bool botLocatedAtLeft = bot.Player.pos.x < bot.TargetEnemy.pos.x;
                for (int i = 0; i < _tempNodesList.Count; i++)
                {
                    // Node positions are tile corners, so +0.5 compares and scores the tile
                    // centre.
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
            Vec2 chosenPos = new Vec2(state.tilemap.MapWidth / 2.0, state.tilemap.MapHeight / 2.0);
            for (int i = 0; i < _tempNodesList.Count; i++)
            {
                Vec2 pos = ((Vec2)_tempNodesList[i].Position) + new Vec2(0.5, 0.5);
                double sumDist = 0.0;
                // Example: enemies 4 and 8 away give a score of 6. The bot's own player shares its
                // OwnerId and is never counted.
                double count = 0;
                for (int j = 0; j < state.players.Count; j++)
                {
                    Player player = state.players[j];
                    if (!player.IsDead() && player.OwnerId != bot.Player.OwnerId)
                    {
                        sumDist += (player.pos - pos).Length();
                        count++;
                    }
                }

                sumDist /= count;
                
                // Strict comparison means ties keep the earlier sampled node.
                if (sumDist > dist)
                {
                    dist = sumDist;
                    chosenPos = pos;
                }
            }
            
            _tempNodesList.Clear();
            _filteredTempNodesList.Clear();
            return chosenPos;
        }

        #region Prediction System

        private PredictionData<WalkFromEveryoneActionBehaviour> _prediction;
        
        public override Behaviour GetBehaviourPredictionInstance()
        {
            return GetPredictionInstance();
        }

        public WalkFromEveryoneActionBehaviour GetPredictionInstance()
        {
            return _prediction.GetInstance(this);
        }

        public void CopyForPrediction(WalkFromEveryoneActionBehaviour src)
        {
            // Copies the same walking state as the base class, including the forced phase.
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
