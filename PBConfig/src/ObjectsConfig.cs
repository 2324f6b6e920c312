using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
    /// <summary>
    /// Protobuf-net contract mapping string keys to float values under one Uid, so a new setting
    /// needs a new key, not a new field or tag.
    /// </summary>
    [ProtoContract]
    public class ObjectsConfigDict : Dictionary<string, ObjectsConfig> { }

    [ProtoContract]
    public class ObjectsConfig : PBConfig
    {
        [ProtoMember(1)]
        public override string Uid { get; set; }

        [ProtoMember(2)]
        public Dictionary<string, float> ObjectConfig { get; set; }
    }
}
