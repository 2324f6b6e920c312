/*
 * Base for pickup weapons that lie in the level or ride with a player. Dropped, a weapon falls,
 * collides with tiles, returns to startPos if it falls out or touches a killing tile, and goes to
 * the first eligible player in range, who drops any weapon already held. Carried, it follows the
 * carrier and starts an attack when use is pressed after a release, the cooldown has run out and
 * the carrier is not already attacking; AttackFinish clears that flag.
 */
namespace SOLVEDEX
{
	public abstract class Weapon : MovingObject, IJumpRectObj, IActionButtonTarget, IRectObj
	{
		public Player carrier;
		public double cooldownTimer;
		public int timesFired;

		public Vec2 startPos;

		protected bool shootReady = false;
		public bool ShootReady { get {return shootReady;}}

		public abstract double CooldownTime { get; }
		public abstract Player.WeaponType WeaponType { get; }

		protected Weapon() { }

		/// <summary>
		/// Returns null for WeaponType.None and any type not listed; built weapons get startPos
		/// zero.
		/// </summary>
		public static Weapon ConstructWeapon(Player.WeaponType weaponType, GameState state)
		{
			Weapon weapon = null;
			switch (weaponType)
			{
				case Player.WeaponType.Boomerang:
					weapon = new BoomerangThrower { id = state.idCounter++ };
					break;
				case Player.WeaponType.ForceWaveGun:
					weapon = new ForceWaveGun();
					break;
				case Player.WeaponType.PushGrenade:
					weapon = new PushGrenadeThrower { id = state.idCounter++ };
					break;
				case Player.WeaponType.Rope:
					weapon = new Rope(state.idCounter++, Vec2.Zero);
					break;
				case Player.WeaponType.None:
					break;
			}

			if (weapon == null)
			{
				return null;
			}

			weapon.startPos = Vec2.Zero;
			return weapon;
		}

		public double CooldownPercent
		{
			get
			{
				var cooldown = 60 * ((carrier == null) ? 1 : carrier.CooldownTimeMult) * CooldownTime;
				// cooldown is 60 times carrier multiplier times CooldownTime; CooldownTime 0.5
				// with multiplier 1 gives 30, so cooldownTimer 15 reports 0.5. Below 0.01 it
				// reports 1 instead of dividing by a near-zero cooldown.
				return (CooldownTime < 0.01) ? 1.0 : (1.0 - (cooldownTimer / cooldown));
			}
		}

		protected abstract void AttackStart(GameState gameState);

		protected virtual void AttackFinish(GameState gameState)
		{
			if (carrier != null)
            {
                // Clearing attacking is what lets UpdateCarried start the next attack.
                carrier.attacking = false;
            }
		}

		const double maxFallSpeed = 0.073;
		const double springJumpSpeed = 0.33;

		/// <summary>
		/// Squared pickup radius, about 0.71 units.
		/// </summary>
		const double sqrTakeDistance = 0.5;

        public override void Update(GameState state, double dt)
        {
            if (carrier == null)
            {
                UpdateDropped(state, dt);
            }
            else
            {
                UpdateCarried(state, dt);
            }
        }

        private void UpdateDropped(GameState state, double dt)
        {
            pos += velocity * dt;
			velocity.y -= state.playerConstants.gravity * dt;

			if (velocity.y < -maxFallSpeed)
			{
				velocity.y = -maxFallSpeed;
			}

            foreach (Player player in state.players)
            {
                if (player.IsDead())
                    continue;

                double sqrDistance = (player.pos - pos).LengthSquared();
                if (sqrDistance < sqrTakeDistance && player.CanTakeWeapon())
                {
                    if (player.PlayerWeaponType != Player.WeaponType.None)
                    {
                        // The player's current weapon is dropped where it stands, at rest, before
                        // this one is taken.
                        Weapon playerWeapon = state.FindCarriedWeapon(player);
                        playerWeapon.carrier = null;
                        playerWeapon.velocity = Vec2.Zero;
                    }

                    carrier = player;
                    carrier.SetActionPowerUp(this);
                    carrier.PlaySound(SoundType.Acquisition);
                    // Returns so a just-taken weapon skips tile collision and respawn this Update.
                    return;
                }
            }

            CollideWithTilemap(state.tilemap);

            //respawn weapon if fell off the world
            if (pos.y < -10.0 || state.tilemap.GetTileProps((int)pos.x, (int)pos.y).kills)
            {
                Respawn();
            }
        }

        private void UpdateCarried(GameState state, double dt)
        {
            if (carrier.IsDead())
            {
                // A dead carrier keeps the weapon, which then stays where it was.
                return;
            }

            pos = carrier.pos;
	        velocity = carrier.spd;
	        
			bool attackButtonPressed = carrier.InputState(P.Use);
	        if (!attackButtonPressed)
	        {
	        	// shootReady starts false, so a weapon taken with the button held does not fire
	        	// until the button is released.
	        	shootReady = true;
	        }

            // Counting down and attacking are exclusive in one Update, so an attack starts on the
            // Update after the timer reaches zero or below.
            if (cooldownTimer > 0)
            {
                cooldownTimer -= dt;
            }
            else if (shootReady && attackButtonPressed && carrier != null && !carrier.attacking)
            {
                carrier.attacking = true;
                cooldownTimer = (CooldownTime * carrier.CooldownTimeMult) * 60.0;
                AttackStart(state);
            }
        }

        private void CollideWithTilemap(TileMap tilemap)
        {
            Rect weaponRect = GetRect();

            int tileMinX = (int)(weaponRect.MinX / tilemap.TileWidth);
            int tileMinY = (int)(weaponRect.MinY / tilemap.TileHeight);
            // Adding 1 makes the upper bound exclusive while still covering the tile the rect's
            // far edge lies in; all bounds are then clamped to the map.
            int tileMaxX = (int)(weaponRect.MaxX / tilemap.TileWidth) + 1;
            int tileMaxY = (int)(weaponRect.MaxY / tilemap.TileHeight) + 1;

            if (tileMinX < 0) tileMinX = 0;
            if (tileMinY < 0) tileMinY = 0;
            if (tileMaxX > tilemap.width) tileMaxX = (int)tilemap.width;
            if (tileMaxY > tilemap.height) tileMaxY = (int)tilemap.height;

            for (int x = tileMinX; x < tileMaxX; x++)
            {
                for (int y = tileMinY; y < tileMaxY; y++)
                {
                    Vec2 n;
                    double d;
                    // GetRect is re-read per tile because pos moves after each push-out.
                    if (Collision.TileRect(tilemap, x, y, GetRect(), out n, out d))
                    {
                        Vec2 dx = (n * d);
                        pos += dx;
                        // Only velocity into the surface is removed, and x is then damped by 5%.
                        double dot = Vec2.Dot(-velocity, n);
                        if (dot > 0.0)
                        {
                            Vec2 dv = n * dot;
                            velocity += dv;

                            velocity.x *= 0.95;
                        }
                    }
                }
            }
        }

	    public Rect GetRect()
		{
			// A 0.7 by 0.7 box centred on pos.
			return new Rect(pos.x - 0.35, pos.y - 0.35, 0.7, 0.7);
		}

	    public void SpringJump()
		{
			velocity.y = springJumpSpeed;
		}

		public void ResetCooldown()
		{
			cooldownTimer = 0;
		}

		public void Respawn()
		{
			pos = startPos;
		}
    }
}
