/*
 * Level records for protobuf-net that hold separate online and offline data as opaque strings,
 * keyed by string in LevelConfigDict.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig {
[ProtoContract]
public class LevelConfigDict : Dictionary<string, LevelConfig> {}

[ProtoContract]
public class LevelConfig : PBConfig {

    [ProtoMember(1)] public override string Uid { get; set; }
    [ProtoMember(2)] public string OnlineData { get; set; }
    [ProtoMember(3)] public string OfflineData { get; set; }

}

}
