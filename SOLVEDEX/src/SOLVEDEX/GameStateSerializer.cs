/*
 * Reduces a GameState's players to match-end data. It produces a byte record of each OwnerId with
 * its score, an Adler32 checksum over positions, speeds and scores, and an RPC stats testimony.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Linq;

namespace SOLVEDEX
{
    public static class GameStateSerializer
    {
        public static byte[] GetEndMatchValidationData(GameState gameState)
        {
            // The initial capacity fits four players' id and score pairs (32 bytes); entries
            // follow the order of the players list.
            var writer = new OutBuffer(sizeof(int) * 2 * 4);
            foreach (var player in gameState.players)
            {
                var stat = player.PlayerStats;
                writer.WriteInt32(player.OwnerId);
                writer.WriteInt32(stat.score);
            }

            return writer.CopyWrittenBytes();
        }

        public static uint GetChecksum(GameState gameState)
        {
            var csum = new Adler32();
            // The checksum depends on player order and on exact double values, so two states agree
            // only when both match.
            foreach (var player in gameState.players)
            {
                csum.AddDouble(player.pos.x);
                csum.AddDouble(player.pos.y);
                csum.AddDouble(player.spd.x);
                csum.AddDouble(player.spd.y);
                csum.AddInt(player.PlayerStats.score);
            }
            return csum.Get();
        }

        /// <summary>
        /// Can be checked for null in match manager.
        /// </summary>
        public static RPC.Match.InGameStatsTestimony GetGameStatsTestimony(GameState gameState)
        {
            var rpcStats = new RPC.Match.InGameStatsTestimony();
            rpcStats.PlayerStats = new List<RPC.Match.InPlayerMatchStats>();
            // A null state yields an empty stats list, never a null result.
            if (gameState != null)
            {
                // Sorted by OwnerId so that the list does not depend on join order.
                foreach (var player in gameState.players.OrderBy(p => p.OwnerId))
                {
                    var localStat = player.PlayerStats;
                    rpcStats.PlayerStats.Add(new RPC.Match.InPlayerMatchStats
                    {
                        Uid = player.GrimesUid,
                        CharacterUid = player.CharacterUid,
                        Scores = localStat.score,
                        Kills = localStat.kills,
                        Deaths = localStat.deaths,
                        Team = player.team
                    });
                }
            }

            return rpcStats;
        }
    }
}
