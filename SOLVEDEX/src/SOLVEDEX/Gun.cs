/*
 * Defines the basic gun: AttackStart starts a wind-up countdown, Update ticks it down and calls
 * AttackFinish at zero, and AttackFinish spawns a Bullet owned by the carrier, applies recoil and
 * defers to the Weapon base. CooldownTime is zero, so any gap between shots comes from the wind-up
 * and the Weapon base. CopyForPrediction duplicates the countdown and attack flag and maps the
 * carrier to its prediction instance.
 */
namespace SOLVEDEX
{
    public class Gun : Weapon, IPrediction<Gun>
    {
        public const double attackTime = 0.33;
        public        double timer; // remaining framesCount until attack ends
        private static double cooldownTime = 0;
        private       bool attackState;

        public override double CooldownTime => cooldownTime;
        public override Player.WeaponType WeaponType => Player.WeaponType.Gun;

        protected override void AttackStart(GameState state)
        {
            timesFired++;
            shootReady = false;
            timer       = attackTime * Constants.Fps.FramesPerSecond;
            attackState = true;
        }

        protected override void AttackFinish(GameState gameState)
        {
            attackState = false;

            // Without a carrier there is no facing direction, so no bullet is fired but the base
            // finish still runs.
            if (carrier == null)
            {
                base.AttackFinish(gameState);
                return;
            }

            int dir = carrier.direction;

            // The bullet starts 0.1 ahead of the gun, is owned by the carrier itself, and takes
            // its id from the shared counter, which is post-incremented so each spawned object
            // gets a distinct id.
            Bullet bullet = new Bullet()
            {
                pos      = pos + new Vec2(0.1 * dir, 0),
                velocity = new Vec2(0.25 * dir, 0.02),
                owner    = carrier,
                id       = gameState.idCounter++
            };
            // Recoil pushes the carrier against dir and slightly upward: facing left (dir -1) adds
            // (0.1, 0.05) to its speed.
            carrier.spd = carrier.spd + new Vec2(-0.1 * dir, 0.05);

            gameState.objects.Add(bullet);
            base.AttackFinish(gameState);
        }

        public override void Update(GameState state, double dt)
        {
            if (attackState)
            {
                // dt is subtracted from a frame-based countdown; the attack ends on the first tick
                // that brings it to zero or below.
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
            renderState.gunsPool.Get().Render(this);
        }

        #region IPrediction IMPLEMENTATION
        private PredictionData<Gun> prediction;

        public Gun GetPredictionInstance()
        {
            return prediction.GetInstance(this);
        }

        public override BaseObject GetObjectPredictionInstance()
        {
            return prediction.GetInstance(this);
        }

        public void CopyForPrediction(Gun src)
        {
            destroy           = src.destroy;
            pos               = src.pos;
            startPos          = src.startPos;
            velocity          = src.velocity;
            carrier           = src.carrier == null ? null : src.carrier.GetPredictionInstance();
            shootReady        = src.shootReady;
            cooldownTimer     = src.cooldownTimer;
            timesFired        = src.timesFired;
            timer             = src.timer;
            attackState       = src.attackState;
        }
        #endregion
    }
}
