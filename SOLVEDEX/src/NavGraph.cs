/*
 * Builds a navigation graph over a tile map and runs A* searches on it. BuildGraph scans each row
 * for standable cells with solid ground beneath and groups them into horizontal ground lines. It
 * adds teleport and spring nodes, then links nodes one way or both ways using side-by-side,
 * spring, jump and fall reachability tests. Nodes are indexed by position in a dictionary and also
 * kept in a list. Each search stores scores and parents on the nodes themselves and uses the
 * shared open and closed lists, so searches on one graph must run one at a time; Clear resets that
 * scratch state after each search.
 */
using System.Collections.Generic;
using System.Linq;
using SOLVEDEX;
using JetBrains.Annotations;
using UnityEngine;
using Math = System.Math;

public class NavGraph
{
    [NotNull]
    /// <summary>
    /// It is called when new path is found. Parameter is target position.
    /// </summary>
    public event System.Action<IVec2> OnPathFound = _ => { };

    /// <summary>
    /// Very fast search of nodes based on node's position.
    /// </summary>
    private readonly Dictionary<IVec2, NavNode> nodesDict = new Dictionary<IVec2, NavNode>();
    /// <summary>
    /// Holds the same nodes as nodesDict in insertion order, for index-based loops and random
    /// picks.
    /// </summary>
    private readonly List<NavNode> nodesList = new List<NavNode>();
    /// <summary>
    /// Scratch lists shared by every search and emptied by Clear; Contains and Remove on them are
    /// linear scans.
    /// </summary>
    private readonly List<NavNode> openList = new List<NavNode>();
    private readonly List<NavNode> closedList = new List<NavNode>();

    /// <summary>
    /// A position that is already taken keeps its first node, and the newcomer is logged and left
    /// out of both collections. Teleports are added before springs, and springs before ground
    /// cells.
    /// </summary>
    private void AddNode([NotNull]NavNode navNode)
    {
        if (nodesDict.ContainsKey(navNode.Position))
        {
            NavNode collidingNode = nodesDict[navNode.Position];
            Debug.LogErrorFormat("Nav graph building is trying to add node {0} with position {1}, but there is already node {2}", navNode.Type, navNode.Position, collidingNode.Type);
            return;
        }

        nodesDict.Add(navNode.Position, navNode);
        nodesList.Add(navNode);
    }

    /// <summary>
    /// Searches every ordered pair of distinct nodes, so n nodes cost n*(n-1) searches. It keeps
    /// going after a failure, so each unreachable pair logs its own warning.
    /// </summary>
    public bool TestForConnectivity()
    {
        bool isConnected = true;
        for (int i = 0; i < nodesList.Count; ++i)
        {
            for (int j = 0; j < nodesList.Count; ++j)
            {
                if (i == j)
                {
                    continue;
                }

                NavNode startNode = nodesList[i];
                NavNode endNode = nodesList[j];
                var path = new Stack<NavNode>();
                isConnected &= AStarSearch(startNode, endNode, ref path);
            }
        }
        return isConnected;
    }

    [NotNull]
    public static NavGraph BuildGraph([NotNull] TileMap tileMap, [NotNull] JumpDatabase jumpDatabase)
    {
        var navGraph = new NavGraph();
        var groundLines = new List<List<NavNode>>();
        var teleportCreatorPositions = tileMap.GetCreatorPositions<TeleportCreator>();
        var springCreatorPositions = tileMap.GetCreatorPositions<SpringCreator>();
        var diagonalSpringCreatorPositions = tileMap.GetCreatorPositions<DiagonalSpringCreator>();

        var teleportGroups = tileMap.GetTeleportGroups();
        var currentLine = new List<NavNode>();

        // find all suitable ground in map
        for (int y = 1; y < tileMap.height; y++)
        {
            for (int x = 0; x < tileMap.width; x++)
            {
                var currentPosition = new IVec2(x, y);
                // Row 0 is skipped because a standable cell needs a solid tile below it. Creator
                // cells are left out so that they get their own typed nodes instead.
                bool isStandable = tileMap.GetTileProps(x, y).Standable && tileMap.GetTileProps(x, y - 1).solid && // there must be obstacle below
                    !teleportCreatorPositions.Contains(currentPosition) &&
                    !springCreatorPositions.Contains(currentPosition) &&
                    !diagonalSpringCreatorPositions.Contains(currentPosition);
                if (isStandable)
                {
                    var node = new NavNode(x, y);
                    currentLine.Add(node);
                    continue;
                }

                // Any non-standable cell closes the current run, and the check after the x loop
                // closes it at the row end, so lines never wrap between rows. Example: standable
                // cells at x 2, 3, 4 and 7 give lines [2..4] and [7].
                if (currentLine.Count > 0)
                {
                    groundLines.Add(currentLine);
                    currentLine = new List<NavNode>();
                }
            }

            if (currentLine.Count > 0)
            {
                groundLines.Add(currentLine);
                currentLine = new List<NavNode>();
            }
        }

        var teleports = new List<NavNode>();
        // Teleport nodes sit on the creator cells themselves.
        for (int i = 0; i < teleportCreatorPositions.Count; ++i)
        {
            var pos = teleportCreatorPositions[i];
            var teleportNode = new NavNode(pos.x, pos.y) { Type = NavNode.NavNodeType.Teleport };
            teleports.Add(teleportNode);
        }

        // teleportGroups[i] is read as the group of the i-th creator position. Teleports with
        // equal group values are linked both ways to every other member of that group.
        for (int i = 0; i < teleportGroups.Count; ++i)
        {
            for (int j = i+1; j < teleportGroups.Count; ++j)
            {
                var node1 = teleports[i];
                var node2 = teleports[j];
                int group1 = teleportGroups[i];
                int group2 = teleportGroups[j];
                if (group1 == group2)
                {
                    node1.AddLinkTo(node2);
                    node2.AddLinkTo(node1);
                }
            }
        }

        foreach (var teleport in teleports)
        {
            navGraph.AddNode(teleport);
        }

        // Spring nodes are placed one cell above their creator position.
        var standingSprings = springCreatorPositions
            .Select(springPosition => new NavNode(springPosition.x, springPosition.y + 1))
            .ToList();
        foreach (var spring in standingSprings)
        {
            spring.Type = NavNode.NavNodeType.Spring;
        }

        foreach (var standingSpring in standingSprings)
        {
            navGraph.AddNode(standingSpring);
        }

        var diagSprings = diagonalSpringCreatorPositions
            .Select(diagonalSpringPosition => new NavNode(diagonalSpringPosition.x, diagonalSpringPosition.y + 1))
            .ToList();

        foreach (var diagSpring in diagSprings)
        {
            diagSpring.Type = NavNode.NavNodeType.DiagonalSpring;
        }

        foreach (var diagSpring in diagSprings)
        {
            navGraph.AddNode(diagSpring);
        }

        // links in springs
        var allSprings = standingSprings.Concat(diagSprings).ToList();
        // Springs of either kind that sit side by side in one row are linked both ways.
        for (int i = 0; i < allSprings.Count; ++i)
        {
            for (int j = i + 1; j < allSprings.Count; ++j)
            {
                NavNode spr1 = allSprings[i];
                NavNode spr2 = allSprings[j];

                if (AreHorizontalNeighbours(spr1, spr2))
                {
                    spr1.AddLinkTo(spr2);
                    spr2.AddLinkTo(spr1);
                }
            }
        }

        var edgesAndSingleNodes = new List<NavNode>();
        foreach (var line in groundLines)
        {
            // Only the ends of a line take part in links between lines. A one-cell line keeps the
            // default Floor type and serves as its own edge. Lines are never empty, so line[0] is
            // valid.
            if (line.Count > 1)
            {
                NavNode leftEdgeNode = line[0];
                NavNode rightEdgeNode = line[line.Count - 1];
                leftEdgeNode.Type = NavNode.NavNodeType.Edge;
                rightEdgeNode.Type = NavNode.NavNodeType.Edge;
                edgesAndSingleNodes.Add(leftEdgeNode);
                edgesAndSingleNodes.Add(rightEdgeNode);
            }
            else
            {
                edgesAndSingleNodes.Add(line[0]);
            }
        }


        foreach (var spring in standingSprings)
        {
            foreach (var testNode in edgesAndSingleNodes)
            {
                // Springing goes one way, from the spring up to a target 2 to 7 rows higher. A
                // side-by-side target instead gets walking links both ways, and because of the
                // else a pair that passes the spring test gets no back link here.
                if (CanSpringFromTo(spring.Position, testNode.Position, tileMap))
                {
                    spring.AddLinkTo(testNode);
                }
                else if (AreHorizontalNeighbours(spring, testNode))
                {
                    testNode.AddLinkTo(spring);
                    spring.AddLinkTo(testNode);
                }
            }

            foreach (var otherSpring in standingSprings)
            {
                if (spring == otherSpring)
                {
                    continue;
                }

                // Only the link from this spring to the other is added; the reverse is tested when
                // the loop reaches the other spring.
                if (CanSpringFromTo(spring.Position, otherSpring.Position, tileMap) ||
                    CanFallFromTo(spring.Position, otherSpring.Position, tileMap))
                {
                    spring.AddLinkTo(otherSpring);
                }
            }
        }

        foreach (var diagSpring in diagSprings)
        {
            // Diagonal springs get only walking links to edges here; the ground loop below adds
            // jump links to them and fall links from them.
            foreach (var testNode in edgesAndSingleNodes)
            {
                if (AreHorizontalNeighbours(diagSpring, testNode))
                {
                    testNode.AddLinkTo(diagSpring);
                    diagSpring.AddLinkTo(testNode);
                }
            }
        }

        // link single and edge nodes between them
        int edgeAndSingleCount = edgesAndSingleNodes.Count;
        // Each unordered pair is tested in both directions, since reach is not symmetric: a fall
        // only goes downward.
        for (int i = 0; i < edgeAndSingleCount; ++i)
        {
            for (int j = i + 1; j < edgeAndSingleCount; ++j)
            {
                NavNode node = edgesAndSingleNodes[i];
                NavNode testNode = edgesAndSingleNodes[j];
                if (CanJumpFromTo(node.Position, testNode.Position, tileMap, jumpDatabase) ||
                    CanFallFromTo(node.Position, testNode.Position, tileMap))
                {
                    node.AddLinkTo(testNode);
                }

                if (CanJumpFromTo(testNode.Position, node.Position, tileMap, jumpDatabase) ||
                    CanFallFromTo(testNode.Position, node.Position, tileMap))
                {
                    testNode.AddLinkTo(node);
                }
            }
        }

        foreach (var ground in groundLines)
        {
            for (int i = 0; i < ground.Count; ++i)
            {
                // Each cell links to both of its line neighbours, so every step along a line ends
                // up linked both ways.
                int prevIndex = i - 1;
                int nextIndex = i + 1;

                NavNode node = ground[i];

                if (prevIndex > -1)
                {
                    node.AddLinkTo(ground[prevIndex]);
                }

                if (nextIndex < ground.Count)
                {
                    node.AddLinkTo(ground[nextIndex]);
                }

                foreach (var otherTeleport in teleports)
                {
                    // A teleport next to a ground cell is linked both ways by walking; otherwise
                    // each direction is tested separately for a jump or a fall.
                    if (AreHorizontalNeighbours(node, otherTeleport))
                    {
                        node.AddLinkTo(otherTeleport);
                        otherTeleport.AddLinkTo(node);
                    } else
                    {
                        if (CanJumpFromTo(otherTeleport.Position, node.Position, tileMap, jumpDatabase) ||
                            CanFallFromTo(otherTeleport.Position, node.Position, tileMap))
                        {
                            otherTeleport.AddLinkTo(node);
                        }

                        if (CanJumpFromTo(node.Position, otherTeleport.Position, tileMap, jumpDatabase) ||
                            CanFallFromTo(node.Position, otherTeleport.Position, tileMap))
                        {
                            node.AddLinkTo(otherTeleport);
                        }
                    }
                }

                foreach (var spring in allSprings)
                {
                    // Ground cells reach a spring only by jumping, and are reached from one only
                    // by falling.
                    if (CanJumpFromTo(node.Position, spring.Position, tileMap, jumpDatabase))
                    {
                        node.AddLinkTo(spring);
                    }

                    if (CanFallFromTo(spring.Position, node.Position, tileMap))
                    {
                        spring.AddLinkTo(node);
                    }
                }

                // add the whole line to nav graph
                navGraph.AddNode(node);
            }

            // add direct links from one edge to another if there are no obstacles between them
            for (int i = 1; i < ground.Count - 1; ++i)
            {
                // Interior cells, index 1 to Count-2, are linked with every edge or single node,
                // their own line's ends included, and lines shorter than three cells skip this.
                // Edges reach interior cells by jump or fall, while interior cells reach edges
                // only by jump.
                for (int j = 0; j < edgesAndSingleNodes.Count; ++j)
                {
                    NavNode node = ground[i];
                    NavNode testNode = edgesAndSingleNodes[j];
                    if (CanJumpFromTo(testNode.Position, node.Position, tileMap, jumpDatabase) ||
                        CanFallFromTo(testNode.Position, node.Position, tileMap))
                    {
                        testNode.AddLinkTo(node);
                    }

                    if (CanJumpFromTo(node.Position, testNode.Position, tileMap, jumpDatabase))
                    {
                        node.AddLinkTo(testNode);
                    }
                }
            }
        }

        return navGraph;
    }

    [CanBeNull]
    public NavNode GetNode(IVec2 pos)
    {
        NavNode node;
        nodesDict.TryGetValue(pos, out node);
        return node;
    }

    private static bool AreHorizontalNeighbours(NavNode a, NavNode b)
    {
        IVec2 posA = a.Position;
        IVec2 posB = b.Position;
        // The two nodes must be in the same row and exactly one column apart; diagonal or equal
        // positions do not count.
        bool res = posA.y == posB.y && Math.Abs(posA.x - posB.x) == 1;
        return res;
    }

    private static bool CanSpringFromTo(IVec2 start, IVec2 end, TileMap tileMap)
    {
        // The result depends only on the offset, and the end must lie above the start. Example:
        // (5,3) to (7,8) gives xLen 2 and yLen 5, which passes, while (5,3) to (5,4) gives yLen 1
        // and fails.
        int xLen = Math.Abs(start.x - end.x);
        int yLen = end.y - start.y;
        bool result = yLen > 1 && yLen < 8 && xLen <= 4;
        return result;
    }

    private static bool CanJumpFromTo(IVec2 start, IVec2 end, TileMap tilemap, JumpDatabase jumpDatabase)
    {
        // The offset must be a jump that the database knows. Only then is an L-shaped corridor
        // checked for solid tiles, and each loop includes both end cells.
        IVec2 rcp = end - start;
        bool connected = jumpDatabase.RcpExists(rcp);
        if (connected)
        {
            // SimplePhysics always first works with x axis and then with y, so we do the same
            int xStep = end.x >= start.x ? 1 : -1;
            int yStep = end.y >= start.y ? 1 : -1;

            int xTestY = 0;
            int yTestX = 0;
            // Example: (2,5) to (4,3) goes down, so row 5 is checked from x 2 to 4 and column 4
            // from y 5 to 3. Going up from (4,3) to (2,5) checks row 5 from x 4 to 2 and column 4
            // from y 3 to 5. Equal rows take the upward branch.
            if (start.y > end.y)
            {
                // jumping from high to down
                xTestY = start.y; // it must be free
                yTestX = end.x; // it must be free
            }
            else
            {
                // jumping from down to up
                xTestY = end.y; // it must be free
                yTestX = start.x; // it must be free
            }

            if (xStep > 0)
            {
                for (var x = start.x; x <= end.x; x += xStep)
                {
                    if (tilemap.GetTileProps(x, xTestY).solid)
                    {
                        return false;
                    }
                }
            }
            else
            {
                for (var x = start.x; x >= end.x; x += xStep)
                {
                    if (tilemap.GetTileProps(x, xTestY).solid)
                    {
                        return false;
                    }
                }
            }

            if (yStep > 0)
            {
                for (var y = start.y; y <= end.y; y += yStep)
                {
                    if (tilemap.GetTileProps(yTestX, y).solid)
                    {
                        return false;
                    }
                }
            }
            else
            {
                for (var y = start.y; y >= end.y; y += yStep)
                {
                    if (tilemap.GetTileProps(yTestX, y).solid)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        return false;
    }

    private static bool CanFallFromTo(IVec2 start, IVec2 end, TileMap tilemap)
    {
        IVec2 rcp = end - start;
        // The end must be one column to the side and strictly lower.
        bool directlyBelow = Math.Abs(rcp.x) == 1 && rcp.y < 0;
        if (directlyBelow)
        {
            // Example: (3,6) to (4,2) tests (4,6), (4,5), (4,4) and (4,3); the end cell itself is
            // not tested.
            for (var y = start.y; y > end.y; y--)
            {
                if (tilemap.GetTileProps(end.x, y).solid)
                {
                    return false;
                }
            }
            return true;
        }

        return false;
    }

    /// <summary>
    /// Zeroes the scores and drops the parents on every indexed node, then empties both scratch
    /// lists, so the next search starts fresh.
    /// </summary>
    private void Clear()
    {
        foreach (var navNode in nodesDict.Values)
        {
            navNode.ResetTemporaryValues();
        }

        openList.Clear();
        closedList.Clear();
    }

    private bool TryGetNodeUnderPosition(Vec2 position, out NavNode node)
    {
        node = null;
        var pos = (IVec2)(position);
        // Walks down the column from the position's row to row 1 and takes the first node found,
        // so a point in the air maps to a node beneath it; row 0 is never checked.
        for (int y = pos.y; y > 0; y--)
        {
            nodesDict.TryGetValue(new IVec2(pos.x, y), out node);
            if (node != null)
            {
                break;
            }
        }

        return node != null;
    }

    /// <summary>
    /// The caller's list is cleared first. Each pick is drawn independently over the whole node
    /// list, so a node can appear more than once.
    /// </summary>
    public void ChooseRandomNodes(List<NavNode> nodes, int count, SOLVEDEX.Rng rng)
    {
        nodes.Clear();
        for (var i = 0; i < count; i++)
        {
            nodes.Add(nodesList[rng.MaxI(nodesList.Count)]);
        }
    }

    /// <summary>
    /// A* path search
    /// </summary>
    public bool AStarSearch(Vec2 startPosition, Vec2 targetPosition, ref Stack<NavNode> path, out NavNode target)
    {
        // target is set only when both positions resolve to nodes. If they resolve to the same
        // node, target is set but the search returns false with an empty path.
        target = null;
        NavNode startNode = null;
        NavNode targetNode = null;
        TryGetNodeUnderPosition(startPosition, out startNode);
        TryGetNodeUnderPosition(targetPosition, out targetNode);
        if (startNode == null)
        {
            Clear();
            return false;
        }

        if (targetNode == null)
        {
            Clear();
            return false;
        }

        target = targetNode;
        return AStarSearch(startNode, targetNode, ref path);
    }

    private bool AStarSearch(NavNode startNode, NavNode targetNode, ref Stack<NavNode> path)
    {
        // Emptied up front, so every false return from this method leaves the path empty.
        path.Clear();
        if (startNode == targetNode)
        {
            return false;
        }

        // The start's gScore is 0 from construction or the last Clear, so its f is just the
        // heuristic.
        startNode.fScore = HScore(startNode.Position, targetNode.Position);
        openList.Add(startNode);

        IVec2 pos = new IVec2();

        while (openList.Count > 0)
        {
            // Linear scan of the open list; on ties the earlier entry wins.
            NavNode currentNode = GetLowestFScoreNode(openList);
            if (currentNode == targetNode)
            {
                // Each node is pushed while walking back from the target, and the walk stops when
                // the next node has no parent. The start is therefore never pushed and the top of
                // the stack is the first step. Example: S, A, T pops A then T.
                NavNode node = targetNode;
                pos = targetNode.Position;
                do
                {
                    path.Push(node);
                    if (node == null)
                    {
                        Debug.LogError("Null node during path building, path length = " + path.Count);
                    }

                    node = node.parent;
                }
                while (node.parent != null);

                break;
            }

            // Closed nodes are never reopened, even if a cheaper route to them appears later.
            openList.Remove(currentNode);
            closedList.Add(currentNode);
            for (int i = 0; i < currentNode.Neighbours.Count; ++i)
            {
                var nextNode = currentNode.Neighbours[i];
                if (closedList.Contains(nextNode))
                {
                    continue;
                }

                var movementCost = GetMovementCost(currentNode, nextNode);
                var newGScore = currentNode.gScore + movementCost;
                // An open node is updated only by a strictly cheaper route, so ties keep the older
                // parent.
                if (openList.Contains(nextNode))
                {
                    if (newGScore < nextNode.gScore)
                    {
                        nextNode.gScore = newGScore;
                        nextNode.fScore = nextNode.gScore + HScore(nextNode.Position, targetNode.Position);
                        nextNode.parent = currentNode;
                    }
                }
                else
                {
                    nextNode.gScore = newGScore;
                    nextNode.fScore = nextNode.gScore + HScore(nextNode.Position, targetNode.Position);
                    nextNode.parent = currentNode;
                    openList.Add(nextNode);
                }
            }
        }

        // Runs whether or not a path was found and wipes the parent links, which the stack no
        // longer needs.
        Clear();

        if (path.Count > 0)
        {
            // pos holds the target position only when the target was reached.
            OnPathFound(pos);
            return true;
        }
        else
        {
            Debug.LogWarningFormat("No path exists for start = {0};{1} and target = {2};{3}", startNode.Position.x, startNode.Position.y, targetNode.Position.x, targetNode.Position.y);
            return false;
        }
    }


    private NavNode GetLowestFScoreNode(List<NavNode> list)
    {
        NavNode lowestFScoreNode = list[0];
        for (int i = 1; i < list.Count; ++i)
        {
            if (list[i].fScore < lowestFScoreNode.fScore)
            {
                lowestFScoreNode = list[i];
            }
        }

        return lowestFScoreNode;
    }

    /// <summary>
    /// A move between side-by-side nodes, or any move out of a teleport, costs 1. Other moves cost
    /// the larger of the column and row distance. Example: (2,5) to (4,1) costs max(2,4) = 4.
    /// </summary>
    private double GetMovementCost(NavNode sourceNode, NavNode targetNode)
    {
        IVec2 sourcePosition = sourceNode.Position;
        IVec2 targetPosition = targetNode.Position;

        double movementCost = 0;

        if (AreHorizontalNeighbours(sourceNode, targetNode) || sourceNode.Type == NavNode.NavNodeType.Teleport)
        {
            movementCost = 1;
        }
        else
        {
            double xDiff = SOLVEDEX.Math.Abs(targetPosition.x - sourcePosition.x);
            double yDiff = SOLVEDEX.Math.Abs(targetPosition.y - sourcePosition.y);
            movementCost = SOLVEDEX.Math.Max(xDiff, yDiff);
        }

        return movementCost;
    }

    /// <summary>
    /// The heuristic is the length of the offset to the target, as returned by IVec2.Length.
    /// </summary>
    private double HScore(IVec2 sourcePosition, IVec2 targetPosition)
    {
        double score = (targetPosition - sourcePosition).Length();
        return score;
    }
}

/// <summary>
/// A graph vertex at a tile position, holding its outgoing links and the per-search A* fields.
/// </summary>
public class NavNode
{
    public enum NavNodeType : byte
    {
        Floor,
        Edge,
        Teleport,
        Spring,
        DiagonalSpring,
    }

    /// <summary>
    /// Holds outgoing links only. AddLinkTo appends without checking for repeats, so a two-way
    /// connection takes one call on each node.
    /// </summary>
    private readonly List<NavNode> _nodeLinks = new List<NavNode>();
    public NavNode()
    {
        Position = new IVec2();
    }

    public NavNode(int x, int y)
    {
        Position = new IVec2(x, y);
    }

    public IVec2 Position { get; private set; }

    public NavNodeType Type { get; set; }

    /// <summary>
    /// Scratch values written during NavGraph's search and reset by ResetTemporaryValues. parent is
    /// the predecessor on the best route found so far.
    /// </summary>
    public double gScore;
    public double fScore;
    public NavNode parent;

    public IList<NavNode> Neighbours { get { return _nodeLinks; } }

    public void ResetTemporaryValues()
    {
        gScore = fScore = 0;
        parent = null;
    }

    public void AddLinkTo(NavNode navNode)
    {
        _nodeLinks.Add(navNode);
    }
}
