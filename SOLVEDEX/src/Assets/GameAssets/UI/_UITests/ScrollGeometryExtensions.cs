/*
 * Geometry of scroll items. A rect's local space is its own rect around the pivot; its parent space
 * puts the pivot at its anchoredPosition (scroll items are anchored at the controller's pivot, so
 * this is the controller's local space). GetIntersection* cuts a straight line through the pivot
 * with the rect: Origin is where the line enters, Target where it leaves, so Direction spans the
 * rect along the line. False when the direction is zero or the line misses the rect.
 */
using UnityEngine;

namespace Assets.GameAssets.UI._UITests
{
	public static class ScrollGeometryExtensions
	{
		public static bool GetIntersectionInLocalSpace(this RectTransform rectTransform, Straight straight, out VectorGeneric2 path)
		{
			path = default(VectorGeneric2);
			Rect rect = rectTransform.rect;
			Vector2 d = straight.Direction;
			if(d.sqrMagnitude < 1E-10f) return false;
			float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
			if(!Clip(d.x, rect.xMin, rect.xMax, ref tMin, ref tMax)) return false;
			if(!Clip(d.y, rect.yMin, rect.yMax, ref tMin, ref tMax)) return false;
			path = new VectorGeneric2(d * tMin, d * tMax);
			return true;
		}

		public static bool GetIntersectionInParentSpace(this RectTransform rectTransform, Straight straight, out VectorGeneric2 path)
		{
			if(!rectTransform.GetIntersectionInLocalSpace(straight, out path)) return false;
			Vector2 offset = rectTransform.anchoredPosition;
			path = new VectorGeneric2(path.Origin + offset, path.Target + offset);
			return true;
		}

		// The point (in parent space) lies in the rect, edges included.
		public static bool IsInsideParentSpace(this RectTransform rectTransform, Vector2 point)
		{
			Rect rect = ParentRect(rectTransform);
			return rect.xMin <= point.x && point.x <= rect.xMax && rect.yMin <= point.y && point.y <= rect.yMax;
		}

		// The child's rect (in this rect's local space) overlaps this rect by more than an edge.
		public static bool IsOverlapsChild(this RectTransform rectTransform, RectTransform child)
		{
			Rect rect = rectTransform.rect;
			Rect other = ParentRect(child);
			return other.xMin < rect.xMax && rect.xMin < other.xMax && other.yMin < rect.yMax && rect.yMin < other.yMax;
		}

		// The part of the vector along the direction.
		public static Vector2 ProjectTo(this Vector2 vector, Vector2 direction)
		{
			float sqr = direction.sqrMagnitude;
			return sqr < 1E-10f ? Vector2.zero : direction * (Vector2.Dot(vector, direction) / sqr);
		}

		private static Rect ParentRect(RectTransform rectTransform)
		{
			Rect rect = rectTransform.rect;
			Vector2 offset = rectTransform.anchoredPosition;
			return new Rect(rect.x + offset.x, rect.y + offset.y, rect.width, rect.height);
		}

		// Narrows [tMin, tMax] to where t * d stays within [min, max] on one axis.
		private static bool Clip(float d, float min, float max, ref float tMin, ref float tMax)
		{
			if(Mathf.Abs(d) < 1E-6f) return min <= 0 && 0 <= max;
			float t0 = min / d, t1 = max / d;
			if(t0 > t1) { float t = t0; t0 = t1; t1 = t; }
			tMin = Mathf.Max(tMin, t0);
			tMax = Mathf.Min(tMax, t1);
			return tMin <= tMax;
		}
	}
}
