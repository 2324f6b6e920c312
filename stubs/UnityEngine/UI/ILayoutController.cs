// Stand-in for UnityEngine.UI.ILayoutController (Unity UI, not available off-device): a layout marker; the
// stand-in does no layout passes, so the interface has no members.
namespace UnityEngine.UI
{
    public interface ILayoutController { }
}
