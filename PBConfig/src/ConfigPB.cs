/*
 * Defines the protobuf-net contracts for game configuration records: tile timings, power-ups,
 * promotion buttons, arenas, room sequences, quote packs, rooms, visual themes and gacha prizes.
 * It also defines a read-only interface for attribute upgrade levels. Each record type derives
 * from PBConfig and re-declares Uid with tag 1. Each also has a matching string-keyed Dictionary
 * subclass, itself marked as a contract, that holds a whole table of those records. The
 * ProtoMember numbers, not the property names, identify fields on the wire, so earlier data reads
 * back correctly only while each number keeps its meaning and type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
    /// <summary>
    /// Table of TilesConfig records keyed by string; the class adds no members, so its only role is
    /// to give this dictionary type a ProtoContract of its own.
    /// </summary>
    [ProtoContract]
    public class TilesConfigDict : Dictionary<string , TilesConfig>
    {
    }
    /// <summary>
    /// Tile timing values; every one is a double, so each is written as a 64-bit value, and
    /// switching one to float would change its wire type.
    /// </summary>
    [ProtoContract]
    public class TilesConfig : PBConfig
    {
        /// <summary>
        /// Uid overrides the PBConfig member and carries tag 1, leaving tags 2 onward for this
        /// record's own fields; a new field should take the next unused number (9 here) rather than
        /// reuse one.
        /// </summary>
        [ProtoMember(1)] public override string Uid { get; set; }
        [ProtoMember(2)] public double HotTileSpeed { get; set; }
        [ProtoMember(3)] public double CloudTileSpeed { get; set; }
        [ProtoMember(4)] public double CloudTileRespawnTime { get; set; }
        [ProtoMember(5)] public double CloudTileAppearingTime { get; set; }
        [ProtoMember(6)] public double BreakableTileBreakingTime { get; set; }
        [ProtoMember(7)] public double BreakableTileRespawnTime { get; set; }
        [ProtoMember(8)] public double BreakableTileAppearingTime { get; set; }
    }

    [ProtoContract]
    public class PowerUpsConfigDict : Dictionary<string , PowerUpsConfig>
    {
    }
    [ProtoContract]
    public class PowerUpsConfig : PBConfig
    {
        [ProtoMember(1)] public override string Uid { get; set; }
        /// <summary>
        /// Tags 2 to 7 are float (32-bit on the wire) while tags 8 to 11 are double (64-bit), so
        /// moving a property from one type to the other changes how existing data decodes.
        /// </summary>
        [ProtoMember(2)] public float BubbleJumpSpeed { get; set; }
        [ProtoMember(3)] public float BubbleTime { get; set; }
        [ProtoMember(4)] public float HermesBootsTime { get; set; }
        [ProtoMember(5)] public float IcarusBootsTime { get; set; }
        [ProtoMember(6)] public float HermesBootsMultiplier { get; set; }
        [ProtoMember(7)] public float IcarusBootsJumpCharges { get; set; }
        [ProtoMember(8)] public double JetpackForce { get; set; }
        [ProtoMember(9)] public double JetpackMaxSpeed { get; set; }
        [ProtoMember(10)] public double JetpackDuration { get; set; }
        [ProtoMember(11)] public double JetpackTotalDuration { get; set; }
    }

    [ProtoContract]
    public class PromotionButtonConfigDict : Dictionary<string , PromotionButtonConfig>
    {        
    }
    [ProtoContract]
    public class PromotionButtonConfig : PBConfig
    {
        [ProtoMember(1)] public override string Uid { get; set; }
        [ProtoMember(2)] public string Title { get; set; }
        [ProtoMember(3)] public string Image { get; set; }
        [ProtoMember(4)] public string ShowCondition { get; set; }
        [ProtoMember(5)] public int Order { get; set; }
        [ProtoMember(6)] public string Action { get; set; }
        [ProtoMember(7)] public string ActionParams { get; set; }
        /// <summary>
        /// TimeRange and Price are nested contracts; a null value writes nothing for its tag and
        /// reads back as null.
        /// </summary>
        [ProtoMember(8)] public TimeRange TimeRange { get; set; }
        [ProtoMember(9)] public uint DurationTime { get; set; }
    }

    [ProtoContract]
    public class ArenaConfigDict : Dictionary<string, ArenaConfig>
    {
    }
    [ProtoContract]
    public class ArenaConfig : PBConfig
    {
        [ProtoMember(1)] public override string Uid { get; set; }
        [ProtoMember(2)] public string Title { get; set; }
        [ProtoMember(3)] public string Description { get; set; }
        [ProtoMember(4)] public int CharactersToUnlock { get; set; }
        [ProtoMember(5)] public int LevelToUnlock { get; set; }
        [ProtoMember(6)] public string BackgroundPrefab { get; set; }
        /// <summary>
        /// Repeated field: each element is written in order, but an empty list writes nothing, so
        /// after a round trip the property can be null rather than empty, and readers should allow
        /// for both.
        /// </summary>
        [ProtoMember(7)] public List<string> Queues { get; set; }
        [ProtoMember(8)] public int SortOrder { get; set; }
    }

    [ProtoContract]
    public class RoomSequenceConfigDict : Dictionary<string, RoomSequenceConfig>
    {
    }
    [ProtoContract]
    public class RoomSequenceConfig : PBConfig
    {
        [ProtoMember(1)] public override string Uid { get; set; }
        /// <summary>
        /// Room order in this list survives serialization, since repeated fields keep their element
        /// order.
        /// </summary>
        [ProtoMember(2)] public List<string> Rooms { get; set; }
    }

    [ProtoContract]
    public class QuotePackConfigDict : Dictionary<string , QuotePackConfig>
    {        
    }
    [ProtoContract]
    public class QuotePackConfig : PBConfig
    {
        [ProtoMember(1)] public override string Uid { get; set; }
        [ProtoMember(2)] public string PackTitle { get; set; }
        [ProtoMember(3)] public Price PurchasePrice { get; set; }
        [ProtoMember(4)] public List<string> Quotes { get; set; }
        [ProtoMember(5)] public int SortOrder { get; set; }
    }

    [ProtoContract]
    public class RoomConfigDict : Dictionary<string, RoomConfig>
    {        
    }
    [ProtoContract]
    public class RoomConfig : PBConfig
    {
        [ProtoMember(1)] public override string Uid { get; set; }
        [ProtoMember(2)] public string VisualThemeUid { get; set; }
        [ProtoMember(3)] public string GameCategory { get; set; }
        [ProtoMember(4)] public string GameMode { get; set; }
        [ProtoMember(5)] public List<string> Levels { get; set; }
        /// <summary>
        /// Any of this record's Price values left null is omitted on write and comes back null on
        /// read.
        /// </summary>
        [ProtoMember(6)] public Price PurchasePrice { get; set; }
        [ProtoMember(7)] public Price EntryFee { get; set; }
        [ProtoMember(8)] public Price WinReward { get; set; }
        [ProtoMember(9)] public Price LoseReward { get; set; }
        [ProtoMember(10)] public int WinExp { get; set; }
        [ProtoMember(11)] public int LoseExp { get; set; }
        /// <summary>
        /// The unlock thresholds are plain ints, and nothing in this file ties
        /// AllCharactersToUnlock to the three rarity counts that follow.
        /// </summary>
        [ProtoMember(12)] public int AllCharactersToUnlock { get; set; }
        [ProtoMember(13)] public int CommonCharsToUnlock { get; set; }
        [ProtoMember(14)] public int RareCharsToUnlock { get; set; }
        [ProtoMember(15)] public int LegendaryCharsToUnlock { get; set; }
        [ProtoMember(16)] public string Title { get; set; }
        [ProtoMember(17)] public string BackgroundPrefab { get; set; }
        [ProtoMember(18)] public string WhatsNewPrefab { get; set; }
        [ProtoMember(19)] public int SortOrder { get; set; }
        /// <summary>
        /// ShowtimeInHours is the only float in this record; the other numeric fields are int.
        /// </summary>
        [ProtoMember(20)] public float ShowtimeInHours { get; set; }
        [ProtoMember(21)] public Price ClaimReward { get; set; }
        [ProtoMember(22)] public Price DailyMaxReward { get; set; }
        [ProtoMember(23)] public string DescriptionText { get; set; }
    }

    [ProtoContract]
    public class VisualThemeConfigDict : Dictionary<string, VisualThemeConfig>
    {        
    }
    [ProtoContract]
    public class VisualThemeConfig : PBConfig
    {
        [ProtoMember(1)] public override string Uid { get; set; }
        [ProtoMember(2)] public string Name { get; set; }
        [ProtoMember(3)] public Price UnlockPrice { get; set; }
        [ProtoMember(4)] public Price UnlockAllPrice { get; set; }
        [ProtoMember(5)] public bool IsInShop { get; set; }
        [ProtoMember(6)] public int SortOrder { get; set; }
    }

    [ProtoContract]
    public class GachaPrizeConfigDict : Dictionary<string, GachaPrizeConfig>
    {        
    }
    [ProtoContract]
    public class GachaPrizeConfig : PBConfig
    {
        [ProtoMember(1)] public override string Uid { get; set; }
        [ProtoMember(2)] public string GachaType { get; set; }
        [ProtoMember(3)] public string Category { get; set; }
        [ProtoMember(4)] public string PrizeUid { get; set; }
        [ProtoMember(5)] public int Min { get; set; }
        [ProtoMember(6)] public int Max { get; set; }
        /// <summary>
        /// Nothing here checks the range of Probability or FirstTimeProbability, or whether they
        /// sum to any total across entries.
        /// </summary>
        [ProtoMember(7)] public float Probability { get; set; }

        /// <summary>
        /// Tags resume at 8 after the blank line, so the numbering continues unbroken; new fields
        /// go after 13.
        /// </summary>
        [ProtoMember(8)] public int RequiredLevel { get; set; }
        [ProtoMember(9)] public int RequiredCharacters { get; set; }
        [ProtoMember(10)] public Price AlternativeReward { get; set; }
        [ProtoMember(11)] public int SortOrder { get; set; }
        [ProtoMember(12)] public bool IsCatchAllBucket { get; set; }
        [ProtoMember(13)] public float FirstTimeProbability { get; set; }

    }

    /// <summary>
    /// Plain interface, not a contract: it has no ProtoContract and only getters, so it exposes
    /// upgrade timing and prices read-only from whatever class implements it.
    /// </summary>
    public interface IAttributeLevelConfig
    {
        /// <summary>
        /// UpgradeTime is a double with no unit stated in this file.
        /// </summary>
        double UpgradeTime { get; }
        Price UpgradePrice { get; }
        Price InstantUpgradePrice { get; }
        Price InstantFinishPrice { get; }
    }
}
