/*
 * Stretches each configured layer so its x and y scale equal the tilemap's width and height in
 * tiles. Each layer keeps its own z scale.
 */
using UnityEngine;

public class BackgroundRescaler : MonoBehaviour
{
    [SerializeField]
    private Transform[] layersToScale;

    public void RescaleForTileMap(SOLVEDEX.TileMap tileMap)
    {
        float scaleX = (float)tileMap.MapWidth;
        float scaleY = (float)tileMap.MapHeight;
        foreach (Transform layer in layersToScale)
        {
            float z = layer.localScale.z;
            layer.localScale = new Vector3(scaleX, scaleY, z);
        }
    }
}
