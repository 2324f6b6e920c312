/*
 * Protobuf contract for text entries: a Uid paired with one text string, keyed in TextConfigDict.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig  {
[ProtoContract]
public class TextConfigDict : Dictionary<string, TextConfig> {}

[ProtoContract]
public class TextConfig : PBConfig {

    [ProtoMember(1)] public override string Uid { get; set; }
    [ProtoMember(2)] public string Text { get; set; }

}

}
