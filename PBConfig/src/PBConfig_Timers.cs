/*
 * Timer definitions for protobuf-net: a daily start time stored as text, a duration in seconds,
 * and IsCyclical and IsLocalTime flags.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig  {
[ProtoContract]
public class TimersConfigDict : Dictionary<string, TimersConfig> {}

[ProtoContract]
public class TimersConfig : PBConfig {

    [ProtoMember(1)] public override string Uid { get; set; }
    [ProtoMember(2)] public string DailyStartTimeHMS { get; set; }
    [ProtoMember(3)] public double DurationTimeInSeconds { get; set; }
    [ProtoMember(4)] public bool IsCyclical { get; set; }
    [ProtoMember(5)] public bool IsLocalTime { get; set; }

}

}
