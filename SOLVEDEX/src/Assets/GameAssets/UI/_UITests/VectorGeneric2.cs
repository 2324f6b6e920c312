/*
 * A bound vector: from Origin to Target. Direction is the difference, so the default value is a
 * zero vector at zero.
 */
using UnityEngine;

namespace Assets.GameAssets.UI._UITests
{
	public struct VectorGeneric2
	{
		public Vector2 Origin;
		public Vector2 Target;

		public VectorGeneric2(Vector2 origin, Vector2 target)
		{
			Origin = origin;
			Target = target;
		}

		public Vector2 Direction
		{
			get { return Target - Origin; }
		}
	}
}
