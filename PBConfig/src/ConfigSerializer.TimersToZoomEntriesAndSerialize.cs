/*
 * Closes the ConfigSerializer chain: the pair readers and writers for the last four config types
 * (keys 153 to 156), and the two TypeModel hooks that protobuf-net calls around them. GetKeyImpl
 * turns a type into its key from the known-type table, and Serialize turns a key back into the
 * matching Write overload, in the same key order as Deserialize. Every PBConfig subtype has key
 * 42, so a config written on its own goes through the base writer and keeps its subtype tag.
 */
using System;
using System.Collections.Generic;
using PBConfig;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ConfigSerializer : TypeModel
{
    /// <summary>
    /// Reads one TimersConfig entry over the pair passed in: a field that is absent keeps that part of
    /// the pair, and a value of another subtype fails the cast.
    /// </summary>
    private static KeyValuePair<string, TimersConfig> Read(KeyValuePair<string, TimersConfig> pair, ProtoReader reader)
    {
        string key = pair.Key;
        TimersConfig value = pair.Value;
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    key = reader.ReadString();
                    break;
                case 2:
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    TimersConfig read = (TimersConfig)Read((PBConfig.PBConfig)value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (read != null)
                        value = read;
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        return new KeyValuePair<string, TimersConfig>(key, value);
    }

    /// <summary>
    /// Writes one VisualThemeConfig entry: the key as field 1 and the value as field 2, through the
    /// PBConfig.PBConfig overload like the other pair writers. A null key or value is left out.
    /// </summary>
    private static void Write(KeyValuePair<string, VisualThemeConfig> pair, ProtoWriter writer)
    {
        string key = pair.Key;
        if (key != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(key, writer);
        }
        VisualThemeConfig value = pair.Value;
        if (value != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(value, writer);
            Write((PBConfig.PBConfig)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Reads one VisualThemeConfig entry over the pair passed in: a field that is absent keeps that part of
    /// the pair, and a value of another subtype fails the cast.
    /// </summary>
    private static KeyValuePair<string, VisualThemeConfig> Read(KeyValuePair<string, VisualThemeConfig> pair, ProtoReader reader)
    {
        string key = pair.Key;
        VisualThemeConfig value = pair.Value;
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    key = reader.ReadString();
                    break;
                case 2:
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    VisualThemeConfig read = (VisualThemeConfig)Read((PBConfig.PBConfig)value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (read != null)
                        value = read;
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        return new KeyValuePair<string, VisualThemeConfig>(key, value);
    }

    /// <summary>
    /// Writes one XPSystemConfig entry: the key as field 1 and the value as field 2, through the
    /// PBConfig.PBConfig overload like the other pair writers. A null key or value is left out.
    /// </summary>
    private static void Write(KeyValuePair<string, XPSystemConfig> pair, ProtoWriter writer)
    {
        string key = pair.Key;
        if (key != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(key, writer);
        }
        XPSystemConfig value = pair.Value;
        if (value != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(value, writer);
            Write((PBConfig.PBConfig)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Reads one XPSystemConfig entry over the pair passed in: a field that is absent keeps that part of
    /// the pair, and a value of another subtype fails the cast.
    /// </summary>
    private static KeyValuePair<string, XPSystemConfig> Read(KeyValuePair<string, XPSystemConfig> pair, ProtoReader reader)
    {
        string key = pair.Key;
        XPSystemConfig value = pair.Value;
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    key = reader.ReadString();
                    break;
                case 2:
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    XPSystemConfig read = (XPSystemConfig)Read((PBConfig.PBConfig)value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (read != null)
                        value = read;
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        return new KeyValuePair<string, XPSystemConfig>(key, value);
    }

    /// <summary>
    /// Writes one ZoomConfig entry: the key as field 1 and the value as field 2, through the
    /// PBConfig.PBConfig overload like the other pair writers. A null key or value is left out.
    /// </summary>
    private static void Write(KeyValuePair<string, ZoomConfig> pair, ProtoWriter writer)
    {
        string key = pair.Key;
        if (key != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(key, writer);
        }
        ZoomConfig value = pair.Value;
        if (value != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(value, writer);
            Write((PBConfig.PBConfig)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Reads one ZoomConfig entry over the pair passed in: a field that is absent keeps that part of
    /// the pair, and a value of another subtype fails the cast.
    /// </summary>
    private static KeyValuePair<string, ZoomConfig> Read(KeyValuePair<string, ZoomConfig> pair, ProtoReader reader)
    {
        string key = pair.Key;
        ZoomConfig value = pair.Value;
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    key = reader.ReadString();
                    break;
                case 2:
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    ZoomConfig read = (ZoomConfig)Read((PBConfig.PBConfig)value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (read != null)
                        value = read;
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        return new KeyValuePair<string, ZoomConfig>(key, value);
    }

	/// <summary>
	/// Returns the key of a known type, or -1, which makes protobuf-net treat the type as a list
	/// or dictionary of known items when it can (IDictionary&lt;string, T&gt; reads as pairs).
	/// </summary>
	protected override int GetKeyImpl(Type type)
	{
		int result;
		if (ConfigSerializer.knownTypes.TryGetValue(type, out result))
		{
			return result;
		}
		return -1;
	}

	/// <summary>
	/// Writes value with the Write overload for its key; keys mirror Deserialize. An unknown key
	/// writes nothing.
	/// </summary>
	protected override void Serialize(int key, object value, ProtoWriter dest)
	{
		switch (key)
		{
		case 0:
			ConfigSerializer.Write((PBConfig.AchievementsConfig)value, dest);
			return;
		case 1:
			ConfigSerializer.Write((PBConfig.GenericUiConfig)value, dest);
			return;
		case 2:
			ConfigSerializer.Write((PBConfig.GachaRollConfig)value, dest);
			return;
		case 3:
			ConfigSerializer.Write((PBConfig.ZoomConfig)value, dest);
			return;
		case 4:
			ConfigSerializer.Write((PBConfig.XPSystemConfig)value, dest);
			return;
		case 5:
			ConfigSerializer.Write((PBConfig.VisualThemeConfig)value, dest);
			return;
		case 6:
			ConfigSerializer.Write((PBConfig.TimersConfig)value, dest);
			return;
		case 7:
			ConfigSerializer.Write((PBConfig.TilesConfig)value, dest);
			return;
		case 8:
			ConfigSerializer.Write((PBConfig.TextConfig)value, dest);
			return;
		case 9:
			ConfigSerializer.Write((PBConfig.StreakRewardConfig)value, dest);
			return;
		case 10:
			ConfigSerializer.Write((PBConfig.SocialRewardConfig)value, dest);
			return;
		case 11:
			ConfigSerializer.Write((PBConfig.RoomSequenceConfig)value, dest);
			return;
		case 12:
			ConfigSerializer.Write((PBConfig.RoomConfig)value, dest);
			return;
		case 13:
			ConfigSerializer.Write((PBConfig.RankSystemConfig)value, dest);
			return;
		case 14:
			ConfigSerializer.Write((PBConfig.QuotePackConfig)value, dest);
			return;
		case 15:
			ConfigSerializer.Write((PBConfig.PromotionConfig)value, dest);
			return;
		case 16:
			ConfigSerializer.Write((PBConfig.PromotionButtonConfig)value, dest);
			return;
		case 17:
			ConfigSerializer.Write((PBConfig.ProfanityConfig)value, dest);
			return;
		case 18:
			ConfigSerializer.Write((PBConfig.PowerUpsConfig)value, dest);
			return;
		case 19:
			ConfigSerializer.Write((PBConfig.PopcornConfig)value, dest);
			return;
		case 20:
			ConfigSerializer.Write((PBConfig.PlayerLevelConfig)value, dest);
			return;
		case 21:
			ConfigSerializer.Write((PBConfig.PlayerConstantsConfig)value, dest);
			return;
		case 22:
			ConfigSerializer.Write((PBConfig.ObjectsConfig)value, dest);
			return;
		case 23:
			ConfigSerializer.Write((PBConfig.LockItemConfig)value, dest);
			return;
		case 24:
			ConfigSerializer.Write((PBConfig.LevelConfig)value, dest);
			return;
		case 25:
			ConfigSerializer.Write((PBConfig.LandingScreenMessagesConfig)value, dest);
			return;
		case 26:
			ConfigSerializer.Write((PBConfig.InGameMessageConfig)value, dest);
			return;
		case 27:
			ConfigSerializer.Write((PBConfig.IAPConfig)value, dest);
			return;
		case 28:
			ConfigSerializer.Write((PBConfig.IAPCategoryConfig)value, dest);
			return;
		case 29:
			ConfigSerializer.Write((PBConfig.GameUpdateConfig)value, dest);
			return;
		case 30:
			ConfigSerializer.Write((PBConfig.GameModeConfig)value, dest);
			return;
		case 31:
			ConfigSerializer.Write((PBConfig.GameCategoryConfig)value, dest);
			return;
		case 32:
			ConfigSerializer.Write((PBConfig.GachaPrizeConfig)value, dest);
			return;
		case 33:
			ConfigSerializer.Write((PBConfig.EquipmentItemConfig)value, dest);
			return;
		case 34:
			ConfigSerializer.Write((PBConfig.CoinsConfig)value, dest);
			return;
		case 35:
			ConfigSerializer.Write((PBConfig.CharacterSkinConfig)value, dest);
			return;
		case 36:
			ConfigSerializer.Write((PBConfig.CharacterGradeConfig)value, dest);
			return;
		case 37:
			ConfigSerializer.Write((PBConfig.CharacterConfig)value, dest);
			return;
		case 38:
			ConfigSerializer.Write((PBConfig.BotsConfig)value, dest);
			return;
		case 39:
			ConfigSerializer.Write((PBConfig.BattleAwardsConfig)value, dest);
			return;
		case 40:
			ConfigSerializer.Write((PBConfig.ArenaConfig)value, dest);
			return;
		case 41:
			ConfigSerializer.Write((PBConfig.AdsConfig)value, dest);
			return;
		case 42:
			ConfigSerializer.Write((PBConfig.PBConfig)value, dest);
			return;
		case 43:
			ConfigSerializer.Write((PBConfig.RankConfig)value, dest);
			return;
		case 44:
			ConfigSerializer.Write((PBConfig.AchievementsConfigDict)value, dest);
			return;
		case 45:
			ConfigSerializer.Write((PBConfig.AdsConfigDict)value, dest);
			return;
		case 46:
			ConfigSerializer.Write((PBConfig.ArenaConfigDict)value, dest);
			return;
		case 47:
			ConfigSerializer.Write((PBConfig.BattleAwardsConfigDict)value, dest);
			return;
		case 48:
			ConfigSerializer.Write((PBConfig.BotDifficultyConfig)value, dest);
			return;
		case 49:
			ConfigSerializer.Write((PBConfig.BotsConfigDict)value, dest);
			return;
		case 50:
			ConfigSerializer.Write((PBConfig.BundleIndexConfig)value, dest);
			return;
		case 51:
			ConfigSerializer.Write((PBConfig.BundleIndexMap)value, dest);
			return;
		case 52:
			ConfigSerializer.Write((PBConfig.CaptureTheFlagConfig)value, dest);
			return;
		case 53:
			ConfigSerializer.Write((PBConfig.CharacterConfigDict)value, dest);
			return;
		case 54:
			ConfigSerializer.Write((PBConfig.CharacterGradeConfigDict)value, dest);
			return;
		case 55:
			ConfigSerializer.Write((PBConfig.CharacterSkinConfigDict)value, dest);
			return;
		case 56:
			ConfigSerializer.Write((PBConfig.CharAttributeLevelConfig)value, dest);
			return;
		case 57:
			ConfigSerializer.Write((PBConfig.CharLevelConfig)value, dest);
			return;
		case 58:
			ConfigSerializer.Write((PBConfig.CharTierAttributeLevelConfig)value, dest);
			return;
		case 59:
			ConfigSerializer.Write((PBConfig.CoinsConfigDict)value, dest);
			return;
		case 60:
			ConfigSerializer.Write((PBConfig.CollectItemsConfig)value, dest);
			return;
		case 61:
			ConfigSerializer.Write((PBConfig.ConfigMetadata)value, dest);
			return;
		case 62:
			ConfigSerializer.Write((PBConfig.ConfigMetadataDict)value, dest);
			return;
		case 63:
			ConfigSerializer.Write((PBConfig.DeathmatchConfig)value, dest);
			return;
		case 64:
			ConfigSerializer.Write((PBConfig.EquipmentItemConfigDict)value, dest);
			return;
		case 65:
			ConfigSerializer.Write((PBConfig.FootballConfig)value, dest);
			return;
		case 66:
			ConfigSerializer.Write((PBConfig.GachaPrizeConfigDict)value, dest);
			return;
		case 67:
			ConfigSerializer.Write((PBConfig.GachaRollConfigDict)value, dest);
			return;
		case 68:
			ConfigSerializer.Write((PBConfig.GameCategoryConfigDict)value, dest);
			return;
		case 69:
			ConfigSerializer.Write((PBConfig.GameModeConfigDict)value, dest);
			return;
		case 70:
			ConfigSerializer.Write((PBConfig.GameUpdateConfigDict)value, dest);
			return;
		case 71:
			ConfigSerializer.Write((PBConfig.GenericUiConfigDict)value, dest);
			return;
		case 72:
			ConfigSerializer.Write((PBConfig.HotPotatoConfig)value, dest);
			return;
		case 73:
			ConfigSerializer.Write((PBConfig.IAPCategoryConfigDict)value, dest);
			return;
		case 74:
			ConfigSerializer.Write((PBConfig.IAPConfigDict)value, dest);
			return;
		case 75:
			ConfigSerializer.Write((PBConfig.IAPReward)value, dest);
			return;
		case 76:
			ConfigSerializer.Write((PBConfig.InGameMessageConfigDict)value, dest);
			return;
		case 77:
			ConfigSerializer.Write((PBConfig.LandingScreenMessagesConfigDict)value, dest);
			return;
		case 78:
			ConfigSerializer.Write((PBConfig.LastManStandingConfig)value, dest);
			return;
		case 79:
			ConfigSerializer.Write((PBConfig.LevelConfigDict)value, dest);
			return;
		case 80:
			ConfigSerializer.Write((PBConfig.LockItemConfigDict)value, dest);
			return;
		case 81:
			ConfigSerializer.Write((PBConfig.ObjectsConfigDict)value, dest);
			return;
		case 82:
			ConfigSerializer.Write((PBConfig.OneVersusOneConfig)value, dest);
			return;
		case 83:
			ConfigSerializer.Write((PBConfig.PlayerConstantsConfigDict)value, dest);
			return;
		case 84:
			ConfigSerializer.Write((PBConfig.PlayerLevelConfigDict)value, dest);
			return;
		case 85:
			ConfigSerializer.Write((PBConfig.PlayerVersusPlayerConfig)value, dest);
			return;
		case 86:
			ConfigSerializer.Write((PBConfig.PopcornConfigDict)value, dest);
			return;
		case 87:
			ConfigSerializer.Write((PBConfig.PopcornPrize)value, dest);
			return;
		case 88:
			ConfigSerializer.Write((PBConfig.PowerUpsConfigDict)value, dest);
			return;
		case 89:
			ConfigSerializer.Write((PBConfig.Price)value, dest);
			return;
		case 90:
			ConfigSerializer.Write((PBConfig.ProfanityConfigDict)value, dest);
			return;
		case 91:
			ConfigSerializer.Write((PBConfig.PromotionButtonConfigDict)value, dest);
			return;
		case 92:
			ConfigSerializer.Write((PBConfig.PromotionConfigDict)value, dest);
			return;
		case 93:
			ConfigSerializer.Write((PBConfig.QuotePackConfigDict)value, dest);
			return;
		case 94:
			ConfigSerializer.Write((PBConfig.RankGameModeMultiplier)value, dest);
			return;
		case 95:
			ConfigSerializer.Write((PBConfig.RankSystemConfigDict)value, dest);
			return;
		case 96:
			ConfigSerializer.Write((PBConfig.RankTitle)value, dest);
			return;
		case 97:
			ConfigSerializer.Write((PBConfig.RewardConfig)value, dest);
			return;
		case 98:
			ConfigSerializer.Write((PBConfig.RoomConfigDict)value, dest);
			return;
		case 99:
			ConfigSerializer.Write((PBConfig.RoomSequenceConfigDict)value, dest);
			return;
		case 100:
			ConfigSerializer.Write((PBConfig.SocialRewardConfigDict)value, dest);
			return;
		case 101:
			ConfigSerializer.Write((PBConfig.StreakBonus)value, dest);
			return;
		case 102:
			ConfigSerializer.Write((PBConfig.StreakRewardConfigDict)value, dest);
			return;
		case 103:
			ConfigSerializer.Write((PBConfig.StreakSavePrice)value, dest);
			return;
		case 104:
			ConfigSerializer.Write((PBConfig.TeamVersusTeamConfig)value, dest);
			return;
		case 105:
			ConfigSerializer.Write((PBConfig.TextConfigDict)value, dest);
			return;
		case 106:
			ConfigSerializer.Write((PBConfig.TilesConfigDict)value, dest);
			return;
		case 107:
			ConfigSerializer.Write((PBConfig.TimeRange)value, dest);
			return;
		case 108:
			ConfigSerializer.Write((PBConfig.TimersConfigDict)value, dest);
			return;
		case 109:
			ConfigSerializer.Write((PBConfig.VisualThemeConfigDict)value, dest);
			return;
		case 110:
			ConfigSerializer.Write((PBConfig.XPSystemConfigDict)value, dest);
			return;
		case 111:
			ConfigSerializer.Write((PBConfig.ZoomConfigDict)value, dest);
			return;
		case 112:
			ConfigSerializer.Write((PBConfig.ZoomRectConfig)value, dest);
			return;
		case 113:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.AchievementsConfig>)value, dest);
			return;
		case 114:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.AdsConfig>)value, dest);
			return;
		case 115:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.ArenaConfig>)value, dest);
			return;
		case 116:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.BattleAwardsConfig>)value, dest);
			return;
		case 117:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.BotsConfig>)value, dest);
			return;
		case 118:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.BundleIndexConfig>)value, dest);
			return;
		case 119:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.CharacterConfig>)value, dest);
			return;
		case 120:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.CharacterGradeConfig>)value, dest);
			return;
		case 121:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.CharacterSkinConfig>)value, dest);
			return;
		case 122:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.CoinsConfig>)value, dest);
			return;
		case 123:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.ConfigMetadata>)value, dest);
			return;
		case 124:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.EquipmentItemConfig>)value, dest);
			return;
		case 125:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.GachaPrizeConfig>)value, dest);
			return;
		case 126:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.GachaRollConfig>)value, dest);
			return;
		case 127:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.GameCategoryConfig>)value, dest);
			return;
		case 128:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.GameModeConfig>)value, dest);
			return;
		case 129:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.GameUpdateConfig>)value, dest);
			return;
		case 130:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.GenericUiConfig>)value, dest);
			return;
		case 131:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.IAPCategoryConfig>)value, dest);
			return;
		case 132:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.IAPConfig>)value, dest);
			return;
		case 133:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.InGameMessageConfig>)value, dest);
			return;
		case 134:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.LandingScreenMessagesConfig>)value, dest);
			return;
		case 135:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.LevelConfig>)value, dest);
			return;
		case 136:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.LockItemConfig>)value, dest);
			return;
		case 137:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.ObjectsConfig>)value, dest);
			return;
		case 138:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.PlayerConstantsConfig>)value, dest);
			return;
		case 139:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.PlayerLevelConfig>)value, dest);
			return;
		case 140:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.PopcornConfig>)value, dest);
			return;
		case 141:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.PowerUpsConfig>)value, dest);
			return;
		case 142:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.ProfanityConfig>)value, dest);
			return;
		case 143:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.PromotionButtonConfig>)value, dest);
			return;
		case 144:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.PromotionConfig>)value, dest);
			return;
		case 145:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.QuotePackConfig>)value, dest);
			return;
		case 146:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.RankSystemConfig>)value, dest);
			return;
		case 147:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.RoomConfig>)value, dest);
			return;
		case 148:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.RoomSequenceConfig>)value, dest);
			return;
		case 149:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.SocialRewardConfig>)value, dest);
			return;
		case 150:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.StreakRewardConfig>)value, dest);
			return;
		case 151:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.TextConfig>)value, dest);
			return;
		case 152:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.TilesConfig>)value, dest);
			return;
		case 153:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.TimersConfig>)value, dest);
			return;
		case 154:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.VisualThemeConfig>)value, dest);
			return;
		case 155:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.XPSystemConfig>)value, dest);
			return;
		case 156:
			ConfigSerializer.Write((KeyValuePair<string, PBConfig.ZoomConfig>)value, dest);
			return;
		default:
			return;
		}
	}
}
