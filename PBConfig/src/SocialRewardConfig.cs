/*
 * Protobuf-net contract pairing a required friend count with a string-to-string reward map and an
 * image reference.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
    [ProtoContract]
    public class SocialRewardConfigDict : Dictionary<string, SocialRewardConfig> { }

    [ProtoContract]
    public class SocialRewardConfig : PBConfig
    {
        [ProtoMember(1)]
        public override string Uid { get; set; }

        [ProtoMember(2)]
        public int RequiredFriends { get; set; }

        [ProtoMember(3)]
        public Dictionary<string, string> Reward { get; set; }

        [ProtoMember(4)]
        public string Image { get; set; }
    }
}
