/*
 * Protobuf-net contracts for streak rewards. StreakRewardConfig holds arrays of streak lengths,
 * rewards and save prices. RewardConfig gives minimum and maximum amounts per currency plus
 * power-up ids, and StreakSavePrice wraps a price per currency. Nothing in these types forces the
 * three arrays to the same length.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
    [ProtoContract]
    public class StreakRewardConfigDict : Dictionary<string, StreakRewardConfig> { }

    [ProtoContract]
    public class StreakRewardConfig : PBConfig
    {
        [ProtoMember(1)]
        public override string Uid { get; set; }

        [ProtoMember(2)]
        public int[] StreakLengths { get; set; }

        [ProtoMember(3)]
        public RewardConfig[] StreakRewards { get; set; }

        [ProtoMember(4)]
        public StreakSavePrice[] SavePrices { get; set; }
    }

    [ProtoContract]
    public class RewardConfig
    {
        [ProtoMember(1)]
        public Dictionary<string, long> MinCurrencyReward { get; set; }

        [ProtoMember(2)]
        public Dictionary<string, long> MaxCurrencyReward { get; set; }

        [ProtoMember(3)]
        public string[] PowerUpsReward { get; set; }
    }

    [ProtoContract]
    public class StreakSavePrice
    {
        [ProtoMember(1)]
        public Dictionary<string, long> Price { get; set; }
    }
}
