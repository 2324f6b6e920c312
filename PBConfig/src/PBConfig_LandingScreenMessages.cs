/*
 * Protobuf contract for landing screen messages, where each record pairs a Uid with one text
 * string.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig  {
[ProtoContract]
public class LandingScreenMessagesConfigDict : Dictionary<string, LandingScreenMessagesConfig> {}

[ProtoContract]
public class LandingScreenMessagesConfig : PBConfig {

    [ProtoMember(1)] public override string Uid { get; set; }
    [ProtoMember(2)] public string Text { get; set; }

}

}
