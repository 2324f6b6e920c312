/*
 * Slants a UI graphic by shifting every vertex right by its local y times shear.
 */
using UnityEngine;
using UnityEngine.UI;


public class UIShearEffect : BaseMeshEffect
{
    [SerializeField]
    private float shear;

    public override void ModifyMesh(VertexHelper vh)
    {
        if(!IsActive() || vh.currentVertCount == 0)
            return;

        UIVertex vertex = new UIVertex();
        
        for(int i = 0, vertsCount = vh.currentVertCount; i < vertsCount; ++i)
        {
            vh.PopulateUIVertex(ref vertex, i);
            // With a shear of 0.2, a vertex at y 50 moves 10 to the right, and vertices at y 0
            // stay put.
            vertex.position.x += vertex.position.y * shear;
            vh.SetUIVertex(vertex, i);
        }
    }
}
