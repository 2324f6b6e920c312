/*
 * Defines a weapon that, after a short wind-up, launches a ForceWave horizontally in the carrier's
 * facing direction and applies recoil to the carrier. AttackStart arms a countdown, Update
 * decrements it each tick and calls AttackFinish once it reaches zero, and AttackFinish spawns the
 * wave with a fresh id from the game state before handing off to the Weapon base. The static
 * tuning values are shared by every instance. CopyForPrediction mirrors the firing state and
 * rebinds the carrier to its prediction instance.
 */
namespace SOLVEDEX
{
    public class ForceWaveGun : Weapon, IPrediction<ForceWaveGun>
    {
        public static double attackTime = 0.33;
        public static double cooldownTime = 1.0;
        public static double startOffsetX = 0.1;
        public static double startSpdX = 0.5;
        public static double recoil = 0.1;
        public double timer;
        private bool attackState;

        public override double CooldownTime => cooldownTime;
        public override Player.WeaponType WeaponType => Player.WeaponType.ForceWaveGun;

        protected override void AttackStart(GameState state)
        {
            timesFired++;
            shootReady = false;
            // attackTime is in seconds and becomes a countdown in the same units as dt, e.g. 0.33
            // gives 19.8 at 60 frames per second.
            timer       = attackTime * Constants.Fps.FramesPerSecond;
            attackState = true;
        }

        protected override void AttackFinish(GameState gameState)
        {
            attackState = false;

            if (carrier != null)
            {
                int dir = carrier.direction;

                ForceWave forceWave = new ForceWave()
                {
                    pos      = pos + new Vec2(startOffsetX * dir, 0),
                    velocity = new Vec2(startSpdX * dir, 0),
                    id       = gameState.idCounter++
                };
                // Recoil is scaled by -dir, so it always opposes the direction the wave travels.
                carrier.spd = carrier.spd + new Vec2(-recoil * dir);

                gameState.objects.Add(forceWave);
            }

            // The base finish runs even without a carrier, so no wave is spawned but the Weapon
            // base's end-of-attack handling still happens.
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
            renderState.gunsPool.Get().Render(this);
        }

        #region IPrediction IMPLEMENTATION
        private PredictionData<ForceWaveGun> prediction;

        public ForceWaveGun GetPredictionInstance()
        {
            return prediction.GetInstance(this);
        }

        public override BaseObject GetObjectPredictionInstance()
        {
            return prediction.GetInstance(this);
        }

        public void CopyForPrediction(ForceWaveGun src)
        {
            destroy           = src.destroy;
            pos               = src.pos;
            startPos          = src.startPos;
            velocity          = src.velocity;
            // The copy points at the carrier's prediction instance, so the predicted weapon acts
            // on the predicted player rather than the live one.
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
