// Stand-in for UnityEngine.UI.BaseMeshEffect (Unity UI, not available off-device): the base of
// components that modify a Graphic's mesh (Shadow, Outline, project effects).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class BaseMeshEffect : UIBehaviour, IMeshModifier
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }
}
