/*
 * Weapon that lobs a PushGrenade after a short wind-up. AttackStart sets the countdown and attack
 * flag, Update decrements it and calls AttackFinish when it runs out, and AttackFinish spawns the
 * grenade with a new id and the carrier's owner id, then defers to the Weapon base. Unlike the
 * guns it applies no recoil. Its own id selects its renderer, and CopyForPrediction preserves it
 * along with the firing state.
 */
namespace SOLVEDEX
{
    public class PushGrenadeThrower : Weapon, IPrediction<PushGrenadeThrower>
    {
        static double attackTime = 0.33;
        static double startSpdX = 0.25;
        static double startSpdY = 0.25;
        static double cooldownTime = 1;
        static double startOffsetX = 0.1;
        static double startOffsetY = 0.2;
        
        public double timer;
        public int id;
        private bool attackState;

        public override double CooldownTime => cooldownTime;
        public override Player.WeaponType WeaponType => Player.WeaponType.PushGrenade;

        protected override void AttackStart(GameState state)
        {
            timesFired++;
            shootReady = false;
            // attackTime in seconds becomes a frame countdown, e.g. 19.8 at 60 frames per second.
            timer       = attackTime * Constants.Fps.FramesPerSecond;
            attackState = true;
        }

        protected override void AttackFinish(GameState gameState)
        {
            attackState = false;

            // Without a carrier there is no direction or owner, so nothing is thrown but the base
            // finish still runs.
            if (carrier == null)
            {
                base.AttackFinish(gameState);
                return;
            }

            int dir = carrier.direction;

            // The grenade starts 0.1 ahead of and 0.2 above the weapon and leaves at 45 degrees up
            // and forward, since both speed components are 0.25; the carrier's owner id keeps it
            // from exploding on or pushing that owner's players.
            PushGrenade grenade = new PushGrenade(
                gameState.idCounter++, 
                pos + new Vec2(startOffsetX * dir, startOffsetY), 
                new Vec2(startSpdX * dir, startSpdY),
                carrier.OwnerId);
            
            gameState.objects.Add(grenade);
            base.AttackFinish(gameState);
        }

        public override void Update(GameState state, double dt)
        {
            if (attackState)
            {
                // The attack ends on the first tick that takes the countdown to zero or below;
                // base.Update runs afterwards either way.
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
            renderState.renderMap.Get<PushGrenadeThrowerRenderer>(id, nameof(PushGrenadeThrower)).Render(this);
        }

        #region IPrediction IMPLEMENTATION
        private PredictionData<PushGrenadeThrower> prediction;

        public PushGrenadeThrower GetPredictionInstance()
        {
            return prediction.GetInstance(this);
        }

        public override BaseObject GetObjectPredictionInstance()
        {
            return prediction.GetInstance(this);
        }

        public void CopyForPrediction(PushGrenadeThrower src)
        {
            destroy           = src.destroy;
            id                = src.id;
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
