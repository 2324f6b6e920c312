/*
 * A pickup that falls under gravity, collides with the tilemap, and hands a jump or passive
 * power-up to the first living player that comes close enough. After a pickup it stays inert while
 * spawnTimer counts down, and it returns to startPos when it falls below y -10 or onto a tile
 * marked as killing. CollideWithTilemap pushes it out of tiles and cancels velocity into them.
 * SpringJump lets other code launch it upward, and CopyForPrediction copies its state for
 * prediction.
 */
namespace SOLVEDEX
{
    public class PowerUpObject : MovingObject, IPrediction<PowerUpObject>, IJumpRectObj, IRectObj
    {
        public Player.PassivePowerUp passivePowerupType;
        public Player.JumpPowerUp jumpPowerupType;
        public double respawnTime = 10;
        public double spawnTimer;

        /// <summary>
        /// Selects which of the two power-up fields applies: true uses jumpPowerupType, false uses
        /// passivePowerupType.
        /// </summary>
        public bool jumpPowerUp;
        
        public Vec2 startPos;
        
        static double maxFallSpeed = 0.073;
        static double springJumpSpeed = 0.33;
        const double sqrTakeDistance = 0.5;
        
        public PowerUpObject()
        {
        }

        public string Name
        {
            get 
            {
                return jumpPowerUp ? jumpPowerupType.ToString() : passivePowerupType.ToString();
            }
        }

        public override void Update(GameState state, double dt)
        {
            // While spawnTimer is positive the object neither moves nor can be picked up.
            if (spawnTimer > 0)
            {
                spawnTimer -= dt;
            }
            else
            {
                // Position advances with the old velocity before gravity is applied, and the fall
                // speed is then capped at maxFallSpeed.
                pos += velocity * dt;
                velocity.y = velocity.y - state.playerConstants.gravity * dt;
                if (velocity.y < -maxFallSpeed)
                {
                    velocity.y = -maxFallSpeed;
                }
                
                foreach (var player in state.players)
                {
                    if (player.IsDead())
                        continue;
                    
                    Vec2 distance = player.pos - pos;
                    
                    // A squared distance below 0.5 means a pickup radius of about 0.71 around the
                    // player's position.
                    if (distance.LengthSquared() < sqrTakeDistance)
                    {
                        // respawnTime is in seconds and is converted to the frame units in which
                        // spawnTimer is decremented.
                        spawnTimer = respawnTime * Constants.Fps.FramesPerSecond;

                        if (jumpPowerUp)
                        {
                            player.PlayerJumpPowerUp = jumpPowerupType;

                            if (jumpPowerupType == Player.JumpPowerUp.Jetpack)
                            {
                                // Picking up a jetpack refills its fuel to the configured total.
                                player.jetPackTotalFuel = state.powerUpConstants.jetpackTotalDuration;
                            }
                        }
                        else
                        {
                            player.SetPassivePowerUp(passivePowerupType, state);
                        }

                        player.PlaySound(SoundType.Acquisition);
                        player.ResetPowerUpStates();
                        // Only one player can take it per tick: the first eligible player in list
                        // order wins.
                        break;
                    }
                }

                CollideWithTilemap(state.tilemap);

                // Falling out of the level resets the position to startPos; velocity is kept.
                if (pos.y < -10)
                {
                    Respawn();
                }
                else
                {
                    // Otherwise the tile under its centre is checked, and a killing tile also
                    // sends it back to startPos.
                    var tileProps = state.tilemap.GetTileProps((int)pos.x, (int)pos.y);
                    if (tileProps.kills)
                    {
                        Respawn();
                    }
                }
            }
        }

        public void Respawn()
        {
            pos = startPos;
        }

        /// <summary>
        /// Scans only the tiles overlapping its rectangle, clamped to the map bounds, and resolves
        /// each hit in turn; GetRect is recomputed per tile because earlier pushes move pos.
        /// </summary>
        void CollideWithTilemap(TileMap tilemap)
        {
            var rect = GetRect();
            int xLeft = (int)(rect.MinX / tilemap.TileWidth);
            int yDown = (int)(rect.MinY / tilemap.TileHeight);
            int xRight = (int)(rect.MaxX / tilemap.TileWidth) + 1;
            int yUp = (int)(rect.MaxY / tilemap.TileHeight) + 1;

            if (xLeft < 0) xLeft = 0;
            if (yDown < 0) yDown = 0;
            if (xRight > tilemap.width) xRight = tilemap.width;
            if (yUp > tilemap.height) yUp = tilemap.height;

            for (int x = xLeft; x < xRight; x++)
            {
                for (int y = yDown; y < yUp; y++)
                {
                    if (Collision.TileRect(tilemap, x, y, GetRect(), out var n, out var depth))
                    {
                        var dp = n * depth;
                        pos += dp;
                        var proj = Vec2.Dot(-velocity, n);
                        // proj > 0 means it is moving into the surface, so adding n·proj removes
                        // that component and x is damped by 5%. Example: velocity (0.1, -0.05) on
                        // a floor with n (0, 1) gives proj 0.05, velocity (0.1, 0), then (0.095,
                        // 0).
                        if (proj > 0)
                        {
                            var irfl = n * proj;
                            velocity += irfl;
                            velocity.x *= 0.95;
                        }
                    }
                }
            }
        }

        public override void Render(GameRenderer renderState)
        {
            renderState.powerUpPool.Get().Render(this);
        }

        #region IPrediction IMPLEMENTATION
        private PredictionData<PowerUpObject> prediction;

        public PowerUpObject GetPredictionInstance()
        {
            return prediction.GetInstance(this);
        }

        public override BaseObject GetObjectPredictionInstance()
        {
            return prediction.GetInstance(this);
        }

        public void CopyForPrediction(PowerUpObject src)
        {
            destroy           = src.destroy;
            pos               = src.pos;
            velocity          = src.velocity;

            jumpPowerupType   = src.jumpPowerupType;
            passivePowerupType= src.passivePowerupType;
            spawnTimer        = src.spawnTimer;

            respawnTime       = src.respawnTime;
            startPos          = src.startPos;

            jumpPowerUp       = src.jumpPowerUp;
        }

        public Rect GetRect()
        {
            // A 0.7 by 0.7 square centred on pos.
            return new Rect(pos.x - 0.35, pos.y - 0.35, 0.7, 0.7);
        }

        public void SpringJump()
        {
            velocity.y = springJumpSpeed;
        }
        #endregion
    }
}
