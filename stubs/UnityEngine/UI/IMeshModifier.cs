// Stand-in for UnityEngine.UI.IMeshModifier (Unity UI, not available off-device): a component that
// edits a Graphic's generated mesh (never called: nothing is drawn).
namespace UnityEngine.UI
{
    public interface IMeshModifier
    {
        void ModifyMesh(VertexHelper verts);
    }
}
