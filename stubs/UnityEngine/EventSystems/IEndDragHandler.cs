// Stand-in for UnityEngine.EventSystems.IEndDragHandler (Unity engine, not available off-device): a UI event
// handler (the input device stand-in only clicks, so nothing raises this one).
namespace UnityEngine.EventSystems
{
    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}
