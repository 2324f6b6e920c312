/*
 * Per-frame layout strategies for a scroll controller's items. BouncingTop stacks items from the
 * controller's edge along GrowDirection. The first item goes to the edge origin, and each later
 * item goes to the target point of the previous item. BouncingBottom stacks them the same way in
 * reverse order from the opposite edge, shifted by each item's own local offset. Default leaves
 * the items where they are. Dragging moves every item by the pointer delta along GrowDirection and
 * then lets CallShift move the window.
 */
using System;
using System.Linq;
using UnityEngine;

namespace Assets.GameAssets.UI._UITests
{
	
	public class BouncingBottomMovement : MovementBase  
	{
		protected override void Update(IScrollController controller)
		{
			Straight straight = new Straight
				{
					Direction = -controller.GrowDirection
				};
			VectorGeneric2 path;
			controller.RectTransform.GetIntersectionInLocalSpace(straight, out path);
			bool isFirstItem = true;
			foreach(IScrollItem item in controller.Reverse<IScrollItem>())
			{
				VectorGeneric2 local;
				item.RectTransform.GetIntersectionInLocalSpace(straight, out local);
				// The item's local intersection vector is added so that its far edge, not its
				// pivot, lines up with the previous boundary.
				item.Position = (isFirstItem ? path.Origin : path.Target) + local.Direction;
				item.RectTransform.GetIntersectionInParentSpace(straight, out path);
				isFirstItem = false;
			}
		}
	}
	
	public class BouncingTopMovement : MovementBase  
	{
		protected override void Update(IScrollController controller)
		{
			Straight straight = new Straight
				{
					Direction = controller.GrowDirection
				};
			VectorGeneric2 path;
			controller.RectTransform.GetIntersectionInLocalSpace(straight, out path);
			bool isFirstItem = true;
			foreach(IScrollItem item in controller)
			{
				item.Position = isFirstItem ? path.Origin : path.Target;
				item.RectTransform.GetIntersectionInParentSpace(straight, out path);
				isFirstItem = false;
			}
		}
	}

	
	public class DefaultMovement : MovementBase
	{

		protected override void Update(IScrollController controller)
		{
		}
	}
	
	
	public class DraggingMovement : MovementBase
	{
		protected override void Update(IScrollController controller)
		{
			Vector2 delta = Vector2.zero;
			if(null != controller.PointerEventData)
			{
				// Only the part of the pointer motion along GrowDirection moves items; sideways
				// drag is dropped.
				delta = controller.PointerEventData.delta.ProjectTo(controller.GrowDirection);
			}
			MoveAll(controller, delta);
			CallShift(controller, delta);
		}
	}
}
