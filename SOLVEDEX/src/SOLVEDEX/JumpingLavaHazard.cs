
/*
 * A lava blob that flies from its launch point under constant downward acceleration, kills any
 * living player it touches, and marks itself destroyed once it falls below its launch height. Each
 * change between liquid and non-liquid tiles bumps a counter. CopyForPrediction mirrors its full
 * state onto prediction copies.
 */
namespace SOLVEDEX
{
	public class JumpingLavaHazard : MovingObject, IPrediction<JumpingLavaHazard>, IPrototype, IHazard
	{
		public int id;
		private double startPosY;

		public bool inWater = false;
		public byte soundCount;

		/// <summary>
		/// Compared with a squared distance, so the kill radius is about 0.71 units.
		/// </summary>
		const double collisionSqrDistance = 0.5;

		public JumpingLavaHazard() {}

		public JumpingLavaHazard(Vec2 startPos, Vec2 startVelocity)
		{
			this.velocity = startVelocity;
			this.pos = startPos;
			this.startPosY = startPos.y;
		}

		public override void Update(GameState state, double dt)
		{
			pos += velocity * dt;
			// Position advances before gravity is applied, so each step moves with the previous
			// velocity.
			velocity.y -= 0.003 * dt;

			if (pos.y < startPosY)
			{
				destroy = true;
			}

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

			bool prevInWater = inWater;
			inWater = state.tilemap.GetWorldPosTileProps(pos).liquid;

			if (prevInWater != inWater)
			{
				// Byte counter of liquid boundary crossings; it wraps after 255.
				++soundCount;
			}
		}

		public override void Render(GameRenderer renderState)
		{
			renderState.renderMap.Get<JumpingLavaHazardRenderer>(id, "JumpingLavaHazard").Render(this);
		}

		public JumpingLavaHazard GetPredictionInstance()
		{
			return prediction.GetInstance(this);
		}

		public override BaseObject GetObjectPredictionInstance()
		{
			return prediction.GetInstance(this);
		}

		public void CopyForPrediction(JumpingLavaHazard src)
		{
			id = src.id;
			pos = src.pos;
			velocity = src.velocity;
			startPosY = src.startPosY;
			inWater = src.inWater;
			soundCount = src.soundCount;
			destroy = src.destroy;
		}

        public IPrototype Clone()
        {
            // Only position, velocity and launch height are copied; id, inWater and soundCount
            // start at defaults.
            return new JumpingLavaHazard
            {
                pos = this.pos,
                velocity = this.velocity,
                startPosY = this.startPosY
            };
        }

		public Vec2 GetHazardPos()
		{
			return pos;
		}

		public int GetDirectionToRunAway(Player player)
		{
			// A player at the same x as the blob gets -1.
			return (player.pos.x > pos.x) ? 1 : -1;
		}

		private PredictionData<JumpingLavaHazard> prediction;
	}
}
