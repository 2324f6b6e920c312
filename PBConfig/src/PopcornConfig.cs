/*
 * Protobuf-net contracts for a named prize set. Each PopcornPrize names a currency and an integer
 * range, and PopcornConfig lists such prizes together with a predicate string.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig
{

    [ProtoContract]
    public class PopcornPrize
    {
        [ProtoMember(1)]
        public string Currency { get; set; }

        /// <summary>
        /// Range is a list, not a pair; this type enforces neither two entries nor their order.
        /// </summary>
        [ProtoMember(2)]
        public List<int> Range { get; set; }
    }

    [ProtoContract]
    public class PopcornConfigDict : Dictionary<string, PopcornConfig> { }

    [ProtoContract]
    public class PopcornConfig : PBConfig
    {
        [ProtoMember(1)]
        public override string Uid { get; set; }

        [ProtoMember(2)]
        public string Name { get; set; }

        [ProtoMember(3)]
        public List<PopcornPrize> Prizes { get; set; }

        [ProtoMember(4)]
        public string Predicate { get; set; }

    }
}
