/*
 * Protobuf-net contracts for playable characters. Each CharacterConfig carries prefab references,
 * a purchase Price, a separate RentPrice, unlock requirements and default abilities. Price stores
 * an amount per currency key as a 64-bit count, so one price can ask for several currencies
 * together.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig
{
    [ProtoContract]
    public class CharacterConfigDict : Dictionary<string, CharacterConfig> { }

    [ProtoContract]
    public class CharacterConfig : PBConfig
    {
        [ProtoMember(1)]
        public override string Uid { get; set; }

        [ProtoMember(2)]
        public string Name { get; set; }

        [ProtoMember(3)]
        public string Grade { get; set; }

        [ProtoMember(4)]
        public string Family { get; set; }

        [ProtoMember(5)]
        public Price Price { get; set; }

        [ProtoMember(6)]
        public string Prefab { get; set; }

        [ProtoMember(7)]
        public string UIIconPrefab { get; set; }

        [ProtoMember(8)]
        public string UIPrefab { get; set; }

        [ProtoMember(9)]
        public string UIThumbnailPrefab { get; set; }

        /// <summary>
        /// Rent uses the same Price shape as the purchase price at tag 5, so it too can combine
        /// currencies.
        /// </summary>
        [ProtoMember(10)]
        public Price RentPrice { get; set; }

        [ProtoMember(11)]
        public int SortOrder { get; set; }

        [ProtoMember(12)]
        public int AdsWatchToUnlock { get; set; }

        /// <summary>
        /// This is a list of ability identifiers, while LockedAbility below holds a single
        /// identifier.
        /// </summary>
        [ProtoMember(13)]
        public List<string> DefaultAbilities { get; set; }

        [ProtoMember(14)]
        public string LockedAbility { get; set; }

        [ProtoMember(15)]
        public bool IsFree { get; set; }

        [ProtoMember(16)]
        public int RequiredLevel { get; set; }

        [ProtoMember(17)]
        public int RequiredCharacters { get; set; }

        [ProtoMember(18)]
        public bool IsFemale { get; set; }

        [ProtoMember(19)]
        public string UICardsPrefab { get; set; }
    }

    [ProtoContract]
    public class Price
    {
        [ProtoMember(1)]
        public Dictionary<string, long> Currencies { get; set; }
    }
}
