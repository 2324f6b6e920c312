// Stand-in for UnityEngine.MeshFilter (Unity engine, not available off-device): holds a mesh (one is
// made on first use of mesh, as Unity does).
namespace UnityEngine
{
    public sealed class MeshFilter : Component
    {
        [SerializeField] private Mesh m_Mesh;

        public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; } }
        public Mesh mesh { get { return m_Mesh ??= new Mesh { name = name }; } set { m_Mesh = value; } }
    }
}
