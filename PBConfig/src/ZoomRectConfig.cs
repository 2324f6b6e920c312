/*
 * Protobuf-net contract for minimum, default and maximum rect heights; this class does not enforce
 * their order.
 */
using ProtoBuf;

namespace PBConfig
{
    [ProtoContract]
    public class ZoomRectConfig
    {
        [ProtoMember(1)]
        public float MinRectHeight { get; set; }

        [ProtoMember(2)]
        public float DefaultRectHeight { get; set; }

        [ProtoMember(3)]
        public float MaxRectHeight { get; set; }
    }
}
