/*
 * A saw that crawls along walls keeping a wall on one hand side, right or left as chosen at
 * construction, and kills living players within 0.5 units. Position is in tile-index units; each
 * Update derives the current tile from it and, when not falling, reacts only when the saw enters
 * or leaves the tile's inner square, the tile shrunk by pivotOffset on every side. Entering may
 * turn it round an outer corner, leaving toward a wall turns it at an inner corner or reverses it.
 * With no hand-side wall at the start tile it falls until it lands on a wall.
 */
using System;

namespace SOLVEDEX
{
	public class SawHazard : MovingObject, IPrediction<SawHazard>, IHazard
	{
		const double collisionSqrDistance = 1.0 / 4.0;

		private int currentTileX;
		private int currentTileY;

		private double pivotOffset; 
		private bool rightHandRoute;

		private bool falling;
		
		// fields for better optimization (caching)
		private bool inInnerTileSquare = true;

		public SawHazard() {}		

		//if rightHandRoute enabled => right hand method will be used
		public SawHazard(TileMap tileMap, int startTileX, int startTileY, Vec2 startVelocity, 
							double pivotOffset, bool rightHandRoute)
		{
			// Only horizontal or vertical start velocity is accepted, and pivotOffset must lie
			// between 0 and 0.5 inclusive.
			if (startVelocity.x != 0.0 && startVelocity.y != 0.0)
			{
				throw new InvalidOperationException("Diag direction is unsupported for " + GetType().Name);
			}

			if (pivotOffset > 0.5 || pivotOffset < 0.0)
			{
				throw new InvalidOperationException(GetType().Name + " pivot offset is not in (0.0 ; 0.5) range");
			}

			this.currentTileX = startTileX;
			this.currentTileY = startTileY;
			this.velocity = startVelocity;
			this.pivotOffset = pivotOffset;
			this.rightHandRoute = rightHandRoute;
			
			InitPos(tileMap);
		}

		public Vec2 HandVec
		{
			get
			{
				// Perpendicular to velocity with length pivotOffset, negated when following the
				// left hand.
				Vec2 normal = velocity.Normalized().Perp() * pivotOffset;
				return rightHandRoute ? normal : -normal;
			}
		}

		private void InitPos(TileMap tileMap)
		{
			IVec2 handDir;

			// Each velocity component is clamped to [-1, 1] and rounded away from zero into a
			// whole-tile step direction.
			var iDoM = velocity.Clamped(-1, 1);
			iDoM.x = Math.RoundAwayFromZero(iDoM.x);
			iDoM.y = Math.RoundAwayFromZero(iDoM.y);

			falling = !TryFindWallWithHand(tileMap, iDoM, out handDir);

			// Places the saw inside its tile, pushed toward the hand-side wall: pivotOffset 0.2
			// and handDir (0, -1) give local (0.5, 0.2).
			var localPos = GetLocalTilePos(handDir);

			pos.x = currentTileX + localPos.x;
			pos.y = currentTileY + localPos.y;
		}

		public override void Update(GameState state, double dt)
		{
			// Truncation gives the tile under the saw, since InitPos sets pos as tile index plus a
			// local offset.
			currentTileX = (int)pos.x;
			currentTileY = (int)pos.y;

			if (falling)
			{
				// Landing needs the saw at or below the inner square's bottom edge with a wall
				// tile beneath; it then snaps into the square and returns without moving or
				// checking players this Update.
				if (IsFloorReached(state.tilemap))
				{
					falling = false;
					velocity.y = 0.0;
					ClampPosInsideInnerSquare();
					return;
				}
				else
				{
					// Only applied while falling; crawling keeps its speed unchanged.
					const double gravity = 0.003;
					velocity.y -= dt * gravity;
				}
			}
			else
			{
				//optimization to "not do much": variable inInnerTileSquare caches prev state
				//"if player is at the center of the tile" block is used to reduce usage of Math.RoundAwayFromZero
				//Vec2.Clamped is used instead of Sign (paranoid programmer feature, I think)  

				bool prevInInnerTileSquare = inInnerTileSquare;

				// With pivotOffset 0.25 in tile (3, 2) the inner square spans x 3.25 to 3.75 and y
				// 2.25 to 2.75.
				if (pos.x >= currentTileX + pivotOffset &&
					pos.x <= currentTileX + 1 - pivotOffset &&
					pos.y >= currentTileY + pivotOffset &&
					pos.y <= currentTileY + 1 - pivotOffset)
				{
					inInnerTileSquare = true;
				}
				else
				{
					inInnerTileSquare = false;
				}

				//normalized vec [-1;1]
				var dirOfMovement = velocity.Clamped(-1, 1);
				dirOfMovement.x = Math.RoundAwayFromZero(dirOfMovement.x);
				dirOfMovement.y = Math.RoundAwayFromZero(dirOfMovement.y);
				
				// Acts only on the Update in which the saw crosses the square's edge, not on every
				// Update inside or outside it.
				if (!prevInInnerTileSquare && inInnerTileSquare)
				{
					OnInnerSquareEnter(state.tilemap, dirOfMovement);
				}
				else if ((prevInInnerTileSquare) && (!inInnerTileSquare))
				{
					OnInnerSquareExit(state.tilemap, dirOfMovement);
				}
			}

			pos += velocity * dt;

			foreach (var player in state.players)
			{
                if (player.IsDead())
                {
                    continue;
                }

				if ((player.pos - pos).LengthSquared() < collisionSqrDistance)
				{
					player.Kill(state, null, false);
				}
			}
		}

		private void OnInnerSquareEnter(TileMap tileMap, IVec2 dirOfMovement)
		{
			IVec2 handDirVec;
			bool wall = TryFindWallWithHand(tileMap, dirOfMovement, out handDirVec);
			
			//if wall with hand direction wasn't found - saw changes direction 
			if (!wall)
			{
				// No hand-side wall means an outer corner: the saw turns toward its hand side at
				// the same speed.
				velocity = velocity.Length() * handDirVec.ToVec2();
			}
		}

		private void OnInnerSquareExit(TileMap tileMap, IVec2 dirOfMovement)
		{
			// Looks one tile ahead in the rounded movement direction.
			bool isUpcomingTileAWall = tileMap.GetTileProps(
				(int)((currentTileX + dirOfMovement.x) / tileMap.TileWidth), 
				(int)((currentTileY + dirOfMovement.y) / tileMap.TileWidth)
				).Wall;

			if (isUpcomingTileAWall)
			{
				IVec2 handDirVec;
				// Tests the hand side of the reversed direction, the side opposite the wall being
				// followed; the saw is pulled back into the square, then reverses if that side is
				// walled too or turns toward it otherwise.
				bool wall = TryFindWallWithHand(tileMap, -dirOfMovement, out handDirVec);
				
				ClampPosInsideInnerSquare();
				
				if (wall)
				{
					velocity = -velocity; // Basically velocity.Invert()
				}
				else
				{
					velocity = velocity.Length() * handDirVec.ToVec2();
				}
			}
		}

		private bool IsFloorReached(TileMap tileMap)
		{
			if (pos.y <= currentTileY + pivotOffset)
			{
				return tileMap.GetTileProps(
					(int)(currentTileX / tileMap.TileWidth),
					(int)((currentTileY - 1) / tileMap.TileWidth)
					).Wall;
			}

			return false;
		}

		private bool TryFindWallWithHand(TileMap tileMap, IVec2 dirOfMovement, out IVec2 handDir)
		{
			// The hand direction is the movement direction turned by Prep, negated for the
			// left-hand route; the tile one step that way is tested for a wall.
			handDir = dirOfMovement.Prep();

			if (!rightHandRoute)
			{
				handDir = -handDir;
			}

			var props = tileMap.GetTileProps(
							(int)((currentTileX + handDir.x) / tileMap.TileWidth),
							(int)((currentTileY + handDir.y) / tileMap.TileWidth)
						);

			return props.Wall;
		}

		private Vec2 GetLocalTilePos(IVec2 dirToWall)
		{
			Vec2 center = new Vec2(0.5, 0.5);
			// Shifts the centre toward the wall until the saw sits pivotOffset from the tile edge;
			// pivotOffset 0.5 leaves it centred.
			double dist = 0.5 - pivotOffset;
			//dirToWall - is normalized and must be 1 at the most
			center.x += dist * dirToWall.x;
			center.y += dist * dirToWall.y;
			
			return center;
		}

		private void ClampPosInsideInnerSquare()
		{
			// Pulls each axis back within the inner square, used after landing and at inner
			// corners so the new direction starts from inside it.
			if (pos.x < currentTileX + pivotOffset)
			{
				pos.x = currentTileX + pivotOffset;
			}
			else if (pos.x > currentTileX + 1 - pivotOffset)
			{
				pos.x = currentTileX + 1 - pivotOffset;
			}

			if (pos.y < currentTileY + pivotOffset)
			{
				pos.y = currentTileY + pivotOffset;
			}
			else if (pos.y > currentTileY + 1 - pivotOffset)
			{
				pos.y = currentTileY + 1 - pivotOffset;
			}
		}

		public override void Render(GameRenderer renderState)
		{
			renderState.sawHazardPool.Get().Render(this);
		}

		public SawHazard GetPredictionInstance()
		{
			return prediction.GetInstance(this);
		}

		public override BaseObject GetObjectPredictionInstance()
		{
			return prediction.GetInstance(this);
		}

		public void CopyForPrediction(SawHazard src)
		{
			destroy = src.destroy;
			pos = src.pos;
			velocity = src.velocity;
			currentTileX = src.currentTileX;
			currentTileY = src.currentTileY;
			pivotOffset = src.pivotOffset;
			rightHandRoute = src.rightHandRoute;
			falling = src.falling;
			inInnerTileSquare = src.inInnerTileSquare;
		}

		public Vec2 GetHazardPos()
		{
			return pos;
		}

		public int GetDirectionToRunAway(Player player)
		{
			return 0;
		}

		private PredictionData<SawHazard> prediction;
	}
}
