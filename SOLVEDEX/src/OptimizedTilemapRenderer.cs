/*
 * Builds the tile map from blocks of 32×32 tiles. Each block is one GameObject whose mesh combines
 * per-tile baked meshes, with one submesh per material. The constructor loads the BakedTile_0 to
 * BakedTile_255 prefabs; tile bytes without a prefab or material draw nothing. Render rebuilds
 * everything and restarts level music when the map id changes. Otherwise, for mutable maps, it
 * rebuilds only blocks whose tiles differ from renderedVisualTypes. Scratch collections are shared
 * by all blocks and emptied after each UpdateBlock.
 */
using System.Collections.Generic;
using System.Linq;
using SOLVEDEX;
using UnityEngine;

public class OptimizedTilemapRenderer
{
    /// <summary>
    /// -1 makes the first Render build the map.
    /// </summary>
    private int renderedId = -1;

    /// <summary>
    /// Block counts are size/32+1. For example, a width of 70 gives 3 columns, the last covering
    /// tiles 64–69, while a width of 64 also gives 3, the last being empty.
    /// </summary>
    private const int blockWidth = 32;
    private const int blockHeight = 32;

    private GameObject levelBackground;
    private GameObject blockPrefab;
    private GameObject blocksContainer;

    /// <summary>
    /// The last drawn byte for each tile, indexed y*width+x as in GetTile.
    /// </summary>
    private byte[] renderedVisualTypes;

    private struct BlockMeshComponents
    {
        public MeshFilter BlockMeshFilter;
        public MeshRenderer BlockMeshRenderer;
    }

    private List<BlockMeshComponents> blocksMeshComponentsList = new List<BlockMeshComponents>();
    private Dictionary<byte, Mesh> tileMeshes = new Dictionary<byte, Mesh>();
    private Dictionary<byte, Material> tileMaterials = new Dictionary<byte, Material>();
    /// <summary>
    /// One list of tile instances per distinct material. Key order here sets both submesh order and
    /// the materials array in UpdateBlock.
    /// </summary>
    private Dictionary<Material, List<CombineInstance>> combineInstances = new Dictionary<Material, List<CombineInstance>>();
    /// <summary>
    /// One scratch mesh per material, added in step with new keys and matched to them by position
    /// in UpdateBlock.
    /// </summary>
    private List<Mesh> tempCombineMeshes = new List<Mesh>();

    private List<CombineInstance> combineInstancesOfDifferentMat = new List<CombineInstance>();

    public OptimizedTilemapRenderer(Transform parent)
    {
        this.blockPrefab = Resources.Load<GameObject>("BlockPrefab");

        // Fill meshes dictionary.
        for (var i = 0; i < 256; i++)
        {
            var go = Resources.Load<GameObject>("BakedTile_" + i);
            if (go != null)
            {
                tileMeshes.Add((byte) i, go.GetComponent<MeshFilter>().sharedMesh);
                var sharedMaterial = go.GetComponent<MeshRenderer>().sharedMaterial;
                if(sharedMaterial != null)
                {
                    tileMaterials.Add((byte)i, sharedMaterial);
                    if (!combineInstances.ContainsKey(sharedMaterial))
                    {
                        combineInstances.Add(sharedMaterial, new List<CombineInstance>());
                        tempCombineMeshes.Add(new Mesh());
                    }
                }
            }
        }

        blocksContainer = new GameObject("TileMap");
        blocksContainer.transform.SetParent(parent, false);

        this.blocksContainer.transform.position += new Vector3(0, 0, -0.5f);
    }

    /// <summary>
    /// With the same id and a non-mutable map, nothing is redrawn.
    /// </summary>
    public void Render(TileMap tilemap)
    {
        if (tilemap.id != this.renderedId)
        {
            this.ClearMap();
            this.CreateMap(tilemap);

            // A new map stops all audio and starts the music given by the map's musicId.
            AppController.StopAudioAll(false);
            Minovo.Scripts.Context.Audio.LevelMusicContext.StopAllContextSounds();
            Minovo.Scripts.Context.Audio.LevelMusicContext.SendPlayMessage(tilemap.musicId);

            this.renderedId = tilemap.id;
        }
        else if (tilemap.mutable == true)
        {
            this.UpdateMap(tilemap);
        }
    }

    /// <summary>
    /// Each block is scanned until its first differing tile, and only those blocks are rebuilt. The
    /// map's size must match the one CreateMap used, since renderedVisualTypes and the block list
    /// were sized from it.
    /// </summary>
    private void UpdateMap(TileMap tileMap)
    {
        var blocksHeightCount = tileMap.height / blockHeight + 1;
        var blocksWidthCount = tileMap.width / blockWidth + 1;

        for (var blockX = 0; blockX < blocksWidthCount; blockX++)
        {
            for (var blockY = 0; blockY < blocksHeightCount; blockY++)
            {
                // Check current block to see if there are any tile changes.
                var isDirty = false;
                for (var x = 0; x < blockWidth; x++)
                {
                    for (var y = 0; y < blockHeight; y++)
                    {
                        int nextX = blockX * blockWidth + x;
                        int nextY = blockY * blockHeight + y;

                        if (nextX < tileMap.width && nextY < tileMap.height)
                        {
                            int i = nextY * tileMap.width + nextX;
                            byte nextByte = tileMap.GetTile(i);
                            byte renderedByte = this.renderedVisualTypes[i];
                            if (nextByte != renderedByte)
                            {
                                isDirty = true;
                                // This only leaves the y loop; the check below leaves the x loop.
                                break;
                            }
                        }
                    }

                    if (isDirty == true)
                    {
                        break;
                    }
                }

                if (isDirty == true)
                {
                    // The row-major index matches CreateMap's order (y outer, x inner), even
                    // though this loop runs x outer.
                    var index = blockY * blocksWidthCount + blockX;
                    var blockMeshComponents = this.blocksMeshComponentsList[index];
                    this.UpdateBlock(tileMap, blockMeshComponents, blockX, blockY);
                }
            }
        }
    }

    private void CreateMap(TileMap tileMap)
    {
        this.renderedVisualTypes = new byte[tileMap.width * tileMap.height];

        var blocksHeightCount = tileMap.height / blockHeight + 1;
        var blocksWidthCount = tileMap.width / blockWidth + 1;
        for (var blockY = 0; blockY < blocksHeightCount; blockY++)
        {
            for (var blockX = 0; blockX < blocksWidthCount; blockX++)
            {
                var blockMeshComponents = this.CreateBlock(tileMap, blockX, blockY);
                this.blocksMeshComponentsList.Add(blockMeshComponents);
                this.UpdateBlock(tileMap, blockMeshComponents, blockX, blockY);
            }
        }
    }

    /// <summary>
    /// The prefab's position is shifted by the block index times 32 tiles, and SetParent with false
    /// turns that into a position local to the container. For example, blockX 2 with TileWidth 0.5
    /// gives x 32.
    /// </summary>
    private BlockMeshComponents CreateBlock(TileMap tileMap, int blockX, int blockY)
    {
        var blockPrefab = GameObject.Instantiate(this.blockPrefab);

        blockPrefab.transform.localPosition += new Vector3(
            (float)(blockX * blockWidth * tileMap.TileWidth), 
            (float)(blockY * blockHeight * tileMap.TileHeight));

        blockPrefab.transform.SetParent(this.blocksContainer.transform, false);

        return new BlockMeshComponents()
        {
            BlockMeshFilter = blockPrefab.GetComponent<MeshFilter>(),
            BlockMeshRenderer = blockPrefab.GetComponent<MeshRenderer>()
        };
    }

    /// <summary>
    /// Tile matrices are local to the block. Tiles are first merged per material into scratch
    /// meshes, then combined with mergeSubMeshes false, so each material becomes one submesh. Every
    /// loaded material gets a submesh and a materials slot, even if this block has none of its
    /// tiles.
    /// </summary>
    private void UpdateBlock(TileMap tileMap, BlockMeshComponents blockMeshComponents, int blockX, int blockY)
    {
        for (var x = 0; x < blockWidth; x++)
        {
            for (var y = 0; y < blockHeight; y++)
            {
                int nextX = blockX * blockWidth + x;
                int nextY = blockY * blockHeight + y;

                if (nextX < tileMap.width && nextY < tileMap.height)
                {
                    int i = nextY * tileMap.width + nextX;
                    byte nextByte = tileMap.GetTile(i);
                    // Recorded even for tiles with no material, so UpdateMap does not flag them as
                    // changed again.
                    renderedVisualTypes[i] = nextByte;

                    Material tileMat;
                    if (tileMaterials.TryGetValue(nextByte, out tileMat))
                    {
                        var combine = new CombineInstance();
                        combine.mesh = tileMeshes[nextByte];
                        combine.transform = this.MakeTilePosMatrix(x, y,
                            tileMap.TileWidth, tileMap.TileHeight);
                        combineInstances[tileMat].Add(combine);
                    }
                }
            }
        }

        var i1 = 0;
        foreach (var kvp in combineInstances)
        {
            var combineFinal = new CombineInstance();
            var tempMesh = tempCombineMeshes[i1];
            tempMesh.CombineMeshes(kvp.Value.ToArray());
            combineFinal.mesh = tempMesh;
            combineFinal.transform = Matrix4x4.identity;
            combineInstancesOfDifferentMat.Add(combineFinal);
            i1++;
        }

        // MeshFilter.mesh gives each block its own mesh instance, which ClearMap later destroys.
        var finalMesh = blockMeshComponents.BlockMeshFilter.mesh;
        finalMesh.Clear();
        finalMesh.CombineMeshes(combineInstancesOfDifferentMat.ToArray(), false);
        blockMeshComponents.BlockMeshRenderer.materials = combineInstances.Select(kvp => kvp.Key).ToArray();

        // The scratch meshes and lists are emptied so the next block starts from nothing.
        foreach (var combineMesh in tempCombineMeshes)
        {
            combineMesh.Clear();
        }
        combineInstancesOfDifferentMat.Clear();

        foreach (var combineInstance in combineInstances.Values)
        {
            combineInstance.Clear();
        }
    }

    /// <summary>
    /// Scales x and y by tile size and z by 0.25, then translates to the tile's corner. For
    /// example, x 3 with tileWidth 0.5 lands at 1.5.
    /// </summary>
    private Matrix4x4 MakeTilePosMatrix(double x, double y, double tileWidth, double tileHeight)
    {
        var matrix = Matrix4x4.identity;
        matrix[0, 0] *= (float)tileWidth;
        matrix[1, 1] *= (float)tileHeight;
        matrix[2, 2] *= .25f;

        matrix[0, 3] = (float)(x * tileWidth);
        matrix[1, 3] = (float)(y * tileHeight);
        return matrix;
    }

    /// <summary>
    /// Each block's mesh instance is destroyed first, then the block objects themselves.
    /// </summary>
    private void ClearMap()
    {
        foreach (var blockMeshComponents in blocksMeshComponentsList)
        {
            GameObject.Destroy(blockMeshComponents.BlockMeshFilter.mesh);
        }
        blocksMeshComponentsList.Clear();
        var blocksContainerTransform = blocksContainer.transform;
        for (var i = blocksContainerTransform.childCount - 1; i >= 0; i--)
        {
            GameObject.Destroy(blocksContainerTransform.GetChild(i).gameObject);
        }
    }
}
