/*
 * Picks the enemy the bot should fight in capture-the-flag and stores it on the bot, along with
 * whether a wall stands between them. A search runs only once retargetTimePeriod of accumulated dt
 * has passed. Between searches, Update returns Failure and leaves the previous TargetEnemy and
 * WallToTarget as they were. Enemies with a clear line are preferred over walled ones, and within
 * the preferred group the nearest one wins.
 */
using SOLVEDEX.AI;
using System;

namespace SOLVEDEX.BT {
    public class CtfFindTargetActionBehaviour : Behaviour, IPrediction<CtfFindTargetActionBehaviour> {
        /// <summary>
        /// Interval between searches, in the units of dt; the timer starts at this value so the
        /// first Update searches at once.
        /// </summary>
        private const int retargetTimePeriod = 60;

#pragma warning disable 0649 // PredictionData is filled by code generator
        private PredictionData<CtfFindTargetActionBehaviour> _prediction;
#pragma warning restore 0649
        private double _retargetTimer = retargetTimePeriod;

        public CtfFindTargetActionBehaviour() {
        }

        protected override void OnInitialize(SmartBot bot, GameState state) {
            _retargetTimer = retargetTimePeriod;
        }

        protected override BehaviourStatus Update(SmartBot bot, GameState state, double dt) {
            _retargetTimer += dt;
            if (_retargetTimer < retargetTimePeriod) {
                return BehaviourStatus.Failure;
            }
            _retargetTimer = 0;

            var thisPlayer = bot.Player;
            double closestPlayerSqrDistance = double.PositiveInfinity;
            // Target and wall flag are cleared before the scan, so with no living enemy the result
            // is Failure and TargetEnemy stays null.
            bot.TargetEnemy = null;
            bot.Flags.WallToTarget = false;
            bool alreadyFoundNoWall = false;

            var thisBotTeam = bot.Player.team;
            foreach (var p in state.players) {
                if (p == thisPlayer || thisBotTeam == p.team || p.IsDead()) {
                    continue;
                }
                var isWall = AIHelper.IsWallTo(bot.Player, p, state.tilemap);
                // When the first clear enemy appears, the best distance so far is reset so that
                // enemy replaces any walled candidate, however close. Example: walled A at squared
                // distance 4, then clear B at 25: B becomes the target with WallToTarget false.
                bool alreadyFoundNoWallOld = alreadyFoundNoWall;
                alreadyFoundNoWall = alreadyFoundNoWall || !isWall;
                if (!alreadyFoundNoWallOld && alreadyFoundNoWall) {
                    closestPlayerSqrDistance = double.PositiveInfinity;
                }
                // Once a clear enemy exists, later walled enemies are skipped; if every enemy is
                // walled, the nearest walled one is kept with WallToTarget true.
                var isWallAndAlreadyFoundNoWall = alreadyFoundNoWall && isWall;
                if (isWallAndAlreadyFoundNoWall) {
                    continue;
                }
                var tempSqrDistance = (p.pos - bot.Player.pos).LengthSquared();
                if (tempSqrDistance < closestPlayerSqrDistance) {
                    bot.TargetEnemy = p;
                    bot.Flags.WallToTarget = isWall;
                    closestPlayerSqrDistance = tempSqrDistance;
                }
            }
            return bot.TargetEnemy != null ? BehaviourStatus.Success : BehaviourStatus.Failure;
        }

        public override Behaviour GetBehaviourPredictionInstance() {
            return GetPredictionInstance();
        }

        public CtfFindTargetActionBehaviour GetPredictionInstance() {
            return _prediction.GetInstance(this);
        }

        public void CopyForPrediction(CtfFindTargetActionBehaviour src) {
            Parent = (src.Parent == null) ? null : (Composite) src.Parent.GetBehaviourPredictionInstance();
            Status = src.Status;
            PreviousStatus = src.PreviousStatus;
            _retargetTimer = src._retargetTimer;
        }
    }
}
