/*
 * Protobuf-net contract for one player level: its number, the XP it requires as a 64-bit count, a
 * reward as string-to-string pairs, and the ids of unlocked items.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig
{
    [ProtoContract]
    public class PlayerLevelConfigDict : Dictionary<string, PlayerLevelConfig> { }

    [ProtoContract]
    public class PlayerLevelConfig : PBConfig
    {
        [ProtoMember(1)]
        public override string Uid { get; set; }

        [ProtoMember(2)]
        public int Level { get; set; }

        [ProtoMember(3)]
        public long RequiredXP { get; set; }

        [ProtoMember(4)]
        public Dictionary<string, string> Reward { get; set; }

        [ProtoMember(5)]
        public List<string> UnlockedItems { get; set; }
    }
}
