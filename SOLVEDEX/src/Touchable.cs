/*
 * Draws nothing but accepts every raycast, making an invisible UI input target.
 */
using UnityEngine;
using UnityEngine.UI;

public class Touchable : Graphic
{
    public override bool Raycast(Vector2 sp, Camera eventCamera)
    {
        return true;
    }

    protected override void OnPopulateMesh(VertexHelper vh)
    {
        vh.Clear();
    }
}
