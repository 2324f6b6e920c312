/*
 * Camera zoom settings for protobuf-net: default and tutorial ZoomRectConfig values plus float
 * spring, target and shrink parameters.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig  {
[ProtoContract]
public class ZoomConfigDict : Dictionary<string, ZoomConfig> {}

[ProtoContract]
public class ZoomConfig : PBConfig {

    [ProtoMember(1)] public override string Uid { get; set; }
    /// <summary>
    /// ZoomRectConfig is a separate contract type, and either rect stays null if it is missing from
    /// the serialized data.
    /// </summary>
    [ProtoMember(2)] public ZoomRectConfig DefaultZoomRectConfig { get; set; }
    [ProtoMember(3)] public ZoomRectConfig TutorialZoomRectConfig { get; set; }
    [ProtoMember(4)] public float CameraSizeShrink { get; set; }
    [ProtoMember(5)] public float CameraSpringX { get; set; }
    [ProtoMember(6)] public float CameraSpringY { get; set; }
    [ProtoMember(7)] public float CameraSpringZ { get; set; }
    [ProtoMember(8)] public float CameraZoomInSpringZ { get; set; }
    [ProtoMember(9)] public float CameraZoomInTargetZ { get; set; }

}

}
