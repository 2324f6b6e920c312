using System;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace SOLVEDEX
{
    // A fighter of the simulation: moved by its input bits, collides with tiles, objects and other players.
    // Speeds are in tiles per frame, times in frames (dt = 1.0 is one frame at 60 fps).
    public class Player : IPrediction<Player>
    {
        public class Constants
        {
            public double accelFwd = 0.012;
            public double accelBkwd = 0.02;
            public double groundDecel = 0.015;
            public double slipperyAccelFwd = 0.004;
            public double slipperyAccelBkwd = 0.006;
            public double slipperyGroundDecel = 0.002;
            public double maxXSpeed = 0.11;
            public double jumpSpeed = 0.26;
            public double springJumpSpeed = 0.33;
            public double dampedJumpSpeed = 0.16;
            public double stompJumpSpeed = 0.2;
            public double jumpAbortSpeed = 0.08;
            public double gravity = 0.011;
            public double waterGravity = 0.004;
            public double waterDamping = 0.05;
            public double waterJumpSpeed = 0.12;
            public double waterMaxFallSpeed = 0.06;
            public double maxFallSpeed = 0.3;
            public double pogostick;
            public double wallSlideSpeed = 0.06;
            public double parachuteSpeed = 0.04;
            public double doubleJumpSpeed = 0.22;
            public double playerRectWidth = 0.6;
            public double playerRectHeight = 0.8;
            public double airDecel = 0.004;
            public double invulnerabilityTime = 2;
            public double stunImmunityTime = 1;

            // config property names are the field names with a capital first letter
            private static readonly FieldInfo[] Fields = typeof(Constants).GetFields().OrderBy(f => f.MetadataToken).ToArray();

            public void ParseFromProtobuf(PBConfig.PlayerConstantsConfig config)
            {
                foreach (var field in Fields)
                {
                    var property = typeof(PBConfig.PlayerConstantsConfig).GetProperty(char.ToUpperInvariant(field.Name[0]) + field.Name.Substring(1));
                    field.SetValue(this, Convert.ToDouble(property.GetValue(config)));
                }
            }

            // "name=value" per line (the dev physics field); unknown names are ignored
            public void Parse(string text)
            {
                foreach (var line in text.Split('\n', ';'))
                {
                    var parts = line.Split('=');
                    var field = parts.Length == 2 ? Fields.FirstOrDefault(f => f.Name == parts[0].Trim()) : null;
                    if (field != null)
                    {
                        field.SetValue(this, double.Parse(parts[1].Trim(), CultureInfo.InvariantCulture));
                    }
                }
            }

            public void Write(OutBuffer data)
            {
                foreach (var field in Fields)
                {
                    data.WriteDouble((double) field.GetValue(this));
                }
            }

            public void Read(InBuffer data)
            {
                foreach (var field in Fields)
                {
                    field.SetValue(this, data.ReadDouble());
                }
            }
        }

        public enum WeaponType
        {
            None,
            Gun,
            Bat,
            Racket,
            Boomerang,
            ForceWaveGun,
            PushGrenade,
            Rope
        }

        public enum JumpPowerUp
        {
            None,
            Jetpack,
            Parachute,
            WallJump
        }

        public enum PassivePowerUp
        {
            None,
            Bubble,
            HermesBoots,
            IcarusBoots
        }

        // Ids of the in-game messages (index into the mode's message list).
        public static class Message
        {
            public const int TriggerJumpDialog = 0;
            public const int TriggerShootDialog = 1;
        }

        public class PlayerFlags
        {
            public bool onGround, onSpring, onDiagonalSpring, inWater, hasBomb, disconnected, desynched,
                jetpackActive, jumpAbort, jumpReady, justCollided, burned;

            public PlayerFlags Copy()
            {
                return (PlayerFlags) MemberwiseClone();
            }
        }

        public class Stats
        {
            public int score, kills, deaths, collects, saves;

            public Stats Copy()
            {
                return (Stats) MemberwiseClone();
            }
        }

        public event Action<Player, Player, bool> OnPlayerKilledEvent;
        public event Action<Player> OnPlayerSpawnedEvent;
        public event Action<Player> OnScoreChangedEvent;
        public event Action<Player> OnPlayerDisconnectedEvent;
        public event Action<Player> OnPlayerConnectedEvent;
        public event Action<Player> OnFlagTakenEvent;
        public event Action<Player> OnFlagLostEvent;
        public event Action<Player> OnFlagCapturedEvent;
        public event Action<Player> OnBallTakenEvent;
        public event Action<Player> OnBallLostEvent;
        public event Action<Player> OnMessageDispatchedEvent;
        public event Action<double> OnUpdateWhileDeadEvent;

        public Vec2 pos;
        public Vec2 spd;
        public Vec2 handDirection = new Vec2(1, 0);
        public int input;
        public int direction = 1;
        public int team = -1;
        public int coloridx = -1;
        public double gameModeSpeedMultiplier = 1;
        public double timeSinceDead;
        public double timeSinceLastKill = double.MaxValue;
        public int lastKilledPlayerId = -1;
        public int lastKillerPlayerId = -1;
        public int jumpCharges;
        public int maxJumpCharges = 1;
        public double jetPackTotalFuel;
        public bool attacking;
        public bool paused;
        public double invisibilityTimer = -1;
        public double InvulnerabilityTimer = -1;
        public int overlappedTriggerId = -1;
        public int messageCount;
        public int soundCount;
        public SoundType soundType;
        public int flagTakenCounter;
        public PlayerFlags flags = new PlayerFlags();
        public Stats PlayerStats = new Stats();

        public int OwnerId { get; private set; }
        public string Name { get; private set; }
        public string CharacterUid { get; private set; }
        public string GrimesUid { get; private set; }
        public int Tier { get; private set; }
        public int Rank { get; private set; }
        public string SkinOveride { get; private set; }
        public string Avatar { get; private set; }
        public bool IsLocal { get; private set; }
        public double CooldownTimeMult { get; private set; } = 1;
        public double SpeedMult { get; private set; } = 1;
        public double InvulnerabilityTimeMult { get; private set; } = 1;
        public bool FlexibleJump { get; private set; }
        public int MessageId { get; private set; }
        public WeaponType PlayerWeaponType { get; private set; }
        public JumpPowerUp PlayerJumpPowerUp { get; set; }
        public PassivePowerUp PlayerPassivePowerUp { get; private set; }

        private bool _dead;
        private double _stunTimer;
        private double _stunImmunityTimer;
        private double _passivePowerUpTimer;
        private double _jetpackFlightTime;
        private int _wallDirection;
        private bool _collidedLastFrame;
        private double _width = 0.6;
        private double _height = 0.8;
        private double _stunImmunityFrames = 60;
        private PredictionData<Player> prediction;

        public Player()
        {
        }

        public Player(NetPlayer netPlayer, bool isLocal)
        {
            OwnerId = netPlayer.id;
            Name = netPlayer.nickname;
            CharacterUid = netPlayer.characterUid;
            GrimesUid = netPlayer.grimesUid;
            Tier = netPlayer.tier;
            Rank = netPlayer.rank;
            SkinOveride = netPlayer.skinOverride;
            Avatar = netPlayer.avatar;
            FlexibleJump = netPlayer.flexibleJump;
            IsLocal = isLocal;
            flags.disconnected = netPlayer.disconnected;
            if (netPlayer.characterProps != null)
            {
                CooldownTimeMult = netPlayer.characterProps.CooldownTimeMult;
                SpeedMult = netPlayer.characterProps.SpeedMult;
                InvulnerabilityTimeMult = netPlayer.characterProps.InvulnerabilityTimeMult;
            }
        }

        #region --- state queries ---

        public bool IsDead() => _dead || flags.disconnected;
        public bool IsDisconnected() => flags.disconnected;
        public bool IsInvulnerable() => InvulnerabilityTimer >= 0;
        public bool IsInvisible() => invisibilityTimer > 0;
        public bool IsStunned() => _stunTimer > 0;
        public bool IsIdle() => flags.onGround && spd.x == 0 && input == 0;
        public bool IsParachuteOpen() => PlayerJumpPowerUp == JumpPowerUp.Parachute && !flags.onGround && !flags.inWater && spd.y < 0 && InputState(P.Up);
        public bool InputState(int mask) => (input & mask) != 0;
        public bool CanTakeWeapon() => !IsDead() && !IsStunned() && !attacking;

        public int GetHealth(BaseGameMode mode)
        {
            return mode.StartHealth - PlayerStats.deaths;
        }

        public Rect GetRect()
        {
            return new Rect(pos.x - _width * 0.5, pos.y - _height * 0.5, _width, _height);
        }

        #endregion

        #region --- update ---

        public void Update(GameState state, double dt)
        {
            if (flags.disconnected)
            {
                return;
            }
            if (_dead)
            {
                timeSinceDead += dt;
                OnUpdateWhileDeadEvent?.Invoke(timeSinceDead);
                return;
            }
            _width = state.playerConstants.playerRectWidth;
            _stunImmunityFrames = state.playerConstants.stunImmunityTime * 60;
            _height = state.playerConstants.playerRectHeight;
            flags.justCollided = _collidedLastFrame;
            _collidedLastFrame = false;

            // large steps (offline catch-up) are cut into single frames so that nothing tunnels through tiles; a part
            // frame left over joins the last step (a sliver step, e.g. 60 * (float)(1/60), would miss the ground under the feet)
            while (dt > 0 && !IsDead())
            {
                var step = dt < 2 ? dt : 1;
                Step(state, step);
                dt -= step;
            }
        }

        private void Step(GameState state, double dt)
        {
            var c = state.playerConstants;
            UpdateTimers(state, dt);

            // a paused player (tutorial) takes no input but still falls and lands: the tutorial step waits for the landing
            var controls = !paused && !IsStunned() && !state.IsInInitialPause();
            var jumpPressed = controls && InputState(P.Up);
            var h = controls ? (InputState(P.Right) ? 1 : 0) - (InputState(P.Left) ? 1 : 0) : 0;
            var ground = flags.onGround ? state.tilemap.GetWorldPosTileProps(pos - new Vec2(0, _height * 0.5 + 0.05)) : null;
            var slippery = ground != null && ground.slippery;
            flags.inWater = state.tilemap.GetWorldPosTileProps(pos).liquid;

            // horizontal
            var maxSpeed = c.maxXSpeed * gameModeSpeedMultiplier * SpeedMult *
                           (PlayerPassivePowerUp == PassivePowerUp.HermesBoots ? state.powerUpConstants.hermesBootsMultiplier : 1);
            var decel = (flags.onGround ? (slippery ? c.slipperyGroundDecel : c.groundDecel) : c.airDecel) * dt;
            if (h == 0)
            {
                spd.x = System.Math.Sign(spd.x) * System.Math.Max(0, Math.Abs(spd.x) - decel);
            }
            else
            {
                direction = h;
                var forward = spd.x * h >= 0;
                var accel = slippery ? (forward ? c.slipperyAccelFwd : c.slipperyAccelBkwd) : (forward ? c.accelFwd : c.accelBkwd);
                spd.x = spd.x * h > maxSpeed
                    ? h * System.Math.Max(maxSpeed, spd.x * h - decel)
                    : h * System.Math.Min(spd.x * h + accel * dt, maxSpeed);
            }
            if (flags.inWater)
            {
                spd.x -= spd.x * c.waterDamping * dt;
            }

            // jumps
            if (jumpPressed && flags.jumpReady)
            {
                Jump(state, c);
            }
            if (!jumpPressed && flags.jumpAbort && spd.y > c.jumpAbortSpeed)
            {
                spd.y = c.jumpAbortSpeed;
                flags.jumpAbort = false;
            }
            flags.jumpReady = !jumpPressed;

            // jetpack: hold jump in the air once the jumps are spent
            flags.jetpackActive = PlayerJumpPowerUp == JumpPowerUp.Jetpack && jumpPressed && !flags.onGround && spd.y < c.jumpAbortSpeed &&
                                  jumpCharges == 0 && jetPackTotalFuel > 0 && _jetpackFlightTime < state.powerUpConstants.jetpackDuration * 60;
            if (flags.jetpackActive)
            {
                spd.y = System.Math.Min(spd.y + state.powerUpConstants.jetpackForce * dt + c.gravity * dt, state.powerUpConstants.jetpackMaxSpeed);
                jetPackTotalFuel -= dt / 60;
                _jetpackFlightTime += dt;
            }

            // gravity
            spd.y -= (flags.inWater ? c.waterGravity : c.gravity) * dt;
            var maxFall = flags.inWater ? c.waterMaxFallSpeed
                : IsParachuteOpen() ? c.parachuteSpeed
                : _wallDirection != 0 && _wallDirection == h ? c.wallSlideSpeed
                : c.maxFallSpeed;
            if (spd.y < -maxFall)
            {
                spd.y = -maxFall;
            }

            MoveX(state, spd.x * dt);
            MoveY(state, spd.y * dt);
            CheckWall(state, h);

            if (flags.onGround)
            {
                jumpCharges = maxJumpCharges;
                _jetpackFlightTime = 0;
                flags.onSpring = false;
                flags.onDiagonalSpring = false;
                flags.jumpAbort = false;
            }

            if (pos.y < -10)
            {
                Die(state, null, false);
            }
            else if (state.tilemap.GetWorldPosTileProps(pos).kills)
            {
                Kill(state, null, false);
            }
        }

        private void Jump(GameState state, Constants c)
        {
            if (flags.inWater)
            {
                spd.y = c.waterJumpSpeed;
                PlaySound(SoundType.WaterJump);
            }
            else if (flags.onGround)
            {
                var ground = state.tilemap.GetWorldPosTileProps(pos - new Vec2(0, _height * 0.5 + 0.05));
                spd.y = ground.dampsJumps ? c.dampedJumpSpeed : c.jumpSpeed;
                flags.onGround = false;
                flags.jumpAbort = true;
                PlaySound(SoundType.Jump);
            }
            else if (PlayerJumpPowerUp == JumpPowerUp.WallJump && _wallDirection != 0)
            {
                spd.y = c.jumpSpeed;
                spd.x = -_wallDirection * c.maxXSpeed;
                direction = -_wallDirection;
                flags.jumpAbort = true;
                PlaySound(SoundType.Jump);
            }
            else if (jumpCharges > 0)
            {
                jumpCharges--;
                spd.y = c.doubleJumpSpeed;
                flags.jumpAbort = true;
                PlaySound(SoundType.AirJump);
            }
        }

        private void UpdateTimers(GameState state, double dt)
        {
            timeSinceLastKill += dt;
            if (InvulnerabilityTimer >= 0)
            {
                InvulnerabilityTimer = InvulnerabilityTimer - dt < 0 ? -1 : InvulnerabilityTimer - dt;
            }
            if (invisibilityTimer > 0)
            {
                invisibilityTimer -= dt;
            }
            if (_stunTimer > 0)
            {
                _stunTimer -= dt;
            }
            if (_stunImmunityTimer > 0)
            {
                _stunImmunityTimer -= dt;
            }
            if (_passivePowerUpTimer > 0)
            {
                _passivePowerUpTimer -= dt;
                if (_passivePowerUpTimer <= 0)
                {
                    SetPassivePowerUp(PassivePowerUp.None, state);
                }
            }
        }

        #endregion

        #region --- tile collision ---

        private void MoveX(GameState state, double dx)
        {
            pos.x += dx;
            if (dx == 0)
            {
                return;
            }
            var map = state.tilemap;
            var r = GetRect();
            for (var y = (int) System.Math.Floor(r.MinY); y <= (int) System.Math.Floor(r.MaxY); y++)
            {
                var x = (int) System.Math.Floor(dx > 0 ? r.MaxX : r.MinX);
                var props = map.GetTileProps(x, y);
                if (!props.solid || props.oneWay || !map.GetTileRect(x, y).Intersects(r))
                {
                    continue;
                }
                var tile = map.GetTileRect(x, y);
                pos.x = dx > 0 ? tile.MinX - _width * 0.5 - 1e-6 : tile.MaxX + _width * 0.5 + 1e-6;
                spd.x = 0;
                r = GetRect();
            }
        }

        private void MoveY(GameState state, double dy)
        {
            var prevBottom = pos.y - _height * 0.5;
            pos.y += dy;
            flags.onGround = false;
            var map = state.tilemap;
            var r = GetRect();
            for (var x = (int) System.Math.Floor(r.MinX); x <= (int) System.Math.Floor(r.MaxX); x++)
            {
                var y = (int) System.Math.Floor(dy > 0 ? r.MaxY : r.MinY);
                var props = map.GetTileProps(x, y);
                var tile = map.GetTileRect(x, y);
                if (!props.solid || !tile.Intersects(r) || props.oneWay && (dy > 0 || prevBottom < tile.MaxY - 1e-3))
                {
                    continue;
                }
                if (dy > 0)
                {
                    pos.y = tile.MinY - _height * 0.5 - 1e-6;
                    spd.y = 0;
                    flags.jumpAbort = false;
                    if (props.IsBreakableByHead)
                    {
                        BreakTile(state, x, y, 0);
                    }
                }
                else
                {
                    pos.y = tile.MaxY + _height * 0.5 + 1e-6;
                    flags.onGround = true;
                    spd.y = 0;
                    OnLanded(state, x, y, props);
                }
                r = GetRect();
            }
            // standing still on the ground still counts as touching it
            if (dy == 0 && map.GetTileProps((int) System.Math.Floor(pos.x), (int) System.Math.Floor(r.MinY - 0.01)).solid)
            {
                flags.onGround = true;
            }
        }

        private void OnLanded(GameState state, int x, int y, TileMap.TileBehaviorTypeProperties props)
        {
            if (props.specialType == TileMap.SpecialTileType.Hot)
            {
                spd.y = state.tileConstants.hotTileSpeed;
                flags.onGround = false;
                flags.burned = true;
            }
            else
            {
                flags.burned = false;
                if (props.specialType == TileMap.SpecialTileType.Breakable)
                {
                    BreakTile(state, x, y, state.tileConstants.breakableTileBreakingTime);
                }
            }
        }

        // TileBreaker removes the tile after breakTime seconds and (TileCreator) puts it back later
        private void BreakTile(GameState state, int x, int y, double breakTime)
        {
            var cell = new IVec2(x, y);
            if (state.GetObjectOfTypeAtCell<TileBreaker>(cell) == null)
            {
                state.objects.Add(new TileBreaker(state, cell.ToVec2(), state.tilemap.GetTile(x, y), breakTime,
                    state.tileConstants.breakableTileRespawnTime, state.tileConstants.breakableTileAppearingTime));
            }
        }

        private void CheckWall(GameState state, int h)
        {
            _wallDirection = 0;
            if (flags.onGround)
            {
                return;
            }
            var r = GetRect();
            for (var side = -1; side <= 1; side += 2)
            {
                var x = (int) System.Math.Floor(side > 0 ? r.MaxX + 0.02 : r.MinX - 0.02);
                var props = state.tilemap.GetTileProps(x, (int) System.Math.Floor(pos.y));
                if (props.Wall)
                {
                    _wallDirection = side;
                }
            }
        }

        #endregion

        #region --- players ---

        public static void ProcessPlayerCollision(GameState state, Player p1, Player p2)
        {
            if (!Collision.RectRect(p1.GetRect(), p2.GetRect(), out var normal, out var penetration))
            {
                return;
            }
            p1._collidedLastFrame = p2._collidedLastFrame = true;
            p1.flags.justCollided = p2.flags.justCollided = true;
            if (normal.y != 0)
            {
                var upper = p1.pos.y >= p2.pos.y ? p1 : p2;
                var lower = upper == p1 ? p2 : p1;
                if (upper.spd.y - lower.spd.y <= 0)
                {
                    upper.pos.y += penetration;
                    upper.spd.y = state.playerConstants.stompJumpSpeed;
                    upper.flags.jumpAbort = false;
                    state.gameMode.PlayerStomp(state, upper, lower);
                }
                return;
            }
            var left = p1.pos.x <= p2.pos.x ? p1 : p2;
            var right = left == p1 ? p2 : p1;
            left.pos.x -= penetration * 0.5;
            right.pos.x += penetration * 0.5;
            var push = (left.spd.x - right.spd.x) * 0.5;
            if (push > 0)
            {
                left.spd.x -= push;
                right.spd.x += push;
            }
            state.gameMode.PlayerHorizontalCollision(state, p1, p2);
        }

        #endregion

        #region --- life ---

        public void Kill(GameState state, Player killer, bool finalKill)
        {
            if (IsDead() || IsInvulnerable())
            {
                return;
            }
            if (PlayerPassivePowerUp == PassivePowerUp.Bubble)
            {
                // the bubble takes the hit and pops
                SetPassivePowerUp(PassivePowerUp.None, state);
                spd.y = state.powerUpConstants.bubbleJumpSpeed;
                InvulnerabilityTimer = 30;
                return;
            }
            Die(state, killer, finalKill);
        }

        private void Die(GameState state, Player killer, bool finalKill)
        {
            if (IsDead())
            {
                return;
            }
            _dead = true;
            timeSinceDead = 0;
            spd = Vec2.Zero;
            attacking = false;
            PlayerStats.deaths++;
            if (killer != null && killer != this)
            {
                killer.IncrementKills();
                killer.timeSinceLastKill = 0;
                killer.lastKilledPlayerId = OwnerId;
                lastKillerPlayerId = killer.OwnerId;
            }
            DropCarried(state);
            PlaySound(SoundType.Death);
            OnPlayerKilledEvent?.Invoke(killer, this, finalKill);
        }

        // Flags and balls fall; a weapon stays with its carrier through death (Weapon waits while the carrier is dead).
        private void DropCarried(GameState state)
        {
            foreach (var obj in state.objects.OfType<IAttachable>().ToList())
            {
                if (obj.Carrier == this)
                {
                    obj.DetatchCarrier(state);
                }
            }
        }

        public void InitialSpawn(GameState state)
        {
            Respawn(state);
        }

        public void Respawn(GameState state)
        {
            if (flags.disconnected)
            {
                return;
            }
            _dead = false;
            timeSinceDead = 0;
            pos = state.SpawnManager.GetSpawnPointPos(state, team);
            spd = Vec2.Zero;
            input = 0;
            attacking = false;
            _stunTimer = 0;
            _stunImmunityTimer = 0;
            _jetpackFlightTime = 0;
            jumpCharges = maxJumpCharges;
            flags.onGround = flags.onSpring = flags.onDiagonalSpring = flags.inWater = false;
            flags.jetpackActive = flags.jumpAbort = flags.burned = false;
            flags.jumpReady = false;
            ResetInvulnerability(state);
            OnPlayerSpawnedEvent?.Invoke(this);
        }

        public void Disconnect(GameState state)
        {
            if (flags.disconnected)
            {
                return;
            }
            flags.disconnected = true;
            input = 0;
            DropCarried(state);
            OnPlayerDisconnectedEvent?.Invoke(this);
        }

        public void ResetInvulnerability(GameState state)
        {
            InvulnerabilityTimer = state.playerConstants.invulnerabilityTime * InvulnerabilityTimeMult * 60;
        }

        public void StunFor(int frames)
        {
            if (_stunImmunityTimer > 0 || IsDead())
            {
                return;
            }
            _stunTimer = frames;
            _stunImmunityTimer = frames + _stunImmunityFrames;
            PlaySound(SoundType.Stun);
        }

        public void ForcePush(Vec2 newSpeed)
        {
            spd = newSpeed;
            flags.onGround = false;
            flags.jumpAbort = false;
        }

        #endregion

        #region --- items ---

        public void SetActionPowerUp(Weapon weapon)
        {
            PlayerWeaponType = weapon.WeaponType;
        }

        public void SetPassivePowerUp(PassivePowerUp powerUp, GameState state)
        {
            var c = state.powerUpConstants;
            PlayerPassivePowerUp = powerUp;
            maxJumpCharges = powerUp == PassivePowerUp.IcarusBoots ? c.icarusBootsJumpCharges : 1;
            _passivePowerUpTimer = 60 * (powerUp == PassivePowerUp.Bubble ? c.bubbleTime
                : powerUp == PassivePowerUp.HermesBoots ? c.hermesBootsTime
                : powerUp == PassivePowerUp.IcarusBoots ? c.icarusBootsTime : 0);
        }

        public void ResetPowerUpStates()
        {
            jumpCharges = maxJumpCharges;
            _jetpackFlightTime = 0;
        }

        // Starting equipment: the item's enum name says which kind of power-up it is.
        public void SetItem(PBConfig.EquipmentItemConfig item, GameState state)
        {
            if (item == null)
            {
                return;
            }
            if (Enum.TryParse(item.EquipmentEnumName, out JumpPowerUp jump) && jump != JumpPowerUp.None)
            {
                PlayerJumpPowerUp = jump;
                if (jump == JumpPowerUp.Jetpack)
                {
                    jetPackTotalFuel = state.powerUpConstants.jetpackTotalDuration;
                }
            }
            else if (Enum.TryParse(item.EquipmentEnumName, out PassivePowerUp passive) && passive != PassivePowerUp.None)
            {
                SetPassivePowerUp(passive, state);
            }
            else if (Enum.TryParse(item.EquipmentEnumName, out WeaponType weaponType))
            {
                var weapon = Weapon.ConstructWeapon(weaponType, state);
                if (weapon != null)
                {
                    weapon.pos = pos;
                    weapon.carrier = this;
                    state.objects.Add(weapon);
                    SetActionPowerUp(weapon);
                }
            }
        }

        #endregion

        #region --- score and game mode notifications ---

        public void IncrementScore()
        {
            PlayerStats.score++;
            OnScoreChangedEvent?.Invoke(this);
        }

        public void IncrementKills() => PlayerStats.kills++;
        public void IncrementCollect() => PlayerStats.collects++;
        public void IncrementSaves() => PlayerStats.saves++;

        public void GiveCollect(Player receiver)
        {
            if (PlayerStats.collects > 0)
            {
                PlayerStats.collects--;
                receiver.PlayerStats.collects++;
            }
        }

        public void FlagTaken(int flagTeam)
        {
            flagTakenCounter++;
            OnFlagTakenEvent?.Invoke(this);
        }

        public void FlagLost() => OnFlagLostEvent?.Invoke(this);
        public void FlagReturned() { }
        // a capture is the team's score (GameState.GetTeamScore sums the players' scores)
        public void FlagCaptured()
        {
            IncrementScore();
            OnFlagCapturedEvent?.Invoke(this);
        }

        public void BallTaken() => OnBallTakenEvent?.Invoke(this);
        public void BallLost() => OnBallLostEvent?.Invoke(this);
        public void OnTriggerEnter(byte id) => overlappedTriggerId = id;
        public void OnTriggerExit(byte id) => overlappedTriggerId = -1;

        public void DispatchMessage(int id)
        {
            MessageId = id;
            messageCount++;
            OnMessageDispatchedEvent?.Invoke(this);
        }

        public void PlaySound(SoundType type)
        {
            soundType = type;
            soundCount++;
        }

        #endregion

        #region --- IPrediction ---

        public Player GetPredictionInstance()
        {
            return prediction.GetInstance(this);
        }

        public void CopyForPrediction(Player src)
        {
            var events = prediction;
            foreach (var field in typeof(Player).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!typeof(Delegate).IsAssignableFrom(field.FieldType))
                {
                    field.SetValue(this, field.GetValue(src));
                }
            }
            prediction = events;
            flags = src.flags.Copy();
            PlayerStats = src.PlayerStats.Copy();
        }

        #endregion
    }
}
