// Stand-in for UnityEngine.MeshRenderer (Unity engine, not available off-device): a Renderer (see there).
namespace UnityEngine
{
    public class MeshRenderer : Renderer { }
}
