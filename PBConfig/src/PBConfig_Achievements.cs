/*
 * Protobuf contract for achievement definitions, keyed by string in AchievementsConfigDict. Each
 * record holds identity, a locked flag, display text and three expression strings.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig  {
[ProtoContract]
public class AchievementsConfigDict : Dictionary<string, AchievementsConfig> {}

[ProtoContract]
public class AchievementsConfig : PBConfig {

    [ProtoMember(1)] public override string Uid { get; set; }
    [ProtoMember(2)] public string ReferenceUid { get; set; }
    /// <summary>
    /// Nothing initializes this list, so it stays null when no dependencies were serialized.
    /// </summary>
    [ProtoMember(3)] public List<string> Dependencies { get; set; }
    [ProtoMember(4)] public string CategoryCode { get; set; }
    [ProtoMember(5)] public string GoogleId { get; set; }
    [ProtoMember(6)] public bool IsLocked { get; set; }
    [ProtoMember(7)] public string RewardAction { get; set; }
    /// <summary>
    /// Expression, ProgressExpression and GoalExpression are plain strings; this class neither
    /// parses nor validates them.
    /// </summary>
    [ProtoMember(8)] public string Expression { get; set; }
    [ProtoMember(9)] public string ProgressExpression { get; set; }
    [ProtoMember(10)] public string GoalExpression { get; set; }
    [ProtoMember(11)] public string Name { get; set; }
    [ProtoMember(12)] public string Description { get; set; }
    [ProtoMember(13)] public string Image { get; set; }
    [ProtoMember(14)] public string FrameType { get; set; }
    [ProtoMember(15)] public string Layout { get; set; }
    [ProtoMember(16)] public string Title { get; set; }
}

}
