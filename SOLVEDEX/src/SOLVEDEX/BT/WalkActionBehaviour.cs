/*
 * Follows bot.Path, a stack of nav nodes whose top is the next waypoint. Each waypoint is handled
 * in one phase: Horizontal walks to the tile centre, Falling walks off an edge and may wait to
 * land, and Jump replays a recorded input sequence from the bot's jump database. OnInitialize asks
 * FindPath for a destination, and subclasses override FindPath to choose a different goal. Update
 * returns Failure without a path, Success once the stack is empty and Running otherwise.
 * OnTerminate clears the path and resets phase data.
 */
using System;
using SOLVEDEX.AI;
using System.Collections.Generic;
using UnityEngine;

namespace SOLVEDEX.BT
{
    public class WalkActionBehaviour : Behaviour, IPrediction<WalkActionBehaviour>
    {
        /// <summary>
        /// Elapsed dt since the current jump input record started.
        /// </summary>
        protected double InputTimer;
        /// <summary>
        /// Set after a fall stops short; Update then only waits for ground or a spring.
        /// </summary>
        protected bool WaitLanding;
        protected bool PathFound;
        
        protected WalkPhase CurrentWalkPhase;
        /// <summary>
        /// World x the player must cross, set to the centre of the waypoint's tile column.
        /// </summary>
        protected double HorizontalMovementTargetX;

        protected int InputRecordIndex;
        protected JumpRecord JumpRecordToRun;

        /// <summary>
        /// The last popped node, used to treat a walk from a Spring to an Edge as Horizontal.
        /// </summary>
        protected NavNode PrevReachedNode;

        /// <summary>
        /// Forces every waypoint into this phase unless it is Undetermined, which is the default
        /// from the parameterless constructor.
        /// </summary>
        protected WalkPhase WalkPhaseForceOverride;

        protected List<NavNode> TempNodesList = new List<NavNode>();
        
        protected enum WalkPhase : byte 
        {
            Undetermined = 0,
            Horizontal   = 1,
            Jump         = 2,
            Falling      = 3
        }

        public WalkActionBehaviour()
        {
        }

        /// <summary>
        /// Enum.Parse is case-sensitive here and throws for a name that is not one of the WalkPhase
        /// members.
        /// </summary>
        public WalkActionBehaviour(string walkPhaseForceOverrideString)
        {
            WalkPhaseForceOverride = (WalkPhase)Enum.Parse(typeof(WalkPhase), walkPhaseForceOverrideString);
        }

        protected override void OnInitialize(SmartBot bot, GameState state)
        {
            // The path is searched before the phase state is reset. A false result makes every
            // Update fail until the behaviour is reinitialised.
            PathFound = FindPath(bot, state);
            CurrentWalkPhase = WalkPhase.Undetermined;
            HorizontalMovementTargetX = double.MinValue;
            JumpRecordToRun = null;
            InputRecordIndex = 0;
        }

        protected override void OnTerminate(BehaviourStatus terminateStatus, SmartBot bot)
        {
            bot.Path.Clear();
            PathFound = false;
            CurrentWalkPhase = WalkPhase.Undetermined;
            HorizontalMovementTargetX = double.MinValue;
            JumpRecordToRun = null;
            InputRecordIndex = 0;
        }

        protected virtual bool FindPath(SmartBot bot, GameState state)
        {
            NavNode highestPositionNode = ChooseRandomHeighestPosition(bot, state);
            return bot.FindPathToLocation((Vec2)highestPositionNode.Position);
        }

        /// <summary>
        /// Samples 4 random nav nodes and keeps the one with the largest Position.y. Ties keep the
        /// first, so y values 3, 7, 7, 2 pick the first 7. The shared list is cleared afterwards,
        /// so it is empty between calls.
        /// </summary>
        private NavNode ChooseRandomHeighestPosition(SmartBot bot, GameState state)
        {
            NavGraph commonNavGraph = bot.AiManager.CommonNavGraph;
            
            commonNavGraph.ChooseRandomNodes(TempNodesList, 4, state.rng);
            int maxPosition = int.MinValue;
            NavNode bestNode = null;
            
            for(int i = 0; i < TempNodesList.Count; i++)
            {
                int heigth = TempNodesList[i].Position.y;
                if (heigth > maxPosition)
                {
                    maxPosition = heigth;
                    bestNode = TempNodesList[i];
                }
            }
            
            TempNodesList.Clear();
            return bestNode;
        }

        protected override BehaviourStatus Update(SmartBot bot, GameState state, double dt)
        {
            if (!PathFound)
                return BehaviourStatus.Failure;

            if (bot.Path.Count == 0)
            {
                return BehaviourStatus.Success;
            }
            
            if (WaitLanding)
            {
                if (bot.Player.flags.onGround || bot.Player.flags.onSpring)
                    WaitLanding = false;
                
                return BehaviourStatus.Running;
            }

            // The first tick of a phase only sets up input. Progress toward the waypoint is
            // checked from the following tick onward.
            bool phaseStart = (CurrentWalkPhase == WalkPhase.Undetermined);
            if (phaseStart)
            {
                NavNode nextNode = bot.Path.Peek();
                CurrentWalkPhase = DetermineWalkPhase(nextNode, bot);
            }

            switch (CurrentWalkPhase)
            {
                case WalkPhase.Horizontal:
                {
                    if (phaseStart)
                    {
                        OnHorizontalPhaseEnter(bot);
                    }
                    else 
                    {
                        if (UpdateHorizontal(bot))
                        {
                            CurrentWalkPhase = WalkPhase.Undetermined;
                            PrevReachedNode = bot.Path.Pop();
                        }
                    }
                } break;

                case WalkPhase.Falling:
                {
                    if (phaseStart)
                    {
                        OnHorizontalPhaseEnter(bot);
                    }
                    else
                    {
                        if (UpdateHorizontal(bot))
                        {
                            CurrentWalkPhase = WalkPhase.Undetermined;
                            
                            NavNode target = bot.PathTarget;
                            NavNode reachedNode = bot.Path.Pop();
                            NavNode nextNode = bot.Path.Count > 0 ? bot.Path.Peek() : null;
                            
                            // Stopping at the final node, or before a node with a larger y, puts
                            // the node back and freezes horizontal motion until landing. The same
                            // node is then re-evaluated from where the bot comes to rest.
                            if (reachedNode == target || 
                                (nextNode != null && (reachedNode.Position.y < nextNode.Position.y)))
                            {
                                bot.Path.Push(reachedNode);   
                                WaitLanding = true;
                                bot.Player.input = 0;
                                bot.Player.spd.x = 0;
                            }
                            else
                            {
                                PrevReachedNode = reachedNode;
                            }
                        }
                    }
                } break;

                case WalkPhase.Jump:
                {
                    if (phaseStart)
                    {
                        OnJumpPhaseEnter(bot, state);
                    }
                    else
                    {
                        if (UpdateJump(bot, dt))
                        {
                            CurrentWalkPhase = WalkPhase.Undetermined;
                            NavNode reachedNode = bot.Path.Pop();
                            NavNode nextNode = bot.Path.Count > 0 ? bot.Path.Peek() : null;
                            // The node stays popped only if the next step's x offset equals the
                            // player's facing. Example: reached x 5, next x 6, direction 1 pops
                            // it, while direction -1 or a step of 2 pushes it back for another
                            // pass. With no next node it is always pushed back.
                            if (nextNode != null)
                            {
                                int stepX = nextNode.Position.x - reachedNode.Position.x;
                                if (stepX != bot.Player.direction)
                                {
                                    bot.Path.Push(reachedNode);   
                                }
                            }
                            else
                            {
                                bot.Path.Push(reachedNode);
                            }
                        }
                    }
                } break;
            }
            
            return BehaviourStatus.Running;
        }

        private void OnHorizontalPhaseEnter(SmartBot bot)
        {
            Stack<NavNode> path = bot.Path;
            Player player = bot.Player;
            // Example: a node at column 4 gives target x 4.5, and a player at 6.1 gets P.Left.
            // Input is replaced, so only one direction bit is set.
            HorizontalMovementTargetX = path.Peek().Position.x + 0.5;

            int moveDir = ((player.pos.x > HorizontalMovementTargetX) ? P.Left : P.Right);
            
            player.input = 0;
            player.input |= moveDir;
        }

        private bool UpdateHorizontal(SmartBot bot)
        {
            Player player = bot.Player;
            if (player.InputState(P.Right))
            {
                // The phase completes once the player passes the target in the direction held. If
                // neither direction is held, it completes at once.
                return player.pos.x > HorizontalMovementTargetX;
            }
            else if (player.InputState(P.Left))
            {
                return player.pos.x < HorizontalMovementTargetX;
            }

            return true;
        }

        private void OnJumpPhaseEnter(SmartBot bot, GameState state)
        {
            Stack<NavNode> path = bot.Path;
            Player player = bot.Player;
            // The integer offset from player to waypoint selects a random matching jump record.
            // Its StartSpeedX is applied immediately, so the replay starts at the recorded speed.
            IVec2 d = path.Peek().Position - (IVec2) player.pos;

            JumpRecordToRun = bot.ActiveJumpDatabase.GetRandomFor(d, state.rng);
            InputRecordIndex = 0;
            InputTimer = 0.0;
            player.input = 0;
            if(JumpRecordToRun != null)
                player.spd.x = JumpRecordToRun.StartSpeedX;
        }

        private bool UpdateJump(SmartBot bot, double dt)
        {
            Player player = bot.Player;
            
            if (JumpRecordToRun == null)
            {
                Debug.LogWarning("Jump record was not found, though path is created for it");
                player.input = 0;
                // A missing record ends the phase with true, so Update pops the node as though the
                // jump had finished.
                Abort(bot);
                return true;
            }
            
            List<InputRecord> inputs = JumpRecordToRun.InputRecords;

            if (InputRecordIndex < inputs.Count)
            {
                player.input = inputs[InputRecordIndex].Input;
                
                // The timer is compared before dt is added, so each record runs one tick past its
                // scaled Duration. Example: Duration 0.5 gives 30, and with dt 1 record 0 is
                // applied on 32 ticks.
                if (InputTimer > inputs[InputRecordIndex].Duration * 60.0)
                {
                    InputRecordIndex++;
                    InputTimer = 0.0;
                }
            }
            else if (player.flags.onGround)
            {
                player.input = 0;
                return true;
            }

            InputTimer += dt;
            return false;
        }

        /// <summary>
        /// Rules are checked in order: forced override, Spring-to-Edge, same row within one column,
        /// an existing jump recipe for d, then d.y &lt; 0 with a one-column step as Falling.
        /// Example: d (1,-1) with no recipe gives Falling, and d (3,-1) without one falls through
        /// to Horizontal.
        /// </summary>
        private WalkPhase DetermineWalkPhase(NavNode nextNode, SmartBot bot)
        {
            if (WalkPhaseForceOverride != WalkPhase.Undetermined)
                return WalkPhaseForceOverride;
            
            IVec2 d = nextNode.Position - (IVec2) bot.Player.pos;

            if (nextNode.Type == NavNode.NavNodeType.Edge && 
                PrevReachedNode != null &&
                PrevReachedNode.Type == NavNode.NavNodeType.Spring)
            {
                return WalkPhase.Horizontal;
            }
            else if (d.y == 0 && Math.Abs(d.x) <= 1)
            {
                return WalkPhase.Horizontal;
            }
            else if (bot.ActiveJumpDatabase.RcpExists(d))
            {
                return WalkPhase.Jump;
            }
            else if (d.y < 0 && Math.Abs(d.x) == 1)
            {
                return WalkPhase.Falling;
            }

            return WalkPhase.Horizontal;
        }

        #region Prediction System

        private PredictionData<WalkActionBehaviour> _prediction;
        
        public override Behaviour GetBehaviourPredictionInstance()
        {
            return GetPredictionInstance();
        }

        public WalkActionBehaviour GetPredictionInstance()
        {
            return _prediction.GetInstance(this);
        }

        public void CopyForPrediction(WalkActionBehaviour src)
        {
            Parent = (src.Parent == null) ? null : (Composite)src.Parent.GetBehaviourPredictionInstance();
            Status = src.Status;
            PreviousStatus = src.PreviousStatus;
            InputTimer = src.InputTimer;
            WaitLanding = src.WaitLanding;
            PathFound = src.PathFound;
            CurrentWalkPhase = src.CurrentWalkPhase;
            HorizontalMovementTargetX = src.HorizontalMovementTargetX;
            InputRecordIndex = src.InputRecordIndex;
            // JumpRecordToRun and PrevReachedNode are reference assignments, so the copy shares
            // those objects with src.
            JumpRecordToRun = src.JumpRecordToRun;
            PrevReachedNode = src.PrevReachedNode;
            WalkPhaseForceOverride = src.WalkPhaseForceOverride;
            TempNodesList.CopyReferencesForPrediction(src.TempNodesList);
        }

        #endregion
    }
}
