/*
 * Response-only command for a watched gacha video. The reply gives the last ads time, the free
 * rolls earned by ads, the next ads time and an error.
 */
using ProtoBuf;
using RPC.Command;
using PBGame;


namespace RPC.Gacha
{
    [ProtoContract]
    public class WatchGachaVideo : CommandBase
    {
        [ProtoMember(100)]
        public double LastTimeAdsWatched { get; set; }

        [ProtoMember(101)]
        public int FreeRollsEarnedByAds { get; set; }

        [ProtoMember(102)]
        public WatchGachaVideoError Error { get; set; }

        [ProtoMember(103)]
        public double NextAdsTimestamp { get; set; }
    }
}
