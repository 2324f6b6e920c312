/*
 * Protobuf-net contract for a text message linked to a numeric game mode and type, with a
 * broadcast flag and an order value. GameMode and Type are plain ints, so their meaning lies with
 * the code that reads them.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig
{
    [ProtoContract]
    public class InGameMessageConfigDict : Dictionary<string, InGameMessageConfig> { }

    [ProtoContract]
    public class InGameMessageConfig : PBConfig
    {
        [ProtoMember(1)]
        public override string Uid { get; set; }

        [ProtoMember(2)]
        public int GameMode { get; set; }

        [ProtoMember(3)]
        public int Type { get; set; }

        [ProtoMember(4)]
        public bool Broadcast { get; set; }

        [ProtoMember(5)]
        public string Message { get; set; }

        [ProtoMember(6)]
        public int Order { get; set; }
    }
}
