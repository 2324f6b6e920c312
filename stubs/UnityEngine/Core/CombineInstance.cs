// Stand-in for UnityEngine.CombineInstance (Unity engine, not available off-device): a mesh and its
// placement, handed to Mesh.CombineMeshes.
namespace UnityEngine
{
    public struct CombineInstance
    {
        public Mesh mesh { get; set; }
        public Matrix4x4 transform { get; set; }
    }
}
