// Stand-in for UnityEngine.UI.HorizontalLayoutGroup (Unity UI, not available off-device): lays its
// children out in a row (no layout is done off-device).
namespace UnityEngine.UI
{
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
}
