/*
 * Protobuf contract for ad settings: whether an ad follows a match, a match count and frequency
 * for video ads, and a predicate kept as raw text.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig  {

[ProtoContract]
public class AdsConfigDict : Dictionary<string, AdsConfig> {}

[ProtoContract]
public class AdsConfig : PBConfig {

    [ProtoMember(1)] public override string Uid { get; set; }
    [ProtoMember(2)] public bool EnableAdAfterMatch { get; set; }
    [ProtoMember(3)] public int NumMatchesStartVideo { get; set; }
    [ProtoMember(4)] public int VideoFrequency { get; set; }
    [ProtoMember(5)] public string Predicate { get; set; }

}

}
