/*
 * A thrown grenade that flies under its own gravity and explodes on reaching a solid tile or a
 * living player from another owner. Exploding marks it destroyed, dispatches a visual effect
 * event, and stuns and shoves every living non-owner player within affectRad. Once destroyed,
 * Update does nothing more, and CopyForPrediction carries its id, owner, motion and destroyed
 * flag.
 */
using System;

namespace SOLVEDEX
{
    public class PushGrenade : MovingObject, IPrediction<PushGrenade>
    {
        int _id;
        int _ownerId;
        
        static double maxFallSpeed = 0.073;
        static double collideSqrRad = 1;
        static double power = 0.7;
        static double affectRad = 3;
        static double stunTime = 2;
        static double gravity = 0.01;
        
        public PushGrenade()
        {
        }

        public PushGrenade(int id, Vec2 pos, Vec2 velocity, int ownerId)
        {
            _id = id;
            _ownerId = ownerId;
            this.pos = pos;
            this.velocity = velocity;
        }

        public override void Update(GameState state, double dt)
        {
            if(destroy) return;
            
            pos += velocity * dt;
            velocity.y -= gravity * dt;
            // Fall speed is capped after gravity so a long drop cannot accelerate past
            // maxFallSpeed.
            if (velocity.y < -maxFallSpeed) velocity.y = -maxFallSpeed;
            
            // The tile test uses the position after this tick's move, so the explosion happens at
            // the point inside the solid tile.
            if (state.tilemap.GetWorldPosTileProps(pos).solid)
            {
                Explode(state);
                return;
            }            
            
            foreach (var player in state.players)
            {
                // Players sharing the thrower's owner id are skipped, so the grenade never
                // triggers on its own side.
                if (player.IsDead() || player.OwnerId == _ownerId)
                    continue;

                if (player.GetRect().Contains(pos))
                {
                    Explode(state);
                    break;
                }
            }
        }

        private void Explode(GameState state)
        {
            // Set first so any later Update returns immediately.
            destroy = true;
            
            state.DispatchEvent(new EffectEvent
            {
                effectType = "PushGrenadeExplosion",
                position   = pos,
                scale      = new Vec2(affectRad, affectRad),
            });
            
            foreach (var player in state.players)
            {
                if (player.IsDead() || player.OwnerId == _ownerId)
                    continue;

                var dist = player.pos - this.pos;
                double sqrR = dist.LengthSquared();

                // Radius test on squared distance: with affectRad 3, a player 2 away (4 < 9) is
                // hit and one exactly 3 away (9) is not.
                if (sqrR < affectRad * affectRad)
                {
                    // stunTime is in seconds and is converted to whole frames by truncation.
                    player.StunFor((int)(stunTime * Constants.Fps.FramesPerSecond));
                    // The push points from the grenade to the player with fixed strength power,
                    // whatever the distance.
                    player.spd += dist.Normalized() * power;
                }
            }
        }

        public override void Render(GameRenderer renderState)
        {
            renderState.renderMap.Get<PushGrenadeRenderer>(_id, nameof(PushGrenade)).Render(this);
        }

        #region IPrediction IMPLEMENTATION
        private PredictionData<PushGrenade> prediction;

        public PushGrenade GetPredictionInstance()
        {
            return prediction.GetInstance(this);
        }

        public override BaseObject GetObjectPredictionInstance()
        {
            return prediction.GetInstance(this);
        }

        public void CopyForPrediction(PushGrenade src)
        {
            _id               = src._id;
            pos               = src.pos;
            velocity          = src.velocity;

            _ownerId          = src._ownerId;
            destroy           = src.destroy;
        }
        #endregion
    }
}
