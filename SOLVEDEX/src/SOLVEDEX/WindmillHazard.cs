/*
 * A blade pivoting at pos whose angle advances by angleSpd each Update; any living player within
 * 0.2 across it and between the pivot and length plus 0.2 along it is killed. The blade length
 * comes from its Type.
 */
using System;

namespace SOLVEDEX
{
	public class WindmillHazard : BaseObject, IPrediction<WindmillHazard>
	{
		public int id;
		public double angle;
		public double angleSpd;

		const double collisionDistance = 0.2;

		private WindmillType type;
		public WindmillType Type
		{
			get { return type; }
			set
			{
				type = value;

				// Lightning sets 2.82 and Rosevine 3.0; other types keep the previous length,
				// which starts at 0.
				switch (type)
				{
					case WindmillType.Lightning:
						length = 2.82;
						break;
					case WindmillType.Rosevine:
						length = 3.0;
						break;
				}
			}
		}

		public Vec2 normal = new Vec2(0.0, 1.0);
		private double length;

		public WindmillHazard() {}

		public override void Update(GameState state, double dt)
		{
			angle += angleSpd * dt;
			// normal is (sin, cos), so angle 0 points the blade up along +y.
			normal = new Vec2(Math.Sin(angle), Math.Cos(angle));
			
			Vec2 tang = normal.Perp();

			foreach (var player in state.players)
			{
                if (player.IsDead())
                {
                    continue;
                }

				Vec2 diff = player.pos - pos;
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
			renderState.renderMap.Get<WindmillHazardRenderer>(id, "WindmillHazard").Render(this);
		}

		public WindmillHazard GetPredictionInstance()
		{
			return prediction.GetInstance(this);
		}

		public override BaseObject GetObjectPredictionInstance()
		{
			return prediction.GetInstance(this);
		}

		public void CopyForPrediction(WindmillHazard src)
		{
			destroy = src.destroy;
			id = src.id;
			pos = src.pos;
			angle = src.angle;
			angleSpd = src.angleSpd;
			length = src.length;
			normal = src.normal;
			// The backing field is copied directly alongside length, skipping the setter's length
			// lookup.
			type = src.type;
		}
		private PredictionData<WindmillHazard> prediction;
	}
}
