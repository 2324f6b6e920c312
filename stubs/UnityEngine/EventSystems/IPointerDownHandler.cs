// Stand-in for UnityEngine.EventSystems.IPointerDownHandler (Unity engine, not available off-device): a UI event
// handler; the input device stand-in (UnityEngine.StandIn.InputDevice) calls OnPointerDown on clicks.
namespace UnityEngine.EventSystems
{
    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}
