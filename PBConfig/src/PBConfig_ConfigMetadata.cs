/*
 * Maps string keys to metadata records that carry only a hash string.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig
{
    [ProtoContract]
    public class ConfigMetadataDict : Dictionary<string, ConfigMetadata> { }

    [ProtoContract]
    public class ConfigMetadata
    {
        [ProtoMember(1)] public string Hash { get; set; }
    }
}
