// Stand-in for UnityEngine.EventSystems.IPointerUpHandler (Unity engine, not available off-device): a UI event
// handler; the input device stand-in (UnityEngine.StandIn.InputDevice) calls OnPointerUp on clicks.
namespace UnityEngine.EventSystems
{
    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}
