// Stand-in for UnityEngine.UI.VerticalLayoutGroup (Unity UI, not available off-device): lays its
// children out in a column (no layout is done off-device).
namespace UnityEngine.UI
{
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
}
