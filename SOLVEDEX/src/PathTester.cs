/*
 * Debug component for trying the navigation graph in a running level. BuildGraph must be called
 * first and times the graph construction. After that, the click handlers mark the player's current
 * cell as start or target and run a timed search between the stored positions, spawning a quad on
 * each path cell. Other handlers check whole-graph connectivity or remove every spawned marker.
 * Every handler except the clear handler warns and returns while no graph exists.
 */
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class PathTester : MonoBehaviour
{
    private NavGraph navGraph;
    private SOLVEDEX.Player player;

    private GameObject startQuadPrefab;
    private GameObject targetQuadPrefab;
    private GameObject pathQuadPrefab;

    private GameObject startQuad;
    private GameObject targetQuad;

    // needed because player may move while graph building or path finding
    private SOLVEDEX.Vec2 startPosition;
    private SOLVEDEX.Vec2 targetPosition;

    private void Awake()
    {
        // Marker prefabs are loaded from Resources. Each spawned copy is parented to this object,
        // so ClickClearPath can find it.
        startQuadPrefab = Resources.Load<GameObject>("AITestingTools/StartQuad");
        targetQuadPrefab = Resources.Load<GameObject>("AITestingTools/TargetQuad");
        pathQuadPrefab = Resources.Load<GameObject>("AITestingTools/PathQuad");
    }

    public void BuildGraph(SOLVEDEX.GameState gameState, JumpDatabase jumpDatabase)
    {
        // The first player's position feeds both the start and the target clicks.
        player = gameState.players[0];
        var watch = new Stopwatch();
        watch.Start();
        navGraph = NavGraph.BuildGraph(gameState.tilemap, jumpDatabase);
        watch.Stop();

        Debug.LogFormat("Graph building time for this level is {0} msecs", watch.ElapsedMilliseconds);
    }

    public void ClickSetStart()
    {
        if (navGraph == null)
        {
            Debug.LogWarning("Build graph first");
            return;
        }

        if (startQuad != null)
        {
            Destroy(startQuad);
        }

        startPosition = player.pos;
        // The marker sits at the centre of the floored cell; for example, (3.7, 2.2) gives (3.5,
        // 2.5).
        Vector3 pos = new Vector3((float)SOLVEDEX.Math.Floor(startPosition.x) + 0.5f, (float)SOLVEDEX.Math.Floor(startPosition.y) + 0.5f, 0);
        startQuad = Instantiate(startQuadPrefab, pos, Quaternion.identity);
        startQuad.transform.SetParent(transform);
    }

    public void ClickSetTarget()
    {
        if (navGraph == null)
        {
            Debug.LogWarning("Build graph first");
            return;
        }

        targetPosition = player.pos;
        SetTarget((SOLVEDEX.IVec2)player.pos);
    }

    /// <summary>
    /// Only moves the target marker. The parameter hides the field, so the position that
    /// ClickFindPath uses is stored by ClickSetTarget, not here.
    /// </summary>
    public void SetTarget(SOLVEDEX.IVec2 targetPosition)
    {
        if (targetQuad != null)
        {
            Destroy(targetQuad);
        }

        Vector3 pos = new Vector3((float)SOLVEDEX.Math.Floor(targetPosition.x) + 0.5f, (float)SOLVEDEX.Math.Floor(targetPosition.y) + 0.5f, 0);
        targetQuad = Instantiate(targetQuadPrefab, pos, Quaternion.identity);
        targetQuad.transform.SetParent(transform);
    }

    public void ClickFindPath()
    {
        if (navGraph == null)
        {
            Debug.LogWarning("Build graph first");
            return;
        }

        var path = new Stack<NavNode>();
        NavNode target;

        var watch = new Stopwatch();
        watch.Start();
        bool pathFound = navGraph.AStarSearch(startPosition, targetPosition, ref path, out target);
        watch.Stop();

        Debug.LogFormat("Path finding time is {0} msecs", watch.ElapsedMilliseconds);

        if (pathFound)
        {
            // Enumerates from the first step to the target, and the start cell gets no quad. z 0.1
            // keeps path quads apart from the markers at z 0.
            foreach (NavNode node in path)
            {
                Vector3 pos = new Vector3(node.Position.x + 0.5f, node.Position.y + 0.5f, 0.1f);
                var quad = Instantiate(pathQuadPrefab, pos, Quaternion.identity);
                quad.transform.SetParent(transform);
            }
        }
    }

    public void ClickTestGraph()
    {
        if (navGraph == null)
        {
            Debug.LogWarning("Build graph first");
            return;
        }

        // Only success is logged here; each unreachable pair already reported its own warning from
        // the search.
        if (navGraph.TestForConnectivity())
        {
            Debug.Log("Graph is connected!");
        }
    }

    public void ClickClearPath()
    {
        // The count is read once, and Unity's Destroy takes effect later in the frame, so the
        // indices stay valid throughout. The start and target markers are removed too.
        int childCount = transform.childCount;
        for (int i = 0; i < childCount; ++i)
        {
            var child = transform.GetChild(i).gameObject;
            Destroy(child);
        }
    }

}
