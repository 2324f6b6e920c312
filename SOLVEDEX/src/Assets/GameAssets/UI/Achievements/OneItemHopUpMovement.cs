/*
 * Hops all items by one item's extent along GrowDirection over 0.2 s with cosine easing. The
 * extent comes from the last item at construction, and with no items the hop has zero length. Each
 * frame applies only the step since the last frame (dir - _distance), so the total equals
 * _path.Direction. For example, at the halfway point dir is half of it. After the time runs out,
 * the controller goes back to default movement.
 */
using System.Linq;
using Assets.GameAssets.UI._UITests;
using UnityEngine;

namespace Assets.GameAssets.UI.Achievements
{
	public class OneItemHopUpMovement : MovementBase
	{		
		private const float TIME_MAX_F = 0.2f;

		private VectorGeneric2 _path;
		private Vector2 _distance;
		
		private float _time = TIME_MAX_F;
		
		public OneItemHopUpMovement(IScrollController controller)
		{
			IScrollItem item = controller.LastOrDefault();
			if(null == item) return;
			item.RectTransform.GetIntersectionInParentSpace
			(
				new Straight
				{
					Direction = controller.GrowDirection
				}, 
			out _path);
		}

		protected override void Update(IScrollController controller)
		{
			float time = _time - Time.deltaTime;
			float time01 = 1 - Mathf.Clamp01(time / TIME_MAX_F);
			Vector2 dir = (1 - Mathf.Cos(time01 * Mathf.PI)) * 0.5f * _path.Direction;
			MoveAll(controller, dir - _distance);
			
			if(_time < 0) controller.SetDefaultMovement();
			_time = time;
			CallShift(controller, dir - _distance);
			
			_distance = dir;
		}
	}
}
