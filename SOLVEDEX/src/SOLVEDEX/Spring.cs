/*
 * Launches living players who overlap a one-unit square centred on the spring by replacing one
 * component of their velocity, and flags them so they are not pushed again while the flag stays
 * set. It also calls SpringJump on any overlapping object that implements IJumpRectObj. The
 * prediction methods copy this state into another Spring instance.
 */
using System.Collections.Generic;

namespace SOLVEDEX
{
	public class Spring : BaseObject, IPrediction<Spring>
	{
		public enum SpringDir : byte
		{
			Up = 0,
			Down = 1,
			Left = 2,
			Right = 3,
		}

		private static readonly double rectWidth = 1.0;
		private static readonly double rectHeight = 1.0;

		/// <summary>
		/// Counts player launches and is copied into prediction instances along with the other
		/// state.
		/// </summary>
		public int _timesUsed;
		private int _id;
		private SpringDir _dir;

		public Spring() { }

		public Spring(int id, Vec2 pos, SpringDir dir)
		{
			this.pos = pos;
			_id = id;
			_dir = dir;
		}

		public override void Update(GameState state, double dt)
		{
			List<Player> players = state.players;
			Rect rect = GetRect();

			for (int i = 0; i < players.Count; i++)
			{
				Player player = players[i];
				if (player.IsDead())
				{
					continue;
				}

				// A player who is still flagged is skipped, so staying inside the rectangle over
				// several frames does not push them again.
				if (player.flags.onSpring) continue;

				if (rect.Intersects(player.GetRect()))
				{
					Vec2 directionVec = GetVecDirection();
					// The effect sits one unit from the centre in the spring's direction; for
					// example, an Up spring at (4,2) places it at (4,3).
					state.DispatchEvent(new EffectEvent { effectType = "SpringJump", playerId = player.OwnerId, position = this.pos + directionVec, upwardDirection = directionVec});
					player.flags.onSpring = true;

					PushPlayer(player, state.playerConstants.springJumpSpeed);

					++_timesUsed;
				}
			}
		  
			// Objects have no onSpring guard, so SpringJump runs on every update in which they
			// overlap.
			for (int i = 0; i < state.objects.Count; ++i)
			{
				var jumpable = state.objects[i] as IJumpRectObj;
				if (jumpable == null) continue;

				if (jumpable.GetRect().Intersects(rect))
				{
					jumpable.SpringJump();
				}
			}
		}

		private void PushPlayer(Player player, double springJumpSpeed)
		{
			// Only the component on the spring's axis is replaced; for example, speed (3,-5) on an
			// Up spring with jump speed 10 becomes (3,10), which keeps the horizontal motion.
			Vec2 newVel = player.spd;

			switch (_dir)
			{
				case SpringDir.Up:
					newVel.y = springJumpSpeed;
					break;
				case SpringDir.Down:
					newVel.y = -springJumpSpeed;
					break;
				case SpringDir.Left:
					newVel.x = -springJumpSpeed;
					break;
				case SpringDir.Right:
					newVel.x = springJumpSpeed;
					break;
				default:
					break;
			}

			player.ForcePush(newVel);
		}

		public Vec2 GetVecDirection()
		{
			switch (_dir)
			{
				case SpringDir.Up:
					return new Vec2(0.0, 1.0);
				case SpringDir.Down:
					return new Vec2(0.0, -1.0);
				case SpringDir.Left:
					return new Vec2(-1.0, 0.0);
				case SpringDir.Right:
					return new Vec2(1.0, 0.0);
				default:
					// Any value outside the four named directions gives Vec2.Zero.
					return Vec2.Zero;
			}
		}

		private Rect GetRect()
		{
			// The rectangle is centred on pos, so a spring at (4,2) covers x 3.5 to 4.5 and y 1.5
			// to 2.5.
			return new Rect
			{
				x = pos.x - rectWidth * 0.5,
				y = pos.y - rectHeight * 0.5,
				width = rectWidth,
				height = rectHeight
			};
		}

		public override void Render(GameRenderer renderState)
		{
			renderState.renderMap.Get<SpringRenderer>(_id, "Spring").Render(this);
		}

		public Spring GetPredictionInstance()
		{
			return prediction.GetInstance(this);
		}

		public override BaseObject GetObjectPredictionInstance()
		{
			return prediction.GetInstance(this);
		}

		/// <summary>
		/// Copies the fields that Update and Render read, plus destroy, so the prediction instance
		/// collides, pushes and renders like the source.
		/// </summary>
		public void CopyForPrediction(Spring src)
		{
			destroy = src.destroy;
			_id = src._id;
			pos = src.pos;
			_timesUsed = src._timesUsed;
			_dir = src._dir;
		}

		private PredictionData<Spring> prediction;
	}
}
