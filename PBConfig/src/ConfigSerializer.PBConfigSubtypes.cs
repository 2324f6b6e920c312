/*
 * Writes and reads the 40 PBConfig subtypes that the other pieces leave out (keys 1 to 40 of the
 * known-type table, in that order), the PBConfig.PBConfig base overloads (key 42) and RankConfig
 * (key 43). A subtype writer puts its own fields flat, Uid being field 1, and leaves out null,
 * zero and false members. The base writer wraps that body in a length-prefixed field whose number
 * is the subtype's ProtoInclude tag (100 to 143), and the base reader picks the subtype from that
 * tag. Every reader creates its result on the first field, appends repeated fields to what the
 * instance already holds, and skips field numbers it does not know.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ConfigSerializer : TypeModel
{
    /// <summary>
    /// Writes the fields of GenericUiConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.GenericUiConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.GenericUiConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.GenericUiConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.ShowCharacterTipFrequency != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.ShowCharacterTipFrequency, dest);
        }
        if(instance.ShowPowerupsTipFrequency != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.ShowPowerupsTipFrequency, dest);
        }
    }

    /// <summary>
    /// Reads the fields of GenericUiConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.GenericUiConfig Read(PBConfig.GenericUiConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.GenericUiConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    instance.ShowCharacterTipFrequency = source.ReadInt32();
                    break;
                case 3:
                    instance.ShowPowerupsTipFrequency = source.ReadInt32();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.GenericUiConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of GachaRollConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.GachaRollConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.GachaRollConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.GachaRollConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.GachaType != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(instance.GachaType, dest);
        }
        if(instance.RollPrice != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.RollPrice, dest);
            Write(instance.RollPrice, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.FallbackPrice != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.FallbackPrice, dest);
            Write(instance.FallbackPrice, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.RestorationTime != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(instance.RestorationTime, dest);
        }
        if(instance.RestoredBronzeTicketsValue != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.RestoredBronzeTicketsValue, dest);
        }
        if(instance.IsTimeRestorable)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(instance.IsTimeRestorable, dest);
        }
    }

    /// <summary>
    /// Reads the fields of GachaRollConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.GachaRollConfig Read(PBConfig.GachaRollConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.GachaRollConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    instance.GachaType = source.ReadString();
                    break;
                case 3:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.RollPrice = Read(instance.RollPrice, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 4:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.FallbackPrice = Read(instance.FallbackPrice, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 5:
                    instance.RestorationTime = source.ReadSingle();
                    break;
                case 6:
                    instance.RestoredBronzeTicketsValue = source.ReadInt32();
                    break;
                case 7:
                    instance.IsTimeRestorable = source.ReadBoolean();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.GachaRollConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of ZoomConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.ZoomConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.ZoomConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.ZoomConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.DefaultZoomRectConfig != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.DefaultZoomRectConfig, dest);
            Write(instance.DefaultZoomRectConfig, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.TutorialZoomRectConfig != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.TutorialZoomRectConfig, dest);
            Write(instance.TutorialZoomRectConfig, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.CameraSizeShrink != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(instance.CameraSizeShrink, dest);
        }
        if(instance.CameraSpringX != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(instance.CameraSpringX, dest);
        }
        if(instance.CameraSpringY != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(instance.CameraSpringY, dest);
        }
        if(instance.CameraSpringZ != 0)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(instance.CameraSpringZ, dest);
        }
        if(instance.CameraZoomInSpringZ != 0)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(instance.CameraZoomInSpringZ, dest);
        }
        if(instance.CameraZoomInTargetZ != 0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(instance.CameraZoomInTargetZ, dest);
        }
    }

    /// <summary>
    /// Reads the fields of ZoomConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.ZoomConfig Read(PBConfig.ZoomConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.ZoomConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.DefaultZoomRectConfig = Read(instance.DefaultZoomRectConfig, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 3:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.TutorialZoomRectConfig = Read(instance.TutorialZoomRectConfig, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 4:
                    instance.CameraSizeShrink = source.ReadSingle();
                    break;
                case 5:
                    instance.CameraSpringX = source.ReadSingle();
                    break;
                case 6:
                    instance.CameraSpringY = source.ReadSingle();
                    break;
                case 7:
                    instance.CameraSpringZ = source.ReadSingle();
                    break;
                case 8:
                    instance.CameraZoomInSpringZ = source.ReadSingle();
                    break;
                case 9:
                    instance.CameraZoomInTargetZ = source.ReadSingle();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.ZoomConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of XPSystemConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.XPSystemConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.XPSystemConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.XPSystemConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.RankIds != null)
            foreach (string item in instance.RankIds)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(item, dest);
            }
        if(instance.Ranks != null)
            foreach (KeyValuePair<string, PBConfig.RankConfig> pair in instance.Ranks)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                if(!string.IsNullOrEmpty(pair.Key))
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    ProtoWriter.WriteString(pair.Key, dest);
                }
                if(pair.Value != null)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                    SubItemToken valueToken = ProtoWriter.StartSubItem(pair.Value, dest);
                    Write(pair.Value, dest);
                    ProtoWriter.EndSubItem(valueToken, dest);
                }
                ProtoWriter.EndSubItem(token, dest);
            }
        if(instance.StreakBonus != null)
            foreach (PBConfig.StreakBonus item in instance.StreakBonus)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        if(instance.GameModeModifierLms != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(instance.GameModeModifierLms, dest);
        }
        if(instance.GameModeModifierCtf != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(instance.GameModeModifierCtf, dest);
        }
    }

    /// <summary>
    /// Reads the fields of XPSystemConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.XPSystemConfig Read(PBConfig.XPSystemConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.XPSystemConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    if(instance.RankIds == null)
                        instance.RankIds = new List<string>();
                    instance.RankIds.Add(source.ReadString());
                    break;
                case 3:
                    {
                        if(instance.Ranks == null)
                            instance.Ranks = new Dictionary<string, PBConfig.RankConfig>();
                        string key = "";
                        PBConfig.RankConfig value = null;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        int entryField;
                        while((entryField = source.ReadFieldHeader()) > 0)
                            switch (entryField)
                            {
                                case 1:
                                    key = source.ReadString();
                                    break;
                                case 2:
                                    {
                                        SubItemToken valueToken = ProtoReader.StartSubItem(source);
                                        value = Read(value, source);
                                        ProtoReader.EndSubItem(valueToken, source);
                                    }
                                    break;
                                default:
                                    source.SkipField();
                                    break;
                            }
                        ProtoReader.EndSubItem(token, source);
                        instance.Ranks[key] = value;
                    }
                    break;
                case 4:
                    if(instance.StreakBonus == null)
                        instance.StreakBonus = new List<PBConfig.StreakBonus>();
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.StreakBonus.Add(Read((PBConfig.StreakBonus)null, source));
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 5:
                    instance.GameModeModifierLms = source.ReadSingle();
                    break;
                case 6:
                    instance.GameModeModifierCtf = source.ReadSingle();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.XPSystemConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of VisualThemeConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.VisualThemeConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.VisualThemeConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.VisualThemeConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.Name != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(instance.Name, dest);
        }
        if(instance.UnlockPrice != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.UnlockPrice, dest);
            Write(instance.UnlockPrice, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.UnlockAllPrice != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.UnlockAllPrice, dest);
            Write(instance.UnlockAllPrice, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.IsInShop)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(instance.IsInShop, dest);
        }
        if(instance.SortOrder != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.SortOrder, dest);
        }
    }

    /// <summary>
    /// Reads the fields of VisualThemeConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.VisualThemeConfig Read(PBConfig.VisualThemeConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.VisualThemeConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    instance.Name = source.ReadString();
                    break;
                case 3:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.UnlockPrice = Read(instance.UnlockPrice, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 4:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.UnlockAllPrice = Read(instance.UnlockAllPrice, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 5:
                    instance.IsInShop = source.ReadBoolean();
                    break;
                case 6:
                    instance.SortOrder = source.ReadInt32();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.VisualThemeConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of TimersConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.TimersConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.TimersConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.TimersConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.DailyStartTimeHMS != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(instance.DailyStartTimeHMS, dest);
        }
        if(instance.DurationTimeInSeconds != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.DurationTimeInSeconds, dest);
        }
        if(instance.IsCyclical)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(instance.IsCyclical, dest);
        }
        if(instance.IsLocalTime)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(instance.IsLocalTime, dest);
        }
    }

    /// <summary>
    /// Reads the fields of TimersConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.TimersConfig Read(PBConfig.TimersConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.TimersConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    instance.DailyStartTimeHMS = source.ReadString();
                    break;
                case 3:
                    instance.DurationTimeInSeconds = source.ReadDouble();
                    break;
                case 4:
                    instance.IsCyclical = source.ReadBoolean();
                    break;
                case 5:
                    instance.IsLocalTime = source.ReadBoolean();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.TimersConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of TilesConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.TilesConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.TilesConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.TilesConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.HotTileSpeed != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.HotTileSpeed, dest);
        }
        if(instance.CloudTileSpeed != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.CloudTileSpeed, dest);
        }
        if(instance.CloudTileRespawnTime != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.CloudTileRespawnTime, dest);
        }
        if(instance.CloudTileAppearingTime != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.CloudTileAppearingTime, dest);
        }
        if(instance.BreakableTileBreakingTime != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.BreakableTileBreakingTime, dest);
        }
        if(instance.BreakableTileRespawnTime != 0)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.BreakableTileRespawnTime, dest);
        }
        if(instance.BreakableTileAppearingTime != 0)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.BreakableTileAppearingTime, dest);
        }
    }

    /// <summary>
    /// Reads the fields of TilesConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.TilesConfig Read(PBConfig.TilesConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.TilesConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    instance.HotTileSpeed = source.ReadDouble();
                    break;
                case 3:
                    instance.CloudTileSpeed = source.ReadDouble();
                    break;
                case 4:
                    instance.CloudTileRespawnTime = source.ReadDouble();
                    break;
                case 5:
                    instance.CloudTileAppearingTime = source.ReadDouble();
                    break;
                case 6:
                    instance.BreakableTileBreakingTime = source.ReadDouble();
                    break;
                case 7:
                    instance.BreakableTileRespawnTime = source.ReadDouble();
                    break;
                case 8:
                    instance.BreakableTileAppearingTime = source.ReadDouble();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.TilesConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of TextConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.TextConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.TextConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.TextConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.Text != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(instance.Text, dest);
        }
    }

    /// <summary>
    /// Reads the fields of TextConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.TextConfig Read(PBConfig.TextConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.TextConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    instance.Text = source.ReadString();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.TextConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of StreakRewardConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.StreakRewardConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.StreakRewardConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.StreakRewardConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.StreakLengths != null)
            foreach (int item in instance.StreakLengths)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt32(item, dest);
            }
        if(instance.StreakRewards != null)
            foreach (PBConfig.RewardConfig item in instance.StreakRewards)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        if(instance.SavePrices != null)
            foreach (PBConfig.StreakSavePrice item in instance.SavePrices)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
    }

    /// <summary>
    /// Reads the fields of StreakRewardConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.StreakRewardConfig Read(PBConfig.StreakRewardConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.StreakRewardConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    if(source.WireType == WireType.String)
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        while (ProtoReader.HasSubValue(WireType.Variant, source))
                            instance.StreakLengths = AppendItem(instance.StreakLengths, source.ReadInt32());
                        ProtoReader.EndSubItem(token, source);
                    }
                    else
                        instance.StreakLengths = AppendItem(instance.StreakLengths, source.ReadInt32());
                    break;
                case 3:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.StreakRewards = AppendItem(instance.StreakRewards, Read((PBConfig.RewardConfig)null, source));
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 4:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.SavePrices = AppendItem(instance.SavePrices, Read((PBConfig.StreakSavePrice)null, source));
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.StreakRewardConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of SocialRewardConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.SocialRewardConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.SocialRewardConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.SocialRewardConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.RequiredFriends != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.RequiredFriends, dest);
        }
        if(instance.Reward != null)
            foreach (KeyValuePair<string, string> pair in instance.Reward)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                if(!string.IsNullOrEmpty(pair.Key))
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    ProtoWriter.WriteString(pair.Key, dest);
                }
                if(!string.IsNullOrEmpty(pair.Value))
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                    ProtoWriter.WriteString(pair.Value, dest);
                }
                ProtoWriter.EndSubItem(token, dest);
            }
        if(instance.Image != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            ProtoWriter.WriteString(instance.Image, dest);
        }
    }

    /// <summary>
    /// Reads the fields of SocialRewardConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.SocialRewardConfig Read(PBConfig.SocialRewardConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.SocialRewardConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    instance.RequiredFriends = source.ReadInt32();
                    break;
                case 3:
                    {
                        if(instance.Reward == null)
                            instance.Reward = new Dictionary<string, string>();
                        string key = "";
                        string value = "";
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        int entryField;
                        while((entryField = source.ReadFieldHeader()) > 0)
                            switch (entryField)
                            {
                                case 1:
                                    key = source.ReadString();
                                    break;
                                case 2:
                                    value = source.ReadString();
                                    break;
                                default:
                                    source.SkipField();
                                    break;
                            }
                        ProtoReader.EndSubItem(token, source);
                        instance.Reward[key] = value;
                    }
                    break;
                case 4:
                    instance.Image = source.ReadString();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.SocialRewardConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of RoomSequenceConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.RoomSequenceConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.RoomSequenceConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.RoomSequenceConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.Rooms != null)
            foreach (string item in instance.Rooms)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(item, dest);
            }
    }

    /// <summary>
    /// Reads the fields of RoomSequenceConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.RoomSequenceConfig Read(PBConfig.RoomSequenceConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.RoomSequenceConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    if(instance.Rooms == null)
                        instance.Rooms = new List<string>();
                    instance.Rooms.Add(source.ReadString());
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.RoomSequenceConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of RoomConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.RoomConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.RoomConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.RoomConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.VisualThemeUid != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(instance.VisualThemeUid, dest);
        }
        if(instance.GameCategory != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(instance.GameCategory, dest);
        }
        if(instance.GameMode != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            ProtoWriter.WriteString(instance.GameMode, dest);
        }
        if(instance.Levels != null)
            foreach (string item in instance.Levels)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                ProtoWriter.WriteString(item, dest);
            }
        if(instance.PurchasePrice != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.PurchasePrice, dest);
            Write(instance.PurchasePrice, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.EntryFee != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.EntryFee, dest);
            Write(instance.EntryFee, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.WinReward != null)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.WinReward, dest);
            Write(instance.WinReward, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.LoseReward != null)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.LoseReward, dest);
            Write(instance.LoseReward, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.WinExp != 0)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.WinExp, dest);
        }
        if(instance.LoseExp != 0)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.LoseExp, dest);
        }
        if(instance.AllCharactersToUnlock != 0)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.AllCharactersToUnlock, dest);
        }
        if(instance.CommonCharsToUnlock != 0)
        {
            ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.CommonCharsToUnlock, dest);
        }
        if(instance.RareCharsToUnlock != 0)
        {
            ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.RareCharsToUnlock, dest);
        }
        if(instance.LegendaryCharsToUnlock != 0)
        {
            ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.LegendaryCharsToUnlock, dest);
        }
        if(instance.Title != null)
        {
            ProtoWriter.WriteFieldHeader(16, WireType.String, dest);
            ProtoWriter.WriteString(instance.Title, dest);
        }
        if(instance.BackgroundPrefab != null)
        {
            ProtoWriter.WriteFieldHeader(17, WireType.String, dest);
            ProtoWriter.WriteString(instance.BackgroundPrefab, dest);
        }
        if(instance.WhatsNewPrefab != null)
        {
            ProtoWriter.WriteFieldHeader(18, WireType.String, dest);
            ProtoWriter.WriteString(instance.WhatsNewPrefab, dest);
        }
        if(instance.SortOrder != 0)
        {
            ProtoWriter.WriteFieldHeader(19, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.SortOrder, dest);
        }
        if(instance.ShowtimeInHours != 0)
        {
            ProtoWriter.WriteFieldHeader(20, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(instance.ShowtimeInHours, dest);
        }
        if(instance.ClaimReward != null)
        {
            ProtoWriter.WriteFieldHeader(21, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.ClaimReward, dest);
            Write(instance.ClaimReward, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.DailyMaxReward != null)
        {
            ProtoWriter.WriteFieldHeader(22, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.DailyMaxReward, dest);
            Write(instance.DailyMaxReward, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.DescriptionText != null)
        {
            ProtoWriter.WriteFieldHeader(23, WireType.String, dest);
            ProtoWriter.WriteString(instance.DescriptionText, dest);
        }
    }

    /// <summary>
    /// Reads the fields of RoomConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.RoomConfig Read(PBConfig.RoomConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.RoomConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    instance.VisualThemeUid = source.ReadString();
                    break;
                case 3:
                    instance.GameCategory = source.ReadString();
                    break;
                case 4:
                    instance.GameMode = source.ReadString();
                    break;
                case 5:
                    if(instance.Levels == null)
                        instance.Levels = new List<string>();
                    instance.Levels.Add(source.ReadString());
                    break;
                case 6:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.PurchasePrice = Read(instance.PurchasePrice, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 7:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.EntryFee = Read(instance.EntryFee, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 8:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.WinReward = Read(instance.WinReward, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 9:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.LoseReward = Read(instance.LoseReward, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 10:
                    instance.WinExp = source.ReadInt32();
                    break;
                case 11:
                    instance.LoseExp = source.ReadInt32();
                    break;
                case 12:
                    instance.AllCharactersToUnlock = source.ReadInt32();
                    break;
                case 13:
                    instance.CommonCharsToUnlock = source.ReadInt32();
                    break;
                case 14:
                    instance.RareCharsToUnlock = source.ReadInt32();
                    break;
                case 15:
                    instance.LegendaryCharsToUnlock = source.ReadInt32();
                    break;
                case 16:
                    instance.Title = source.ReadString();
                    break;
                case 17:
                    instance.BackgroundPrefab = source.ReadString();
                    break;
                case 18:
                    instance.WhatsNewPrefab = source.ReadString();
                    break;
                case 19:
                    instance.SortOrder = source.ReadInt32();
                    break;
                case 20:
                    instance.ShowtimeInHours = source.ReadSingle();
                    break;
                case 21:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.ClaimReward = Read(instance.ClaimReward, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 22:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.DailyMaxReward = Read(instance.DailyMaxReward, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 23:
                    instance.DescriptionText = source.ReadString();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.RoomConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of RankSystemConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.RankSystemConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.RankSystemConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.RankSystemConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.RankIds != null)
            foreach (string item in instance.RankIds)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(item, dest);
            }
        if(instance.Ranks != null)
            foreach (KeyValuePair<string, PBConfig.RankConfig> pair in instance.Ranks)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                if(!string.IsNullOrEmpty(pair.Key))
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    ProtoWriter.WriteString(pair.Key, dest);
                }
                if(pair.Value != null)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                    SubItemToken valueToken = ProtoWriter.StartSubItem(pair.Value, dest);
                    Write(pair.Value, dest);
                    ProtoWriter.EndSubItem(valueToken, dest);
                }
                ProtoWriter.EndSubItem(token, dest);
            }
        if(instance.DropForDeRank != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(instance.DropForDeRank, dest);
        }
        if(instance.StreakBonus != null)
            foreach (PBConfig.StreakBonus item in instance.StreakBonus)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        if(instance.GameModeModifierLmsPVP != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(instance.GameModeModifierLmsPVP, dest);
        }
        if(instance.GameModeModifierLmsTVT != 0)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(instance.GameModeModifierLmsTVT, dest);
        }
        if(instance.GameModeModifierCtf != 0)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(instance.GameModeModifierCtf, dest);
        }
        if(instance.UnrankedUntilLevel != 0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.UnrankedUntilLevel, dest);
        }
    }

    /// <summary>
    /// Reads the fields of RankSystemConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.RankSystemConfig Read(PBConfig.RankSystemConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.RankSystemConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    if(instance.RankIds == null)
                        instance.RankIds = new List<string>();
                    instance.RankIds.Add(source.ReadString());
                    break;
                case 3:
                    {
                        if(instance.Ranks == null)
                            instance.Ranks = new Dictionary<string, PBConfig.RankConfig>();
                        string key = "";
                        PBConfig.RankConfig value = null;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        int entryField;
                        while((entryField = source.ReadFieldHeader()) > 0)
                            switch (entryField)
                            {
                                case 1:
                                    key = source.ReadString();
                                    break;
                                case 2:
                                    {
                                        SubItemToken valueToken = ProtoReader.StartSubItem(source);
                                        value = Read(value, source);
                                        ProtoReader.EndSubItem(valueToken, source);
                                    }
                                    break;
                                default:
                                    source.SkipField();
                                    break;
                            }
                        ProtoReader.EndSubItem(token, source);
                        instance.Ranks[key] = value;
                    }
                    break;
                case 4:
                    instance.DropForDeRank = source.ReadSingle();
                    break;
                case 5:
                    if(instance.StreakBonus == null)
                        instance.StreakBonus = new List<PBConfig.StreakBonus>();
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.StreakBonus.Add(Read((PBConfig.StreakBonus)null, source));
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 6:
                    instance.GameModeModifierLmsPVP = source.ReadSingle();
                    break;
                case 7:
                    instance.GameModeModifierLmsTVT = source.ReadSingle();
                    break;
                case 8:
                    instance.GameModeModifierCtf = source.ReadSingle();
                    break;
                case 9:
                    instance.UnrankedUntilLevel = source.ReadInt32();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.RankSystemConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of QuotePackConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.QuotePackConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.QuotePackConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.QuotePackConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.PackTitle != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(instance.PackTitle, dest);
        }
        if(instance.PurchasePrice != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.PurchasePrice, dest);
            Write(instance.PurchasePrice, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.Quotes != null)
            foreach (string item in instance.Quotes)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                ProtoWriter.WriteString(item, dest);
            }
        if(instance.SortOrder != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.SortOrder, dest);
        }
    }

    /// <summary>
    /// Reads the fields of QuotePackConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.QuotePackConfig Read(PBConfig.QuotePackConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.QuotePackConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    instance.PackTitle = source.ReadString();
                    break;
                case 3:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.PurchasePrice = Read(instance.PurchasePrice, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 4:
                    if(instance.Quotes == null)
                        instance.Quotes = new List<string>();
                    instance.Quotes.Add(source.ReadString());
                    break;
                case 5:
                    instance.SortOrder = source.ReadInt32();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.QuotePackConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of PromotionConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.PromotionConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.PromotionConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.PromotionConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.Title != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(instance.Title, dest);
        }
        if(instance.Description != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(instance.Description, dest);
        }
        if(instance.Image != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            ProtoWriter.WriteString(instance.Image, dest);
        }
        if(instance.ShowCondition != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            ProtoWriter.WriteString(instance.ShowCondition, dest);
        }
        if(instance.ButtonText != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
            ProtoWriter.WriteString(instance.ButtonText, dest);
        }
        if(instance.Action != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
            ProtoWriter.WriteString(instance.Action, dest);
        }
        if(instance.ActionParams != null)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
            ProtoWriter.WriteString(instance.ActionParams, dest);
        }
        if(instance.ContentType != 0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.ContentType, dest);
        }
        if(instance.IAPUid != null)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
            ProtoWriter.WriteString(instance.IAPUid, dest);
        }
        if(instance.TimeRange != null)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.TimeRange, dest);
            Write(instance.TimeRange, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.DurationTime != 0)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(instance.DurationTime, dest);
        }
        if(instance.Tags != null)
            foreach (string item in instance.Tags)
            {
                ProtoWriter.WriteFieldHeader(13, WireType.String, dest);
                ProtoWriter.WriteString(item, dest);
            }
        if(instance.Order != 0)
        {
            ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.Order, dest);
        }
        if(instance.ButtonType != null)
        {
            ProtoWriter.WriteFieldHeader(15, WireType.String, dest);
            ProtoWriter.WriteString(instance.ButtonType, dest);
        }
    }

    /// <summary>
    /// Reads the fields of PromotionConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.PromotionConfig Read(PBConfig.PromotionConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.PromotionConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    instance.Title = source.ReadString();
                    break;
                case 3:
                    instance.Description = source.ReadString();
                    break;
                case 4:
                    instance.Image = source.ReadString();
                    break;
                case 5:
                    instance.ShowCondition = source.ReadString();
                    break;
                case 6:
                    instance.ButtonText = source.ReadString();
                    break;
                case 7:
                    instance.Action = source.ReadString();
                    break;
                case 8:
                    instance.ActionParams = source.ReadString();
                    break;
                case 9:
                    instance.ContentType = source.ReadInt32();
                    break;
                case 10:
                    instance.IAPUid = source.ReadString();
                    break;
                case 11:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.TimeRange = Read(instance.TimeRange, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 12:
                    instance.DurationTime = source.ReadUInt32();
                    break;
                case 13:
                    if(instance.Tags == null)
                        instance.Tags = new List<string>();
                    instance.Tags.Add(source.ReadString());
                    break;
                case 14:
                    instance.Order = source.ReadInt32();
                    break;
                case 15:
                    instance.ButtonType = source.ReadString();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.PromotionConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of PromotionButtonConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.PromotionButtonConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.PromotionButtonConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.PromotionButtonConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.Title != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(instance.Title, dest);
        }
        if(instance.Image != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(instance.Image, dest);
        }
        if(instance.ShowCondition != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            ProtoWriter.WriteString(instance.ShowCondition, dest);
        }
        if(instance.Order != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.Order, dest);
        }
        if(instance.Action != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
            ProtoWriter.WriteString(instance.Action, dest);
        }
        if(instance.ActionParams != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
            ProtoWriter.WriteString(instance.ActionParams, dest);
        }
        if(instance.TimeRange != null)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.TimeRange, dest);
            Write(instance.TimeRange, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.DurationTime != 0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(instance.DurationTime, dest);
        }
    }

    /// <summary>
    /// Reads the fields of PromotionButtonConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.PromotionButtonConfig Read(PBConfig.PromotionButtonConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.PromotionButtonConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    instance.Title = source.ReadString();
                    break;
                case 3:
                    instance.Image = source.ReadString();
                    break;
                case 4:
                    instance.ShowCondition = source.ReadString();
                    break;
                case 5:
                    instance.Order = source.ReadInt32();
                    break;
                case 6:
                    instance.Action = source.ReadString();
                    break;
                case 7:
                    instance.ActionParams = source.ReadString();
                    break;
                case 8:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.TimeRange = Read(instance.TimeRange, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 9:
                    instance.DurationTime = source.ReadUInt32();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.PromotionButtonConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of ProfanityConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.ProfanityConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.ProfanityConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.ProfanityConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.Template != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(instance.Template, dest);
        }
    }

    /// <summary>
    /// Reads the fields of ProfanityConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.ProfanityConfig Read(PBConfig.ProfanityConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.ProfanityConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    instance.Template = source.ReadString();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.ProfanityConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of PowerUpsConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.PowerUpsConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.PowerUpsConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.PowerUpsConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.BubbleJumpSpeed != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(instance.BubbleJumpSpeed, dest);
        }
        if(instance.BubbleTime != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(instance.BubbleTime, dest);
        }
        if(instance.HermesBootsTime != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(instance.HermesBootsTime, dest);
        }
        if(instance.IcarusBootsTime != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(instance.IcarusBootsTime, dest);
        }
        if(instance.HermesBootsMultiplier != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(instance.HermesBootsMultiplier, dest);
        }
        if(instance.IcarusBootsJumpCharges != 0)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(instance.IcarusBootsJumpCharges, dest);
        }
        if(instance.JetpackForce != 0)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.JetpackForce, dest);
        }
        if(instance.JetpackMaxSpeed != 0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.JetpackMaxSpeed, dest);
        }
        if(instance.JetpackDuration != 0)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.JetpackDuration, dest);
        }
        if(instance.JetpackTotalDuration != 0)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.JetpackTotalDuration, dest);
        }
    }

    /// <summary>
    /// Reads the fields of PowerUpsConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.PowerUpsConfig Read(PBConfig.PowerUpsConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.PowerUpsConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    instance.BubbleJumpSpeed = source.ReadSingle();
                    break;
                case 3:
                    instance.BubbleTime = source.ReadSingle();
                    break;
                case 4:
                    instance.HermesBootsTime = source.ReadSingle();
                    break;
                case 5:
                    instance.IcarusBootsTime = source.ReadSingle();
                    break;
                case 6:
                    instance.HermesBootsMultiplier = source.ReadSingle();
                    break;
                case 7:
                    instance.IcarusBootsJumpCharges = source.ReadSingle();
                    break;
                case 8:
                    instance.JetpackForce = source.ReadDouble();
                    break;
                case 9:
                    instance.JetpackMaxSpeed = source.ReadDouble();
                    break;
                case 10:
                    instance.JetpackDuration = source.ReadDouble();
                    break;
                case 11:
                    instance.JetpackTotalDuration = source.ReadDouble();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.PowerUpsConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of PopcornConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.PopcornConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.PopcornConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.PopcornConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.Name != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(instance.Name, dest);
        }
        if(instance.Prizes != null)
            foreach (PBConfig.PopcornPrize item in instance.Prizes)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        if(instance.Predicate != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            ProtoWriter.WriteString(instance.Predicate, dest);
        }
    }

    /// <summary>
    /// Reads the fields of PopcornConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.PopcornConfig Read(PBConfig.PopcornConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.PopcornConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    instance.Name = source.ReadString();
                    break;
                case 3:
                    if(instance.Prizes == null)
                        instance.Prizes = new List<PBConfig.PopcornPrize>();
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.Prizes.Add(Read((PBConfig.PopcornPrize)null, source));
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 4:
                    instance.Predicate = source.ReadString();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.PopcornConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of PlayerLevelConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.PlayerLevelConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.PlayerLevelConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.PlayerLevelConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.Level != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.Level, dest);
        }
        if(instance.RequiredXP != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt64(instance.RequiredXP, dest);
        }
        if(instance.Reward != null)
            foreach (KeyValuePair<string, string> pair in instance.Reward)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                if(!string.IsNullOrEmpty(pair.Key))
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    ProtoWriter.WriteString(pair.Key, dest);
                }
                if(!string.IsNullOrEmpty(pair.Value))
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                    ProtoWriter.WriteString(pair.Value, dest);
                }
                ProtoWriter.EndSubItem(token, dest);
            }
        if(instance.UnlockedItems != null)
            foreach (string item in instance.UnlockedItems)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                ProtoWriter.WriteString(item, dest);
            }
    }

    /// <summary>
    /// Reads the fields of PlayerLevelConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.PlayerLevelConfig Read(PBConfig.PlayerLevelConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.PlayerLevelConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    instance.Level = source.ReadInt32();
                    break;
                case 3:
                    instance.RequiredXP = source.ReadInt64();
                    break;
                case 4:
                    {
                        if(instance.Reward == null)
                            instance.Reward = new Dictionary<string, string>();
                        string key = "";
                        string value = "";
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        int entryField;
                        while((entryField = source.ReadFieldHeader()) > 0)
                            switch (entryField)
                            {
                                case 1:
                                    key = source.ReadString();
                                    break;
                                case 2:
                                    value = source.ReadString();
                                    break;
                                default:
                                    source.SkipField();
                                    break;
                            }
                        ProtoReader.EndSubItem(token, source);
                        instance.Reward[key] = value;
                    }
                    break;
                case 5:
                    if(instance.UnlockedItems == null)
                        instance.UnlockedItems = new List<string>();
                    instance.UnlockedItems.Add(source.ReadString());
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.PlayerLevelConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of PlayerConstantsConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.PlayerConstantsConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.PlayerConstantsConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.PlayerConstantsConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.AccelFwd != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.AccelFwd, dest);
        }
        if(instance.AccelBkwd != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.AccelBkwd, dest);
        }
        if(instance.GroundDecel != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.GroundDecel, dest);
        }
        if(instance.SlipperyAccelFwd != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.SlipperyAccelFwd, dest);
        }
        if(instance.SlipperyAccelBkwd != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.SlipperyAccelBkwd, dest);
        }
        if(instance.SlipperyGroundDecel != 0)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.SlipperyGroundDecel, dest);
        }
        if(instance.MaxXSpeed != 0)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.MaxXSpeed, dest);
        }
        if(instance.JumpSpeed != 0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.JumpSpeed, dest);
        }
        if(instance.SpringJumpSpeed != 0)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.SpringJumpSpeed, dest);
        }
        if(instance.DampedJumpSpeed != 0)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.DampedJumpSpeed, dest);
        }
        if(instance.StompJumpSpeed != 0)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.StompJumpSpeed, dest);
        }
        if(instance.JumpAbortSpeed != 0)
        {
            ProtoWriter.WriteFieldHeader(13, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.JumpAbortSpeed, dest);
        }
        if(instance.Gravity != 0)
        {
            ProtoWriter.WriteFieldHeader(14, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.Gravity, dest);
        }
        if(instance.WaterGravity != 0)
        {
            ProtoWriter.WriteFieldHeader(15, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.WaterGravity, dest);
        }
        if(instance.WaterDamping != 0)
        {
            ProtoWriter.WriteFieldHeader(16, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.WaterDamping, dest);
        }
        if(instance.WaterJumpSpeed != 0)
        {
            ProtoWriter.WriteFieldHeader(17, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.WaterJumpSpeed, dest);
        }
        if(instance.WaterMaxFallSpeed != 0)
        {
            ProtoWriter.WriteFieldHeader(18, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.WaterMaxFallSpeed, dest);
        }
        if(instance.MaxFallSpeed != 0)
        {
            ProtoWriter.WriteFieldHeader(19, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.MaxFallSpeed, dest);
        }
        if(instance.Pogostick != 0)
        {
            ProtoWriter.WriteFieldHeader(20, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.Pogostick, dest);
        }
        if(instance.WallSlideSpeed != 0)
        {
            ProtoWriter.WriteFieldHeader(21, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.WallSlideSpeed, dest);
        }
        if(instance.ParachuteSpeed != 0)
        {
            ProtoWriter.WriteFieldHeader(22, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.ParachuteSpeed, dest);
        }
        if(instance.DoubleJumpSpeed != 0)
        {
            ProtoWriter.WriteFieldHeader(23, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.DoubleJumpSpeed, dest);
        }
        if(instance.PlayerRectWidth != 0)
        {
            ProtoWriter.WriteFieldHeader(24, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.PlayerRectWidth, dest);
        }
        if(instance.PlayerRectHeight != 0)
        {
            ProtoWriter.WriteFieldHeader(25, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.PlayerRectHeight, dest);
        }
        if(instance.AirDecel != 0)
        {
            ProtoWriter.WriteFieldHeader(26, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.AirDecel, dest);
        }
        if(instance.InvulnerabilityTime != 0)
        {
            ProtoWriter.WriteFieldHeader(27, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.InvulnerabilityTime, dest);
        }
        if(instance.StunImmunityTime != 0)
        {
            ProtoWriter.WriteFieldHeader(28, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.StunImmunityTime, dest);
        }
    }

    /// <summary>
    /// Reads the fields of PlayerConstantsConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.PlayerConstantsConfig Read(PBConfig.PlayerConstantsConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.PlayerConstantsConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    instance.AccelFwd = source.ReadDouble();
                    break;
                case 3:
                    instance.AccelBkwd = source.ReadDouble();
                    break;
                case 4:
                    instance.GroundDecel = source.ReadDouble();
                    break;
                case 5:
                    instance.SlipperyAccelFwd = source.ReadDouble();
                    break;
                case 6:
                    instance.SlipperyAccelBkwd = source.ReadDouble();
                    break;
                case 7:
                    instance.SlipperyGroundDecel = source.ReadDouble();
                    break;
                case 8:
                    instance.MaxXSpeed = source.ReadDouble();
                    break;
                case 9:
                    instance.JumpSpeed = source.ReadDouble();
                    break;
                case 10:
                    instance.SpringJumpSpeed = source.ReadDouble();
                    break;
                case 11:
                    instance.DampedJumpSpeed = source.ReadDouble();
                    break;
                case 12:
                    instance.StompJumpSpeed = source.ReadDouble();
                    break;
                case 13:
                    instance.JumpAbortSpeed = source.ReadDouble();
                    break;
                case 14:
                    instance.Gravity = source.ReadDouble();
                    break;
                case 15:
                    instance.WaterGravity = source.ReadDouble();
                    break;
                case 16:
                    instance.WaterDamping = source.ReadDouble();
                    break;
                case 17:
                    instance.WaterJumpSpeed = source.ReadDouble();
                    break;
                case 18:
                    instance.WaterMaxFallSpeed = source.ReadDouble();
                    break;
                case 19:
                    instance.MaxFallSpeed = source.ReadDouble();
                    break;
                case 20:
                    instance.Pogostick = source.ReadDouble();
                    break;
                case 21:
                    instance.WallSlideSpeed = source.ReadDouble();
                    break;
                case 22:
                    instance.ParachuteSpeed = source.ReadDouble();
                    break;
                case 23:
                    instance.DoubleJumpSpeed = source.ReadDouble();
                    break;
                case 24:
                    instance.PlayerRectWidth = source.ReadDouble();
                    break;
                case 25:
                    instance.PlayerRectHeight = source.ReadDouble();
                    break;
                case 26:
                    instance.AirDecel = source.ReadDouble();
                    break;
                case 27:
                    instance.InvulnerabilityTime = source.ReadDouble();
                    break;
                case 28:
                    instance.StunImmunityTime = source.ReadDouble();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.PlayerConstantsConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of ObjectsConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.ObjectsConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.ObjectsConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.ObjectsConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.ObjectConfig != null)
            foreach (KeyValuePair<string, float> pair in instance.ObjectConfig)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                if(!string.IsNullOrEmpty(pair.Key))
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    ProtoWriter.WriteString(pair.Key, dest);
                }
                if(pair.Value != 0)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, dest);
                    ProtoWriter.WriteSingle(pair.Value, dest);
                }
                ProtoWriter.EndSubItem(token, dest);
            }
    }

    /// <summary>
    /// Reads the fields of ObjectsConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.ObjectsConfig Read(PBConfig.ObjectsConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.ObjectsConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    {
                        if(instance.ObjectConfig == null)
                            instance.ObjectConfig = new Dictionary<string, float>();
                        string key = "";
                        float value = 0;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        int entryField;
                        while((entryField = source.ReadFieldHeader()) > 0)
                            switch (entryField)
                            {
                                case 1:
                                    key = source.ReadString();
                                    break;
                                case 2:
                                    value = source.ReadSingle();
                                    break;
                                default:
                                    source.SkipField();
                                    break;
                            }
                        ProtoReader.EndSubItem(token, source);
                        instance.ObjectConfig[key] = value;
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.ObjectsConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of LockItemConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.LockItemConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.LockItemConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.LockItemConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.Target != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(instance.Target, dest);
        }
        if(instance.TargetType != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.TargetType, dest);
        }
        if(instance.TargetLevel != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            ProtoWriter.WriteString(instance.TargetLevel, dest);
        }
        if(instance.LockType != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.LockType, dest);
        }
        if(instance.Value_1 != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
            ProtoWriter.WriteString(instance.Value_1, dest);
        }
        if(instance.Value_2 != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
            ProtoWriter.WriteString(instance.Value_2, dest);
        }
    }

    /// <summary>
    /// Reads the fields of LockItemConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.LockItemConfig Read(PBConfig.LockItemConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.LockItemConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    instance.Target = source.ReadString();
                    break;
                case 3:
                    instance.TargetType = source.ReadInt32();
                    break;
                case 4:
                    instance.TargetLevel = source.ReadString();
                    break;
                case 5:
                    instance.LockType = source.ReadInt32();
                    break;
                case 6:
                    instance.Value_1 = source.ReadString();
                    break;
                case 7:
                    instance.Value_2 = source.ReadString();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.LockItemConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of LevelConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.LevelConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.LevelConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.LevelConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.OnlineData != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(instance.OnlineData, dest);
        }
        if(instance.OfflineData != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(instance.OfflineData, dest);
        }
    }

    /// <summary>
    /// Reads the fields of LevelConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.LevelConfig Read(PBConfig.LevelConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.LevelConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    instance.OnlineData = source.ReadString();
                    break;
                case 3:
                    instance.OfflineData = source.ReadString();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.LevelConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of LandingScreenMessagesConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.LandingScreenMessagesConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.LandingScreenMessagesConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.LandingScreenMessagesConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.Text != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(instance.Text, dest);
        }
    }

    /// <summary>
    /// Reads the fields of LandingScreenMessagesConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.LandingScreenMessagesConfig Read(PBConfig.LandingScreenMessagesConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.LandingScreenMessagesConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    instance.Text = source.ReadString();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.LandingScreenMessagesConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of InGameMessageConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.InGameMessageConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.InGameMessageConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.InGameMessageConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.GameMode != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.GameMode, dest);
        }
        if(instance.Type != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.Type, dest);
        }
        if(instance.Broadcast)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(instance.Broadcast, dest);
        }
        if(instance.Message != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            ProtoWriter.WriteString(instance.Message, dest);
        }
        if(instance.Order != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.Order, dest);
        }
    }

    /// <summary>
    /// Reads the fields of InGameMessageConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.InGameMessageConfig Read(PBConfig.InGameMessageConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.InGameMessageConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    instance.GameMode = source.ReadInt32();
                    break;
                case 3:
                    instance.Type = source.ReadInt32();
                    break;
                case 4:
                    instance.Broadcast = source.ReadBoolean();
                    break;
                case 5:
                    instance.Message = source.ReadString();
                    break;
                case 6:
                    instance.Order = source.ReadInt32();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.InGameMessageConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of IAPConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.IAPConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.IAPConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.IAPConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.Name != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(instance.Name, dest);
        }
        if(instance.Description != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(instance.Description, dest);
        }
        if(instance.Type != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.Type, dest);
        }
        if(instance.Icon != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            ProtoWriter.WriteString(instance.Icon, dest);
        }
        if(instance.Amount != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.Amount, dest);
        }
        if(instance.Enabled)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(instance.Enabled, dest);
        }
        if(instance.Order != 0)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.Order, dest);
        }
        if(instance.AppleId != null)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
            ProtoWriter.WriteString(instance.AppleId, dest);
        }
        if(instance.GoogleId != null)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
            ProtoWriter.WriteString(instance.GoogleId, dest);
        }
        if(instance.AmazonId != null)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
            ProtoWriter.WriteString(instance.AmazonId, dest);
        }
        if(instance.WindowsId != null)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
            ProtoWriter.WriteString(instance.WindowsId, dest);
        }
        if(instance.ProductType != 0)
        {
            ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.ProductType, dest);
        }
        if(instance.PriceUSD != 0)
        {
            ProtoWriter.WriteFieldHeader(14, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.PriceUSD, dest);
        }
        if(instance.DiscountOfId != null)
        {
            ProtoWriter.WriteFieldHeader(15, WireType.String, dest);
            ProtoWriter.WriteString(instance.DiscountOfId, dest);
        }
        if(instance.SaleBadgeText != null)
        {
            ProtoWriter.WriteFieldHeader(16, WireType.String, dest);
            ProtoWriter.WriteString(instance.SaleBadgeText, dest);
        }
        if(instance.Category != null)
        {
            ProtoWriter.WriteFieldHeader(17, WireType.String, dest);
            ProtoWriter.WriteString(instance.Category, dest);
        }
        if(instance.Reward != null)
        {
            ProtoWriter.WriteFieldHeader(18, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.Reward, dest);
            Write(instance.Reward, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.Visible)
        {
            ProtoWriter.WriteFieldHeader(19, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(instance.Visible, dest);
        }
        if(instance.DealBadgeText != null)
        {
            ProtoWriter.WriteFieldHeader(20, WireType.String, dest);
            ProtoWriter.WriteString(instance.DealBadgeText, dest);
        }
        if(instance.EventStartTime != null)
        {
            ProtoWriter.WriteFieldHeader(21, WireType.String, dest);
            ProtoWriter.WriteString(instance.EventStartTime, dest);
        }
        if(instance.EventDuration != 0)
        {
            ProtoWriter.WriteFieldHeader(22, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.EventDuration, dest);
        }
        if(instance.Title != null)
        {
            ProtoWriter.WriteFieldHeader(23, WireType.String, dest);
            ProtoWriter.WriteString(instance.Title, dest);
        }
    }

    /// <summary>
    /// Reads the fields of IAPConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.IAPConfig Read(PBConfig.IAPConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.IAPConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    instance.Name = source.ReadString();
                    break;
                case 3:
                    instance.Description = source.ReadString();
                    break;
                case 4:
                    instance.Type = source.ReadInt32();
                    break;
                case 5:
                    instance.Icon = source.ReadString();
                    break;
                case 6:
                    instance.Amount = source.ReadInt32();
                    break;
                case 7:
                    instance.Enabled = source.ReadBoolean();
                    break;
                case 8:
                    instance.Order = source.ReadInt32();
                    break;
                case 9:
                    instance.AppleId = source.ReadString();
                    break;
                case 10:
                    instance.GoogleId = source.ReadString();
                    break;
                case 11:
                    instance.AmazonId = source.ReadString();
                    break;
                case 12:
                    instance.WindowsId = source.ReadString();
                    break;
                case 13:
                    instance.ProductType = source.ReadInt32();
                    break;
                case 14:
                    instance.PriceUSD = source.ReadDouble();
                    break;
                case 15:
                    instance.DiscountOfId = source.ReadString();
                    break;
                case 16:
                    instance.SaleBadgeText = source.ReadString();
                    break;
                case 17:
                    instance.Category = source.ReadString();
                    break;
                case 18:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.Reward = Read(instance.Reward, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 19:
                    instance.Visible = source.ReadBoolean();
                    break;
                case 20:
                    instance.DealBadgeText = source.ReadString();
                    break;
                case 21:
                    instance.EventStartTime = source.ReadString();
                    break;
                case 22:
                    instance.EventDuration = source.ReadDouble();
                    break;
                case 23:
                    instance.Title = source.ReadString();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.IAPConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of IAPCategoryConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.IAPCategoryConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.IAPCategoryConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.IAPCategoryConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.Title != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(instance.Title, dest);
        }
        if(instance.Thumbnail != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(instance.Thumbnail, dest);
        }
        if(instance.Order != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.Order, dest);
        }
        if(instance.Visible)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(instance.Visible, dest);
        }
    }

    /// <summary>
    /// Reads the fields of IAPCategoryConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.IAPCategoryConfig Read(PBConfig.IAPCategoryConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.IAPCategoryConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    instance.Title = source.ReadString();
                    break;
                case 3:
                    instance.Thumbnail = source.ReadString();
                    break;
                case 4:
                    instance.Order = source.ReadInt32();
                    break;
                case 5:
                    instance.Visible = source.ReadBoolean();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.IAPCategoryConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of GameUpdateConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.GameUpdateConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.GameUpdateConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.GameUpdateConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.MinRequiredVersion != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(instance.MinRequiredVersion, dest);
        }
        if(instance.LastVersion != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(instance.LastVersion, dest);
        }
        if(instance.ForceUpdateMessage != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            ProtoWriter.WriteString(instance.ForceUpdateMessage, dest);
        }
        if(instance.SimpleUpdateMessage != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            ProtoWriter.WriteString(instance.SimpleUpdateMessage, dest);
        }
        if(instance.UpdateURL != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
            ProtoWriter.WriteString(instance.UpdateURL, dest);
        }
        if(instance.ReviewURL != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
            ProtoWriter.WriteString(instance.ReviewURL, dest);
        }
        if(instance.LoadingScreens != null)
            foreach (string item in instance.LoadingScreens)
            {
                ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
                ProtoWriter.WriteString(item, dest);
            }
    }

    /// <summary>
    /// Reads the fields of GameUpdateConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.GameUpdateConfig Read(PBConfig.GameUpdateConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.GameUpdateConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    instance.MinRequiredVersion = source.ReadString();
                    break;
                case 3:
                    instance.LastVersion = source.ReadString();
                    break;
                case 4:
                    instance.ForceUpdateMessage = source.ReadString();
                    break;
                case 5:
                    instance.SimpleUpdateMessage = source.ReadString();
                    break;
                case 6:
                    instance.UpdateURL = source.ReadString();
                    break;
                case 7:
                    instance.ReviewURL = source.ReadString();
                    break;
                case 8:
                    if(instance.LoadingScreens == null)
                        instance.LoadingScreens = new List<string>();
                    instance.LoadingScreens.Add(source.ReadString());
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.GameUpdateConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of GameModeConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.GameModeConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.GameModeConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.GameModeConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.ModeToModeTransitionTime != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.ModeToModeTransitionTime, dest);
        }
        if(instance.Deathmatch != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.Deathmatch, dest);
            Write(instance.Deathmatch, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.LastManStanding != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.LastManStanding, dest);
            Write(instance.LastManStanding, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.CollectItems != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.CollectItems, dest);
            Write(instance.CollectItems, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.HotPotato != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.HotPotato, dest);
            Write(instance.HotPotato, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.CaptureTheFlag != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.CaptureTheFlag, dest);
            Write(instance.CaptureTheFlag, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.Football != null)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.Football, dest);
            Write(instance.Football, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
    }

    /// <summary>
    /// Reads the fields of GameModeConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.GameModeConfig Read(PBConfig.GameModeConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.GameModeConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    instance.ModeToModeTransitionTime = source.ReadInt32();
                    break;
                case 3:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.Deathmatch = Read(instance.Deathmatch, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 4:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.LastManStanding = Read(instance.LastManStanding, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 5:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.CollectItems = Read(instance.CollectItems, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 6:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.HotPotato = Read(instance.HotPotato, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 7:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.CaptureTheFlag = Read(instance.CaptureTheFlag, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 8:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.Football = Read(instance.Football, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.GameModeConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of GameCategoryConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.GameCategoryConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.GameCategoryConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.GameCategoryConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.OneVersusOne != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.OneVersusOne, dest);
            Write(instance.OneVersusOne, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.PlayerVersusPlayer != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.PlayerVersusPlayer, dest);
            Write(instance.PlayerVersusPlayer, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.TeamVersusTeam != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.TeamVersusTeam, dest);
            Write(instance.TeamVersusTeam, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
    }

    /// <summary>
    /// Reads the fields of GameCategoryConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.GameCategoryConfig Read(PBConfig.GameCategoryConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.GameCategoryConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.OneVersusOne = Read(instance.OneVersusOne, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 3:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.PlayerVersusPlayer = Read(instance.PlayerVersusPlayer, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 4:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.TeamVersusTeam = Read(instance.TeamVersusTeam, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.GameCategoryConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of GachaPrizeConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.GachaPrizeConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.GachaPrizeConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.GachaPrizeConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.GachaType != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(instance.GachaType, dest);
        }
        if(instance.Category != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(instance.Category, dest);
        }
        if(instance.PrizeUid != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            ProtoWriter.WriteString(instance.PrizeUid, dest);
        }
        if(instance.Min != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.Min, dest);
        }
        if(instance.Max != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.Max, dest);
        }
        if(instance.Probability != 0)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(instance.Probability, dest);
        }
        if(instance.RequiredLevel != 0)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.RequiredLevel, dest);
        }
        if(instance.RequiredCharacters != 0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.RequiredCharacters, dest);
        }
        if(instance.AlternativeReward != null)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.AlternativeReward, dest);
            Write(instance.AlternativeReward, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.SortOrder != 0)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.SortOrder, dest);
        }
        if(instance.IsCatchAllBucket)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(instance.IsCatchAllBucket, dest);
        }
        if(instance.FirstTimeProbability != 0)
        {
            ProtoWriter.WriteFieldHeader(13, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(instance.FirstTimeProbability, dest);
        }
    }

    /// <summary>
    /// Reads the fields of GachaPrizeConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.GachaPrizeConfig Read(PBConfig.GachaPrizeConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.GachaPrizeConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    instance.GachaType = source.ReadString();
                    break;
                case 3:
                    instance.Category = source.ReadString();
                    break;
                case 4:
                    instance.PrizeUid = source.ReadString();
                    break;
                case 5:
                    instance.Min = source.ReadInt32();
                    break;
                case 6:
                    instance.Max = source.ReadInt32();
                    break;
                case 7:
                    instance.Probability = source.ReadSingle();
                    break;
                case 8:
                    instance.RequiredLevel = source.ReadInt32();
                    break;
                case 9:
                    instance.RequiredCharacters = source.ReadInt32();
                    break;
                case 10:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.AlternativeReward = Read(instance.AlternativeReward, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 11:
                    instance.SortOrder = source.ReadInt32();
                    break;
                case 12:
                    instance.IsCatchAllBucket = source.ReadBoolean();
                    break;
                case 13:
                    instance.FirstTimeProbability = source.ReadSingle();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.GachaPrizeConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of EquipmentItemConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.EquipmentItemConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.EquipmentItemConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.EquipmentItemConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.Name != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(instance.Name, dest);
        }
        if(instance.Price != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.Price, dest);
            Write(instance.Price, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.UIPrefab != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
            ProtoWriter.WriteString(instance.UIPrefab, dest);
        }
        if(instance.EquipmentType != 0)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.EquipmentType, dest);
        }
        if(instance.EquipmentId != 0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.EquipmentId, dest);
        }
        if(instance.EquipmentEnumName != null)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
            ProtoWriter.WriteString(instance.EquipmentEnumName, dest);
        }
        if(instance.LocalizedNameId != null)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
            ProtoWriter.WriteString(instance.LocalizedNameId, dest);
        }
        if(instance.LocalizedDescriptionId != null)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
            ProtoWriter.WriteString(instance.LocalizedDescriptionId, dest);
        }
        if(instance.RequiredLevel != 0)
        {
            ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.RequiredLevel, dest);
        }
        if(instance.IsInShop)
        {
            ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(instance.IsInShop, dest);
        }
        if(instance.StackAmount != 0)
        {
            ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.StackAmount, dest);
        }
        if(instance.DiscountMultiplier != 0)
        {
            ProtoWriter.WriteFieldHeader(16, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(instance.DiscountMultiplier, dest);
        }
        if(instance.SortOrder != 0)
        {
            ProtoWriter.WriteFieldHeader(17, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(instance.SortOrder, dest);
        }
    }

    /// <summary>
    /// Reads the fields of EquipmentItemConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.EquipmentItemConfig Read(PBConfig.EquipmentItemConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.EquipmentItemConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    instance.Name = source.ReadString();
                    break;
                case 3:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.Price = Read(instance.Price, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 7:
                    instance.UIPrefab = source.ReadString();
                    break;
                case 8:
                    instance.EquipmentType = source.ReadInt32();
                    break;
                case 9:
                    instance.EquipmentId = source.ReadInt32();
                    break;
                case 10:
                    instance.EquipmentEnumName = source.ReadString();
                    break;
                case 11:
                    instance.LocalizedNameId = source.ReadString();
                    break;
                case 12:
                    instance.LocalizedDescriptionId = source.ReadString();
                    break;
                case 13:
                    instance.RequiredLevel = source.ReadInt32();
                    break;
                case 14:
                    instance.IsInShop = source.ReadBoolean();
                    break;
                case 15:
                    instance.StackAmount = source.ReadInt32();
                    break;
                case 16:
                    instance.DiscountMultiplier = source.ReadSingle();
                    break;
                case 17:
                    instance.SortOrder = source.ReadSingle();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.EquipmentItemConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of CoinsConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.CoinsConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.CoinsConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.CoinsConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.RankIds != null)
            foreach (string item in instance.RankIds)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(item, dest);
            }
        if(instance.Ranks != null)
            foreach (KeyValuePair<string, PBConfig.RankConfig> pair in instance.Ranks)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                if(!string.IsNullOrEmpty(pair.Key))
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    ProtoWriter.WriteString(pair.Key, dest);
                }
                if(pair.Value != null)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                    SubItemToken valueToken = ProtoWriter.StartSubItem(pair.Value, dest);
                    Write(pair.Value, dest);
                    ProtoWriter.EndSubItem(valueToken, dest);
                }
                ProtoWriter.EndSubItem(token, dest);
            }
        if(instance.StreakBonus != null)
            foreach (PBConfig.StreakBonus item in instance.StreakBonus)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        if(instance.GameModeModifierLms != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(instance.GameModeModifierLms, dest);
        }
        if(instance.GameModeModifierCtf != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(instance.GameModeModifierCtf, dest);
        }
    }

    /// <summary>
    /// Reads the fields of CoinsConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.CoinsConfig Read(PBConfig.CoinsConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.CoinsConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    if(instance.RankIds == null)
                        instance.RankIds = new List<string>();
                    instance.RankIds.Add(source.ReadString());
                    break;
                case 3:
                    {
                        if(instance.Ranks == null)
                            instance.Ranks = new Dictionary<string, PBConfig.RankConfig>();
                        string key = "";
                        PBConfig.RankConfig value = null;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        int entryField;
                        while((entryField = source.ReadFieldHeader()) > 0)
                            switch (entryField)
                            {
                                case 1:
                                    key = source.ReadString();
                                    break;
                                case 2:
                                    {
                                        SubItemToken valueToken = ProtoReader.StartSubItem(source);
                                        value = Read(value, source);
                                        ProtoReader.EndSubItem(valueToken, source);
                                    }
                                    break;
                                default:
                                    source.SkipField();
                                    break;
                            }
                        ProtoReader.EndSubItem(token, source);
                        instance.Ranks[key] = value;
                    }
                    break;
                case 4:
                    if(instance.StreakBonus == null)
                        instance.StreakBonus = new List<PBConfig.StreakBonus>();
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.StreakBonus.Add(Read((PBConfig.StreakBonus)null, source));
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 5:
                    instance.GameModeModifierLms = source.ReadSingle();
                    break;
                case 6:
                    instance.GameModeModifierCtf = source.ReadSingle();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.CoinsConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of CharacterSkinConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.CharacterSkinConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.CharacterSkinConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.CharacterSkinConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.CharacterFamily != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(instance.CharacterFamily, dest);
        }
        if(instance.LocalizedName != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(instance.LocalizedName, dest);
        }
        if(instance.Price != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.Price, dest);
            Write(instance.Price, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.Prefab != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            ProtoWriter.WriteString(instance.Prefab, dest);
        }
        if(instance.UIPrefab != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
            ProtoWriter.WriteString(instance.UIPrefab, dest);
        }
    }

    /// <summary>
    /// Reads the fields of CharacterSkinConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.CharacterSkinConfig Read(PBConfig.CharacterSkinConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.CharacterSkinConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    instance.CharacterFamily = source.ReadString();
                    break;
                case 3:
                    instance.LocalizedName = source.ReadString();
                    break;
                case 4:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.Price = Read(instance.Price, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 5:
                    instance.Prefab = source.ReadString();
                    break;
                case 6:
                    instance.UIPrefab = source.ReadString();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.CharacterSkinConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of CharacterGradeConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.CharacterGradeConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.CharacterGradeConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.CharacterGradeConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.Levels != null)
            foreach (PBConfig.CharLevelConfig item in instance.Levels)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        if(instance.SpeedAttributeLevels != null)
            foreach (PBConfig.CharAttributeLevelConfig item in instance.SpeedAttributeLevels)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        if(instance.InvulnerabilityAttributeLevels != null)
            foreach (PBConfig.CharAttributeLevelConfig item in instance.InvulnerabilityAttributeLevels)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        if(instance.CooldownTimeAttributeLevels != null)
            foreach (PBConfig.CharAttributeLevelConfig item in instance.CooldownTimeAttributeLevels)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        if(instance.LookTierAttributeLevels != null)
            foreach (PBConfig.CharTierAttributeLevelConfig item in instance.LookTierAttributeLevels)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        if(instance.LevelToUnlockAbility != 0)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.LevelToUnlockAbility, dest);
        }
        if(instance.PriceToUnlockAbility != null)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.PriceToUnlockAbility, dest);
            Write(instance.PriceToUnlockAbility, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.RetireReward != null)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.RetireReward, dest);
            Write(instance.RetireReward, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.CompleteReward != null)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.CompleteReward, dest);
            Write(instance.CompleteReward, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.RetiredMultiplier != 0)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(instance.RetiredMultiplier, dest);
        }
    }

    /// <summary>
    /// Reads the fields of CharacterGradeConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.CharacterGradeConfig Read(PBConfig.CharacterGradeConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.CharacterGradeConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    if(instance.Levels == null)
                        instance.Levels = new List<PBConfig.CharLevelConfig>();
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.Levels.Add(Read((PBConfig.CharLevelConfig)null, source));
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 3:
                    if(instance.SpeedAttributeLevels == null)
                        instance.SpeedAttributeLevels = new List<PBConfig.CharAttributeLevelConfig>();
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.SpeedAttributeLevels.Add(Read((PBConfig.CharAttributeLevelConfig)null, source));
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 4:
                    if(instance.InvulnerabilityAttributeLevels == null)
                        instance.InvulnerabilityAttributeLevels = new List<PBConfig.CharAttributeLevelConfig>();
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.InvulnerabilityAttributeLevels.Add(Read((PBConfig.CharAttributeLevelConfig)null, source));
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 5:
                    if(instance.CooldownTimeAttributeLevels == null)
                        instance.CooldownTimeAttributeLevels = new List<PBConfig.CharAttributeLevelConfig>();
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.CooldownTimeAttributeLevels.Add(Read((PBConfig.CharAttributeLevelConfig)null, source));
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 6:
                    if(instance.LookTierAttributeLevels == null)
                        instance.LookTierAttributeLevels = new List<PBConfig.CharTierAttributeLevelConfig>();
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.LookTierAttributeLevels.Add(Read((PBConfig.CharTierAttributeLevelConfig)null, source));
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 7:
                    instance.LevelToUnlockAbility = source.ReadInt32();
                    break;
                case 8:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.PriceToUnlockAbility = Read(instance.PriceToUnlockAbility, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 9:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.RetireReward = Read(instance.RetireReward, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 10:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.CompleteReward = Read(instance.CompleteReward, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 11:
                    instance.RetiredMultiplier = source.ReadSingle();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.CharacterGradeConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of CharacterConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.CharacterConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.CharacterConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.CharacterConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.Name != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(instance.Name, dest);
        }
        if(instance.Grade != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(instance.Grade, dest);
        }
        if(instance.Family != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            ProtoWriter.WriteString(instance.Family, dest);
        }
        if(instance.Price != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.Price, dest);
            Write(instance.Price, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.Prefab != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
            ProtoWriter.WriteString(instance.Prefab, dest);
        }
        if(instance.UIIconPrefab != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
            ProtoWriter.WriteString(instance.UIIconPrefab, dest);
        }
        if(instance.UIPrefab != null)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
            ProtoWriter.WriteString(instance.UIPrefab, dest);
        }
        if(instance.UIThumbnailPrefab != null)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
            ProtoWriter.WriteString(instance.UIThumbnailPrefab, dest);
        }
        if(instance.RentPrice != null)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.RentPrice, dest);
            Write(instance.RentPrice, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.SortOrder != 0)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.SortOrder, dest);
        }
        if(instance.AdsWatchToUnlock != 0)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.AdsWatchToUnlock, dest);
        }
        if(instance.DefaultAbilities != null)
            foreach (string item in instance.DefaultAbilities)
            {
                ProtoWriter.WriteFieldHeader(13, WireType.String, dest);
                ProtoWriter.WriteString(item, dest);
            }
        if(instance.LockedAbility != null)
        {
            ProtoWriter.WriteFieldHeader(14, WireType.String, dest);
            ProtoWriter.WriteString(instance.LockedAbility, dest);
        }
        if(instance.IsFree)
        {
            ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(instance.IsFree, dest);
        }
        if(instance.RequiredLevel != 0)
        {
            ProtoWriter.WriteFieldHeader(16, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.RequiredLevel, dest);
        }
        if(instance.RequiredCharacters != 0)
        {
            ProtoWriter.WriteFieldHeader(17, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.RequiredCharacters, dest);
        }
        if(instance.IsFemale)
        {
            ProtoWriter.WriteFieldHeader(18, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(instance.IsFemale, dest);
        }
        if(instance.UICardsPrefab != null)
        {
            ProtoWriter.WriteFieldHeader(19, WireType.String, dest);
            ProtoWriter.WriteString(instance.UICardsPrefab, dest);
        }
    }

    /// <summary>
    /// Reads the fields of CharacterConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.CharacterConfig Read(PBConfig.CharacterConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.CharacterConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    instance.Name = source.ReadString();
                    break;
                case 3:
                    instance.Grade = source.ReadString();
                    break;
                case 4:
                    instance.Family = source.ReadString();
                    break;
                case 5:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.Price = Read(instance.Price, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 6:
                    instance.Prefab = source.ReadString();
                    break;
                case 7:
                    instance.UIIconPrefab = source.ReadString();
                    break;
                case 8:
                    instance.UIPrefab = source.ReadString();
                    break;
                case 9:
                    instance.UIThumbnailPrefab = source.ReadString();
                    break;
                case 10:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.RentPrice = Read(instance.RentPrice, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 11:
                    instance.SortOrder = source.ReadInt32();
                    break;
                case 12:
                    instance.AdsWatchToUnlock = source.ReadInt32();
                    break;
                case 13:
                    if(instance.DefaultAbilities == null)
                        instance.DefaultAbilities = new List<string>();
                    instance.DefaultAbilities.Add(source.ReadString());
                    break;
                case 14:
                    instance.LockedAbility = source.ReadString();
                    break;
                case 15:
                    instance.IsFree = source.ReadBoolean();
                    break;
                case 16:
                    instance.RequiredLevel = source.ReadInt32();
                    break;
                case 17:
                    instance.RequiredCharacters = source.ReadInt32();
                    break;
                case 18:
                    instance.IsFemale = source.ReadBoolean();
                    break;
                case 19:
                    instance.UICardsPrefab = source.ReadString();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.CharacterConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of BotsConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.BotsConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.BotsConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.BotsConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.BotsLobbyTimes != null)
            foreach (double item in instance.BotsLobbyTimes)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Fixed64, dest);
                ProtoWriter.WriteDouble(item, dest);
            }
        if(instance.BotsOfferTime != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(instance.BotsOfferTime, dest);
        }
        if(instance.NoobBotDifficultyConfig != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.NoobBotDifficultyConfig, dest);
            Write(instance.NoobBotDifficultyConfig, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.EasyBotDifficultyConfig != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.EasyBotDifficultyConfig, dest);
            Write(instance.EasyBotDifficultyConfig, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.MediumBotDifficultyConfig != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.MediumBotDifficultyConfig, dest);
            Write(instance.MediumBotDifficultyConfig, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.HardBotDifficultyConfig != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.HardBotDifficultyConfig, dest);
            Write(instance.HardBotDifficultyConfig, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.UltimateBotDifficultyConfig != null)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(instance.UltimateBotDifficultyConfig, dest);
            Write(instance.UltimateBotDifficultyConfig, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.RankDifficultyThresholds != null)
            foreach (int item in instance.RankDifficultyThresholds)
            {
                ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
                ProtoWriter.WriteInt32(item, dest);
            }
    }

    /// <summary>
    /// Reads the fields of BotsConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.BotsConfig Read(PBConfig.BotsConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.BotsConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    if(instance.BotsLobbyTimes == null)
                        instance.BotsLobbyTimes = new List<double>();
                    if(source.WireType == WireType.String)
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        while (ProtoReader.HasSubValue(WireType.Fixed64, source))
                            instance.BotsLobbyTimes.Add(source.ReadDouble());
                        ProtoReader.EndSubItem(token, source);
                    }
                    else
                        instance.BotsLobbyTimes.Add(source.ReadDouble());
                    break;
                case 3:
                    instance.BotsOfferTime = source.ReadDouble();
                    break;
                case 4:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.NoobBotDifficultyConfig = Read(instance.NoobBotDifficultyConfig, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 5:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.EasyBotDifficultyConfig = Read(instance.EasyBotDifficultyConfig, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 6:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.MediumBotDifficultyConfig = Read(instance.MediumBotDifficultyConfig, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 7:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.HardBotDifficultyConfig = Read(instance.HardBotDifficultyConfig, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 8:
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.UltimateBotDifficultyConfig = Read(instance.UltimateBotDifficultyConfig, source);
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 9:
                    if(source.WireType == WireType.String)
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        while (ProtoReader.HasSubValue(WireType.Variant, source))
                            instance.RankDifficultyThresholds = AppendItem(instance.RankDifficultyThresholds, source.ReadInt32());
                        ProtoReader.EndSubItem(token, source);
                    }
                    else
                        instance.RankDifficultyThresholds = AppendItem(instance.RankDifficultyThresholds, source.ReadInt32());
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.BotsConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of BattleAwardsConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.BattleAwardsConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.BattleAwardsConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.BattleAwardsConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.LocalizedDisplayName != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(instance.LocalizedDisplayName, dest);
        }
        if(instance.EnumValue != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(instance.EnumValue, dest);
        }
        if(instance.SoundId != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            ProtoWriter.WriteString(instance.SoundId, dest);
        }
        if(instance.Values != null)
            foreach (KeyValuePair<string, double> pair in instance.Values)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                if(!string.IsNullOrEmpty(pair.Key))
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    ProtoWriter.WriteString(pair.Key, dest);
                }
                if(pair.Value != 0)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.Fixed64, dest);
                    ProtoWriter.WriteDouble(pair.Value, dest);
                }
                ProtoWriter.EndSubItem(token, dest);
            }
    }

    /// <summary>
    /// Reads the fields of BattleAwardsConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.BattleAwardsConfig Read(PBConfig.BattleAwardsConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.BattleAwardsConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    instance.LocalizedDisplayName = source.ReadString();
                    break;
                case 3:
                    instance.EnumValue = source.ReadString();
                    break;
                case 4:
                    instance.SoundId = source.ReadString();
                    break;
                case 5:
                    {
                        if(instance.Values == null)
                            instance.Values = new Dictionary<string, double>();
                        string key = "";
                        double value = 0;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        int entryField;
                        while((entryField = source.ReadFieldHeader()) > 0)
                            switch (entryField)
                            {
                                case 1:
                                    key = source.ReadString();
                                    break;
                                case 2:
                                    value = source.ReadDouble();
                                    break;
                                default:
                                    source.SkipField();
                                    break;
                            }
                        ProtoReader.EndSubItem(token, source);
                        instance.Values[key] = value;
                    }
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.BattleAwardsConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes the fields of ArenaConfig flat, in field-number order, leaving out null, zero
    /// and false members. The PBConfig.PBConfig overload wraps this body in the subtype tag.
    /// </summary>
    private static void Write(PBConfig.ArenaConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.ArenaConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.ArenaConfig), instance.GetType());
        if(instance.Uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Uid, dest);
        }
        if(instance.Title != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(instance.Title, dest);
        }
        if(instance.Description != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(instance.Description, dest);
        }
        if(instance.CharactersToUnlock != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.CharactersToUnlock, dest);
        }
        if(instance.LevelToUnlock != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.LevelToUnlock, dest);
        }
        if(instance.BackgroundPrefab != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
            ProtoWriter.WriteString(instance.BackgroundPrefab, dest);
        }
        if(instance.Queues != null)
            foreach (string item in instance.Queues)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
                ProtoWriter.WriteString(item, dest);
            }
        if(instance.SortOrder != 0)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.SortOrder, dest);
        }
    }

    /// <summary>
    /// Reads the fields of ArenaConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.ArenaConfig Read(PBConfig.ArenaConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.ArenaConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    instance.Uid = source.ReadString();
                    break;
                case 2:
                    instance.Title = source.ReadString();
                    break;
                case 3:
                    instance.Description = source.ReadString();
                    break;
                case 4:
                    instance.CharactersToUnlock = source.ReadInt32();
                    break;
                case 5:
                    instance.LevelToUnlock = source.ReadInt32();
                    break;
                case 6:
                    instance.BackgroundPrefab = source.ReadString();
                    break;
                case 7:
                    if(instance.Queues == null)
                        instance.Queues = new List<string>();
                    instance.Queues.Add(source.ReadString());
                    break;
                case 8:
                    instance.SortOrder = source.ReadInt32();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.ArenaConfig(), source);
        return instance;
    }

    /// <summary>
    /// Writes a config through its base type: one length-prefixed field whose number is the
    /// subtype's ProtoInclude tag, holding the subtype's own fields. PBConfig itself has none.
    /// </summary>
    private static void Write(PBConfig.PBConfig instance, ProtoWriter dest)
    {
        SubItemToken token;
        switch (instance)
        {
            case PBConfig.AchievementsConfig item:
                token = StartSubtype(100, item, dest);
                Write(item, dest);
                break;
            case PBConfig.AdsConfig item:
                token = StartSubtype(101, item, dest);
                Write(item, dest);
                break;
            case PBConfig.ArenaConfig item:
                token = StartSubtype(102, item, dest);
                Write(item, dest);
                break;
            case PBConfig.BattleAwardsConfig item:
                token = StartSubtype(103, item, dest);
                Write(item, dest);
                break;
            case PBConfig.BotsConfig item:
                token = StartSubtype(104, item, dest);
                Write(item, dest);
                break;
            case PBConfig.CharacterConfig item:
                token = StartSubtype(105, item, dest);
                Write(item, dest);
                break;
            case PBConfig.CharacterGradeConfig item:
                token = StartSubtype(106, item, dest);
                Write(item, dest);
                break;
            case PBConfig.CharacterSkinConfig item:
                token = StartSubtype(107, item, dest);
                Write(item, dest);
                break;
            case PBConfig.CoinsConfig item:
                token = StartSubtype(108, item, dest);
                Write(item, dest);
                break;
            case PBConfig.EquipmentItemConfig item:
                token = StartSubtype(109, item, dest);
                Write(item, dest);
                break;
            case PBConfig.GachaPrizeConfig item:
                token = StartSubtype(110, item, dest);
                Write(item, dest);
                break;
            case PBConfig.GameCategoryConfig item:
                token = StartSubtype(111, item, dest);
                Write(item, dest);
                break;
            case PBConfig.GameModeConfig item:
                token = StartSubtype(112, item, dest);
                Write(item, dest);
                break;
            case PBConfig.GameUpdateConfig item:
                token = StartSubtype(113, item, dest);
                Write(item, dest);
                break;
            case PBConfig.IAPCategoryConfig item:
                token = StartSubtype(114, item, dest);
                Write(item, dest);
                break;
            case PBConfig.IAPConfig item:
                token = StartSubtype(115, item, dest);
                Write(item, dest);
                break;
            case PBConfig.InGameMessageConfig item:
                token = StartSubtype(116, item, dest);
                Write(item, dest);
                break;
            case PBConfig.LandingScreenMessagesConfig item:
                token = StartSubtype(117, item, dest);
                Write(item, dest);
                break;
            case PBConfig.LevelConfig item:
                token = StartSubtype(118, item, dest);
                Write(item, dest);
                break;
            case PBConfig.LockItemConfig item:
                token = StartSubtype(120, item, dest);
                Write(item, dest);
                break;
            case PBConfig.ObjectsConfig item:
                token = StartSubtype(121, item, dest);
                Write(item, dest);
                break;
            case PBConfig.PlayerConstantsConfig item:
                token = StartSubtype(122, item, dest);
                Write(item, dest);
                break;
            case PBConfig.PlayerLevelConfig item:
                token = StartSubtype(123, item, dest);
                Write(item, dest);
                break;
            case PBConfig.PopcornConfig item:
                token = StartSubtype(124, item, dest);
                Write(item, dest);
                break;
            case PBConfig.PowerUpsConfig item:
                token = StartSubtype(125, item, dest);
                Write(item, dest);
                break;
            case PBConfig.ProfanityConfig item:
                token = StartSubtype(126, item, dest);
                Write(item, dest);
                break;
            case PBConfig.PromotionButtonConfig item:
                token = StartSubtype(127, item, dest);
                Write(item, dest);
                break;
            case PBConfig.PromotionConfig item:
                token = StartSubtype(128, item, dest);
                Write(item, dest);
                break;
            case PBConfig.QuotePackConfig item:
                token = StartSubtype(129, item, dest);
                Write(item, dest);
                break;
            case PBConfig.RankSystemConfig item:
                token = StartSubtype(130, item, dest);
                Write(item, dest);
                break;
            case PBConfig.RoomConfig item:
                token = StartSubtype(132, item, dest);
                Write(item, dest);
                break;
            case PBConfig.RoomSequenceConfig item:
                token = StartSubtype(133, item, dest);
                Write(item, dest);
                break;
            case PBConfig.SocialRewardConfig item:
                token = StartSubtype(134, item, dest);
                Write(item, dest);
                break;
            case PBConfig.StreakRewardConfig item:
                token = StartSubtype(135, item, dest);
                Write(item, dest);
                break;
            case PBConfig.TextConfig item:
                token = StartSubtype(136, item, dest);
                Write(item, dest);
                break;
            case PBConfig.TilesConfig item:
                token = StartSubtype(137, item, dest);
                Write(item, dest);
                break;
            case PBConfig.TimersConfig item:
                token = StartSubtype(138, item, dest);
                Write(item, dest);
                break;
            case PBConfig.VisualThemeConfig item:
                token = StartSubtype(139, item, dest);
                Write(item, dest);
                break;
            case PBConfig.XPSystemConfig item:
                token = StartSubtype(140, item, dest);
                Write(item, dest);
                break;
            case PBConfig.ZoomConfig item:
                token = StartSubtype(141, item, dest);
                Write(item, dest);
                break;
            case PBConfig.GachaRollConfig item:
                token = StartSubtype(142, item, dest);
                Write(item, dest);
                break;
            case PBConfig.GenericUiConfig item:
                token = StartSubtype(143, item, dest);
                Write(item, dest);
                break;
            default:
                TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.PBConfig), instance.GetType());
                return;
        }
        ProtoWriter.EndSubItem(token, dest);
    }

    /// <summary>
    /// Opens the subtype field for the base writer; the caller writes the body and closes it.
    /// </summary>
    private static SubItemToken StartSubtype(int tag, PBConfig.PBConfig instance, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(tag, WireType.String, dest);
        return ProtoWriter.StartSubItem(instance, dest);
    }

    /// <summary>
    /// Reads a config through its base type. The subtype tag decides which reader runs. An instance
    /// passed in is merged into only when it already has that subtype; otherwise a new one is made,
    /// which loses nothing because PBConfig has no fields of its own. A message without a subtype
    /// field returns the instance passed in, so null stays null: the abstract base cannot be made.
    /// </summary>
    private static PBConfig.PBConfig Read(PBConfig.PBConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            SubItemToken token;
            switch (fieldNumber)
            {
                case 100:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.AchievementsConfig, source);
                    break;
                case 101:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.AdsConfig, source);
                    break;
                case 102:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.ArenaConfig, source);
                    break;
                case 103:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.BattleAwardsConfig, source);
                    break;
                case 104:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.BotsConfig, source);
                    break;
                case 105:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.CharacterConfig, source);
                    break;
                case 106:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.CharacterGradeConfig, source);
                    break;
                case 107:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.CharacterSkinConfig, source);
                    break;
                case 108:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.CoinsConfig, source);
                    break;
                case 109:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.EquipmentItemConfig, source);
                    break;
                case 110:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.GachaPrizeConfig, source);
                    break;
                case 111:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.GameCategoryConfig, source);
                    break;
                case 112:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.GameModeConfig, source);
                    break;
                case 113:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.GameUpdateConfig, source);
                    break;
                case 114:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.IAPCategoryConfig, source);
                    break;
                case 115:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.IAPConfig, source);
                    break;
                case 116:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.InGameMessageConfig, source);
                    break;
                case 117:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.LandingScreenMessagesConfig, source);
                    break;
                case 118:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.LevelConfig, source);
                    break;
                case 120:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.LockItemConfig, source);
                    break;
                case 121:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.ObjectsConfig, source);
                    break;
                case 122:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.PlayerConstantsConfig, source);
                    break;
                case 123:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.PlayerLevelConfig, source);
                    break;
                case 124:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.PopcornConfig, source);
                    break;
                case 125:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.PowerUpsConfig, source);
                    break;
                case 126:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.ProfanityConfig, source);
                    break;
                case 127:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.PromotionButtonConfig, source);
                    break;
                case 128:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.PromotionConfig, source);
                    break;
                case 129:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.QuotePackConfig, source);
                    break;
                case 130:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.RankSystemConfig, source);
                    break;
                case 132:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.RoomConfig, source);
                    break;
                case 133:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.RoomSequenceConfig, source);
                    break;
                case 134:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.SocialRewardConfig, source);
                    break;
                case 135:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.StreakRewardConfig, source);
                    break;
                case 136:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.TextConfig, source);
                    break;
                case 137:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.TilesConfig, source);
                    break;
                case 138:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.TimersConfig, source);
                    break;
                case 139:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.VisualThemeConfig, source);
                    break;
                case 140:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.XPSystemConfig, source);
                    break;
                case 141:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.ZoomConfig, source);
                    break;
                case 142:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.GachaRollConfig, source);
                    break;
                case 143:
                    token = ProtoReader.StartSubItem(source);
                    instance = Read(instance as PBConfig.GenericUiConfig, source);
                    break;
                default:
                    source.SkipField();
                    continue;
            }
            ProtoReader.EndSubItem(token, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes the fields of RankConfig flat, in field-number order, leaving out null, zero
    /// and false members. Ranks tables hold it as a nested message.
    /// </summary>
    private static void Write(PBConfig.RankConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.RankConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.RankConfig), instance.GetType());
        if(instance.RankTitles != null)
            foreach (PBConfig.RankTitle item in instance.RankTitles)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        if(instance.BaseCountWinning != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.BaseCountWinning, dest);
        }
        if(instance.BaseCountLosing != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.BaseCountLosing, dest);
        }
        if(instance.ContributionMultiplier != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(instance.ContributionMultiplier, dest);
        }
    }

    /// <summary>
    /// Reads the fields of RankConfig into instance, or into a new one made on the first field
    /// or at the end of an empty message. Repeated fields append to what instance already holds.
    /// </summary>
    private static PBConfig.RankConfig Read(PBConfig.RankConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if(instance == null)
                ProtoReader.NoteObject(instance = new PBConfig.RankConfig(), source);
            switch (fieldNumber)
            {
                case 1:
                    if(instance.RankTitles == null)
                        instance.RankTitles = new List<PBConfig.RankTitle>();
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        instance.RankTitles.Add(Read((PBConfig.RankTitle)null, source));
                        ProtoReader.EndSubItem(token, source);
                    }
                    break;
                case 2:
                    instance.BaseCountWinning = source.ReadInt32();
                    break;
                case 3:
                    instance.BaseCountLosing = source.ReadInt32();
                    break;
                case 4:
                    instance.ContributionMultiplier = source.ReadInt32();
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.RankConfig(), source);
        return instance;
    }

    /// <summary>
    /// Returns a new array holding the items of array followed by item, the way protobuf-net
    /// extends an array member that already holds items.
    /// </summary>
    private static T[] AppendItem<T>(T[] array, T item)
    {
        int count = array == null ? 0 : array.Length;
        T[] result = new T[count + 1];
        if(count > 0)
            Array.Copy(array, result, count);
        result[count] = item;
        return result;
    }
}
