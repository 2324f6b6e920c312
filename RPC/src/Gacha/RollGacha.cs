/*
 * Request and reply for one gacha roll. The request gives a roll type and two flags for an
 * ads-based or ticket-based free roll. The reply describes the prize (id, sort order, count, type,
 * and whether an alternative reward was given), the wallet and an error. It also returns the
 * free-roll and ads timing state and a roulette seed at tag 110.
 */
using PBConfig;
using PBGame;
using ProtoBuf;
using RPC.Command;

namespace RPC.Gacha
{
    [ProtoContract]
    public class RollGacha : CommandBase
    {
        // REQUEST
        [ProtoMember(1)]
        public string RollType { get; set; }

        /// <summary>
        /// Both flags default to false when their tags are absent from the request.
        /// </summary>
        [ProtoMember(2)]
        public bool FreeAdsRoll { get; set; }

        [ProtoMember(3)]
        public bool FreeTicketsRoll { get; set; }

        // RESPONSE
        [ProtoMember(100)]
        public string PrizeUid { get; set; }

        [ProtoMember(101)]
        public int PrizeSortOrder { get; set; }

        [ProtoMember(102)]
        public int PrizeCount { get; set; }

        [ProtoMember(103)]
        public string PrizeType { get; set; }

        [ProtoMember(104)]
        public bool AlternativeReward { get; set; }

        [ProtoMember(105)]
        public Wallet UpdatedWallet { get; set; }

        [ProtoMember(106)]
        public RollGachaError Error { get; set; }

        [ProtoMember(107)]
        public int FreeRollsAdded { get; set; }

        [ProtoMember(108)]
        public int FreeRollsEarnedByAds { get; set; }

        [ProtoMember(109)]
        public double NextFreeRollTime { get; set; }

        [ProtoMember(110)]
        public int RouletteRandomSeed { get; set; }

        [ProtoMember(111)]
        public double NextAdsTimestamp { get; set; }
        [ProtoMember(112)]
        public double LastTimeAdsWatched { get; set; }
    }
}
