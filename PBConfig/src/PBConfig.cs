/*
 * Abstract protobuf-net root for the config records. The ProtoInclude table lets a value typed as
 * the base be serialized and deserialized as its concrete subclass. Each subclass supplies its own
 * Uid and may report the files it needs through GetRequiredFiles.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig {
// Each subtype tag is written into the stream to identify the concrete class. Existing tags must
// not be renumbered or reused for another type, or earlier serialized data would come back as the
// wrong class. A new subtype needs a tag that is not already in this list.
[ProtoContract]
[ProtoInclude ( 100, typeof ( AchievementsConfig ) )]
[ProtoInclude ( 101, typeof ( AdsConfig ) )]
[ProtoInclude ( 102, typeof ( ArenaConfig ) )]
[ProtoInclude ( 103, typeof ( BattleAwardsConfig ) )]
[ProtoInclude ( 104, typeof ( BotsConfig ) )]
[ProtoInclude ( 105, typeof ( CharacterConfig ) )]
[ProtoInclude ( 106, typeof ( CharacterGradeConfig ) )]
[ProtoInclude ( 107, typeof ( CharacterSkinConfig ) )]
[ProtoInclude ( 108, typeof ( CoinsConfig ) )]
[ProtoInclude ( 109, typeof ( EquipmentItemConfig ) )]
[ProtoInclude ( 110, typeof ( GachaPrizeConfig ) )]
[ProtoInclude ( 111, typeof ( GameCategoryConfig ) )]
[ProtoInclude ( 112, typeof ( GameModeConfig ) )]
[ProtoInclude ( 113, typeof ( GameUpdateConfig ) )]
[ProtoInclude ( 114, typeof ( IAPCategoryConfig ) )]
[ProtoInclude ( 115, typeof ( IAPConfig ) )]
[ProtoInclude ( 116, typeof ( InGameMessageConfig ) )]
[ProtoInclude ( 117, typeof ( LandingScreenMessagesConfig ) )]
[ProtoInclude ( 118, typeof ( LevelConfig ) )]
[ProtoInclude ( 120, typeof ( LockItemConfig ) )]
[ProtoInclude ( 121, typeof ( ObjectsConfig ) )]
[ProtoInclude ( 122, typeof ( PlayerConstantsConfig ) )]
[ProtoInclude ( 123, typeof ( PlayerLevelConfig ) )]
[ProtoInclude ( 124, typeof ( PopcornConfig ) )]
[ProtoInclude ( 125, typeof ( PowerUpsConfig ) )]
[ProtoInclude ( 126, typeof ( ProfanityConfig ) )]
[ProtoInclude ( 127, typeof ( PromotionButtonConfig ) )]
[ProtoInclude ( 128, typeof ( PromotionConfig ) )]
[ProtoInclude ( 129, typeof ( QuotePackConfig ) )]
[ProtoInclude ( 130, typeof ( RankSystemConfig ) )]
[ProtoInclude ( 132, typeof ( RoomConfig ) )]
[ProtoInclude ( 133, typeof ( RoomSequenceConfig ) )]
[ProtoInclude ( 134, typeof ( SocialRewardConfig ) )]
[ProtoInclude ( 135, typeof ( StreakRewardConfig ) )]
[ProtoInclude ( 136, typeof ( TextConfig ) )]
[ProtoInclude ( 137, typeof ( TilesConfig ) )]
[ProtoInclude ( 138, typeof ( TimersConfig ) )]
[ProtoInclude ( 139, typeof ( VisualThemeConfig ) )]
[ProtoInclude ( 140, typeof ( XPSystemConfig ) )]
[ProtoInclude ( 141, typeof ( ZoomConfig ) )]
[ProtoInclude ( 142, typeof ( GachaRollConfig ) )]
[ProtoInclude ( 143, typeof ( GenericUiConfig ) )]
public abstract class PBConfig {

	// The base declares no ProtoMember for Uid; the overrides carry the ProtoMember(1) tag
	// themselves.
	public abstract string Uid {
		get;
		set;
	}

	// The default returns null rather than an empty list, so callers must check for null.
	// GameUpdateConfig overrides it.
	public virtual IList<string> GetRequiredFiles () {
		return null;
	}
}

}
