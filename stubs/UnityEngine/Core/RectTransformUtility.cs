// Stand-in for UnityEngine.RectTransformUtility (Unity engine, not available off-device): rect
// helpers as plain math over world corners; a screen point is taken as a world point (an overlay
// canvas, whose world units are screen pixels).
namespace UnityEngine
{
    public static class RectTransformUtility
    {
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint)
        {
            return RectangleContainsScreenPoint(rect, screenPoint, null);
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            Vector2 local = rect.InverseTransformPoint(screenPoint);
            return rect.rect.Contains(local);
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = rect.InverseTransformPoint(screenPoint);
            return true;
        }

        public static Bounds CalculateRelativeRectTransformBounds(Transform root, Transform child)
        {
            var corners = new Vector3[4];
            bool any = false;
            var bounds = new Bounds();
            foreach (var t in child.Descendants(true))
            {
                ((RectTransform)t).GetWorldCorners(corners);
                foreach (var c in corners)
                {
                    var p = root.InverseTransformPoint(c);
                    if (any) bounds.Encapsulate(p); else bounds = new Bounds(p, Vector3.zero);
                    any = true;
                }
            }
            return bounds;
        }
    }
}
