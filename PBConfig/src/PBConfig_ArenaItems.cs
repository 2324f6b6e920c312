/*
 * Battle award definitions serialized with protobuf-net, each holding a display name, an enum
 * value stored as text, a sound id and a map from strings to doubles.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig  {
[ProtoContract]
public class BattleAwardsConfigDict : Dictionary<string, BattleAwardsConfig> {}

[ProtoContract]
public class BattleAwardsConfig : PBConfig {

    [ProtoMember(1)] public override string Uid { get; set; }
    [ProtoMember(2)] public string LocalizedDisplayName { get; set; }
    [ProtoMember(3)] public string EnumValue { get; set; }
    [ProtoMember(4)] public string SoundId { get; set; }
    [ProtoMember(5)] public Dictionary<string, double> Values { get; set; }

}

}
