/*
 * Mirrors a tile map as instantiated tile prefabs under a TileMap container. The constructor loads
 * whichever prefabs named Tile_0 through Tile_255 exist. Render rebuilds every tile when the map's
 * dimensions change; otherwise it replaces only cells whose type differs from the cached
 * renderedVisualTypes. Cells are indexed row-major, so index i maps to x = i % width and y = i /
 * width.
 */
using System.Collections.Generic;
using UnityEngine;

public class TilemapRenderer {
  private Dictionary<byte, GameObject> tilePrefabs = new Dictionary<byte, GameObject>();

  private GameObject tilesContainer;

  /// <summary>
  /// Holds one entry per cell, parallel to tileImages, whose entry is null where a type has no
  /// prefab.
  /// </summary>
  private byte[] renderedVisualTypes;
  private List<GameObject> tileImages = new List<GameObject>();
  /// <summary>
  /// Starting at -1 forces the first Render to build every tile.
  /// </summary>
  private int renderedWidth = -1;
  private int renderedHeight = -1;


  public TilemapRenderer(Transform parent) {

    // Load tile images / visuals
    for (int i = 0; i < 256; i++) {

      GameObject prefab = Resources.Load<GameObject>("Tile_" + i);

      if (prefab != null) {

        tilePrefabs.Add((byte)i, prefab);
      }
    }

    tilesContainer = new GameObject("TileMap");
    tilesContainer.transform.SetParent(parent, false);
  }

  public void Render(SOLVEDEX.TileMap tilemap) {

    if (tilemap.width != renderedWidth || tilemap.height != renderedHeight) {
      ClearTiles();
      CreateTiles(tilemap);
      renderedWidth = tilemap.width;
      renderedHeight = tilemap.height;
    }

    else {
      UpdateTiles(tilemap);
    }
  }

  private void UpdateTiles(SOLVEDEX.TileMap tilemap) {
    // Only update destroyed or changed tiles.
    for (int i = 0; i < renderedVisualTypes.Length; i++) {
      byte newType = tilemap.GetTile(i);
      byte oldType = renderedVisualTypes[i];
      if (newType != oldType) {
        // Cells whose previous type had no prefab hold null and have nothing to destroy.
        if (tileImages[i] != null) {
          GameObject.Destroy(tileImages[i]);
        }
        tileImages[i] = CreateTile(tilemap, newType, i % tilemap.width, i / tilemap.width);
        renderedVisualTypes[i] = newType;
      }
    }

  }

  private void CreateTiles(SOLVEDEX.TileMap tileMap) {


    tileImages.Clear();
    // For example, width 10 and height 4 give 40 cells, and cell 23 sits at x 3, y 2.
    renderedVisualTypes = new byte[(int)(tileMap.width * tileMap.height)];
    for (int i = 0; i < renderedVisualTypes.Length; i++) {

      byte tileType = tileMap.GetTile(i);
      GameObject tileImage = CreateTile(tileMap, tileType, i % tileMap.width, i / tileMap.width);
      renderedVisualTypes[i] = tileType;
      tileImages.Add(tileImage);
    }
  }

  private GameObject CreateTile(SOLVEDEX.TileMap tileMap, byte tileType, int x, int y) {

    GameObject prefab = null;
    tilePrefabs.TryGetValue(tileType, out prefab);

    if (prefab != null) {
      GameObject clone = GameObject.Instantiate(prefab);
      // Adding to the position keeps any offset baked into the prefab. SetParent with
      // worldPositionStays false then uses that value as the local position inside the container.
      clone.transform.position += new Vector3((float)(x * tileMap.TileWidth), (float)(y * tileMap.TileHeight), 0);

      clone.transform.SetParent(tilesContainer.transform, false);

      return clone;
    }

    return null;

  }

  /// <summary>
  /// Walks the children back to front. Unity's Destroy is deferred, so the children stay in place
  /// while the loop runs.
  /// </summary>
  private void ClearTiles() {
    Transform containerTransform = tilesContainer.transform;
    for (int i = containerTransform.childCount - 1; i >= 0; i--) {

      GameObject.Destroy(containerTransform.GetChild(i).gameObject);
    }
  }
}
