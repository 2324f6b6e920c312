/*
 * Melee weapon that, after a countdown, shoves living, non-invulnerable players standing close in
 * front of the carrier. AttackStart arms the countdown, Update decrements it and calls
 * AttackFinish at zero, and AttackFinish applies the push and then the Weapon base finish.
 * CopyForPrediction copies the countdown and flag and maps the carrier to its prediction instance.
 */
namespace SOLVEDEX
{
    public class Racket : Weapon, IPrediction<Racket>
    {
        public int id;
        public const double attackTime = 5;
        public double timer; // remaining framesCount until attack ends
        private static double cooldownTime = 0;
        private bool attackState;

        public override double CooldownTime => cooldownTime;
        public override Player.WeaponType WeaponType => Player.WeaponType.Racket;

        protected override void AttackStart(GameState gameState)
        {
            timesFired++;
            shootReady = false;
            // The countdown is set straight to attackTime, 5 in the same units as dt.
            timer       = attackTime;
            attackState = true;
        }

        protected override void AttackFinish(GameState gameState)
        {
            attackState = false;

            if (carrier == null)
            {
                // With no carrier the method returns before the base finish.
                return;
            }

            int dir = carrier.direction;

            foreach (var pl in gameState.players)
            {
                // The carrier, dead players and invulnerable players are never hit.
                if (pl == carrier || pl.IsDead() || pl.IsInvulnerable())
                    continue;

                double sqrDist = (pl.pos - pos).LengthSquared();

                // Hit test: squared distance under 1.4 (about 1.18 units) and the target on the
                // facing side. Example with dir 1: a target 1 to the right and 0.5 up gives 1.25
                // and is pushed, while the same target 1 to the left fails the sign test.
                if (sqrDist < 1.4 && dir * (pl.pos.x - pos.x) > 0)
                {
                    // The shove goes in the facing direction with a slight upward part and is
                    // added to the target's existing speed.
                    pl.spd = pl.spd + new Vec2(0.5 * dir, 0.01);
                }
            }

            base.AttackFinish(gameState);
        }

        public override void Update(GameState state, double dt)
        {
            if (attackState)
            {
                timer -= dt;

                if (timer <= 0)
                {
                    AttackFinish(state);
                }
            }

            base.Update(state, dt);
        }

        public override void Render(GameRenderer renderState)
        {
            renderState.renderMap.Get<RacketRenderer>(id, nameof(Racket)).Render(this);
        }

        #region IPrediction IMPLEMENTATION
        private PredictionData<Racket> prediction;

        public Racket GetPredictionInstance()
        {
            return prediction.GetInstance(this);
        }

        public override BaseObject GetObjectPredictionInstance()
        {
            return prediction.GetInstance(this);
        }

        public void CopyForPrediction(Racket src)
        {
            destroy = src.destroy;
            id = src.id;
            timer = src.timer;
            attackState = src.attackState;
            pos = src.pos;
            startPos = src.startPos;
            velocity = src.velocity;
            carrier = src.carrier == null ? null : src.carrier.GetPredictionInstance();
            shootReady = src.shootReady;
            cooldownTimer = src.cooldownTimer;
            timesFired = src.timesFired;
        }
        #endregion
    }
}
