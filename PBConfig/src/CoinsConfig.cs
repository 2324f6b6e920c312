/*
 * Protobuf-net contract that pairs a list of rank ids with a RankConfig per id, plus streak bonus
 * tiers and two game-mode modifiers. Its members are public fields, which protobuf-net serializes
 * by tag just like properties.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig
{
    [ProtoContract]
    public class CoinsConfigDict : Dictionary<string, CoinsConfig> { }

    [ProtoContract]
    public class CoinsConfig : PBConfig
    {
        [ProtoMember(1)]
        public override string Uid { get; set; }

        [ProtoMember(2)]
        public List<string> RankIds;

        [ProtoMember(3)]
        public Dictionary<string, RankConfig> Ranks;

        /// <summary>
        /// StreakBonus.GetBonusForConsecutiveWins needs this list sorted by ascending win count.
        /// </summary>
        [ProtoMember(4)]
        public List<StreakBonus> StreakBonus;

        [ProtoMember(5)]
        public float GameModeModifierLms;

        [ProtoMember(6)]
        public float GameModeModifierCtf;
    }
}
