// Stand-in for UnityEngine.EventSystems.IDragHandler (Unity engine, not available off-device): a UI event
// handler (the input device stand-in only clicks, so nothing raises this one).
namespace UnityEngine.EventSystems
{
    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }
}
