// Stand-in for UnityEngine.EventSystems.IEventSystemHandler (Unity engine, not available off-device): the marker
// base of all UI event handler interfaces.
namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
}
