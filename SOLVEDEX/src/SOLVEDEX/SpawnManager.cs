/*
 * Collects spawn points from special tile ids in a tile map (common, team 0 and team 1) and tracks
 * which ones are blocked by nearby living players. It picks random spawn positions through the
 * game state's random generator. ReadSpawnTiles or the editor helpers fill the lists, and Update
 * recomputes blocking each tick. GetSpawnPointPos prefers unblocked points and then blocks the one
 * it chose, so a second spawn before the next Update goes elsewhere.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SOLVEDEX
{
    /// <summary>
    /// A position plus a blocked flag. It can be copied for prediction like the manager that owns
    /// it.
    /// </summary>
    public class SpawnPoint : IPrediction<SpawnPoint>
    {
        private PredictionData<SpawnPoint> prediction;
        public Vec2 Pos { get; private set; }
        public bool BlockedByPlayer { get; private set; }

        public SpawnPoint(Vec2 pos, bool blockedByDefault = false)
        {
            Pos = pos;
            BlockedByPlayer = blockedByDefault;
        }

        /// <summary>
        /// Required by the new() constraint of PredictionData, which builds empty instances before
        /// copying into them.
        /// </summary>
        public SpawnPoint()
        {
        }

        public void Block()
        {
            BlockedByPlayer = true;
        }

        public void Unblock()
        {
            BlockedByPlayer = false;
        }

        public SpawnPoint GetPredictionInstance()
        {
            return prediction.GetInstance(this);
        }

        public void CopyForPrediction(SpawnPoint src)
        {
            Pos = src.Pos;
            BlockedByPlayer = src.BlockedByPlayer;
        }
    }

    public class SpawnManager : IPrediction<SpawnManager>
    {
        /// <summary>
        /// These ids sit just above the id 250 that TileMap reserves for its empty solid tile.
        /// </summary>
        private const byte _commonSpawnTile = 251; // common spawn, for FFA
        private const byte _team0SpawnTile = 252; // for team 1
        private const byte _team1SpawnTile = 253; // for team 2
        private PredictionData<SpawnManager> prediction;
        /// <summary>
        /// A static scratch list shared by every instance. It is cleared after each pick, so it is
        /// empty between calls.
        /// </summary>
        private static readonly List<int> _freeSpawnPointsIndicies = new List<int>();

        private List<SpawnPoint> _commonSpawnPoints = new List<SpawnPoint>();
        private List<SpawnPoint> _team0SpawnPoints = new List<SpawnPoint>();
        private List<SpawnPoint> _team1SpawnPoints = new List<SpawnPoint>();

        public SpawnManager()
        {
        }

        public void ReadSpawnTiles(TileMap tileMap)
        {
            // The scan is row by row, so within each list the points are ordered by y and then x.
            // ReplaceSpawnPoint indexes follow that order.
            for (var y = 0; y < tileMap.height; y++)
            {
                for (var x = 0; x < tileMap.width; x++)
                {
                    var tile = tileMap.GetTile(x, y);
                    if (!IsSpawnTile(tile))
                        continue;

                    var pos = tileMap.GetTileCenterPos(x, y);
                    var point = new SpawnPoint(pos);

                    switch (tile)
                    {
                        case _commonSpawnTile:
                            _commonSpawnPoints.Add(point);
                            break;
                        case _team0SpawnTile:
                            _team0SpawnPoints.Add(point);
                            break;
                        case _team1SpawnTile:
                            _team1SpawnPoints.Add(point);
                            break;
                    }
                }
            }
        }

        public void AddSpawnPoint(Vec2 pos, int team) // for CM in editor
        {
            var list = GetSpawnPointsList(team);
            list.Add(new SpawnPoint(pos));
        }

        /// <summary>
        /// Team -1 selects the common list. Any team other than -1, 0 or 1 throws
        /// InvalidOperationException from GetSpawnPointsList.
        /// </summary>
        public void ReplaceSpawnPoint(int index, Vec2 pos, int team = -1) // for CM in editor
        {
            var list = GetSpawnPointsList(team);
            if (index < 0 || index >= list.Count)
            {
                throw new ArgumentOutOfRangeException("Spawn point index out of range");
            }

            list[index] = new SpawnPoint(pos);
        }

        private bool IsSpawnTile(byte tile)
        {
            return tile == _commonSpawnTile ||
                   tile == _team0SpawnTile ||
                   tile == _team1SpawnTile;
        }

        /// <summary>
        /// Gathers the indexes of unblocked points and draws one of them. For example, with three
        /// points and index 1 blocked, the free list is [0, 2] and the draw picks one of those two.
        /// </summary>
        public Vec2 GetSpawnPointPos(GameState state, int team = -1)
        {
            var spawnPointsList = GetSpawnPointsList(team);
            for (var i = 0; i < spawnPointsList.Count; ++i)
            {
                var point = spawnPointsList[i];
                if (!point.BlockedByPlayer)
                    _freeSpawnPointsIndicies.Add(i);
            }

            var pointIndex = 0;
            // When every point is blocked, the draw falls back to any point in the list.
            pointIndex = _freeSpawnPointsIndicies.Count > 0
                ? _freeSpawnPointsIndicies[state.rng.MaxI(_freeSpawnPointsIndicies.Count)]
                : state.rng.MaxI(spawnPointsList.Count);
            _freeSpawnPointsIndicies.Clear();

            if (spawnPointsList.Count <= 0)
            {
                Debug.LogError("No spawn points found");
            }

            var spawnPoint = spawnPointsList[pointIndex];
            // Blocking right away spreads out several spawns that happen before the next Update
            // clears the flag.
            spawnPoint.Block();

            return spawnPoint.Pos;
        }
        
        public void UnblockSpawnPoints()
        {
            foreach (var sp in GetAllSpawnPoints())
            {
                sp.Unblock();
            }
        }

        /// <summary>
        /// Recomputes every block flag from scratch. A point is blocked when any player who is not
        /// dead is closer than 2 units. A player offset by (1.5, 1.5) gives 4.5 against 4.0, so
        /// that point stays free.
        /// </summary>
        public void Update(GameState state)
        {
            foreach (var point in GetAllSpawnPoints())
            {
                point.Unblock();
                var pointPos = point.Pos;

                foreach (var player in state.players)
                {
                    if (player.IsDead())
                        continue;

                    var playerPos = player.pos;
                    if ((pointPos - playerPos).LengthSquared() < 2.0 * 2.0) // Radius of block area is 2.0
                    {
                        point.Block();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Yields the common points first, then team 0, then team 1.
        /// </summary>
        private IEnumerable<SpawnPoint> GetAllSpawnPoints()
        {
            for (var team = -1; team <= 1; team++)
            {
                var list = GetSpawnPointsList(team);
                foreach (var point in list)
                {
                    yield return point;
                }
            }
        }

        private List<SpawnPoint> GetSpawnPointsList(int team)
        {
            switch (team)
            {
                case -1:
                    return _commonSpawnPoints;
                case 0:
                    return _team0SpawnPoints;
                case 1:
                    return _team1SpawnPoints;
            }

            throw new InvalidOperationException($"Team {team} not found");
        }

        public SpawnManager GetPredictionInstance()
        {
            return prediction.GetInstance(this);
        }

        /// <summary>
        /// Only the three point lists are carried over. The static scratch list needs no copy
        /// because it is empty between calls.
        /// </summary>
        public void CopyForPrediction(SpawnManager src)
        {
            _commonSpawnPoints.CopyInstancesForPrediction(src._commonSpawnPoints);
            _team0SpawnPoints.CopyInstancesForPrediction(src._team0SpawnPoints);
            _team1SpawnPoints.CopyInstancesForPrediction(src._team1SpawnPoints);
        }
    }
}
