/*
 * Gacha roll settings for protobuf-net: a type, roll and fallback prices, and settings for
 * restoring tickets over time.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig {
[ProtoContract]
public class GachaRollConfigDict : Dictionary<string, GachaRollConfig> { }

[ProtoContract]
public class GachaRollConfig : PBConfig {

	[ProtoMember ( 1 )] public override string Uid { get; set; }
	[ProtoMember ( 2 )] public string GachaType { get; set; }
	[ProtoMember ( 3 )] public Price RollPrice { get; set; }
	[ProtoMember ( 4 )] public Price FallbackPrice { get; set; }
	/// <summary>
	/// Single-precision float, unlike the double timing fields in the other configs.
	/// </summary>
	[ProtoMember ( 5 )] public float RestorationTime { get; set; }
	[ProtoMember ( 6 )] public int RestoredBronzeTicketsValue { get; set; }
	[ProtoMember ( 7 )] public bool IsTimeRestorable { get; set; }
}

}
