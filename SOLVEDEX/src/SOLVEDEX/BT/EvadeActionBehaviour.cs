/*
 * Steers the bot away from its current target while the target is inside the configured evade box,
 * and adds random jumps. Update clears bot.Flags.IsInCloseRange on every call and sets it again
 * only after the range test passes, so the flag always reflects the latest tick. It returns
 * Running while evading, and Failure when there is no live target, the target is out of range or
 * behind a wall, or the bot is confused while close.
 */
using System;
using SOLVEDEX.AI;
using UnityEngine;

namespace SOLVEDEX.BT
{
    public class EvadeActionBehaviour : Behaviour, IPrediction<EvadeActionBehaviour>
    {
        protected override BehaviourStatus Update(SmartBot bot, GameState state, double dt)
        {
            // A confused bot that was in range on the previous tick drops its target and only
            // jumps. EvadeJump uses only its player argument, so the null target is never
            // dereferenced.
            if (bot.Flags.IsInCloseRange && bot.Confused)
            {
                bot.Flags.IsInCloseRange = false;
                bot.TargetEnemy = null;
                
                EvadeJump(bot.Player, bot.TargetEnemy);
                
                return BehaviourStatus.Failure;
            }
            
            bot.Flags.IsInCloseRange = false;

            Player target = bot.TargetEnemy;
            Player player = bot.Player;

            if (target == null)
                return BehaviourStatus.Failure;

            if (target.IsDead())
            {
                bot.TargetEnemy = null;
                return BehaviourStatus.Failure;
            }

            Vec2 delta = target.pos - player.pos;
            double dx = Math.Abs(delta.x);
            double dy = Math.Abs(delta.y);
            
            // The bot gives up when either axis offset reaches its EvadeRange limit, or when a
            // wall separates the two and AIHelper finds no high ground toward the target.
            if (dx >= bot.DifficultyConfig.EvadeRangeX || dy >= bot.DifficultyConfig.EvadeRangeY || (bot.Flags.WallToTarget && !AIHelper.HasHighGroundToTarget(target, player, state.tilemap)))
                return BehaviourStatus.Failure;

            bot.Flags.IsInCloseRange = true;
            player.input = 0;

            // The bot flees away from the target: a target to the right (delta.x > 0) gives dir
            // -1.
            int dir = delta.x > 0 ? -1 : 1;
            IVec2 playerPos = (IVec2) player.pos;
            bool wallWouldBlockCurrentDir = state.tilemap.GetTileProps(playerPos.x + dir, playerPos.y).solid;

            // When the bot is pinned against a wall and the target is less than one tile away
            // horizontally, it turns and runs past the target. Example: player x 3.2, target x
            // 3.9, solid tile on the left gives dir -1, which is blocked, and dx is 0.7, so dir
            // becomes +1.
            if (wallWouldBlockCurrentDir && dx < 1.0 && ((player.pos.x - target.pos.x < 0.0) == (dir < 0)))
            {
                dir = -dir;
            }

            if (dir > 0)
            {
                player.input |= P.Right;
            }
            else if (dir < 0)
            {
                player.input |= P.Left;
            }

            if (player.flags.onGround &&
                state.rng.MaxD(1.0) < bot.DifficultyConfig.EvadeJumpChance)
            {
                EvadeJump(player, target);
            }

            // With jumpAbort set, Up is held while spd.y is above 0.01. Below -0.01, a
            // still-pressed Up wipes all input, including the direction set above. Otherwise a
            // second jump may fire if double jump is enabled, the target is airborne and the
            // chance roll passes.
            if (player.flags.jumpAbort)
            {
                if (player.spd.y > 0.01)
                {
                    player.input |= P.Up;
                }

                if (player.spd.y < -0.01)
                {
                    if (player.InputState(P.Up))
                    {
                        player.input = 0;
                    }
                    else if (bot.DifficultyConfig.DoubleJumpEnabled && !bot.TargetEnemy.flags.onGround && state.rng.MaxD(1.0) < bot.DifficultyConfig.EvadeJumpChance)
                    {
                        EvadeJump(player, target);
                    }
                }
            }

            return BehaviourStatus.Running;
        }

        private void EvadeJump(Player player, Player target)
        {
            player.input |= P.Up;
        }

        #region Prediction System

        private PredictionData<EvadeActionBehaviour> _prediction;
        
        public override Behaviour GetBehaviourPredictionInstance()
        {
            return GetPredictionInstance();
        }

        public EvadeActionBehaviour GetPredictionInstance()
        {
            return _prediction.GetInstance(this);
        }

        public void CopyForPrediction(EvadeActionBehaviour src)
        {
            // Parent is set to the parent's prediction instance, not to the source's own parent,
            // so the copy links into the copied tree.
            Parent = (src.Parent == null) ? null : (Composite)src.Parent.GetBehaviourPredictionInstance();
            Status = src.Status;
            PreviousStatus = src.PreviousStatus;
        }

        #endregion
    }
}
