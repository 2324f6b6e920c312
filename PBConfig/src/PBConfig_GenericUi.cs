/*
 * Protobuf contract for generic UI settings, holding two integer frequencies for showing character
 * tips and power-up tips.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig {
[ProtoContract]
public class GenericUiConfigDict : Dictionary<string, GenericUiConfig> {}

[ProtoContract]
public class GenericUiConfig : PBConfig {

    [ProtoMember(1)] public override string Uid { get; set; }
    [ProtoMember(2)] public int ShowCharacterTipFrequency { get; set; }
    [ProtoMember(3)] public int ShowPowerupsTipFrequency { get; set; }

}

}
