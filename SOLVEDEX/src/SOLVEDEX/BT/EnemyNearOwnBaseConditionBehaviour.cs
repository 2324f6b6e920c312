/*
 * Condition that succeeds when a living enemy stands close to the bot's own base and, as a side
 * effect, makes that enemy the bot's TargetEnemy. Enemies are checked in player-list order and the
 * first one inside range wins, not the nearest.
 */
using SOLVEDEX.AI;

namespace SOLVEDEX.BT {
    public class EnemyNearOwnBaseConditionBehaviour : Behaviour, IPrediction<EnemyNearOwnBaseConditionBehaviour> {
        /// <summary>
        /// Compared against squared distance, so the range is 10 units: an enemy at offset (6, 7)
        /// has 36 + 49 = 85 and counts, one at (8, 7) has 113 and does not.
        /// </summary>
        private const double nearSqrDistance = 100;

#pragma warning disable 0649 // PredictionData is filled by code generator
        private PredictionData<EnemyNearOwnBaseConditionBehaviour> _prediction;
#pragma warning restore 0649

        public EnemyNearOwnBaseConditionBehaviour() {
        }

        protected override BehaviourStatus Update(SmartBot bot, GameState state, double dt) {
            var team = bot.Player.team;
            var gameMode = state.gameMode as TeamCaptureTheFlag;
            var start = gameMode.bases[team];
            bool anyNear = false;
            for (int i = 0; i < state.players.Count; i++) {
                Player p = state.players[i];
                if (p.team == team || p.IsDead()) {
                    continue;
                }
                double sqrDistance = (p.pos - start.pos).LengthSquared();
                if (sqrDistance < nearSqrDistance) {
                    bot.TargetEnemy = p;
                    anyNear = true;
                    break;
                }
            }

            // On Failure TargetEnemy is left as it was, not cleared.
            return anyNear ? BehaviourStatus.Success : BehaviourStatus.Failure;
        }

        public override Behaviour GetBehaviourPredictionInstance() {
            return GetPredictionInstance();
        }

        public EnemyNearOwnBaseConditionBehaviour GetPredictionInstance() {
            return _prediction.GetInstance(this);
        }

        public void CopyForPrediction(EnemyNearOwnBaseConditionBehaviour src) {
            Parent = src.Parent == null ? null : (Composite)src.Parent.GetBehaviourPredictionInstance();
            Status = src.Status;
            PreviousStatus = src.PreviousStatus;
        }
    }
}
