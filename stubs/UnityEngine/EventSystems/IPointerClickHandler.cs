// Stand-in for UnityEngine.EventSystems.IPointerClickHandler (Unity engine, not available off-device): a UI event
// handler; the input device stand-in (UnityEngine.StandIn.InputDevice) calls OnPointerClick on clicks.
namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
