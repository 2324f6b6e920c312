/*
 * Grappling rope weapon driven by a small state machine of Off, Starting, Shooting and Attached.
 * AttackStart begins Starting unless the carrier is in water; Starting aims the hand for a short
 * delay, Shooting extends the hook from the gun until it hits a solid tile or time runs out, and
 * Attached holds the carrier at the hook length until something releases it. Update runs the base
 * weapon update first, then the current state's step, then records the Use button for edge
 * detection. CopyForPrediction copies the whole state machine and maps the carrier to its
 * prediction instance.
 */
namespace SOLVEDEX
{
    public class Rope : Weapon, IPrediction<Rope>
    {
        // static variables applied to all instances of Rope class  
        static double startingTime = 0.1;
        static double hookSpd = 0.6;
        static double maxShootingTime = 0.33;
        /// <summary>
        /// Never assigned, so it stays at its default of zero.
        /// </summary>
        static double cooldownTime;

        double _timer; // remaining framesCount until attack ends
        RopeState _state;
        int _id;
        double _hookLength;
        Vec2 _hookPosition;
        Vec2 _shootDirection;
        /// <summary>
        /// Use state from the previous Update, so Attached reacts to a fresh press rather than a
        /// held button.
        /// </summary>
        bool _prevFrameUsePressed;
        
        public RopeState State => _state;
        public Vec2 HookPosition => _hookPosition;
        public Vec2 CarriedRopeGunPos => pos;
        public override double CooldownTime => cooldownTime;
        public override Player.WeaponType WeaponType => Player.WeaponType.Rope;

        public Rope()
        {
        }

        public Rope(int id, Vec2 pos)
        {
            _id = id;
            startPos = pos;
        }

        protected override void AttackStart(GameState state)
        {
            // Reads carrier without a null check, so a carrier must be set; in water the attack
            // ends at once and the rope state is left unchanged.
            if (carrier.flags.inWater)
            {
                AttackFinish(state);
            }
            else
            {
                timesFired++;
                shootReady = false;
                // Wind-up length in frames, from startingTime in seconds.
                _timer = startingTime * Constants.Fps.FramesPerSecond;
                _hookPosition = pos;
                _state = RopeState.Starting;
            }
        }

        public override void Update(GameState state, double dt)
        {
            base.Update(state, dt);
            if (carrier != null)
            {
                switch (_state)
                {
                case RopeState.Starting:
                    StartingUpdate(state, dt);
                    break;
                case RopeState.Shooting:
                    ShootingUpdate(state, dt);
                    break;
                case RopeState.Attached:
                    AttachedUpdate(state, dt);
                    break;
                }
                
                // Recorded after the state step, so AttachedUpdate compares this frame's input
                // with the previous frame's.
                _prevFrameUsePressed = carrier.InputState(P.Use);
            }
            else
            {
                // Cleared when not carried, so if Use is already held on the first carried frame
                // it counts as a new press.
                _prevFrameUsePressed = false;
            }
        }

        private void StartingUpdate(GameState state, double dt)
        {
            _timer -= dt;
            // Aims upward, tilted by horizontal speed: at spd.x 0 the hand points straight up, and
            // at spd.x equal to maxXSpeed it points 45 degrees forward.
            carrier.handDirection = new Vec2(carrier.spd.x, state.playerConstants.maxXSpeed).Normalized();

            if (_timer <= 0)
            {
                _state = RopeState.Shooting;
                _timer = maxShootingTime * Constants.Fps.FramesPerSecond;
                _hookLength = 0;
                _hookPosition = carrier.pos;
                // The aim at the end of the wind-up is frozen as the shot direction.
                _shootDirection = carrier.handDirection;
            }
        }

        private void ShootingUpdate(GameState state, double dt)
        {
            _timer -= dt;
            // The hook grows by hookSpd per dt and is placed along the shot direction from the
            // gun's current position, so it moves with the gun while flying.
            _hookLength += hookSpd * dt;
            carrier.handDirection = _shootDirection;
            var prevHookPos = _hookPosition;
            _hookPosition = _shootDirection * _hookLength + CarriedRopeGunPos;
            var tileProps = state.tilemap.GetWorldPosTileProps(_hookPosition);
            Rect tileRect = state.tilemap.GetWorldPosTileRect(_hookPosition);
            // The segment from the previous to the new hook position is tested against the tile
            // containing the new position, and on a wall hit the hook is snapped to the
            // intersection point.
            bool intersects = tileRect.Intersects(new LineSegment(prevHookPos, _hookPosition), out var intersectionPoint);
            bool collidedWithWall = tileProps.solid && intersects;
            if (collidedWithWall)
            {
                _hookPosition = intersectionPoint;
                _state = RopeState.Attached;
                // Both outcomes end the attack through AttackFinish; only a wall hit leaves the
                // rope Attached.
                AttackFinish(state);
            }
            else if (_timer <= 0)
            {
                _timer = 0;
                _state = RopeState.Off;
                AttackFinish(state);
            }
        }

        private void AttachedUpdate(GameState state, double dt)
        {
            // Death, stun or a fresh collision force a release.
            bool mustUseStop = carrier.IsDead() || carrier.IsStunned() || carrier.flags.justCollided;
            // Otherwise only a new press of Use releases: not pressed last frame and pressed now.
            if (mustUseStop || (!_prevFrameUsePressed && carrier.InputState(P.Use)))
            {
                _state = RopeState.Off;
                // Releasing restores all jump charges, so the player can jump off the rope.
                carrier.jumpCharges = carrier.maxJumpCharges;
                carrier.flags.jumpReady = true;
            }
            else
            {
                var centerToHook = _hookPosition - carrier.pos;
                var dist = centerToHook.Length();
                carrier.handDirection = centerToHook.Normalized();
                // Rigid length constraint: with hook length 3 and distance 4, delta is -1 and the
                // carrier is moved 1 toward the hook; at distance 2 it is moved 1 away.
                var delta = _hookLength - dist; 
                // Skips the correction when the carrier is almost on the hook, avoiding division
                // by a near-zero length.
                if (dist > 0.001)
                {
                    centerToHook /= dist;

                    carrier.pos -= centerToHook * delta;
                    // Removes the whole speed component along the rope, so only motion
                    // perpendicular to it remains and the carrier swings.
                    carrier.spd -= Vec2.Dot(centerToHook, carrier.spd) * centerToHook;
                }
            }
        }

        public override void Render(GameRenderer renderState)
        {
            renderState.renderMap.Get<RopeRenderer>(_id, nameof(Rope)).Render(this);
        }

        #region IPrediction IMPLEMENTATION
        private PredictionData<Rope> prediction;

        public Rope GetPredictionInstance()
        {
            return prediction.GetInstance(this);
        }

        public override BaseObject GetObjectPredictionInstance()
        {
            return prediction.GetInstance(this);
        }

        public void CopyForPrediction(Rope src)
        {
            destroy               = src.destroy;
            _id                   = src._id;
            pos                   = src.pos;
            startPos              = src.startPos;
            velocity              = src.velocity;
            // Maps the carrier to its prediction instance, so the predicted rope moves the
            // predicted player and not the live one.
            carrier               = src.carrier == null ? null : src.carrier.GetPredictionInstance();
            shootReady            = src.shootReady;
            cooldownTimer         = src.cooldownTimer;
            timesFired            = src.timesFired;

            _timer                = src._timer;
            _state                = src._state;

            _hookLength           = src._hookLength;
            _hookPosition         = src._hookPosition;
            _shootDirection       = src._shootDirection;
            _prevFrameUsePressed  = src._prevFrameUsePressed;
        }
        #endregion

        /// <summary>
        /// Byte-backed rope states; Off is the default value, so a new Rope starts Off.
        /// </summary>
        public enum RopeState : byte
        {
            Off,
            Starting,
            Shooting,
            Attached
        }
    }
}
