/*
 * A straight kill line that slides along its direction at a fixed speed and kills every living,
 * non-invulnerable player within 0.2 units of it, however far along the line they stand.
 */
using System;

namespace SOLVEDEX
{
	public class KillLaser : BaseObject, IPrediction<KillLaser>
	{
		private static readonly double startSpeed = 0.01;

		const double collisionDistance = 0.2;

		Vec2 _normal;
		double _speed;
		double _angle; // rad

		public KillLaser(Vec2 pos, double angle)
		{
			this.pos = pos;
			// Degrees to radians; an angle of 0 makes the normal (1, 0), so the laser moves right.
			this._angle = angle * 0.017453292519888888;
			_normal.x = Math.Cos(_angle);
			_normal.y = Math.Sin(_angle);
			_speed = startSpeed;
		}

		public KillLaser() {}

		public override void Update(GameState state, double dt)
		{
			pos += _normal * (_speed * dt);

			foreach (var player in state.players)
			{
                if (player.IsDead() || player.IsInvulnerable())
                {
                    continue;
                }

				Vec2 diff = pos - player.pos;
				// Distance from the player to the line through pos perpendicular to _normal; with
				// normal (1, 0) only the x gap matters.
				double da = Math.Abs(Vec2.Dot(diff, _normal));
				if (da < collisionDistance)
				{
					player.Kill(state, null, false);
				}
			}
		}

		public override void Render(GameRenderer renderState)
		{
			var tr = renderState.quadPool.Get();
			tr.localPosition = pos.ToUnityVector();
			// Drawn as a 0.2-wide, 100-tall quad, rotated so its long side lies across the
			// direction of travel.
			tr.localScale = new UnityEngine.Vector3(0.2f, 100f, 1f);
			tr.localRotation = UnityEngine.Quaternion.AngleAxis((float)_angle * 57.29578f, new UnityEngine.Vector3(0f, 0f, 1f));
		}

		public KillLaser GetPredictionInstance()
		{
			return prediction.GetInstance(this);
		}

		public override BaseObject GetObjectPredictionInstance()
		{
			return prediction.GetInstance(this);
		}

		public void CopyForPrediction(KillLaser src)
		{
			destroy = src.destroy;
			pos = src.pos;
			_normal = src._normal;
			_angle = src._angle;
			_speed = src._speed;
		}

		private PredictionData<KillLaser> prediction;
	}
}
