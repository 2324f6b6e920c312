// Stand-in for UnityEngine.ResourceRequest (Unity engine, not available off-device): the result of
// Resources.LoadAsync, loaded at once.
namespace UnityEngine
{
    public class ResourceRequest : AsyncOperation
    {
        internal ResourceRequest(Object asset) { this.asset = asset; }

        public Object asset { get; }
    }
}
