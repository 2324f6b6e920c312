/*
 * Response-only command that hands the client the gacha timing state: free-roll and ads
 * timestamps, the free-roll count, a roulette seed and an error. Tag 101 is not used.
 */
using ProtoBuf;
using RPC.Command;
using PBGame;
using PBConfig;

namespace RPC.Gacha
{
    [ProtoContract]
    public class StartGachaEvent : CommandBase
    {
        [ProtoMember(100)]
        public double NextFreeRollTime { get; set; }

        [ProtoMember(102)]
        public double LastFreeRollTimestamp { get; set; }

        [ProtoMember(103)]
        public int FreeRollsAvailable { get; set; }

        [ProtoMember(104)]
        public double LastTimeAdsWatched { get; set; }

        [ProtoMember(105)]
        public double NextAdsTimestamp { get; set; }

        [ProtoMember(106)]
        public StartGachaEventError Error { get; set; }
        
        [ProtoMember(107)]
        public int RouletteRandomSeed { get; set; }
    }
}
