/*
 * Melee weapon that, once triggered, counts a timer down through Update and then stuns nearby
 * opponents in front of its carrier. AttackStart arms the timer and marks the bat busy. Update
 * subtracts each step's dt and calls AttackFinish when the timer runs out, and AttackFinish hits
 * players and then hands off to the base weapon. CopyForPrediction mirrors this state into a
 * prediction copy.
 */
using static SOLVEDEX.Constants.Fps;

namespace SOLVEDEX
{
    public class Bat:Weapon, IPrediction<Bat>
    {
        public int id;
        public const double attackTime = 0.667;
        public double timer; //animate charge

        private bool attackState;

        private static double cooldownTime = 0;

        private PredictionData<Bat> prediction;

        public Bat()
        {
        }

        public override double CooldownTime => cooldownTime;

        public override Player.WeaponType WeaponType => Player.WeaponType.Bat;

        protected override void AttackStart(GameState gameState)
        {
            timesFired++;
            shootReady = false;
            // With GameState passing dt = 1 per fixed step, 40.02 falls to zero or below on the
            // 41st step.
            timer = 40.02;
            attackState = true;
        }

        protected override void AttackFinish(GameState gameState)
        {
            attackState = false;
            // Without a carrier there is no facing direction, so no one is hit and
            // base.AttackFinish is not reached.
            if(carrier == null)
                return;
            
            var attackDir = carrier.direction;

            //affect all
            foreach (var player in gameState.players)
            {
                //only interested in other players
                if(player == carrier || player.IsDead() || player.IsInvulnerable())
                    continue;

                var distSq = (player.pos - pos).LengthSquared();
                // A player is hit when the squared distance is below 1.2 and the player is on the
                // side the carrier faces; direction times the x offset is positive only when their
                // signs agree.
                if(distSq < 1.2 && attackDir * (player.pos.x - pos.x) > 0)
                    player.StunFor(Frames(3));
            }

            base.AttackFinish(gameState);
        }

        public override void Update(GameState state, double dt)
        {
            if (attackState)
            {
                timer -= dt;
                if (timer <= 0)
                    AttackFinish(state);
            }
            base.Update(state, dt);
        }

        public override void Render(GameRenderer renderState)
        {
            var renderer = renderState.renderMap.Get<BatRenderer>(id, "Bat");
            renderer.Render(this);
        }

        #region --- IPrediction ---
        public Bat GetPredictionInstance()
        {
            return prediction.GetInstance(this);
        }

        public override BaseObject GetObjectPredictionInstance()
        {
            return prediction.GetInstance(this);
        }

        public void CopyForPrediction(Bat src)
        {
            destroy = src.destroy;
            id = src.id;
            timer = src.timer;
            attackState = src.attackState;
            pos = src.pos;
            startPos = src.startPos;
            velocity = src.velocity;
            // The carrier is mapped to its prediction instance, so the copy does not point at the
            // live player.
            carrier = src.carrier == null ? null : src.carrier.GetPredictionInstance();
            shootReady = src.shootReady;
            cooldownTimer = src.cooldownTimer;
            timesFired = src.timesFired;
        }
        #endregion
    }
}
