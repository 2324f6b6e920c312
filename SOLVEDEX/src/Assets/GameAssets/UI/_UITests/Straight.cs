/*
 * A straight line through a rect's pivot (its local origin) in the given direction.
 */
using UnityEngine;

namespace Assets.GameAssets.UI._UITests
{
	public struct Straight
	{
		public Vector2 Direction;
	}
}
