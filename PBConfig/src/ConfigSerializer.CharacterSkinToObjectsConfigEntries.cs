/*
 * Converts key/value pairs of each settings record type to and from protobuf wire format, where a
 * text key is paired with one record. Each pair is encoded as field 1 holding the key string and
 * field 2 holding the record as a length-prefixed nested message. Write overloads emit those two
 * fields and leave out any half that is null. Read overloads loop over field headers until the
 * current message ends, replace the key or record whenever its field arrives, skip every other
 * field number, and return a new pair. The methods are static and share no state; the only
 * ordering rule is that each StartSubItem is matched by an EndSubItem on the same reader or
 * writer.
 */
using PBConfig;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class ConfigSerializer : TypeModel
{
    /// <summary>
    /// Decodes one skin pair. The incoming pair is the starting point: its key and value stay
    /// unless the stream supplies a replacement. A message with no fields therefore returns the
    /// pair unchanged, and a default pair comes back with a null key and a null value. The loop
    /// stops when ReadFieldHeader returns 0, which marks the end of the enclosing sub-item or of
    /// the stream.
    /// </summary>
    private static KeyValuePair<string, CharacterSkinConfig> Read(KeyValuePair<string, CharacterSkinConfig> kvp, ProtoReader reader)
    {
        // KeyValuePair has no setters, so the working key and value live in locals until the loop
        // has finished.
        string text = kvp.Key;
        CharacterSkinConfig characterSkinConfig = kvp.Value;
        int num;
        // ReadFieldHeader returns only the field number. The wire type it read stays inside the
        // reader and is consumed by the following ReadString, StartSubItem or SkipField.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        // A later field 1 overwrites an earlier one. If the bytes carry field 1
                        // twice, first "a" and then "b", text is assigned twice and the pair ends
                        // with key "b". A null result keeps the previous key.
                        string text2 = reader.ReadString();
                        if (text2 != null)
                        {
                            text = text2;
                        }
                        break;
                    }
                case 2:
                    {
                        // The current record is handed to the nested reader. If field 2 appears a
                        // second time, that read starts from the record the first occurrence
                        // produced, not from the caller's original.
                        CharacterSkinConfig obj = characterSkinConfig;
                        // StartSubItem reads the length prefix and limits the reader to that many
                        // bytes, so the nested Read sees the end of the record as the end of
                        // input. EndSubItem must follow to restore the outer limit and check where
                        // the reader stopped.
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // The record is read through the overload for the PBConfig.PBConfig base
                        // type and cast back. The cast passes a null through and throws
                        // InvalidCastException if the returned object is not a
                        // CharacterSkinConfig.
                        CharacterSkinConfig characterSkinConfig2 = (CharacterSkinConfig)Read((PBConfig.PBConfig)obj, reader);
                        ProtoReader.EndSubItem(token, reader);
                        // A null result keeps the earlier record instead of clearing it.
                        if (characterSkinConfig2 != null)
                        {
                            characterSkinConfig = characterSkinConfig2;
                        }
                        break;
                    }
                default:
                    // Any number other than 1 or 2 is skipped according to its wire type, which
                    // lets pairs carrying extra fields still load.
                    reader.SkipField();
                    break;
            }
        }
        // The pair was passed by value, so assigning to kvp does not affect the caller's copy;
        // only the returned pair carries the result.
        kvp = new KeyValuePair<string, CharacterSkinConfig>(text, characterSkinConfig);
        return kvp;
    }

    /// <summary>
    /// Encodes one coin pair as field 1 followed by field 2. The reader on the other side keeps its
    /// starting value for any half that is left out here. For example, the key "a1" produces the
    /// header byte 0A, then length 02, then the two key bytes; the header is the field number times
    /// 8 plus wire type 2, which gives 1*8+2 = 10.
    /// </summary>
    private static void Write(KeyValuePair<string, CoinsConfig> kvp, ProtoWriter writer)
    {
        string key = kvp.Key;
        // A null key writes no bytes at all, so the value can still be written without it.
        if (key != null)
        {
            // WireType.String is the length-delimited type. It is used both for the key text and
            // for the nested record.
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(key, writer);
        }
        CoinsConfig value = kvp.Value;
        if (value != null)
        {
            // The header byte for field 2 is 2*8+2 = 18, which is 0x12. The length that follows is
            // only known after the record has been written.
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            // Passing the instance lets the writer detect an object nested inside itself. The
            // returned token must go back to EndSubItem on this same writer.
            SubItemToken token = ProtoWriter.StartSubItem(value, writer);
            // The cast only selects the base-type overload; the object written is unchanged. The
            // coin Read below also goes through the base overload.
            Write((PBConfig.PBConfig)value, writer);
            // Closing the sub-item fixes the length prefix. It runs even when the record writes no
            // fields, which gives a length of zero.
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Reverses the coin writer. Header 0A with its length sets the key, header 12 with its length
    /// runs the nested reader for exactly that many bytes, and any other header is skipped.
    /// </summary>
    private static KeyValuePair<string, CoinsConfig> Read(KeyValuePair<string, CoinsConfig> kvp, ProtoReader reader)
    {
        string text = kvp.Key;
        CoinsConfig coinsConfig = kvp.Value;
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        // ReadString reads a length-delimited value and decodes it as UTF-8.
                        string text2 = reader.ReadString();
                        if (text2 != null)
                        {
                            text = text2;
                        }
                        break;
                    }
                case 2:
                    {
                        CoinsConfig obj = coinsConfig;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // As in the skin reader, the result is cast from the base type. A null
                        // from the nested read leaves coinsConfig as it was.
                        CoinsConfig coinsConfig2 = (CoinsConfig)Read((PBConfig.PBConfig)obj, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (coinsConfig2 != null)
                        {
                            coinsConfig = coinsConfig2;
                        }
                        break;
                    }
                default:
                    reader.SkipField();
                    break;
            }
        }
        kvp = new KeyValuePair<string, CoinsConfig>(text, coinsConfig);
        return kvp;
    }

    /// <summary>
    /// Uses the same pair layout as the other writers. The metadata record, however, goes to a
    /// Write overload chosen by its own static type rather than through a cast to
    /// PBConfig.PBConfig.
    /// </summary>
    private static void Write(KeyValuePair<string, ConfigMetadata> kvp, ProtoWriter writer)
    {
        string key = kvp.Key;
        if (key != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(key, writer);
        }
        ConfigMetadata value = kvp.Value;
        if (value != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(value, writer);
            // Overload resolution picks the most specific Write for ConfigMetadata, because value
            // is not cast.
            Write(value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Reads a metadata pair. The nested call returns ConfigMetadata directly, so no cast happens
    /// on this path.
    /// </summary>
    private static KeyValuePair<string, ConfigMetadata> Read(KeyValuePair<string, ConfigMetadata> kvp, ProtoReader reader)
    {
        string text = kvp.Key;
        ConfigMetadata configMetadata = kvp.Value;
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        string text2 = reader.ReadString();
                        if (text2 != null)
                        {
                            text = text2;
                        }
                        break;
                    }
                case 2:
                    {
                        ConfigMetadata obj = configMetadata;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // The ConfigMetadata overload of Read receives the record found so far,
                        // just as the base overload does for the other types.
                        ConfigMetadata configMetadata2 = ConfigSerializer.Read(obj, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (configMetadata2 != null)
                        {
                            configMetadata = configMetadata2;
                        }
                        break;
                    }
                default:
                    reader.SkipField();
                    break;
            }
        }
        kvp = new KeyValuePair<string, ConfigMetadata>(text, configMetadata);
        return kvp;
    }

    /// <summary>
    /// Writes an equipment pair. The output always has the key before the record, but the readers
    /// do not depend on that order and accept the two fields in either order.
    /// </summary>
    private static void Write(KeyValuePair<string, EquipmentItemConfig> kvp, ProtoWriter writer)
    {
        string key = kvp.Key;
        if (key != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(key, writer);
        }
        // The value check comes after the key has been written. A pair with a key and a null
        // record still emits field 1 on its own.
        EquipmentItemConfig value = kvp.Value;
        if (value != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(value, writer);
            Write((PBConfig.PBConfig)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Reads an equipment pair. Trace for the bytes 12 00 0A 01 followed by one key byte: case 2
    /// runs first, and the nested reader is given zero bytes. Case 1 then sets a one-byte key. The
    /// next ReadFieldHeader returns 0 at the end of the sub-item, and the pair is built.
    /// </summary>
    private static KeyValuePair<string, EquipmentItemConfig> Read(KeyValuePair<string, EquipmentItemConfig> kvp, ProtoReader reader)
    {
        string text = kvp.Key;
        EquipmentItemConfig equipmentItemConfig = kvp.Value;
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        string text2 = reader.ReadString();
                        if (text2 != null)
                        {
                            text = text2;
                        }
                        break;
                    }
                case 2:
                    {
                        EquipmentItemConfig obj = equipmentItemConfig;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // The cast to EquipmentItemConfig requires the nested read to return that
                        // type, or null.
                        EquipmentItemConfig equipmentItemConfig2 = (EquipmentItemConfig)Read((PBConfig.PBConfig)obj, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (equipmentItemConfig2 != null)
                        {
                            equipmentItemConfig = equipmentItemConfig2;
                        }
                        break;
                    }
                default:
                    reader.SkipField();
                    break;
            }
        }
        kvp = new KeyValuePair<string, EquipmentItemConfig>(text, equipmentItemConfig);
        return kvp;
    }

    /// <summary>
    /// Writes a prize pair. The record's length prefix is a varint: a record of 300 bytes is
    /// prefixed by AC 02, because 300 splits into a low part of 44 (with the continuation bit set,
    /// giving 0xAC) and a high part of 2.
    /// </summary>
    private static void Write(KeyValuePair<string, GachaPrizeConfig> kvp, ProtoWriter writer)
    {
        string key = kvp.Key;
        if (key != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(key, writer);
        }
        GachaPrizeConfig value = kvp.Value;
        if (value != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(value, writer);
            Write((PBConfig.PBConfig)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Reads a prize pair. A pair message that holds only field 1 returns the new key together with
    /// the value the caller supplied, which is null when the caller passed a default pair.
    /// </summary>
    private static KeyValuePair<string, GachaPrizeConfig> Read(KeyValuePair<string, GachaPrizeConfig> kvp, ProtoReader reader)
    {
        string text = kvp.Key;
        GachaPrizeConfig gachaPrizeConfig = kvp.Value;
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        string text2 = reader.ReadString();
                        if (text2 != null)
                        {
                            text = text2;
                        }
                        break;
                    }
                case 2:
                    {
                        GachaPrizeConfig obj = gachaPrizeConfig;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        GachaPrizeConfig gachaPrizeConfig2 = (GachaPrizeConfig)Read((PBConfig.PBConfig)obj, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (gachaPrizeConfig2 != null)
                        {
                            gachaPrizeConfig = gachaPrizeConfig2;
                        }
                        break;
                    }
                default:
                    reader.SkipField();
                    break;
            }
        }
        kvp = new KeyValuePair<string, GachaPrizeConfig>(text, gachaPrizeConfig);
        return kvp;
    }

    /// <summary>
    /// Writes a roll pair. A pair whose key and value are both null writes nothing, so it reads
    /// back as the same empty pair.
    /// </summary>
    private static void Write(KeyValuePair<string, GachaRollConfig> kvp, ProtoWriter writer)
    {
        string key = kvp.Key;
        if (key != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(key, writer);
        }
        GachaRollConfig value = kvp.Value;
        if (value != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(value, writer);
            Write((PBConfig.PBConfig)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Reads a roll pair. A field such as number 3 with the varint wire type has header byte 0x18.
    /// SkipField consumes exactly that field's bytes, so the next header is read from the right
    /// position.
    /// </summary>
    private static KeyValuePair<string, GachaRollConfig> Read(KeyValuePair<string, GachaRollConfig> kvp, ProtoReader reader)
    {
        string text = kvp.Key;
        GachaRollConfig gachaRollConfig = kvp.Value;
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        string text2 = reader.ReadString();
                        if (text2 != null)
                        {
                            text = text2;
                        }
                        break;
                    }
                case 2:
                    {
                        GachaRollConfig obj = gachaRollConfig;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        GachaRollConfig gachaRollConfig2 = (GachaRollConfig)Read((PBConfig.PBConfig)obj, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (gachaRollConfig2 != null)
                        {
                            gachaRollConfig = gachaRollConfig2;
                        }
                        break;
                    }
                default:
                    reader.SkipField();
                    break;
            }
        }
        kvp = new KeyValuePair<string, GachaRollConfig>(text, gachaRollConfig);
        return kvp;
    }

    /// <summary>
    /// Writes a category pair. The key's length prefix counts UTF-8 bytes, not characters, so a
    /// one-character key such as "é" is written as 0A 02 followed by two bytes.
    /// </summary>
    private static void Write(KeyValuePair<string, GameCategoryConfig> kvp, ProtoWriter writer)
    {
        string key = kvp.Key;
        if (key != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(key, writer);
        }
        GameCategoryConfig value = kvp.Value;
        if (value != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(value, writer);
            Write((PBConfig.PBConfig)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Reads a category pair. Known and unknown fields may be interleaved in any order, because
    /// each header is handled on its own pass of the loop.
    /// </summary>
    private static KeyValuePair<string, GameCategoryConfig> Read(KeyValuePair<string, GameCategoryConfig> kvp, ProtoReader reader)
    {
        string text = kvp.Key;
        GameCategoryConfig gameCategoryConfig = kvp.Value;
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        string text2 = reader.ReadString();
                        if (text2 != null)
                        {
                            text = text2;
                        }
                        break;
                    }
                case 2:
                    {
                        GameCategoryConfig obj = gameCategoryConfig;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        GameCategoryConfig gameCategoryConfig2 = (GameCategoryConfig)Read((PBConfig.PBConfig)obj, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (gameCategoryConfig2 != null)
                        {
                            gameCategoryConfig = gameCategoryConfig2;
                        }
                        break;
                    }
                default:
                    reader.SkipField();
                    break;
            }
        }
        kvp = new KeyValuePair<string, GameCategoryConfig>(text, gameCategoryConfig);
        return kvp;
    }

    /// <summary>
    /// Writes a mode pair. No header is written for the pair itself. To form one table entry, the
    /// caller must already have opened a sub-item around these two fields.
    /// </summary>
    private static void Write(KeyValuePair<string, GameModeConfig> kvp, ProtoWriter writer)
    {
        string key = kvp.Key;
        if (key != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(key, writer);
        }
        GameModeConfig value = kvp.Value;
        if (value != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(value, writer);
            Write((PBConfig.PBConfig)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Reads a mode pair. When the call is made outside a sub-item, ReadFieldHeader returns 0 only
    /// at the end of the stream, so the whole remaining stream is read as one pair.
    /// </summary>
    private static KeyValuePair<string, GameModeConfig> Read(KeyValuePair<string, GameModeConfig> kvp, ProtoReader reader)
    {
        string text = kvp.Key;
        GameModeConfig gameModeConfig = kvp.Value;
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        string text2 = reader.ReadString();
                        if (text2 != null)
                        {
                            text = text2;
                        }
                        break;
                    }
                case 2:
                    {
                        GameModeConfig obj = gameModeConfig;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        GameModeConfig gameModeConfig2 = (GameModeConfig)Read((PBConfig.PBConfig)obj, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (gameModeConfig2 != null)
                        {
                            gameModeConfig = gameModeConfig2;
                        }
                        break;
                    }
                default:
                    reader.SkipField();
                    break;
            }
        }
        kvp = new KeyValuePair<string, GameModeConfig>(text, gameModeConfig);
        return kvp;
    }

    /// <summary>
    /// Writes an update pair. Nothing here checks that keys are unique. A table that holds the same
    /// key twice writes two pair messages, and whether the key is unique is left to the code that
    /// builds the table.
    /// </summary>
    private static void Write(KeyValuePair<string, GameUpdateConfig> kvp, ProtoWriter writer)
    {
        string key = kvp.Key;
        if (key != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(key, writer);
        }
        GameUpdateConfig value = kvp.Value;
        if (value != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(value, writer);
            Write((PBConfig.PBConfig)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Reads an update pair. Passing in a pair that already holds a record lets a field 2 in the
    /// stream be read starting from that record rather than from null.
    /// </summary>
    private static KeyValuePair<string, GameUpdateConfig> Read(KeyValuePair<string, GameUpdateConfig> kvp, ProtoReader reader)
    {
        string text = kvp.Key;
        GameUpdateConfig gameUpdateConfig = kvp.Value;
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        string text2 = reader.ReadString();
                        if (text2 != null)
                        {
                            text = text2;
                        }
                        break;
                    }
                case 2:
                    {
                        GameUpdateConfig obj = gameUpdateConfig;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        GameUpdateConfig gameUpdateConfig2 = (GameUpdateConfig)Read((PBConfig.PBConfig)obj, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (gameUpdateConfig2 != null)
                        {
                            gameUpdateConfig = gameUpdateConfig2;
                        }
                        break;
                    }
                default:
                    reader.SkipField();
                    break;
            }
        }
        kvp = new KeyValuePair<string, GameUpdateConfig>(text, gameUpdateConfig);
        return kvp;
    }

    /// <summary>
    /// Writes a UI pair. The SubItemToken is handed back unchanged to EndSubItem. It must come from
    /// the StartSubItem of this same writer at this same nesting level.
    /// </summary>
    private static void Write(KeyValuePair<string, GenericUiConfig> kvp, ProtoWriter writer)
    {
        string key = kvp.Key;
        if (key != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(key, writer);
        }
        GenericUiConfig value = kvp.Value;
        if (value != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(value, writer);
            Write((PBConfig.PBConfig)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Reads a UI pair. obj is a copy of the reference to the record found so far. The nested
    /// result is stored back only when it is non-null.
    /// </summary>
    private static KeyValuePair<string, GenericUiConfig> Read(KeyValuePair<string, GenericUiConfig> kvp, ProtoReader reader)
    {
        string text = kvp.Key;
        GenericUiConfig genericUiConfig = kvp.Value;
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        string text2 = reader.ReadString();
                        if (text2 != null)
                        {
                            text = text2;
                        }
                        break;
                    }
                case 2:
                    {
                        GenericUiConfig obj = genericUiConfig;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        GenericUiConfig genericUiConfig2 = (GenericUiConfig)Read((PBConfig.PBConfig)obj, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (genericUiConfig2 != null)
                        {
                            genericUiConfig = genericUiConfig2;
                        }
                        break;
                    }
                default:
                    reader.SkipField();
                    break;
            }
        }
        kvp = new KeyValuePair<string, GenericUiConfig>(text, genericUiConfig);
        return kvp;
    }

    /// <summary>
    /// Writes an IAP category pair. Only the overload choice depends on the cast; StartSubItem and
    /// the nested Write receive the same object.
    /// </summary>
    private static void Write(KeyValuePair<string, IAPCategoryConfig> kvp, ProtoWriter writer)
    {
        string key = kvp.Key;
        if (key != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(key, writer);
        }
        IAPCategoryConfig value = kvp.Value;
        if (value != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(value, writer);
            Write((PBConfig.PBConfig)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Reads an IAP category pair. Headers are matched by number only, so field 2 brings whatever
    /// wire type it was written with into StartSubItem. StartSubItem handles the length-delimited
    /// and group forms.
    /// </summary>
    private static KeyValuePair<string, IAPCategoryConfig> Read(KeyValuePair<string, IAPCategoryConfig> kvp, ProtoReader reader)
    {
        string text = kvp.Key;
        IAPCategoryConfig iapcategoryConfig = kvp.Value;
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        string text2 = reader.ReadString();
                        if (text2 != null)
                        {
                            text = text2;
                        }
                        break;
                    }
                case 2:
                    {
                        IAPCategoryConfig obj = iapcategoryConfig;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        IAPCategoryConfig iapcategoryConfig2 = (IAPCategoryConfig)Read((PBConfig.PBConfig)obj, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (iapcategoryConfig2 != null)
                        {
                            iapcategoryConfig = iapcategoryConfig2;
                        }
                        break;
                    }
                default:
                    reader.SkipField();
                    break;
            }
        }
        kvp = new KeyValuePair<string, IAPCategoryConfig>(text, iapcategoryConfig);
        return kvp;
    }

    /// <summary>
    /// Writes a purchase pair. Its size is two headers plus two length bytes plus the key and
    /// record bytes. For example, a 3-byte key and a 10-byte record give 1+1+3+1+1+10 = 17 bytes.
    /// </summary>
    private static void Write(KeyValuePair<string, IAPConfig> kvp, ProtoWriter writer)
    {
        string key = kvp.Key;
        if (key != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(key, writer);
        }
        IAPConfig value = kvp.Value;
        if (value != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(value, writer);
            Write((PBConfig.PBConfig)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Reads a purchase pair. On the 17-byte example from the writer above, the loop body runs
    /// twice, once for each case, and the third ReadFieldHeader returns 0.
    /// </summary>
    private static KeyValuePair<string, IAPConfig> Read(KeyValuePair<string, IAPConfig> kvp, ProtoReader reader)
    {
        string text = kvp.Key;
        IAPConfig iapconfig = kvp.Value;
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        string text2 = reader.ReadString();
                        if (text2 != null)
                        {
                            text = text2;
                        }
                        break;
                    }
                case 2:
                    {
                        IAPConfig obj = iapconfig;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        IAPConfig iapconfig2 = (IAPConfig)Read((PBConfig.PBConfig)obj, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (iapconfig2 != null)
                        {
                            iapconfig = iapconfig2;
                        }
                        break;
                    }
                default:
                    reader.SkipField();
                    break;
            }
        }
        kvp = new KeyValuePair<string, IAPConfig>(text, iapconfig);
        return kvp;
    }

    /// <summary>
    /// Writes a message pair. The null checks are the only condition applied, so any non-null key
    /// string is written exactly as it is.
    /// </summary>
    private static void Write(KeyValuePair<string, InGameMessageConfig> kvp, ProtoWriter writer)
    {
        string key = kvp.Key;
        if (key != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(key, writer);
        }
        InGameMessageConfig value = kvp.Value;
        if (value != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(value, writer);
            Write((PBConfig.PBConfig)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Reads a message pair. If the nested read throws, for example when the bytes end inside the
    /// record, EndSubItem is not reached and this method returns no pair.
    /// </summary>
    private static KeyValuePair<string, InGameMessageConfig> Read(KeyValuePair<string, InGameMessageConfig> kvp, ProtoReader reader)
    {
        string text = kvp.Key;
        InGameMessageConfig inGameMessageConfig = kvp.Value;
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        string text2 = reader.ReadString();
                        if (text2 != null)
                        {
                            text = text2;
                        }
                        break;
                    }
                case 2:
                    {
                        InGameMessageConfig obj = inGameMessageConfig;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        InGameMessageConfig inGameMessageConfig2 = (InGameMessageConfig)Read((PBConfig.PBConfig)obj, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (inGameMessageConfig2 != null)
                        {
                            inGameMessageConfig = inGameMessageConfig2;
                        }
                        break;
                    }
                default:
                    reader.SkipField();
                    break;
            }
        }
        kvp = new KeyValuePair<string, InGameMessageConfig>(text, inGameMessageConfig);
        return kvp;
    }

    /// <summary>
    /// Writes a landing screen pair. As with every writer here, the record's own instance is passed
    /// to StartSubItem so the writer can detect recursion.
    /// </summary>
    private static void Write(KeyValuePair<string, LandingScreenMessagesConfig> kvp, ProtoWriter writer)
    {
        string key = kvp.Key;
        if (key != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(key, writer);
        }
        LandingScreenMessagesConfig value = kvp.Value;
        if (value != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(value, writer);
            Write((PBConfig.PBConfig)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Reads a landing screen pair. The key and the record are replaced independently, so a stream
    /// carrying only field 2 keeps the caller's key and installs the new record.
    /// </summary>
    private static KeyValuePair<string, LandingScreenMessagesConfig> Read(KeyValuePair<string, LandingScreenMessagesConfig> kvp, ProtoReader reader)
    {
        string text = kvp.Key;
        LandingScreenMessagesConfig landingScreenMessagesConfig = kvp.Value;
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        string text2 = reader.ReadString();
                        if (text2 != null)
                        {
                            text = text2;
                        }
                        break;
                    }
                case 2:
                    {
                        LandingScreenMessagesConfig obj = landingScreenMessagesConfig;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        LandingScreenMessagesConfig landingScreenMessagesConfig2 = (LandingScreenMessagesConfig)Read((PBConfig.PBConfig)obj, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (landingScreenMessagesConfig2 != null)
                        {
                            landingScreenMessagesConfig = landingScreenMessagesConfig2;
                        }
                        break;
                    }
                default:
                    reader.SkipField();
                    break;
            }
        }
        kvp = new KeyValuePair<string, LandingScreenMessagesConfig>(text, landingScreenMessagesConfig);
        return kvp;
    }

    /// <summary>
    /// Writes a level pair. When value is null, the writer is left just after field 1, and the
    /// caller's enclosing sub-item closes with only the key inside.
    /// </summary>
    private static void Write(KeyValuePair<string, LevelConfig> kvp, ProtoWriter writer)
    {
        string key = kvp.Key;
        if (key != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(key, writer);
        }
        LevelConfig value = kvp.Value;
        if (value != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(value, writer);
            Write((PBConfig.PBConfig)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Reads a level pair. The starting key from the caller survives whenever field 1 is absent, so
    /// a record-only entry reads back with that key.
    /// </summary>
    private static KeyValuePair<string, LevelConfig> Read(KeyValuePair<string, LevelConfig> kvp, ProtoReader reader)
    {
        string text = kvp.Key;
        LevelConfig levelConfig = kvp.Value;
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        string text2 = reader.ReadString();
                        if (text2 != null)
                        {
                            text = text2;
                        }
                        break;
                    }
                case 2:
                    {
                        LevelConfig obj = levelConfig;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        LevelConfig levelConfig2 = (LevelConfig)Read((PBConfig.PBConfig)obj, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (levelConfig2 != null)
                        {
                            levelConfig = levelConfig2;
                        }
                        break;
                    }
                default:
                    reader.SkipField();
                    break;
            }
        }
        kvp = new KeyValuePair<string, LevelConfig>(text, levelConfig);
        return kvp;
    }

    /// <summary>
    /// Writes a lock pair. The bytes are identical in form to every other writer here; only the
    /// record's static type and the base-type dispatch distinguish it.
    /// </summary>
    private static void Write(KeyValuePair<string, LockItemConfig> kvp, ProtoWriter writer)
    {
        string key = kvp.Key;
        if (key != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(key, writer);
        }
        LockItemConfig value = kvp.Value;
        if (value != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(value, writer);
            Write((PBConfig.PBConfig)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Reads a lock pair. The loop, the null checks and the skip of unknown numbers follow the same
    /// rules as the skin reader at the top.
    /// </summary>
    private static KeyValuePair<string, LockItemConfig> Read(KeyValuePair<string, LockItemConfig> kvp, ProtoReader reader)
    {
        string text = kvp.Key;
        LockItemConfig lockItemConfig = kvp.Value;
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        string text2 = reader.ReadString();
                        if (text2 != null)
                        {
                            text = text2;
                        }
                        break;
                    }
                case 2:
                    {
                        LockItemConfig obj = lockItemConfig;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        LockItemConfig lockItemConfig2 = (LockItemConfig)Read((PBConfig.PBConfig)obj, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (lockItemConfig2 != null)
                        {
                            lockItemConfig = lockItemConfig2;
                        }
                        break;
                    }
                default:
                    reader.SkipField();
                    break;
            }
        }
        kvp = new KeyValuePair<string, LockItemConfig>(text, lockItemConfig);
        return kvp;
    }

    /// <summary>
    /// Writes an objects pair. Like the other writers, it ends just after field 2, or after field 1
    /// when the record is null, ready for the caller to close the pair's sub-item.
    /// </summary>
    private static void Write(KeyValuePair<string, ObjectsConfig> kvp, ProtoWriter writer)
    {
        string key = kvp.Key;
        if (key != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(key, writer);
        }
        ObjectsConfig value = kvp.Value;
        if (value != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(value, writer);
            Write((PBConfig.PBConfig)value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }
}
