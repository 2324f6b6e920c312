/*
 * Profanity entries for protobuf-net: each record holds a Uid and one template string, with no
 * matching logic here.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig
{
    [ProtoContract]
    public class ProfanityConfigDict : Dictionary<string, ProfanityConfig> { }

    [ProtoContract]
    public class ProfanityConfig : PBConfig
    {
        [ProtoMember(1)] public override string Uid { get; set; }
        [ProtoMember(2)] public string Template { get; set; }
    }
}
