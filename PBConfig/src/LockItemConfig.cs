/*
 * Protobuf-net contract for a lock rule on a target. It has numeric target and lock types, a
 * target level kept as a string, and two untyped string values that any reader must parse itself.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
    [ProtoContract]
    public class LockItemConfigDict : Dictionary<string, LockItemConfig> { }

    [ProtoContract]
    public class LockItemConfig : PBConfig
    {
        [ProtoMember(1)]
        public override string Uid { get; set; }
        [ProtoMember(2)]
        public string Target { get; set; }
        [ProtoMember(3)]
        public int TargetType { get; set; }
        [ProtoMember(4)]
        public string TargetLevel { get; set; }
        [ProtoMember(5)]
        public int LockType { get; set; }
        [ProtoMember(6)]
        public string Value_1 { get; set; }
        [ProtoMember(7)]
        public string Value_2 { get; set; }
    }
}
