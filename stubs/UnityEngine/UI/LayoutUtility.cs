// Stand-in for UnityEngine.UI.LayoutUtility (Unity UI, not available off-device): the preferred
// size of a UI element: an enabled LayoutElement's preferred value when set, else the rect's size.
namespace UnityEngine.UI
{
    public static class LayoutUtility
    {
        public static float GetPreferredWidth(RectTransform rect) { return Preferred(rect, true); }
        public static float GetPreferredHeight(RectTransform rect) { return Preferred(rect, false); }

        private static float Preferred(RectTransform rect, bool width)
        {
            foreach (var e in rect.GetComponents<LayoutElement>())
            {
                if (!e.enabled) continue;
                float v = width ? e.preferredWidth : e.preferredHeight;
                if (v >= 0f) return v;
            }
            return width ? rect.rect.width : rect.rect.height;
        }
    }
}
