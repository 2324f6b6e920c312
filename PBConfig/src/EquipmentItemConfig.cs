/*
 * Protobuf-net contract for an equipment item. It holds a name and localization ids, a Price, shop
 * visibility, a level requirement, a stack amount, a discount multiplier and a sort order, plus a
 * numeric type and id alongside an enum-name string.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig
{
    [ProtoContract]
    public class EquipmentItemConfigDict : Dictionary<string, EquipmentItemConfig> { }

    [ProtoContract]
    public class EquipmentItemConfig : PBConfig
    {
        [ProtoMember(1)]
        public override string Uid { get; set; }

        [ProtoMember(2)]
        public string Name { get; set; }

        [ProtoMember(3)]
        public Price Price { get; set; }

        /// <summary>
        /// This class does not use tags 4 to 6. Protobuf-net matches by tag number, so input
        /// carrying those tags is not read into any member here.
        /// </summary>
        [ProtoMember(7)]
        public string UIPrefab { get; set; }

        [ProtoMember(8)]
        public int EquipmentType { get; set; }

        [ProtoMember(9)]
        public int EquipmentId { get; set; }

        [ProtoMember(10)]
        public string EquipmentEnumName { get; set; }

        [ProtoMember(11)]
        public string LocalizedNameId { get; set; }

        [ProtoMember(12)]
        public string LocalizedDescriptionId { get; set; }

        [ProtoMember(13)]
        public int RequiredLevel { get; set; }

        [ProtoMember(14)]
        public bool IsInShop { get; set; }

        [ProtoMember(15)]
        public int StackAmount { get; set; }

        /// <summary>
        /// Stored as a float multiplier; this class enforces no range.
        /// </summary>
        [ProtoMember(16)]
        public float DiscountMultiplier { get; set; }

        /// <summary>
        /// SortOrder is a float here but an int in CharacterConfig, so values here can fall between
        /// whole positions.
        /// </summary>
        [ProtoMember(17)]
        public float SortOrder { get; set; }

    }
}
