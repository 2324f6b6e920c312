/*
 * Protobuf-net contract that combines rank ids with a RankConfig per id, a de-rank drop value,
 * streak bonus tiers, three game-mode modifiers and a level threshold. It mixes properties and
 * public fields, and protobuf-net serializes both by tag.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig
{
    [ProtoContract]
    public class RankSystemConfigDict : Dictionary<string, RankSystemConfig> { }

    [ProtoContract]
    public class RankSystemConfig : PBConfig
    {
        [ProtoMember(1)]
        public override string Uid { get; set; }

        [ProtoMember(2)]
        public List<string> RankIds;

        [ProtoMember(3)]
        public Dictionary<string, RankConfig> Ranks;

        [ProtoMember(4)]
        public float DropForDeRank { get; set; }

        /// <summary>
        /// StreakBonus.GetBonusForConsecutiveWins needs this list sorted by ascending win count.
        /// </summary>
        [ProtoMember(5)]
        public List<StreakBonus> StreakBonus;

        [ProtoMember(6)]
        public float GameModeModifierLmsPVP;

        [ProtoMember(7)]
        public float GameModeModifierLmsTVT;

        [ProtoMember(8)]
        public float GameModeModifierCtf;
        
        [ProtoMember(9)]
        public int UnrankedUntilLevel;
    }
}
