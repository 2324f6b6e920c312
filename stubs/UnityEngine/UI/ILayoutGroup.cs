// Stand-in for UnityEngine.UI.ILayoutGroup (Unity UI, not available off-device): a layout marker;
// the stand-in does no layout passes, so the interface adds no members.
namespace UnityEngine.UI
{
    public interface ILayoutGroup : ILayoutController { }
}
