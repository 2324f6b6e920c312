// Stand-in for UnityEngine.Mesh (Unity engine, not available off-device): geometry is not kept, as
// nothing is drawn.
namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        public void Clear() { }

        public void CombineMeshes(CombineInstance[] combine) { }

        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes) { }
    }
}
