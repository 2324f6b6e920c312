/*
 * Serializes game configuration objects to and from the protocol-buffer wire format using
 * protobuf-net's ProtoWriter and ProtoReader. A static constructor fills one shared table that
 * pairs each configuration type, each related type and each string-keyed pair type with an
 * integer. For the achievement type, Write emits fields 1 to 16 in ascending order, and Read walks
 * the incoming field headers and dispatches each one by number onto an instance it creates only
 * when needed. The two methods must agree on every field number and wire type. If they do not,
 * data written by one cannot be read back by the other.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

public sealed partial class ConfigSerializer : ProtoBuf.Meta.TypeModel
{
  /// <summary>
  /// Shared by every instance and filled once in the static constructor. Keys are types and values
  /// are integers. The first 43 types listed all share the value 42, and every later type has its
  /// own value, rising from 43 to 156. Readonly fixes only the reference, not the dictionary's
  /// contents.
  /// </summary>
  private static readonly Dictionary<Type, int> knownTypes;

  /// <summary>
  /// Does no setup of its own, because all shared state lives in the static table.
  /// </summary>
  public ConfigSerializer()
  {
  }

  /// <summary>
  /// Runs once before the class is first used, so the table is complete before any lookup. If any
  /// Add throws here, the type fails to initialise, and every later use of the class throws
  /// TypeInitializationException.
  /// </summary>
  static ConfigSerializer()
  {
    // The capacity of 157 equals the number of Add calls below, so the dictionary never has to
    // grow while it is being filled. Keep the two in step when adding or removing a type.
    knownTypes = new Dictionary<Type, int>(157);
    // Add throws ArgumentException on a duplicate key, so each type may appear only once. A value
    // may repeat freely, as 42 does on this line and the lines that follow.
    knownTypes.Add(typeof(global::PBConfig.AchievementsConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.GenericUiConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.GachaRollConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.ZoomConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.XPSystemConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.VisualThemeConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.TimersConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.TilesConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.TextConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.StreakRewardConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.SocialRewardConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.RoomSequenceConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.RoomConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.RankSystemConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.QuotePackConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.PromotionConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.PromotionButtonConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.ProfanityConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.PowerUpsConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.PopcornConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.PlayerLevelConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.PlayerConstantsConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.ObjectsConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.LockItemConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.LevelConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.LandingScreenMessagesConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.InGameMessageConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.IAPConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.IAPCategoryConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.GameUpdateConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.GameModeConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.GameCategoryConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.GachaPrizeConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.EquipmentItemConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.CoinsConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.CharacterSkinConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.CharacterGradeConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.CharacterConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.BotsConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.BattleAwardsConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.ArenaConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.AdsConfig), 42);
    knownTypes.Add(typeof(global::PBConfig.PBConfig), 42);
    // From here on, each type gets its own value, one higher than the line before, ending at 156.
    knownTypes.Add(typeof(global::PBConfig.RankConfig), 43);
    knownTypes.Add(typeof(global::PBConfig.AchievementsConfigDict), 44);
    knownTypes.Add(typeof(global::PBConfig.AdsConfigDict), 45);
    knownTypes.Add(typeof(global::PBConfig.ArenaConfigDict), 46);
    knownTypes.Add(typeof(global::PBConfig.BattleAwardsConfigDict), 47);
    knownTypes.Add(typeof(global::PBConfig.BotDifficultyConfig), 48);
    knownTypes.Add(typeof(global::PBConfig.BotsConfigDict), 49);
    knownTypes.Add(typeof(global::PBConfig.BundleIndexConfig), 50);
    knownTypes.Add(typeof(global::PBConfig.BundleIndexMap), 51);
    knownTypes.Add(typeof(global::PBConfig.CaptureTheFlagConfig), 52);
    knownTypes.Add(typeof(global::PBConfig.CharacterConfigDict), 53);
    knownTypes.Add(typeof(global::PBConfig.CharacterGradeConfigDict), 54);
    knownTypes.Add(typeof(global::PBConfig.CharacterSkinConfigDict), 55);
    knownTypes.Add(typeof(global::PBConfig.CharAttributeLevelConfig), 56);
    knownTypes.Add(typeof(global::PBConfig.CharLevelConfig), 57);
    knownTypes.Add(typeof(global::PBConfig.CharTierAttributeLevelConfig), 58);
    knownTypes.Add(typeof(global::PBConfig.CoinsConfigDict), 59);
    knownTypes.Add(typeof(global::PBConfig.CollectItemsConfig), 60);
    knownTypes.Add(typeof(global::PBConfig.ConfigMetadata), 61);
    knownTypes.Add(typeof(global::PBConfig.ConfigMetadataDict), 62);
    knownTypes.Add(typeof(global::PBConfig.DeathmatchConfig), 63);
    knownTypes.Add(typeof(global::PBConfig.EquipmentItemConfigDict), 64);
    knownTypes.Add(typeof(global::PBConfig.FootballConfig), 65);
    knownTypes.Add(typeof(global::PBConfig.GachaPrizeConfigDict), 66);
    knownTypes.Add(typeof(global::PBConfig.GachaRollConfigDict), 67);
    knownTypes.Add(typeof(global::PBConfig.GameCategoryConfigDict), 68);
    knownTypes.Add(typeof(global::PBConfig.GameModeConfigDict), 69);
    knownTypes.Add(typeof(global::PBConfig.GameUpdateConfigDict), 70);
    knownTypes.Add(typeof(global::PBConfig.GenericUiConfigDict), 71);
    knownTypes.Add(typeof(global::PBConfig.HotPotatoConfig), 72);
    knownTypes.Add(typeof(global::PBConfig.IAPCategoryConfigDict), 73);
    knownTypes.Add(typeof(global::PBConfig.IAPConfigDict), 74);
    knownTypes.Add(typeof(global::PBConfig.IAPReward), 75);
    knownTypes.Add(typeof(global::PBConfig.InGameMessageConfigDict), 76);
    knownTypes.Add(typeof(global::PBConfig.LandingScreenMessagesConfigDict), 77);
    knownTypes.Add(typeof(global::PBConfig.LastManStandingConfig), 78);
    knownTypes.Add(typeof(global::PBConfig.LevelConfigDict), 79);
    knownTypes.Add(typeof(global::PBConfig.LockItemConfigDict), 80);
    knownTypes.Add(typeof(global::PBConfig.ObjectsConfigDict), 81);
    knownTypes.Add(typeof(global::PBConfig.OneVersusOneConfig), 82);
    knownTypes.Add(typeof(global::PBConfig.PlayerConstantsConfigDict), 83);
    knownTypes.Add(typeof(global::PBConfig.PlayerLevelConfigDict), 84);
    knownTypes.Add(typeof(global::PBConfig.PlayerVersusPlayerConfig), 85);
    knownTypes.Add(typeof(global::PBConfig.PopcornConfigDict), 86);
    knownTypes.Add(typeof(global::PBConfig.PopcornPrize), 87);
    knownTypes.Add(typeof(global::PBConfig.PowerUpsConfigDict), 88);
    knownTypes.Add(typeof(global::PBConfig.Price), 89);
    knownTypes.Add(typeof(global::PBConfig.ProfanityConfigDict), 90);
    knownTypes.Add(typeof(global::PBConfig.PromotionButtonConfigDict), 91);
    knownTypes.Add(typeof(global::PBConfig.PromotionConfigDict), 92);
    knownTypes.Add(typeof(global::PBConfig.QuotePackConfigDict), 93);
    knownTypes.Add(typeof(global::PBConfig.RankGameModeMultiplier), 94);
    knownTypes.Add(typeof(global::PBConfig.RankSystemConfigDict), 95);
    knownTypes.Add(typeof(global::PBConfig.RankTitle), 96);
    knownTypes.Add(typeof(global::PBConfig.RewardConfig), 97);
    knownTypes.Add(typeof(global::PBConfig.RoomConfigDict), 98);
    knownTypes.Add(typeof(global::PBConfig.RoomSequenceConfigDict), 99);
    knownTypes.Add(typeof(global::PBConfig.SocialRewardConfigDict), 100);
    knownTypes.Add(typeof(global::PBConfig.StreakBonus), 101);
    knownTypes.Add(typeof(global::PBConfig.StreakRewardConfigDict), 102);
    knownTypes.Add(typeof(global::PBConfig.StreakSavePrice), 103);
    knownTypes.Add(typeof(global::PBConfig.TeamVersusTeamConfig), 104);
    knownTypes.Add(typeof(global::PBConfig.TextConfigDict), 105);
    knownTypes.Add(typeof(global::PBConfig.TilesConfigDict), 106);
    knownTypes.Add(typeof(global::PBConfig.TimeRange), 107);
    knownTypes.Add(typeof(global::PBConfig.TimersConfigDict), 108);
    knownTypes.Add(typeof(global::PBConfig.VisualThemeConfigDict), 109);
    knownTypes.Add(typeof(global::PBConfig.XPSystemConfigDict), 110);
    knownTypes.Add(typeof(global::PBConfig.ZoomConfigDict), 111);
    knownTypes.Add(typeof(global::PBConfig.ZoomRectConfig), 112);
    // Each closed KeyValuePair type is a separate Type object, so every string-keyed pair needs
    // its own entry, distinct from its value type's entry above.
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.AchievementsConfig>), 113);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.AdsConfig>), 114);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.ArenaConfig>), 115);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.BattleAwardsConfig>), 116);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.BotsConfig>), 117);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.BundleIndexConfig>), 118);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.CharacterConfig>), 119);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.CharacterGradeConfig>), 120);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.CharacterSkinConfig>), 121);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.CoinsConfig>), 122);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.ConfigMetadata>), 123);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.EquipmentItemConfig>), 124);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.GachaPrizeConfig>), 125);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.GachaRollConfig>), 126);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.GameCategoryConfig>), 127);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.GameModeConfig>), 128);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.GameUpdateConfig>), 129);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.GenericUiConfig>), 130);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.IAPCategoryConfig>), 131);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.IAPConfig>), 132);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.InGameMessageConfig>), 133);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.LandingScreenMessagesConfig>), 134);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.LevelConfig>), 135);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.LockItemConfig>), 136);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.ObjectsConfig>), 137);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.PlayerConstantsConfig>), 138);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.PlayerLevelConfig>), 139);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.PopcornConfig>), 140);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.PowerUpsConfig>), 141);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.ProfanityConfig>), 142);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.PromotionButtonConfig>), 143);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.PromotionConfig>), 144);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.QuotePackConfig>), 145);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.RankSystemConfig>), 146);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.RoomConfig>), 147);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.RoomSequenceConfig>), 148);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.SocialRewardConfig>), 149);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.StreakRewardConfig>), 150);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.TextConfig>), 151);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.TilesConfig>), 152);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.TimersConfig>), 153);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.VisualThemeConfig>), 154);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.XPSystemConfig>), 155);
    knownTypes.Add(typeof(KeyValuePair<string, global::PBConfig.ZoomConfig>), 156);
  }

  /// <summary>
  /// Writes the achievement's sixteen fields in ascending field-number order. Each field is written
  /// only when it differs from its default, so an object with every property unset produces an
  /// empty message. Read reverses this field by field.
  /// </summary>
  private static void Write(global::PBConfig.AchievementsConfig obj, ProtoBuf.ProtoWriter dest)
  {
    // Only the exact AchievementsConfig type is accepted. If a derived object is passed in,
    // ThrowUnexpectedSubtype throws before any byte is written, so a rejected call leaves nothing
    // partial in dest.
    if (object.ReferenceEquals(obj.GetType(), typeof(global::PBConfig.AchievementsConfig))==false) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.AchievementsConfig), obj.GetType());
    {
      string value = obj.Uid;
      // A null string is skipped entirely, so on reading that property keeps whatever value the
      // target instance already holds. An empty string is not null, so it is still written, as a
      // zero-length value.
      if (value != null)
      {
        // Each field is a header carrying the field number and wire type, followed by a
        // length-prefixed UTF-8 string. Field 1 here pairs with case 1 in Read, and renumbering
        // either side breaks existing data.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
        ProtoBuf.ProtoWriter.WriteString(value, dest);
      }
    }
    {
      string value = obj.ReferenceUid;
      if (value != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
        ProtoBuf.ProtoWriter.WriteString(value, dest);
      }
    }
    {
      List<string> value = obj.Dependencies;
      // A null list and an empty list both write nothing, so after a round trip the reader cannot
      // tell them apart.
      if (value != null)
      {
        using (List<string>.Enumerator en = value.GetEnumerator())
        {
          while (en.MoveNext())
          {
            // Each element gets its own header with field 3 rather than one packed block. Three
            // dependencies produce three header-and-string pairs, which Read gathers back in the
            // same order.
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(en.Current, dest);
          }
        }
      }
    }
    {
      string value = obj.CategoryCode;
      if (value != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
        ProtoBuf.ProtoWriter.WriteString(value, dest);
      }
    }
    {
      string value = obj.GoogleId;
      if (value != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
        ProtoBuf.ProtoWriter.WriteString(value, dest);
      }
    }
    {
      bool value = obj.IsLocked;
      // False is the default and is omitted, so only true takes space on the wire. On reading, a
      // missing field 6 leaves IsLocked as it already was.
      if (value == true)
      {
        // A boolean travels as a varint, which is why the wire type here is Variant rather than
        // String. Read must use ReadBoolean for field 6 to match.
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteBoolean(value, dest);
      }
    }
    {
      string value = obj.RewardAction;
      if (value != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
        ProtoBuf.ProtoWriter.WriteString(value, dest);
      }
    }
    {
      string value = obj.Expression;
      if (value != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, dest);
        ProtoBuf.ProtoWriter.WriteString(value, dest);
      }
    }
    {
      string value = obj.ProgressExpression;
      if (value != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, dest);
        ProtoBuf.ProtoWriter.WriteString(value, dest);
      }
    }
    {
      string value = obj.GoalExpression;
      if (value != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, dest);
        ProtoBuf.ProtoWriter.WriteString(value, dest);
      }
    }
    {
      string value = obj.Name;
      if (value != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, dest);
        ProtoBuf.ProtoWriter.WriteString(value, dest);
      }
    }
    {
      string value = obj.Description;
      if (value != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, dest);
        ProtoBuf.ProtoWriter.WriteString(value, dest);
      }
    }
    {
      string value = obj.Image;
      if (value != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, dest);
        ProtoBuf.ProtoWriter.WriteString(value, dest);
      }
    }
    {
      string value = obj.FrameType;
      if (value != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.String, dest);
        ProtoBuf.ProtoWriter.WriteString(value, dest);
      }
    }
    {
      string value = obj.Layout;
      if (value != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.String, dest);
        ProtoBuf.ProtoWriter.WriteString(value, dest);
      }
    }
    {
      string value = obj.Title;
      if (value != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.String, dest);
        ProtoBuf.ProtoWriter.WriteString(value, dest);
      }
    }
  }
  /// <summary>
  /// Merges the fields from source into instance, or into a new object if instance is null, and
  /// returns the result. Properties absent from the stream keep their current values, so passing an
  /// existing object layers the stream on top of it.
  /// </summary>
  private static global::PBConfig.AchievementsConfig Read(global::PBConfig.AchievementsConfig instance, ProtoBuf.ProtoReader source)
  {
    int fieldNumber;
    // ReadFieldHeader returns zero or less at the end of the message, which ends the loop. Fields
    // may arrive in any order. If a scalar field appears twice, the later value overwrites the
    // earlier, so the last one wins.
    while ((fieldNumber = source.ReadFieldHeader()) > 0)
      switch (fieldNumber)
      {
        case 1:
          {
            string value = default(string);
            // The object is created only when first needed and is registered with the reader
            // through NoteObject before its fields are filled. The same guard repeats in every
            // case because any field may come first.
            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::PBConfig.AchievementsConfig(), source);
            value = source.ReadString();
            // The null check means a null result never overwrites a value already set on the
            // instance.
            if (value != null) instance.Uid = value;
          }
          break;
        case 2:
          {
            string value = default(string);
            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::PBConfig.AchievementsConfig(), source);
            value = source.ReadString();
            if (value != null) instance.ReferenceUid = value;
          }
          break;
        case 3:
          {
            // oldValue keeps the list as it was before reading, so the code can later tell whether
            // a new list was created.
            List<string> value = default(List<string>), oldValue = default(List<string>);
            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::PBConfig.AchievementsConfig(), source);
            // Starts from the existing list, so incoming items are appended rather than replacing
            // it. For example, an existing [a] plus wire values b and c gives [a, b, c].
            value =oldValue= instance.Dependencies;
            if (value == null) value = new List<string>();
            {
              // Remembers the current field number so the inner loop can keep consuming
              // consecutive field-3 entries without returning to the outer switch. A field-3 entry
              // that arrives after some other field re-enters this case and appends to the same
              // list.
              int num = source.FieldNumber;
              do
              {
                // The outer loop has already consumed the first string's header, hence do-while:
                // read once, then check for another header with the same number.
                value.Add(source.ReadString());
              }
              while (source.TryReadFieldHeader(num));
            }
            // If the existing list was reused, it was changed in place, so the setter is skipped
            // and only a newly created list is assigned. With Dependencies null, wire values b and
            // c yield a new list [b, c], which is then set on the instance.
            value =object.ReferenceEquals(oldValue, value)?null:value;
            if (value != null) instance.Dependencies = value;
          }
          break;
        case 4:
          {
            string value = default(string);
            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::PBConfig.AchievementsConfig(), source);
            value = source.ReadString();
            if (value != null) instance.CategoryCode = value;
          }
          break;
        case 5:
          {
            string value = default(string);
            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::PBConfig.AchievementsConfig(), source);
            value = source.ReadString();
            if (value != null) instance.GoogleId = value;
          }
          break;
        case 6:
          {
            bool value = default(bool);
            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::PBConfig.AchievementsConfig(), source);
            value = source.ReadBoolean();
            // Unlike the string cases, there is no null check, and the value from ReadBoolean is
            // always assigned. An explicit false on the wire therefore clears a true that the
            // instance already held.
            instance.IsLocked = value;
          }
          break;
        case 7:
          {
            string value = default(string);
            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::PBConfig.AchievementsConfig(), source);
            value = source.ReadString();
            if (value != null) instance.RewardAction = value;
          }
          break;
        case 8:
          {
            string value = default(string);
            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::PBConfig.AchievementsConfig(), source);
            value = source.ReadString();
            if (value != null) instance.Expression = value;
          }
          break;
        case 9:
          {
            string value = default(string);
            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::PBConfig.AchievementsConfig(), source);
            value = source.ReadString();
            if (value != null) instance.ProgressExpression = value;
          }
          break;
        case 10:
          {
            string value = default(string);
            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::PBConfig.AchievementsConfig(), source);
            value = source.ReadString();
            if (value != null) instance.GoalExpression = value;
          }
          break;
        case 11:
          {
            string value = default(string);
            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::PBConfig.AchievementsConfig(), source);
            value = source.ReadString();
            if (value != null) instance.Name = value;
          }
          break;
        case 12:
          {
            string value = default(string);
            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::PBConfig.AchievementsConfig(), source);
            value = source.ReadString();
            if (value != null) instance.Description = value;
          }
          break;
        case 13:
          {
            string value = default(string);
            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::PBConfig.AchievementsConfig(), source);
            value = source.ReadString();
            if (value != null) instance.Image = value;
          }
          break;
        case 14:
          {
            string value = default(string);
            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::PBConfig.AchievementsConfig(), source);
            value = source.ReadString();
            if (value != null) instance.FrameType = value;
          }
          break;
        case 15:
          {
            string value = default(string);
            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::PBConfig.AchievementsConfig(), source);
            value = source.ReadString();
            if (value != null) instance.Layout = value;
          }
          break;
        case 16:
          {
            string value = default(string);
            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::PBConfig.AchievementsConfig(), source);
            value = source.ReadString();
            if (value != null) instance.Title = value;
          }
          break;
        // Unknown field numbers are skipped rather than rejected, so data carrying fields this
        // reader does not handle still loads. The instance is still created here, so a message
        // made only of unknown fields returns an object, not null.
        default:
          if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::PBConfig.AchievementsConfig(), source);
          source.SkipField();
          break;
      }
    // An empty message makes no pass through the loop, so this line ensures a fresh instance is
    // returned instead of null. If the caller supplied an instance, that same object comes back
    // unchanged.
    if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::PBConfig.AchievementsConfig(), source);
    return instance;
  }
}
