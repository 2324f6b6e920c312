/*
 * Shared plumbing for scroll movements. The explicit IMovement.Update forwards to each subclass's
 * Update. MoveAll offsets every item by the same delta. CallShift checks the edge in the direction
 * of motion: once the edge item no longer covers the controller's boundary point but still
 * overlaps the controller, it asks the controller to shift its item window.
 */
using System.Linq;
using UnityEngine;

namespace Assets.GameAssets.UI._UITests
{
	public abstract class MovementBase : IMovement
	{
		protected abstract void Update(IScrollController controller);
		void IMovement.Update(IScrollController controller)
		{
			Update(controller);
		}
		
		protected void CallShift(IScrollController controller, Vector2 delta)
		{
			Straight straight = new Straight
			{
				Direction = controller.GrowDirection
			};
			VectorGeneric2 path;
			if(!controller.RectTransform.GetIntersectionInLocalSpace(straight, out path)) return;
			// A delta along GrowDirection checks the first item. Any other delta, zero included,
			// checks the last item.
			if(0 < Vector2.Dot(delta, controller.GrowDirection))
			{
				IScrollItem firstScrollItem = controller.FirstOrDefault();
				if(null != firstScrollItem)
				{
					if(!firstScrollItem.RectTransform.IsInsideParentSpace(path.Origin))
					{
						if(controller.RectTransform.IsOverlapsChild(controller.First().RectTransform))
						{
							controller.ShiftWindowUp();	
						}
					}	
				}
			}
			else
			{
				IScrollItem lastScrollItem = controller.LastOrDefault();
				if(null != lastScrollItem)
				{
					if(!lastScrollItem.RectTransform.IsInsideParentSpace(path.Target))
					{
						if(controller.RectTransform.IsOverlapsChild(controller.Last().RectTransform))
						{
							controller.ShiftWindowDown();	
						}	
					}
				}
			}
		}
		
		protected void MoveAll(IScrollController controller, Vector2 delta)
		{
			foreach(IScrollItem item in controller)
			{
				item.Position += delta;
			}
		}
	}
}
