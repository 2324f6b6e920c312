/*
 * Converts game configuration objects to and from protobuf wire data, with one static Write and
 * one static Read overload per type, chosen by overload resolution. Each Read loops over field
 * headers until the reader reports the end of the current message. It creates the target instance
 * at the first header it sees, or at the end for an empty message, and merges into any instance
 * passed in. Dictionary types go out as repeated field 1, each entry a length-delimited
 * sub-message handled by the KeyValuePair overloads, while HotPotatoConfig and IAPReward encode
 * their fields inline. Writer and reader must agree on field numbers and wire types, and every
 * StartSubItem must be closed by EndSubItem on the same reader or writer.
 */
using System;
public sealed partial class ConfigSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Merges dictionary entries from the current message into obj, creating it when null and
    /// returning it. Every field-1 header carries one sub-message that holds a key and a
    /// GameModeConfig.
    /// </summary>
    private static global::PBConfig.GameModeConfigDict Read(global::PBConfig.GameModeConfigDict obj, global::ProtoBuf.ProtoReader reader)
    {
        // Holds the field number of the header just read.
        int field;
        // ReadFieldHeader returns 0 at the end of the enclosing message or stream, which ends the
        // loop. Any positive result is a field number that the switch dispatches on.
        while ((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                default:
                    // Unknown fields still force an instance to exist, so a message made only of
                    // unrecognised fields returns an empty dictionary rather than null.
                    if (obj == null) 
                    {
                        global::PBConfig.GameModeConfigDict newobj = new global::PBConfig.GameModeConfigDict();
                        // The new instance is recorded with the reader before any of its content
                        // is read.
                        global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                        obj = newobj;
                    }
                    // SkipField consumes the value according to its wire type, so the next header
                    // is read from the right position.
                    reader.SkipField();
                    break;
                case 1:
                    // The same lazy creation is repeated in every case, because any field may be
                    // the first one in the message.
                    if (obj == null) 
                    {
                        global::PBConfig.GameModeConfigDict newobj = new global::PBConfig.GameModeConfigDict();
                        global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                        obj = newobj;
                    }
                    if (obj == null)
                    {
                        obj = new global::PBConfig.GameModeConfigDict();
                    }
                    {
                        // Remembers field 1 so the do-while below keeps consuming entries as long
                        // as the next header is field 1 again, taking a whole run of repeated
                        // entries in one pass.
                        int oldField = reader.FieldNumber;
                        do
                        {
                            // Entries always go into obj itself, so entries already present in a
                            // dictionary passed in are kept and the new ones are added beside
                            // them.
                            global::PBConfig.GameModeConfigDict collection = obj;
                            // The pair starts as default, with a null key and a null value. The
                            // KeyValuePair overload of Read returns the filled pair as a new
                            // value, because KeyValuePair is an immutable struct.
                            global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.GameModeConfig> item = default(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.GameModeConfig>);
                            global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.GameModeConfig> item2;
                            // StartSubItem reads the length prefix and limits the reader to this
                            // entry's bytes. EndSubItem must follow to restore the outer limit
                            // before the next header is read.
                            global::ProtoBuf.SubItemToken token_item = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            item2 = Read((global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.GameModeConfig>)item, reader);
                            // After the entry is closed, it is added through ICollection, and on a
                            // Dictionary that throws ArgumentException when the key is already
                            // present. A key repeated in the stream, or already present in a
                            // passed-in obj, therefore fails the read instead of overwriting.
                            global::ProtoBuf.ProtoReader.EndSubItem(token_item, reader);
                            ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.GameModeConfig>>)collection).Add(item2);
                        } while (reader.TryReadFieldHeader(oldField));
                    }
                    break;
            }
        // Reached with obj still null only when no header was read at all, for example a
        // zero-length sub-message. The caller still receives a new empty instance, never null.
        if (obj == null)
        {
            global::PBConfig.GameModeConfigDict newobj = new global::PBConfig.GameModeConfigDict();
            global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
            obj = newobj;
        }
        return obj;
    }
    /// <summary>
    /// Writes every entry as its own field-1 length-delimited sub-message, in the dictionary's
    /// enumeration order. An empty dictionary writes no bytes, which Read turns back into an empty
    /// instance.
    /// </summary>
    private static void Write(global::PBConfig.GameUpdateConfigDict obj, global::ProtoBuf.ProtoWriter writer)
    {
        // The exact-type check rejects subclasses through ThrowUnexpectedSubtype, because only
        // this type's layout is encoded. A null obj fails before that with NullReferenceException
        // from GetType.
        if (((object)obj).GetType() != typeof(global::PBConfig.GameUpdateConfigDict)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.GameUpdateConfigDict), ((object)obj).GetType());
        foreach (global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.GameUpdateConfig> item in (global::System.Collections.Generic.Dictionary<string, global::PBConfig.GameUpdateConfig>)obj)
        {
            // Field 1 with wire type String marks a length-delimited entry, which is the shape the
            // matching Read expects in its case 1.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            // StartSubItem with null opens a length-delimited block, and its length prefix is
            // settled when EndSubItem closes it. A Start that is never paired with its End leaves
            // the writer inside the entry.
            global::ProtoBuf.SubItemToken token_item = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            // Hands the pair to the KeyValuePair overload of Write, which fills the block between
            // Start and End.
            Write(item, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token_item, writer);
        }
    }

    /// <summary>
    /// Reads GameUpdateConfigDict entries with the same merge steps as the GameModeConfigDict
    /// reader, creating obj on the first header and adding each field-1 sub-message as a pair.
    /// Pairs written by the Write above read back here through the same field number and
    /// sub-message shape.
    /// </summary>
    private static global::PBConfig.GameUpdateConfigDict Read(global::PBConfig.GameUpdateConfigDict obj, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                // Unknown field numbers are skipped but still make sure an instance exists.
                default:
                    if (obj == null) 
                    {
                        global::PBConfig.GameUpdateConfigDict newobj = new global::PBConfig.GameUpdateConfigDict();
                        global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                        obj = newobj;
                    }
                    reader.SkipField();
                    break;
                case 1:
                    if (obj == null) 
                    {
                        global::PBConfig.GameUpdateConfigDict newobj = new global::PBConfig.GameUpdateConfigDict();
                        global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                        obj = newobj;
                    }
                    if (obj == null)
                    {
                        obj = new global::PBConfig.GameUpdateConfigDict();
                    }
                    {
                        // Each pass of the do-while handles one entry, and TryReadFieldHeader only
                        // consumes the following header when it is field 1 again. Otherwise it
                        // leaves that header for the outer loop.
                        int oldField = reader.FieldNumber;
                        do
                        {
                            global::PBConfig.GameUpdateConfigDict collection = obj;
                            global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.GameUpdateConfig> item = default(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.GameUpdateConfig>);
                            global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.GameUpdateConfig> item2;
                            // Bounds the reader to this entry's length prefix, so the pair reader
                            // cannot run into the next entry.
                            global::ProtoBuf.SubItemToken token_item = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            item2 = Read((global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.GameUpdateConfig>)item, reader);
                            // Closing the sub-item before the Add restores the outer limit. A
                            // duplicate key then throws from the ICollection Add, after the
                            // entry's bytes have been consumed.
                            global::ProtoBuf.ProtoReader.EndSubItem(token_item, reader);
                            ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.GameUpdateConfig>>)collection).Add(item2);
                        } while (reader.TryReadFieldHeader(oldField));
                    }
                    break;
            }
        // An empty message still yields a new, empty dictionary.
        if (obj == null)
        {
            global::PBConfig.GameUpdateConfigDict newobj = new global::PBConfig.GameUpdateConfigDict();
            global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
            obj = newobj;
        }
        return obj;
    }
    /// <summary>
    /// Writes GenericUiConfigDict as a run of field-1 sub-messages, one for each entry in
    /// enumeration order, rejecting any runtime type other than GenericUiConfigDict.
    /// </summary>
    private static void Write(global::PBConfig.GenericUiConfigDict obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (((object)obj).GetType() != typeof(global::PBConfig.GenericUiConfigDict)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.GenericUiConfigDict), ((object)obj).GetType());
        foreach (global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.GenericUiConfig> item in (global::System.Collections.Generic.Dictionary<string, global::PBConfig.GenericUiConfig>)obj)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            // The length prefix of each entry is only known once the pair has been written, so it
            // is settled at EndSubItem.
            global::ProtoBuf.SubItemToken token_item = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            Write(item, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token_item, writer);
        }
    }

    /// <summary>
    /// Reads GenericUiConfigDict in the same way as the other dictionary readers: field 1 holds
    /// entries, every other field is skipped, and an empty message gives an empty instance.
    /// </summary>
    private static global::PBConfig.GenericUiConfigDict Read(global::PBConfig.GenericUiConfigDict obj, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                default:
                    if (obj == null) 
                    {
                        global::PBConfig.GenericUiConfigDict newobj = new global::PBConfig.GenericUiConfigDict();
                        global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                        obj = newobj;
                    }
                    // Skipping keeps the reader aligned, so fields added on the writing side later
                    // do not break this reader.
                    reader.SkipField();
                    break;
                case 1:
                    if (obj == null) 
                    {
                        global::PBConfig.GenericUiConfigDict newobj = new global::PBConfig.GenericUiConfigDict();
                        global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                        obj = newobj;
                    }
                    if (obj == null)
                    {
                        obj = new global::PBConfig.GenericUiConfigDict();
                    }
                    {
                        // Field 1 is captured so that consecutive entries are taken in one loop
                        // rather than one pass of the outer switch each.
                        int oldField = reader.FieldNumber;
                        do
                        {
                            global::PBConfig.GenericUiConfigDict collection = obj;
                            global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.GenericUiConfig> item = default(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.GenericUiConfig>);
                            global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.GenericUiConfig> item2;
                            // Every entry is its own length-delimited block, bounded here and
                            // closed right after the pair is read.
                            global::ProtoBuf.SubItemToken token_item = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            item2 = Read((global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.GenericUiConfig>)item, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token_item, reader);
                            ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.GenericUiConfig>>)collection).Add(item2);
                        } while (reader.TryReadFieldHeader(oldField));
                    }
                    break;
            }
        // Only an input with no fields at all leaves obj null at this point.
        if (obj == null)
        {
            global::PBConfig.GenericUiConfigDict newobj = new global::PBConfig.GenericUiConfigDict();
            global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
            obj = newobj;
        }
        return obj;
    }
    /// <summary>
    /// Writes only fields that differ from their type's default, so zero numbers and null
    /// collections take no bytes. On read, a missing field leaves whatever the target object
    /// already holds.
    /// </summary>
    private static void Write(global::PBConfig.HotPotatoConfig obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (((object)obj).GetType() != typeof(global::PBConfig.HotPotatoConfig)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.HotPotatoConfig), ((object)obj).GetType());
        // BombTimers goes out unpacked, with one field-1 header and one varint per element. For
        // example, {30, 20} writes header, 30, header, 20, and the Read below also accepts the
        // packed form.
        int[] arrItem = obj.BombTimers;
        if (arrItem != null)
        {
            foreach (int item in arrItem)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                // Standard protobuf int32 encoding sign-extends negative values, so a negative
                // timer takes ten varint bytes.
                global::ProtoBuf.ProtoWriter.WriteInt32(item, writer);
            }
        }
        int value = obj.ScoreToWin;
        // A ScoreToWin of 0 is omitted, and on read it cannot be told apart from an absent field.
        if (value != default(int)) 
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
        }
        // The local value is reused for the second integer, BombRespawnTime, under field 3.
        value = obj.BombRespawnTime;
        if (value != default(int)) 
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
        }
        float valueFloat = obj.PlayersRespawnTime;
        // The float comparison treats -0.0 as equal to 0, so negative zero is dropped too, while
        // NaN differs from 0 and is written.
        if (valueFloat != default(float)) 
        {
            // Fixed32 is the four-byte slot used by WriteSingle, and Read case 4 uses ReadSingle
            // to match.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(valueFloat, writer);
        }
        // A null list writes nothing, and an empty list also writes nothing, so both read back as
        // absent.
        global::System.Collections.Generic.List<string> lstItem = obj.BattleAwards;
        if (lstItem != null)
        {
            // Each award string gets its own field-5 header in list order, which the reader keeps
            // by appending in the order it reads them.
            global::System.Collections.Generic.List<string>.Enumerator en2 = lstItem.GetEnumerator();
            while (en2.MoveNext())
            {
                string item = en2.Current;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(item, writer);
            }
        }
        // The three stun times are doubles in eight-byte Fixed64 slots under fields 6, 7 and 8,
        // each skipped when it is exactly 0.0.
        double valueDouble = obj.AvoidingToAvoidingStunTime;
        if (valueDouble != default(double)) 
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Fixed64, writer);
            global::ProtoBuf.ProtoWriter.WriteDouble(valueDouble, writer);
        }
        valueDouble = obj.AvoidingToCarrierStunTime;
        if (valueDouble != default(double)) 
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Fixed64, writer);
            global::ProtoBuf.ProtoWriter.WriteDouble(valueDouble, writer);
        }
        valueDouble = obj.CarrierToAvoidingStunTime;
        if (valueDouble != default(double)) 
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Fixed64, writer);
            global::ProtoBuf.ProtoWriter.WriteDouble(valueDouble, writer);
        }
    }

    /// <summary>
    /// Merges a HotPotatoConfig message into obj. Scalars overwrite, BombTimers is extended by
    /// concatenation, BattleAwards is appended to in place, and fields absent from the stream keep
    /// their old values.
    /// </summary>
    private static global::PBConfig.HotPotatoConfig Read(global::PBConfig.HotPotatoConfig obj, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                default:
                    // Unknown fields are skipped, but an instance is still created for them.
                    if (obj == null) 
                    {
                        global::PBConfig.HotPotatoConfig newobj = new global::PBConfig.HotPotatoConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                        obj = newobj;
                    }
                    reader.SkipField();
                    break;
                case 1:
                    if (obj == null) 
                    {
                        global::PBConfig.HotPotatoConfig newobj = new global::PBConfig.HotPotatoConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                        obj = newobj;
                    }
                    {
                        // New values are collected first, because an array cannot grow and the
                        // final length is only known after the whole run has been read.
                        global::System.Collections.Generic.List<int> extended = new global::System.Collections.Generic.List<int>();
                        // A String (length-delimited) wire type here means a packed block: varints
                        // back to back inside one length prefix, read until HasSubValue reports
                        // that the block is used up.
                        if (reader.WireType == global::ProtoBuf.WireType.String)
                        {
                            global::ProtoBuf.SubItemToken token_extended = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
                            {
                                extended.Add(reader.ReadInt32());
                            }
                            global::ProtoBuf.ProtoReader.EndSubItem(token_extended, reader);
                        }
                        else
                        {
                            // Otherwise the values are unpacked, one header per value, and
                            // TryReadFieldHeader keeps consuming while the next header is still
                            // field 1.
                            int oldField = reader.FieldNumber;
                            do extended.Add(reader.ReadInt32()); while (reader.TryReadFieldHeader(oldField));
                        }
                        // Concatenates old and new values. For example, an existing {30, 20} plus
                        // incoming 15 and 10 gives an array of length 2 + 2 = 4, {30, 20, 15, 10}.
                        // With no existing array, oldCount is 0 and the result holds just the new
                        // values.
                        int[] oldItem = obj.BombTimers;
                        int oldCount = oldItem == null ? 0 : oldItem.Length;
                        int[] arr = new int[oldCount + extended.Count];
                        if (oldCount > 0) oldItem.CopyTo(arr, 0);
                        extended.CopyTo(arr, oldCount);
                        int[] arrItem = arr;
                        if (arrItem != null)
                        {
                            // A fresh array is assigned each time, so code still holding the
                            // previous array does not see the added values.
                            obj.BombTimers = arrItem;
                        }
                    }
                    break;
                case 2:
                    if (obj == null) 
                    {
                        global::PBConfig.HotPotatoConfig newobj = new global::PBConfig.HotPotatoConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                        obj = newobj;
                    }
                    {
                        // Overwrites the current value, so when field 2 appears twice the later
                        // value wins.
                        int value = reader.ReadInt32();
                        obj.ScoreToWin = value;
                    }
                    break;
                case 3:
                    if (obj == null) 
                    {
                        global::PBConfig.HotPotatoConfig newobj = new global::PBConfig.HotPotatoConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                        obj = newobj;
                    }
                    {
                        // Same overwrite rule for BombRespawnTime under field 3.
                        int value = reader.ReadInt32();
                        obj.BombRespawnTime = value;
                    }
                    break;
                case 4:
                    if (obj == null) 
                    {
                        global::PBConfig.HotPotatoConfig newobj = new global::PBConfig.HotPotatoConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                        obj = newobj;
                    }
                    {
                        // ReadSingle matches the Fixed32 slot written for field 4.
                        float value = reader.ReadSingle();
                        obj.PlayersRespawnTime = value;
                    }
                    break;
                case 5:
                    if (obj == null) 
                    {
                        global::PBConfig.HotPotatoConfig newobj = new global::PBConfig.HotPotatoConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                        obj = newobj;
                    }
                    {
                        // Appends to the existing BattleAwards list when there is one, so merged
                        // data accumulates rather than replaces.
                        global::System.Collections.Generic.List<string> lstItem = obj.BattleAwards;
                        // Keeps the original reference so the code can tell afterwards whether a
                        // new list had to be created.
                        var lstItemtmp_lstItem = lstItem;
                        if (lstItem == null)
                        {
                            lstItem = new global::System.Collections.Generic.List<string>();
                        }
                        // All consecutive field-5 strings are read in this one pass.
                        int oldField = reader.FieldNumber;
                        do
                        {
                            lstItem.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(oldField));
                        // This is non-null only when the list was created here, because an
                        // existing list was filled in place and needs no reassignment. For
                        // example, with BattleAwards null and two strings read, a new two-element
                        // list is assigned. With BattleAwards holding one item, it ends with three
                        // and the setter is not called.
                        lstItemtmp_lstItem = lstItemtmp_lstItem != lstItem ? lstItem : null;
                        if (lstItemtmp_lstItem != null)
                        {
                            obj.BattleAwards = lstItemtmp_lstItem;
                        }
                    }
                    break;
                case 6:
                    if (obj == null) 
                    {
                        global::PBConfig.HotPotatoConfig newobj = new global::PBConfig.HotPotatoConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                        obj = newobj;
                    }
                    {
                        // Each stun time reads the eight Fixed64 bytes written by the matching
                        // Write, and a repeated field overwrites the earlier value.
                        double value = reader.ReadDouble();
                        obj.AvoidingToAvoidingStunTime = value;
                    }
                    break;
                case 7:
                    if (obj == null) 
                    {
                        global::PBConfig.HotPotatoConfig newobj = new global::PBConfig.HotPotatoConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                        obj = newobj;
                    }
                    {
                        double value = reader.ReadDouble();
                        obj.AvoidingToCarrierStunTime = value;
                    }
                    break;
                case 8:
                    if (obj == null) 
                    {
                        global::PBConfig.HotPotatoConfig newobj = new global::PBConfig.HotPotatoConfig();
                        global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                        obj = newobj;
                    }
                    {
                        double value = reader.ReadDouble();
                        obj.CarrierToAvoidingStunTime = value;
                    }
                    break;
            }
        // An empty HotPotatoConfig message yields a new instance with default values.
        if (obj == null)
        {
            global::PBConfig.HotPotatoConfig newobj = new global::PBConfig.HotPotatoConfig();
            global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
            obj = newobj;
        }
        return obj;
    }
    /// <summary>
    /// Writes IAPCategoryConfigDict entries as field-1 sub-messages, using the same exact-type
    /// check and entry layout as the other dictionary writers.
    /// </summary>
    private static void Write(global::PBConfig.IAPCategoryConfigDict obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (((object)obj).GetType() != typeof(global::PBConfig.IAPCategoryConfigDict)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.IAPCategoryConfigDict), ((object)obj).GetType());
        foreach (global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.IAPCategoryConfig> item in (global::System.Collections.Generic.Dictionary<string, global::PBConfig.IAPCategoryConfig>)obj)
        {
            // One header per entry, so the entry count is the number of field-1 headers.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token_item = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            Write(item, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token_item, writer);
        }
    }

    /// <summary>
    /// Reads IAPCategoryConfigDict entries into obj, or into a new instance. Each field-1
    /// sub-message becomes one pair added through ICollection, so a repeated key throws instead of
    /// replacing.
    /// </summary>
    private static global::PBConfig.IAPCategoryConfigDict Read(global::PBConfig.IAPCategoryConfigDict obj, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                default:
                    if (obj == null) 
                    {
                        global::PBConfig.IAPCategoryConfigDict newobj = new global::PBConfig.IAPCategoryConfigDict();
                        global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                        obj = newobj;
                    }
                    reader.SkipField();
                    break;
                case 1:
                    if (obj == null) 
                    {
                        global::PBConfig.IAPCategoryConfigDict newobj = new global::PBConfig.IAPCategoryConfigDict();
                        global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                        obj = newobj;
                    }
                    if (obj == null)
                    {
                        obj = new global::PBConfig.IAPCategoryConfigDict();
                    }
                    {
                        // The run of field-1 entries is consumed here until a different header, or
                        // the end, appears.
                        int oldField = reader.FieldNumber;
                        do
                        {
                            global::PBConfig.IAPCategoryConfigDict collection = obj;
                            global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.IAPCategoryConfig> item = default(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.IAPCategoryConfig>);
                            global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.IAPCategoryConfig> item2;
                            // The entry's length prefix bounds the pair reader, and EndSubItem
                            // below returns the reader to the outer message.
                            global::ProtoBuf.SubItemToken token_item = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            item2 = Read((global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.IAPCategoryConfig>)item, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token_item, reader);
                            ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.IAPCategoryConfig>>)collection).Add(item2);
                        } while (reader.TryReadFieldHeader(oldField));
                    }
                    break;
            }
        // A message with no fields still gives the caller a dictionary.
        if (obj == null)
        {
            global::PBConfig.IAPCategoryConfigDict newobj = new global::PBConfig.IAPCategoryConfigDict();
            global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
            obj = newobj;
        }
        return obj;
    }
    /// <summary>
    /// Writes IAPConfigDict entries as field-1 sub-messages in enumeration order. Subclasses are
    /// rejected by the exact-type check.
    /// </summary>
    private static void Write(global::PBConfig.IAPConfigDict obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (((object)obj).GetType() != typeof(global::PBConfig.IAPConfigDict)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.IAPConfigDict), ((object)obj).GetType());
        foreach (global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.IAPConfig> item in (global::System.Collections.Generic.Dictionary<string, global::PBConfig.IAPConfig>)obj)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token_item = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            // The pair's contents are encoded by the KeyValuePair overload, inside the block
            // opened just above.
            Write(item, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token_item, writer);
        }
    }

    /// <summary>
    /// Reads IAPConfigDict entries with the same rules as the other dictionary readers: unknown
    /// fields are skipped, duplicate keys throw on Add, and empty input gives an empty instance.
    /// </summary>
    private static global::PBConfig.IAPConfigDict Read(global::PBConfig.IAPConfigDict obj, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                default:
                    if (obj == null) 
                    {
                        global::PBConfig.IAPConfigDict newobj = new global::PBConfig.IAPConfigDict();
                        global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                        obj = newobj;
                    }
                    reader.SkipField();
                    break;
                case 1:
                    if (obj == null) 
                    {
                        global::PBConfig.IAPConfigDict newobj = new global::PBConfig.IAPConfigDict();
                        global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                        obj = newobj;
                    }
                    if (obj == null)
                    {
                        obj = new global::PBConfig.IAPConfigDict();
                    }
                    {
                        // Field 1 is remembered so that TryReadFieldHeader only keeps going while
                        // entries follow one another directly.
                        int oldField = reader.FieldNumber;
                        do
                        {
                            global::PBConfig.IAPConfigDict collection = obj;
                            global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.IAPConfig> item = default(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.IAPConfig>);
                            global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.IAPConfig> item2;
                            global::ProtoBuf.SubItemToken token_item = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // The pair comes back as a new value and is added only after its
                            // sub-item has been closed.
                            item2 = Read((global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.IAPConfig>)item, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token_item, reader);
                            ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.IAPConfig>>)collection).Add(item2);
                        } while (reader.TryReadFieldHeader(oldField));
                    }
                    break;
            }
        if (obj == null)
        {
            global::PBConfig.IAPConfigDict newobj = new global::PBConfig.IAPConfigDict();
            global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
            obj = newobj;
        }
        return obj;
    }
    /// <summary>
    /// Writes four string-to-string maps as outer fields 1 to 4: Currencies, Medals, PowerUps and
    /// Tickets. Each entry becomes a sub-message with the key in inner field 1 and the value in
    /// inner field 2, and a null map writes nothing.
    /// </summary>
    private static void Write(global::PBConfig.IAPReward obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (((object)obj).GetType() != typeof(global::PBConfig.IAPReward)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.IAPReward), ((object)obj).GetType());
        global::System.Collections.Generic.Dictionary<string, string> mapItem = obj.Currencies;
        // These locals are shared by all four map loops below.
        global::System.Collections.Generic.Dictionary<string, string> map;
        global::ProtoBuf.SubItemToken token_map;
        global::System.Collections.Generic.KeyValuePair<string, string> pair;
        if (mapItem != null)
        {
            map = mapItem;
            foreach (global::System.Collections.Generic.KeyValuePair<string, string> item in map)
            {
                pair = item;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                token_map = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                string strKey = pair.Key;
                // Null or empty keys and values are left out of the entry. The reader then keeps
                // its initial value for the missing part, so a null value reads back as that
                // initial value, not as null.
                if (!(strKey == null || strKey == ""))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(strKey, writer);
                }
                string strValue = pair.Value;
                if (!(strValue == null || strValue == ""))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(strValue, writer);
                }
                // Closes the entry, which settles its length prefix before the next entry's header
                // is written.
                global::ProtoBuf.ProtoWriter.EndSubItem(token_map, writer);
            }
        }
        // Medals reuses the same locals under outer field 2.
        mapItem = obj.Medals;
        if (mapItem != null)
        {
            map = mapItem;
            foreach (global::System.Collections.Generic.KeyValuePair<string, string> item in map)
            {
                pair = item;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                token_map = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                string strKey = pair.Key;
                if (!(strKey == null || strKey == ""))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(strKey, writer);
                }
                string strValue = pair.Value;
                if (!(strValue == null || strValue == ""))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(strValue, writer);
                }
                global::ProtoBuf.ProtoWriter.EndSubItem(token_map, writer);
            }
        }
        // PowerUps goes under outer field 3 with the same inner key/value layout.
        mapItem = obj.PowerUps;
        if (mapItem != null)
        {
            map = mapItem;
            foreach (global::System.Collections.Generic.KeyValuePair<string, string> item in map)
            {
                pair = item;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                token_map = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                string strKey = pair.Key;
                if (!(strKey == null || strKey == ""))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(strKey, writer);
                }
                string strValue = pair.Value;
                if (!(strValue == null || strValue == ""))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(strValue, writer);
                }
                global::ProtoBuf.ProtoWriter.EndSubItem(token_map, writer);
            }
        }
        // Tickets goes under outer field 4 with the same inner key/value layout.
        mapItem = obj.Tickets;
        if (mapItem != null)
        {
            map = mapItem;
            foreach (global::System.Collections.Generic.KeyValuePair<string, string> item in map)
            {
                pair = item;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                token_map = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                string strKey = pair.Key;
                if (!(strKey == null || strKey == ""))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(strKey, writer);
                }
                string strValue = pair.Value;
                if (!(strValue == null || strValue == ""))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(strValue, writer);
                }
                global::ProtoBuf.ProtoWriter.EndSubItem(token_map, writer);
            }
        }
    }

    /// <summary>
    /// Merges the four maps into obj, reusing each existing dictionary when present. Entries are
    /// stored with the indexer, so a key that repeats in the stream or is already present keeps the
    /// last value read instead of throwing.
    /// </summary>
    private static global::PBConfig.IAPReward Read(global::PBConfig.IAPReward obj, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field)
            {
                default:
                    if (obj == null) 
                    {
                        global::PBConfig.IAPReward newobj = new global::PBConfig.IAPReward();
                        global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                        obj = newobj;
                    }
                    reader.SkipField();
                    break;
                case 1:
                    if (obj == null) 
                    {
                        global::PBConfig.IAPReward newobj = new global::PBConfig.IAPReward();
                        global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                        obj = newobj;
                    }
                    {
                        // A new dictionary is created only when Currencies is null, and it is
                        // assigned back after the run.
                        global::System.Collections.Generic.Dictionary<string, string> map = obj.Currencies;
                        if (map == null)
                        {
                            map = new global::System.Collections.Generic.Dictionary<string, string>();
                        }
                        // Reads Currencies entries while the following header is still outer field
                        // 1, which TryReadFieldHeader(1) checks.
                        do
                        {
                            // Both parts start from these initial values, so an entry missing
                            // either inner field still produces a pair.
                            string key = "";
                            string value = "";
                            global::ProtoBuf.SubItemToken token_map = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            int tmp;
                            // This inner loop walks the entry's own fields and stops at the
                            // sub-item boundary set by StartSubItem. Unknown inner fields are
                            // skipped.
                            while ((tmp = reader.ReadFieldHeader()) > 0) switch (tmp)
                            {
                                default:
                                    reader.SkipField();
                                    break;
                                case 1:
                                    key = reader.ReadString();
                                    break;
                                case 2:
                                    value = reader.ReadString();
                                    break;
                            }
                            global::ProtoBuf.ProtoReader.EndSubItem(token_map, reader);
                            // Uses the indexer, so for example the entries (gold, 5) then (gold,
                            // 7) leave Currencies[gold] equal to 7.
                            map[key] = value;
                        } while (reader.TryReadFieldHeader(1));
                        map = map;
                        if (map != null)
                        {
                            obj.Currencies = (global::System.Collections.Generic.Dictionary<string, string>)map;
                        }
                    }
                    break;
                case 2:
                    if (obj == null) 
                    {
                        global::PBConfig.IAPReward newobj = new global::PBConfig.IAPReward();
                        global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                        obj = newobj;
                    }
                    {
                        // Medals come from outer field 2, and the loop continues while the next
                        // header is field 2 again.
                        global::System.Collections.Generic.Dictionary<string, string> map = obj.Medals;
                        if (map == null)
                        {
                            map = new global::System.Collections.Generic.Dictionary<string, string>();
                        }
                        do
                        {
                            // The local names are swapped in this case: inner field 1 lands in
                            // value and inner field 2 in key. map[value] = key still uses inner
                            // field 1 as the dictionary key, so the layout matches Write.
                            string value = "";
                            string key = "";
                            global::ProtoBuf.SubItemToken token_map = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            int tmp;
                            while ((tmp = reader.ReadFieldHeader()) > 0) switch (tmp)
                            {
                                default:
                                    reader.SkipField();
                                    break;
                                case 1:
                                    value = reader.ReadString();
                                    break;
                                case 2:
                                    key = reader.ReadString();
                                    break;
                            }
                            global::ProtoBuf.ProtoReader.EndSubItem(token_map, reader);
                            map[value] = key;
                        } while (reader.TryReadFieldHeader(2));
                        map = map;
                        if (map != null)
                        {
                            obj.Medals = (global::System.Collections.Generic.Dictionary<string, string>)map;
                        }
                    }
                    break;
                case 3:
                    if (obj == null) 
                    {
                        global::PBConfig.IAPReward newobj = new global::PBConfig.IAPReward();
                        global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                        obj = newobj;
                    }
                    {
                        // PowerUps come from outer field 3 and are merged into the existing
                        // dictionary when there is one.
                        global::System.Collections.Generic.Dictionary<string, string> map = obj.PowerUps;
                        if (map == null)
                        {
                            map = new global::System.Collections.Generic.Dictionary<string, string>();
                        }
                        do
                        {
                            string key = "";
                            string value = "";
                            global::ProtoBuf.SubItemToken token_map = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            int tmp;
                            while ((tmp = reader.ReadFieldHeader()) > 0) switch (tmp)
                            {
                                default:
                                    reader.SkipField();
                                    break;
                                case 1:
                                    key = reader.ReadString();
                                    break;
                                case 2:
                                    value = reader.ReadString();
                                    break;
                            }
                            global::ProtoBuf.ProtoReader.EndSubItem(token_map, reader);
                            // Inner field 1 is the key here, in the same order as Currencies.
                            map[key] = value;
                        } while (reader.TryReadFieldHeader(3));
                        map = map;
                        if (map != null)
                        {
                            obj.PowerUps = (global::System.Collections.Generic.Dictionary<string, string>)map;
                        }
                    }
                    break;
                case 4:
                    if (obj == null) 
                    {
                        global::PBConfig.IAPReward newobj = new global::PBConfig.IAPReward();
                        global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
                        obj = newobj;
                    }
                    {
                        // Tickets come from outer field 4, with entries read while field 4 keeps
                        // recurring.
                        global::System.Collections.Generic.Dictionary<string, string> map = obj.Tickets;
                        if (map == null)
                        {
                            map = new global::System.Collections.Generic.Dictionary<string, string>();
                        }
                        do
                        {
                            // These locals are swapped in the same way as in the Medals case, and
                            // inner field 1 is still the dictionary key.
                            string value = "";
                            string key = "";
                            global::ProtoBuf.SubItemToken token_map = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            int tmp;
                            while ((tmp = reader.ReadFieldHeader()) > 0) switch (tmp)
                            {
                                default:
                                    reader.SkipField();
                                    break;
                                case 1:
                                    value = reader.ReadString();
                                    break;
                                case 2:
                                    key = reader.ReadString();
                                    break;
                            }
                            global::ProtoBuf.ProtoReader.EndSubItem(token_map, reader);
                            map[value] = key;
                        } while (reader.TryReadFieldHeader(4));
                        map = map;
                        if (map != null)
                        {
                            obj.Tickets = (global::System.Collections.Generic.Dictionary<string, string>)map;
                        }
                    }
                    break;
            }
        // A message with none of the four maps still returns a new IAPReward instance.
        if (obj == null)
        {
            global::PBConfig.IAPReward newobj = new global::PBConfig.IAPReward();
            global::ProtoBuf.ProtoReader.NoteObject(newobj, reader);
            obj = newobj;
        }
        return obj;
    }
    /// <summary>
    /// Writes InGameMessageConfigDict entries as repeated field-1 sub-messages, in the same layout
    /// the other dictionary writers use.
    /// </summary>
    private static void Write(global::PBConfig.InGameMessageConfigDict obj, global::ProtoBuf.ProtoWriter writer)
    {
        // Only the exact InGameMessageConfigDict type passes this check, and any other runtime
        // type throws.
        if (((object)obj).GetType() != typeof(global::PBConfig.InGameMessageConfigDict)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.InGameMessageConfigDict), ((object)obj).GetType());
        foreach (global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.InGameMessageConfig> item in (global::System.Collections.Generic.Dictionary<string, global::PBConfig.InGameMessageConfig>)obj)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token_item = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            // Each pair is encoded by the KeyValuePair overload between StartSubItem and
            // EndSubItem.
            Write(item, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token_item, writer);
        }
    }
}
