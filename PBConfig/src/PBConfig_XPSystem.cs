/*
 * Protobuf contract for player movement and physics tuning: accelerations and decelerations,
 * speeds for several jump kinds, gravity and water behavior, fall and slide limits, player rect
 * size, and invulnerability and stun timings.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig  {
// Holds all Player Constants configs
[ProtoContract]
public class PlayerConstantsConfigDict : Dictionary<string, PlayerConstantsConfig> {}

[ProtoContract]
public class PlayerConstantsConfig : PBConfig {

    [ProtoMember(1)] public override string Uid { get; set; }
    /// <summary>
    /// Every value is a double with no units or ranges enforced. A field missing from the data
    /// stays 0, so an unset Gravity, for example, reads as zero.
    /// </summary>
    [ProtoMember(2)] public double AccelFwd { get; set; }
    [ProtoMember(3)] public double AccelBkwd { get; set; }
    [ProtoMember(4)] public double GroundDecel { get; set; }
    [ProtoMember(5)] public double SlipperyAccelFwd { get; set; }
    [ProtoMember(6)] public double SlipperyAccelBkwd { get; set; }
    [ProtoMember(7)] public double SlipperyGroundDecel { get; set; }
    [ProtoMember(8)] public double MaxXSpeed { get; set; }
    [ProtoMember(9)] public double JumpSpeed { get; set; }
    [ProtoMember(10)] public double SpringJumpSpeed {get; set; }
    [ProtoMember(11)] public double DampedJumpSpeed {get; set; }
    [ProtoMember(12)] public double StompJumpSpeed {get; set; }
    [ProtoMember(13)] public double JumpAbortSpeed { get; set; }
    /// <summary>
    /// The water values are separate fields with their own tags and are not derived from Gravity or
    /// the ground values.
    /// </summary>
    [ProtoMember(14)] public double Gravity { get; set; }
    [ProtoMember(15)] public double WaterGravity { get; set; }
    [ProtoMember(16)] public double WaterDamping { get; set; }
    [ProtoMember(17)] public double WaterJumpSpeed { get; set; }
    [ProtoMember(18)] public double WaterMaxFallSpeed { get; set; }
    [ProtoMember(19)] public double MaxFallSpeed { get; set; }
    [ProtoMember(20)] public double Pogostick { get; set; }
    [ProtoMember(21)] public double WallSlideSpeed { get; set; }
    [ProtoMember(22)] public double ParachuteSpeed { get; set; }
    [ProtoMember(23)] public double DoubleJumpSpeed { get; set; }
    /// <summary>
    /// The player rectangle's size is stored as two separate doubles, not as a rect type.
    /// </summary>
    [ProtoMember(24)] public double PlayerRectWidth { get; set; }
    [ProtoMember(25)] public double PlayerRectHeight { get; set; }
    [ProtoMember(26)] public double AirDecel { get; set; }
    [ProtoMember(27)] public double InvulnerabilityTime { get; set; }
    [ProtoMember(28)] public double StunImmunityTime { get; set; }
}

}
