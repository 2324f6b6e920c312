/*
 * A rotating arm of fire pivoting at pos that kills living players touching it; its angle grows by
 * angleSpd each Update, and the arm's midpoint is reported as the hazard position.
 */
using System;

namespace SOLVEDEX
{
	public class SpinningFireHazard : BaseObject, IPrediction<SpinningFireHazard>, IHazard
	{
		public double angle;
		public double angleSpd;
		public Vec2 normal = new Vec2(0.0, 1.0);

		const double collisionDistance = 0.2;

		public double length;

		public SpinningFireHazard() {}

		public override void Update(GameState state, double dt)
		{
			angle += angleSpd * dt;
			// Angle is measured from +y toward +x: 0 points the arm up, pi/2 points it right.
			normal = new Vec2(Math.Sin(angle), Math.Cos(angle));
			
			Vec2 tang = normal.Perp();

			foreach (var player in state.players)
			{
                if (player.IsDead())
                {
                    continue;
                }

				Vec2 diff = player.pos - pos;
				// da is the player's distance across the arm and db the distance along it; db must
				// fall in (0, length + 0.2), so players behind the pivot are untouched.
				double da = Math.Abs(Vec2.Dot(diff, tang));
				if (da < collisionDistance)
				{
					double db = Vec2.Dot(diff, normal);
					if (db > 0.0 && db < length + collisionDistance)
					{
						player.Kill(state, null, false);
					}
				}
			}
		}

		public override void Render(GameRenderer renderState)
		{
			renderState.spinningFireHazardPool.Get().Render(this);
		}

		public SpinningFireHazard GetPredictionInstance()
		{
			return prediction.GetInstance(this);
		}

		public override BaseObject GetObjectPredictionInstance()
		{
			return prediction.GetInstance(this);
		}

		public void CopyForPrediction(SpinningFireHazard src)
		{
			destroy = src.destroy;
			pos = src.pos;
			angle = src.angle;
			angleSpd = src.angleSpd;
			length = src.length;
			normal = src.normal;
		}

		public Vec2 GetHazardPos()
		{
			return pos + (normal * (length / 2.0));
		}

		public int GetDirectionToRunAway(Player player)
		{
			var dirToRun = 0;
			// Depends only on which side the arm leans: an arm pointing right of the pivot sends
			// players left (-1).
			if (GetHazardPos().x > pos.x)
			{
				dirToRun = -1;
			}
			else
			{
				dirToRun = 1;
			}

			return dirToRun;
		}

		private PredictionData<SpinningFireHazard> prediction;
	}
}
