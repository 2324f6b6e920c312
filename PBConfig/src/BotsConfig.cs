/*
 * Protobuf-net contracts for bot tuning. A BotsConfig holds lobby and offer timings, rank
 * thresholds and one BotDifficultyConfig for each of five tiers from Noob to Ultimate. Serialized
 * data is matched to members by ProtoMember tag, not by name, so a property can be renamed safely,
 * but changing or reusing a tag breaks existing data.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig
{
    [ProtoContract]
    public class BotsConfigDict : Dictionary<string, BotsConfig> { }

    [ProtoContract]
    public class BotsConfig : PBConfig
    {
        [ProtoMember(1)]
        public override string Uid { get; set; }

        [ProtoMember(2)]
        public List<double> BotsLobbyTimes { get; set; }

        [ProtoMember(3)]
        public double BotsOfferTime { get; set; }

        [ProtoMember(4)]
        public BotDifficultyConfig NoobBotDifficultyConfig { get; set; }

        [ProtoMember(5)]
        public BotDifficultyConfig EasyBotDifficultyConfig { get; set; }

        [ProtoMember(6)]
        public BotDifficultyConfig MediumBotDifficultyConfig { get; set; }

        [ProtoMember(7)]
        public BotDifficultyConfig HardBotDifficultyConfig { get; set; }

        [ProtoMember(8)]
        public BotDifficultyConfig UltimateBotDifficultyConfig { get; set; }

        [ProtoMember(9)]
        public int[] RankDifficultyThresholds { get; set; }
    }

    [ProtoContract]
    public class BotDifficultyConfig
    {
        [ProtoMember(1)]
        public double AttackPrecision { get; set; }

        [ProtoMember(2)]
        public double AttackJumpChance { get; set; }

        [ProtoMember(3)]
        public double AgressiveAttackRangeX { get; set; }

        [ProtoMember(4)]
        public double AgressiveAttackRangeY { get; set; }

        [ProtoMember(5)]
        public double PassiveAttackRangeX { get; set; }

        [ProtoMember(6)]
        public double PassiveAttackRangeY { get; set; }

        [ProtoMember(7)]
        public double EvadeRangeX { get; set; }

        [ProtoMember(8)]
        public double EvadeRangeY { get; set; }

        [ProtoMember(9)]
        public double EvadeJumpChance { get; set; }

        [ProtoMember(10)]
        public double ScaredBraveCheckTime { get; set; }

        [ProtoMember(11)]
        public double ChanceToGetScared { get; set; }

        [ProtoMember(12)]
        public double ChanceToGetBrave { get; set; }

        [ProtoMember(13)]
        public int NumberOfAlivePlayersToBeAgressive { get; set; }

        [ProtoMember(14)]
        public bool DoubleJumpEnabled { get; set; }

        [ProtoMember(15)]
        public double AttackTurnedOffTime { get; set; }

        [ProtoMember(16)]
        public double AttackTurnedOnTime { get; set; }
    }
}
