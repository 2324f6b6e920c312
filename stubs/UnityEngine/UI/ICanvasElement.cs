// Stand-in for UnityEngine.UI.ICanvasElement (Unity UI, not available off-device): marks elements
// the canvas rebuilds; the stand-in draws nothing, so the interface has no members.
namespace UnityEngine.UI
{
    public interface ICanvasElement { }
}
