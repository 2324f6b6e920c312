/*
 * Character grade progression data for protobuf-net: per-level CXP and rewards, per-level tables
 * for speed, invulnerability, cooldown and look-tier upgrades, and unlock and reward prices. The
 * level and attribute classes are plain contracts nested inside CharacterGradeConfig and are not
 * PBConfig subtypes.
 */
using ProtoBuf;
using System.Collections.Generic;


namespace PBConfig {
[ProtoContract]
public class CharacterGradeConfigDict : Dictionary<string, CharacterGradeConfig> { }

[ProtoContract]
public class CharacterGradeConfig : PBConfig {

	[ProtoMember ( 1 )] public override string Uid { get; set; }
	/// <summary>
	/// The entries carry no index of their own, so any level meaning comes from their order in the
	/// list.
	/// </summary>
	[ProtoMember ( 2 )] public List<CharLevelConfig> Levels { get; set; }
	[ProtoMember ( 3 )] public List<CharAttributeLevelConfig> SpeedAttributeLevels { get; set; }
	[ProtoMember ( 4 )] public List<CharAttributeLevelConfig> InvulnerabilityAttributeLevels { get; set; }
	[ProtoMember ( 5 )] public List<CharAttributeLevelConfig> CooldownTimeAttributeLevels { get; set; }
	[ProtoMember ( 6 )] public List<CharTierAttributeLevelConfig> LookTierAttributeLevels { get; set; }
	[ProtoMember ( 7 )] public int LevelToUnlockAbility { get; set; }
	[ProtoMember ( 8 )] public Price PriceToUnlockAbility { get; set; }
	[ProtoMember ( 9 )] public Price RetireReward { get; set; }
	[ProtoMember ( 10 )] public Price CompleteReward { get; set; }
	[ProtoMember ( 11 )] public float RetiredMultiplier { get; set; }
}

[ProtoContract]
public class CharLevelConfig {

	[ProtoMember ( 1 )] public int Cxp { get; set; }
	[ProtoMember ( 2 )] public Dictionary<string, string> Reward { get; set; }

}

[ProtoContract]
public class CharAttributeLevelConfig : IAttributeLevelConfig {

	[ProtoMember ( 1 )] public double Value { get; set; }
	[ProtoMember ( 2 )] public double UpgradeTime { get; set; }
	[ProtoMember ( 3 )] public Price UpgradePrice { get; set; }
	[ProtoMember ( 4 )] public Price InstantUpgradePrice { get; set; }
	[ProtoMember ( 5 )] public Price InstantFinishPrice { get; set; }

}

/// <summary>
/// This class has the same upgrade fields as CharAttributeLevelConfig but no Value, so its tags
/// shift down by one. UpgradeTime is field 1 here and field 2 there, so data written for one class
/// cannot be read as the other.
/// </summary>
[ProtoContract]
public class CharTierAttributeLevelConfig : IAttributeLevelConfig {

	[ProtoMember ( 1 )] public double UpgradeTime { get; set; }
	[ProtoMember ( 2 )] public Price UpgradePrice { get; set; }
	[ProtoMember ( 3 )] public Price InstantUpgradePrice { get; set; }
	[ProtoMember ( 4 )] public Price InstantFinishPrice { get; set; }

}

}
