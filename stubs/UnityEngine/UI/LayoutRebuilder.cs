// Stand-in for UnityEngine.UI.LayoutRebuilder (Unity UI, not available off-device): asks for a
// layout pass; the stand-in does no layout, so both calls do nothing.
namespace UnityEngine.UI
{
    public static class LayoutRebuilder
    {
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
        public static void MarkLayoutForRebuild(RectTransform rect) { }
    }
}
