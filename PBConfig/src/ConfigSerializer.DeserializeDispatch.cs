/*
 * Turns a numeric type key into a call to the matching typed reader, so that a protobuf-net
 * ProtoReader stream is decoded into one of the PBConfig configuration types or into a
 * string-keyed entry of one of them. Deserialize is the single entry point. It casts the incoming
 * object to the type its key names, and that cast alone decides which Read overload of this
 * partial class runs. Keys 0 to 112 name message types, keys 113 to 156 name KeyValuePair<string,
 * T> entries, and any other key yields null. No state is kept between calls; everything flows
 * through the value and source arguments.
 */
using System; using ProtoBuf; using ProtoBuf.Meta; using System.Collections.Generic; using PBConfig;
public sealed partial class ConfigSerializer : TypeModel {
 /// <summary>
 /// Overrides the TypeModel hook through which protobuf-net asks the model to read one object of a
 /// registered type. The caller supplies the key, an existing instance or null in value, and the
 /// reader positioned on that object's data. The method returns whatever the chosen Read overload
 /// returns, as object. Each branch returns at once, so no case falls through and exactly one
 /// reader runs per call. If value's runtime type does not match the type its key names, the cast
 /// throws InvalidCastException before any data is read.
 /// </summary>
 protected override object Deserialize(int key, object value, ProtoReader source) {
 // The pairing of keys to types is fixed only by these case labels. Renumbering or reordering a
 // case changes which reader decodes a given stream, so the labels must stay in step with the keys
 // callers pass. For example, key 24 with a LevelConfig in value runs
 // Read((PBConfig.LevelConfig)value, source), while key 25 with that same object fails the cast to
 // LandingScreenMessagesConfig.
 switch(key) {
 // The explicit cast is what lets the compiler bind the call to the Read overload for this type.
 // Overloads are chosen from the static type, and value is typed only as object, so without the
 // cast the call would not bind to any typed overload. Keys 0 to 43 follow this one-line pattern
 // with no null test of their own.
 case 0:
 return Read((PBConfig.AchievementsConfig)value, source);
 case 1:
 return Read((PBConfig.GenericUiConfig)value, source);
 case 2:
 return Read((PBConfig.GachaRollConfig)value, source);
 case 3:
 return Read((PBConfig.ZoomConfig)value, source);
 case 4:
 return Read((PBConfig.XPSystemConfig)value, source);
 case 5:
 return Read((PBConfig.VisualThemeConfig)value, source);
 case 6:
 return Read((PBConfig.TimersConfig)value, source);
 case 7:
 return Read((PBConfig.TilesConfig)value, source);
 case 8:
 return Read((PBConfig.TextConfig)value, source);
 case 9:
 return Read((PBConfig.StreakRewardConfig)value, source);
 case 10:
 return Read((PBConfig.SocialRewardConfig)value, source);
 case 11:
 return Read((PBConfig.RoomSequenceConfig)value, source);
 case 12:
 return Read((PBConfig.RoomConfig)value, source);
 case 13:
 return Read((PBConfig.RankSystemConfig)value, source);
 case 14:
 return Read((PBConfig.QuotePackConfig)value, source);
 case 15:
 return Read((PBConfig.PromotionConfig)value, source);
 case 16:
 return Read((PBConfig.PromotionButtonConfig)value, source);
 case 17:
 return Read((PBConfig.ProfanityConfig)value, source);
 case 18:
 return Read((PBConfig.PowerUpsConfig)value, source);
 case 19:
 return Read((PBConfig.PopcornConfig)value, source);
 case 20:
 return Read((PBConfig.PlayerLevelConfig)value, source);
 case 21:
 return Read((PBConfig.PlayerConstantsConfig)value, source);
 case 22:
 return Read((PBConfig.ObjectsConfig)value, source);
 case 23:
 return Read((PBConfig.LockItemConfig)value, source);
 case 24:
 return Read((PBConfig.LevelConfig)value, source);
 case 25:
 return Read((PBConfig.LandingScreenMessagesConfig)value, source);
 case 26:
 return Read((PBConfig.InGameMessageConfig)value, source);
 case 27:
 return Read((PBConfig.IAPConfig)value, source);
 case 28:
 return Read((PBConfig.IAPCategoryConfig)value, source);
 case 29:
 return Read((PBConfig.GameUpdateConfig)value, source);
 case 30:
 return Read((PBConfig.GameModeConfig)value, source);
 case 31:
 return Read((PBConfig.GameCategoryConfig)value, source);
 case 32:
 return Read((PBConfig.GachaPrizeConfig)value, source);
 case 33:
 return Read((PBConfig.EquipmentItemConfig)value, source);
 case 34:
 return Read((PBConfig.CoinsConfig)value, source);
 case 35:
 return Read((PBConfig.CharacterSkinConfig)value, source);
 case 36:
 return Read((PBConfig.CharacterGradeConfig)value, source);
 case 37:
 return Read((PBConfig.CharacterConfig)value, source);
 case 38:
 return Read((PBConfig.BotsConfig)value, source);
 case 39:
 return Read((PBConfig.BattleAwardsConfig)value, source);
 case 40:
 return Read((PBConfig.ArenaConfig)value, source);
 case 41:
 return Read((PBConfig.AdsConfig)value, source);
 // PBConfig.PBConfig names the type PBConfig inside the namespace of the same name. Inside this
 // class a bare PBConfig resolves to the namespace, so the prefix is what makes the cast refer to
 // the type.
 case 42:
 return Read((PBConfig.PBConfig)value, source);
 case 43:
 return Read((PBConfig.RankConfig)value, source);
 // Keys 44 to 112 run through the remaining types in alphabetical order of their names. The table
 // types whose names end in Dict are mixed with smaller types such as Price, TimeRange and
 // RewardConfig, and each still takes the same cast-then-read path.
 case 44:
 return Read((PBConfig.AchievementsConfigDict)value, source);
 case 45:
 return Read((PBConfig.AdsConfigDict)value, source);
 case 46:
 return Read((PBConfig.ArenaConfigDict)value, source);
 case 47:
 return Read((PBConfig.BattleAwardsConfigDict)value, source);
 case 48:
 return Read((PBConfig.BotDifficultyConfig)value, source);
 case 49:
 return Read((PBConfig.BotsConfigDict)value, source);
 case 50:
 return Read((PBConfig.BundleIndexConfig)value, source);
 case 51:
 return Read((PBConfig.BundleIndexMap)value, source);
 case 52:
 return Read((PBConfig.CaptureTheFlagConfig)value, source);
 case 53:
 return Read((PBConfig.CharacterConfigDict)value, source);
 case 54:
 return Read((PBConfig.CharacterGradeConfigDict)value, source);
 case 55:
 return Read((PBConfig.CharacterSkinConfigDict)value, source);
 case 56:
 return Read((PBConfig.CharAttributeLevelConfig)value, source);
 case 57:
 return Read((PBConfig.CharLevelConfig)value, source);
 case 58:
 return Read((PBConfig.CharTierAttributeLevelConfig)value, source);
 case 59:
 return Read((PBConfig.CoinsConfigDict)value, source);
 case 60:
 return Read((PBConfig.CollectItemsConfig)value, source);
 case 61:
 return Read((PBConfig.ConfigMetadata)value, source);
 case 62:
 return Read((PBConfig.ConfigMetadataDict)value, source);
 case 63:
 return Read((PBConfig.DeathmatchConfig)value, source);
 case 64:
 return Read((PBConfig.EquipmentItemConfigDict)value, source);
 case 65:
 return Read((PBConfig.FootballConfig)value, source);
 case 66:
 return Read((PBConfig.GachaPrizeConfigDict)value, source);
 case 67:
 return Read((PBConfig.GachaRollConfigDict)value, source);
 case 68:
 return Read((PBConfig.GameCategoryConfigDict)value, source);
 case 69:
 return Read((PBConfig.GameModeConfigDict)value, source);
 case 70:
 return Read((PBConfig.GameUpdateConfigDict)value, source);
 case 71:
 return Read((PBConfig.GenericUiConfigDict)value, source);
 case 72:
 return Read((PBConfig.HotPotatoConfig)value, source);
 case 73:
 return Read((PBConfig.IAPCategoryConfigDict)value, source);
 case 74:
 return Read((PBConfig.IAPConfigDict)value, source);
 case 75:
 return Read((PBConfig.IAPReward)value, source);
 case 76:
 return Read((PBConfig.InGameMessageConfigDict)value, source);
 case 77:
 return Read((PBConfig.LandingScreenMessagesConfigDict)value, source);
 case 78:
 return Read((PBConfig.LastManStandingConfig)value, source);
 case 79:
 return Read((PBConfig.LevelConfigDict)value, source);
 case 80:
 return Read((PBConfig.LockItemConfigDict)value, source);
 case 81:
 return Read((PBConfig.ObjectsConfigDict)value, source);
 case 82:
 return Read((PBConfig.OneVersusOneConfig)value, source);
 case 83:
 return Read((PBConfig.PlayerConstantsConfigDict)value, source);
 case 84:
 return Read((PBConfig.PlayerLevelConfigDict)value, source);
 case 85:
 return Read((PBConfig.PlayerVersusPlayerConfig)value, source);
 case 86:
 return Read((PBConfig.PopcornConfigDict)value, source);
 case 87:
 return Read((PBConfig.PopcornPrize)value, source);
 case 88:
 return Read((PBConfig.PowerUpsConfigDict)value, source);
 case 89:
 return Read((PBConfig.Price)value, source);
 case 90:
 return Read((PBConfig.ProfanityConfigDict)value, source);
 case 91:
 return Read((PBConfig.PromotionButtonConfigDict)value, source);
 case 92:
 return Read((PBConfig.PromotionConfigDict)value, source);
 case 93:
 return Read((PBConfig.QuotePackConfigDict)value, source);
 case 94:
 return Read((PBConfig.RankGameModeMultiplier)value, source);
 case 95:
 return Read((PBConfig.RankSystemConfigDict)value, source);
 case 96:
 return Read((PBConfig.RankTitle)value, source);
 case 97:
 return Read((PBConfig.RewardConfig)value, source);
 case 98:
 return Read((PBConfig.RoomConfigDict)value, source);
 case 99:
 return Read((PBConfig.RoomSequenceConfigDict)value, source);
 case 100:
 return Read((PBConfig.SocialRewardConfigDict)value, source);
 case 101:
 return Read((PBConfig.StreakBonus)value, source);
 case 102:
 return Read((PBConfig.StreakRewardConfigDict)value, source);
 case 103:
 return Read((PBConfig.StreakSavePrice)value, source);
 case 104:
 return Read((PBConfig.TeamVersusTeamConfig)value, source);
 case 105:
 return Read((PBConfig.TextConfigDict)value, source);
 case 106:
 return Read((PBConfig.TilesConfigDict)value, source);
 case 107:
 return Read((PBConfig.TimeRange)value, source);
 case 108:
 return Read((PBConfig.TimersConfigDict)value, source);
 case 109:
 return Read((PBConfig.VisualThemeConfigDict)value, source);
 case 110:
 return Read((PBConfig.XPSystemConfigDict)value, source);
 case 111:
 return Read((PBConfig.ZoomConfigDict)value, source);
 // ZoomRectConfig closes the run of message types, and like the others its reader's result is
 // handed back unchanged as object.
 case 112:
 return Read((PBConfig.ZoomRectConfig)value, source);
 // From key 113 on, each key names a KeyValuePair<string, T> entry, listed alphabetically by T.
 // These are the only cases that inspect value before using it.
 case 113:
 // KeyValuePair is a struct, so unboxing a null object to it would throw NullReferenceException.
 // The test sends default instead, an entry whose Key is null and whose Value is default(T), so
 // the reader starts from nothing. A non-null value is unboxed and passed as it is. For key 135
 // with null, the call becomes Read(default(KeyValuePair<string, PBConfig.LevelConfig>), source).
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.AchievementsConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.AchievementsConfig>)value, source);
 // Every entry case repeats the same two-branch pattern with only T changed. A new entry type
 // needs both branches, because the single cast used by keys 0 to 112 would throw on a null value
 // here.
 case 114:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.AdsConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.AdsConfig>)value, source);
 case 115:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.ArenaConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.ArenaConfig>)value, source);
 case 116:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.BattleAwardsConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.BattleAwardsConfig>)value, source);
 case 117:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.BotsConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.BotsConfig>)value, source);
 case 118:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.BundleIndexConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.BundleIndexConfig>)value, source);
 case 119:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.CharacterConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.CharacterConfig>)value, source);
 case 120:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.CharacterGradeConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.CharacterGradeConfig>)value, source);
 case 121:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.CharacterSkinConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.CharacterSkinConfig>)value, source);
 case 122:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.CoinsConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.CoinsConfig>)value, source);
 case 123:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.ConfigMetadata>), source);
 else return Read((KeyValuePair<string, PBConfig.ConfigMetadata>)value, source);
 case 124:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.EquipmentItemConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.EquipmentItemConfig>)value, source);
 case 125:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.GachaPrizeConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.GachaPrizeConfig>)value, source);
 case 126:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.GachaRollConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.GachaRollConfig>)value, source);
 case 127:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.GameCategoryConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.GameCategoryConfig>)value, source);
 case 128:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.GameModeConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.GameModeConfig>)value, source);
 case 129:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.GameUpdateConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.GameUpdateConfig>)value, source);
 case 130:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.GenericUiConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.GenericUiConfig>)value, source);
 case 131:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.IAPCategoryConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.IAPCategoryConfig>)value, source);
 case 132:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.IAPConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.IAPConfig>)value, source);
 case 133:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.InGameMessageConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.InGameMessageConfig>)value, source);
 case 134:
 // Entry keys are not the message keys plus a fixed offset. AchievementsConfig is key 0 and its
 // entry is key 113, a gap of 113, but LandingScreenMessagesConfig is key 25 and its entry is key
 // 134, a gap of 109. A new entry key therefore cannot be worked out from its message key by
 // arithmetic.
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.LandingScreenMessagesConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.LandingScreenMessagesConfig>)value, source);
 case 135:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.LevelConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.LevelConfig>)value, source);
 case 136:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.LockItemConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.LockItemConfig>)value, source);
 case 137:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.ObjectsConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.ObjectsConfig>)value, source);
 case 138:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.PlayerConstantsConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.PlayerConstantsConfig>)value, source);
 case 139:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.PlayerLevelConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.PlayerLevelConfig>)value, source);
 case 140:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.PopcornConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.PopcornConfig>)value, source);
 case 141:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.PowerUpsConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.PowerUpsConfig>)value, source);
 case 142:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.ProfanityConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.ProfanityConfig>)value, source);
 case 143:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.PromotionButtonConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.PromotionButtonConfig>)value, source);
 case 144:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.PromotionConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.PromotionConfig>)value, source);
 case 145:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.QuotePackConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.QuotePackConfig>)value, source);
 case 146:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.RankSystemConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.RankSystemConfig>)value, source);
 case 147:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.RoomConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.RoomConfig>)value, source);
 case 148:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.RoomSequenceConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.RoomSequenceConfig>)value, source);
 case 149:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.SocialRewardConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.SocialRewardConfig>)value, source);
 case 150:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.StreakRewardConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.StreakRewardConfig>)value, source);
 case 151:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.TextConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.TextConfig>)value, source);
 case 152:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.TilesConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.TilesConfig>)value, source);
 case 153:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.TimersConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.TimersConfig>)value, source);
 case 154:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.VisualThemeConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.VisualThemeConfig>)value, source);
 case 155:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.XPSystemConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.XPSystemConfig>)value, source);
 // ZoomConfig entries are the last key handled. Any key above 156 or below 0 reaches the default
 // branch.
 case 156:
 if (value == null) return Read(default(KeyValuePair<string, PBConfig.ZoomConfig>), source);
 else return Read((KeyValuePair<string, PBConfig.ZoomConfig>)value, source);
 // An unknown key is not treated as an error here. Null goes back to the caller and source is left
 // unread, so what an unmatched key means is decided by the caller.
 default: return null;
 }
}
}
