/*
 * Protobuf-net contracts for a promotion card. It holds title, description, image and button
 * fields, an action with its parameters as strings, an in-app purchase id, tags, an order, a
 * TimeRange and a duration.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig
{
    [ProtoContract]
    public class PromotionConfigDict : Dictionary<string, PromotionConfig> { }

    [ProtoContract]
    public class PromotionConfig : PBConfig
    {
        [ProtoMember(1)]
        public override string Uid { get; set; }

        [ProtoMember(2)]
        public string Title { get; set; }

        [ProtoMember(3)]
        public string Description { get; set; }

        [ProtoMember(4)]
        public string Image { get; set; }

        /// <summary>
        /// The show condition is kept as raw text; this class does not parse or check it.
        /// </summary>
        [ProtoMember(5)]
        public string ShowCondition { get; set; }

        [ProtoMember(6)]
        public string ButtonText { get; set; }

        [ProtoMember(7)]
        public string Action { get; set; }

        [ProtoMember(8)]
        public string ActionParams { get; set; }

        [ProtoMember(9)]
        public int ContentType { get; set; }

        [ProtoMember(10)]
        public string IAPUid { get; set; }

        [ProtoMember(11)]
        public TimeRange TimeRange { get; set; }

        /// <summary>
        /// DurationTime is unsigned, so it cannot be negative; its unit is not stated here.
        /// </summary>
        [ProtoMember(12)]
        public uint DurationTime { get; set; }

        [ProtoMember(13)]
        public List<string> Tags { get; set; }

        [ProtoMember(14)]
        public int Order { get; set; }

        [ProtoMember(15)]
        public string ButtonType { get; set; }
    }

    [ProtoContract]
    public class TimeRange
    {
        [ProtoMember(1)]
        public double Start { get; set; }

        [ProtoMember(2)]
        public double End { get; set; }
    }
}
