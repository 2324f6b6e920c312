/*
 * Chooses the nearest attackable enemy, meaning one that is neither dead nor invulnerable and is
 * not the bot itself. Any enemy with no wall in between is preferred over closer walled-off ones.
 * The search runs only when the accumulated dt reaches retargetTimePeriod. On other ticks it
 * returns Failure without touching bot.TargetEnemy, so the previous choice stays in place. On a
 * search it also records in bot.Flags.WallToTarget whether the chosen target is walled off.
 */
using SOLVEDEX.AI;

namespace SOLVEDEX.BT
{
    public class FindTargetActionBehaviour : Behaviour, IPrediction<FindTargetActionBehaviour>
    {
        private const double retargetTimePeriod = 60.0;
        
        /// <summary>
        /// The timer starts at the full period, so the first Update after construction or
        /// OnInitialize searches immediately and then restarts from zero.
        /// </summary>
        private double _retargetTimer = retargetTimePeriod;

        protected override void OnInitialize(SmartBot bot, GameState state)
        {
            _retargetTimer = retargetTimePeriod;
        }

        protected override BehaviourStatus Update(SmartBot bot, GameState state, double dt)
        {
            _retargetTimer += dt;
            
            // Example: with dt 1 per call, a search happens on the first call and then once every
            // 60 calls.
            if(_retargetTimer < retargetTimePeriod)
                return BehaviourStatus.Failure;
            
            _retargetTimer = 0.0;
            
            Player player = bot.Player;
            double targetDist = double.PositiveInfinity;
            bot.TargetEnemy = null;
            
            bot.Flags.WallToTarget = false;

            bool atLeastOneTargetIsReachable = false;
            
            foreach (Player p in state.players)
            {
                if (p == player || p.IsDead() || p.IsInvulnerable())
                    continue;

                bool isWallToTarget = AIHelper.IsWallTo(bot.Player, p, state.tilemap);
                
                // When the first reachable enemy appears, targetDist resets to infinity, so it
                // replaces any walled-off pick made earlier. Example: A walled at squared distance
                // 4, then B reachable at 100, ends with B and WallToTarget false. Any later walled
                // enemies are skipped.
                bool atLeastOneTargetIsReachableOld = atLeastOneTargetIsReachable;
                atLeastOneTargetIsReachable = atLeastOneTargetIsReachable || !isWallToTarget;
                
                //Reset with the first reachable found
                if (!atLeastOneTargetIsReachableOld && atLeastOneTargetIsReachable)
                    targetDist = double.PositiveInfinity;
                
                //If at least one target is reachable so there is no need to prefer inaccessible targets
                if (atLeastOneTargetIsReachable && isWallToTarget)
                    continue;
                
                // Squared length ranks enemies in the same order as true distance. Ties keep the
                // earlier player.
                double dist = (p.pos - bot.Player.pos).LengthSquared();
                
                if (dist < targetDist)
                {
                    bot.TargetEnemy = p;
                    bot.Flags.WallToTarget = isWallToTarget;
                    targetDist = dist;
                }
            }

            return (bot.TargetEnemy != null)
                ? BehaviourStatus.Success
                : BehaviourStatus.Failure;
        }

        #region Prediction System

        private PredictionData<FindTargetActionBehaviour> _prediction;
        
        public override Behaviour GetBehaviourPredictionInstance()
        {
            return GetPredictionInstance();
        }

        public FindTargetActionBehaviour GetPredictionInstance()
        {
            return _prediction.GetInstance(this);
        }

        public void CopyForPrediction(FindTargetActionBehaviour src)
        {
            Parent = (src.Parent == null) ? null : (Composite)src.Parent.GetBehaviourPredictionInstance();
            Status = src.Status;
            PreviousStatus = src.PreviousStatus;
            // The retarget timer is copied as well, so the copy searches on the same tick as its
            // source.
            _retargetTimer = src._retargetTimer;
        }

        #endregion
    }
}
