/*
 * Converts the game's configuration objects to and from the protocol buffer wire format with
 * direct protobuf-net reader and writer calls, using one static Write and one static Read overload
 * per type, chosen by parameter type. Each named table is written as a run of field 1
 * length-delimited entries, and each entry wraps one key/value pair that is handed to the
 * KeyValuePair overloads. The match mode types write their integer settings and award names as
 * numbered fields. Every Read loops over field headers until the reader reports the end of the
 * current message, creates its target on first need and registers it with NoteObject, skips fields
 * it does not know, and never returns null. Write and Read must keep the same field numbers and
 * wire types, because a stream is only understood by a Read that uses the numbering it was written
 * with.
 */
    using ProtoBuf;
    using ProtoBuf.Meta;
    using System;
    
    
    public sealed partial class ConfigSerializer : TypeModel {
        /// <summary>
        /// Writes every entry of the coins table as its own field 1 message. An empty table writes
        /// no bytes at all, and Read turns that back into an empty table.
        /// </summary>
        private static void Write(PBConfig.CoinsConfigDict value, ProtoBuf.ProtoWriter writer) {
            // Only the exact declared type is accepted. A subclass instance makes
            // ThrowUnexpectedSubtype throw before any bytes are written, because the layout below
            // covers only the declared type's data.
            if ((object.ReferenceEquals(value.GetType(), typeof(PBConfig.CoinsConfigDict)) == false)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.CoinsConfigDict), value.GetType());
            }
            // The table is enumerated as a Dictionary<string, CoinsConfig>, so keys are unique on
            // the way out and entries go out in the dictionary's own enumeration order.
            foreach (System.Collections.Generic.KeyValuePair<string, PBConfig.CoinsConfig> pair in ((System.Collections.Generic.Dictionary<string, PBConfig.CoinsConfig>)(value))) {
                // The tag for field 1 with wire type 2 (length-delimited) is (1 << 3) | 2, which
                // is the single byte 0x0A written ahead of every entry.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                // StartSubItem with a null instance opens a length-prefixed nested message without
                // tracking the entry as a referenced object. The token it returns must be passed
                // to the matching EndSubItem.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                // The KeyValuePair overload of Write fills the nested message with this entry's
                // key and value.
                Write(pair, writer);
                // Closing the sub-item lets the writer record the nested message's length in front
                // of it. If the close is left out, or tokens are closed out of order, the stream
                // cannot be read.
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        
        /// <summary>
        /// Reads fields until ReadFieldHeader returns 0, which marks the end of the current message
        /// or sub-item. When the caller passes an existing table instead of null, entries are
        /// merged into that table.
        /// </summary>
        private static PBConfig.CoinsConfigDict Read(PBConfig.CoinsConfigDict value, ProtoBuf.ProtoReader reader) {
            int fieldNumber;
            while (((fieldNumber = reader.ReadFieldHeader()) > 0)) {
                switch (fieldNumber) {
                    case 1:
                        // The table is created on first need and handed to NoteObject so the
                        // reader knows which object is being built. Every Read below takes this
                        // same step before it touches its target.
                        if ((value == null)) {
                            PBConfig.CoinsConfigDict lvalue = new PBConfig.CoinsConfigDict();
                            ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                            value = lvalue;
                        }
                        if ((value == null)) {
                            value = new PBConfig.CoinsConfigDict();
                        }
                        // Remembers the field number so that the loop below keeps consuming
                        // entries for as long as the next header repeats it.
                        int field = reader.FieldNumber;
                        // Each pass reads one entry: it opens the sub-item, decodes the entry from
                        // a default pair, closes the sub-item, and then adds the entry to the
                        // table.
                        do {
                            PBConfig.CoinsConfigDict dict = value;
                            System.Collections.Generic.KeyValuePair<string, PBConfig.CoinsConfig> lvalue;
                            lvalue = default(System.Collections.Generic.KeyValuePair<string, PBConfig.CoinsConfig>);
                            System.Collections.Generic.KeyValuePair<string, PBConfig.CoinsConfig> pair = lvalue;
                            // StartSubItem limits reading to the entry's length prefix, so the
                            // nested Read stops at the end of that entry and does not run into the
                            // next one.
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // The KeyValuePair overload of Read decodes the key and value inside
                            // the sub-item and returns the filled pair.
                            System.Collections.Generic.KeyValuePair<string, PBConfig.CoinsConfig> item = Read(pair, reader);
                            // After the sub-item is closed, the pair is added through ICollection,
                            // which calls the Dictionary's Add. A key that appears twice in the
                            // stream, or that is already in a table passed in, therefore throws
                            // instead of overwriting the earlier value.
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, PBConfig.CoinsConfig>>)(dict)).Add(item);
                        }
                        while (reader.TryReadFieldHeader(field));
                        // TryReadFieldHeader advances only when the next header repeats the same
                        // field. A different header is left for ReadFieldHeader at the top of the
                        // outer loop.
                        continue;
                    // Unknown field numbers are skipped, so data that carries extra fields still
                    // loads. The table is created first, so even a message holding only unknown
                    // fields yields an object.
                    default:
                        if ((value == null)) {
                            PBConfig.CoinsConfigDict lvalue = new PBConfig.CoinsConfigDict();
                            ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                            value = lvalue;
                        }
                        // SkipField uses the wire type from the header just read to step over the
                        // value, whether it is a varint, a fixed-width number or a length-prefixed
                        // block.
                        reader.SkipField();
                        continue;
                }
            }
            // An empty message, such as the one written for an empty table, never enters the loop.
            // This fallback is what makes Read return a new empty table rather than null.
            if ((value == null)) {
                PBConfig.CoinsConfigDict lvalue = new PBConfig.CoinsConfigDict();
                ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                value = lvalue;
            }
            return value;
        }
        
        /// <summary>
        /// Writes the four collect-items settings as fields 1 to 4. Each integer is left out when
        /// it is zero, and the prefab is left out when it is null.
        /// </summary>
        private static void Write(PBConfig.CollectItemsConfig value, ProtoBuf.ProtoWriter writer) {
            if ((object.ReferenceEquals(value.GetType(), typeof(PBConfig.CollectItemsConfig)) == false)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.CollectItemsConfig), value.GetType());
            }
            int matchTimeLimit = value.MatchTimeLimit;
            // A zero is never written, so after a round trip the property keeps whatever value the
            // object already had before Read. For example, a MatchTimeLimit of 300 becomes header
            // 0x08 followed by the varint bytes 0xAC 0x02, while 0 produces nothing.
            if ((matchTimeLimit != default(int))) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                // WriteInt32 uses plain varint encoding. A negative value takes ten bytes on the
                // wire, while small positive values take one or two.
                ProtoBuf.ProtoWriter.WriteInt32(matchTimeLimit, writer);
            }
            int respawnTime = value.RespawnTime;
            if ((respawnTime != default(int))) {
                // The field 2 tag is (2 << 3) | 0, the single byte 0x10, so a RespawnTime of 5 is
                // written as 0x10 0x05.
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(respawnTime, writer);
            }
            int itemType = value.ItemType;
            if ((itemType != default(int))) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(itemType, writer);
            }
            // A null prefab is left out, but an empty string is still written as header 0x22 with
            // length 0. Read can therefore tell an empty prefab apart from a missing one.
            string itemPrefab = value.ItemPrefab;
            if ((itemPrefab != null)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(itemPrefab, writer);
            }
        }
        
        /// <summary>
        /// Decodes the collect-items fields in any order. A field that appears more than once in
        /// the stream overwrites the earlier value, so the last occurrence wins.
        /// </summary>
        private static PBConfig.CollectItemsConfig Read(PBConfig.CollectItemsConfig value, ProtoBuf.ProtoReader reader) {
            int fieldNumber;
            while (((fieldNumber = reader.ReadFieldHeader()) > 0)) {
                int intValue;
                switch (fieldNumber) {
                    case 1:
                        if ((value == null)) {
                            PBConfig.CollectItemsConfig lvalue = new PBConfig.CollectItemsConfig();
                            ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                            value = lvalue;
                        }
                        // ReadInt32 accepts the varint written by WriteInt32, including the
                        // ten-byte form of a negative number.
                        intValue = reader.ReadInt32();
                        value.MatchTimeLimit = intValue;
                        continue;
                    case 2:
                        if ((value == null)) {
                            PBConfig.CollectItemsConfig lvalue = new PBConfig.CollectItemsConfig();
                            ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                            value = lvalue;
                        }
                        intValue = reader.ReadInt32();
                        value.RespawnTime = intValue;
                        continue;
                    case 3:
                        if ((value == null)) {
                            PBConfig.CollectItemsConfig lvalue = new PBConfig.CollectItemsConfig();
                            ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                            value = lvalue;
                        }
                        intValue = reader.ReadInt32();
                        value.ItemType = intValue;
                        continue;
                    case 4:
                        if ((value == null)) {
                            PBConfig.CollectItemsConfig lvalue = new PBConfig.CollectItemsConfig();
                            ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                            value = lvalue;
                        }
                        // The prefab is assigned only when the reader returns a non-null string.
                        // Otherwise the property keeps its earlier value.
                        string val = reader.ReadString();
                        if ((val != null)) {
                            value.ItemPrefab = val;
                        }
                        continue;
                    default:
                        if ((value == null)) {
                            PBConfig.CollectItemsConfig lvalue = new PBConfig.CollectItemsConfig();
                            ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                            value = lvalue;
                        }
                        reader.SkipField();
                        continue;
                }
            }
            // This is the same end-of-message fallback as the coins table. A message with none of
            // the four fields yields a new object whose properties hold their constructed values.
            if ((value == null)) {
                PBConfig.CollectItemsConfig lvalue = new PBConfig.CollectItemsConfig();
                ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                value = lvalue;
            }
            return value;
        }
        
        /// <summary>
        /// Writes the hash as field 1 when it is not null. A null hash leaves the message empty.
        /// </summary>
        private static void Write(PBConfig.ConfigMetadata value, ProtoBuf.ProtoWriter writer) {
            if ((object.ReferenceEquals(value.GetType(), typeof(PBConfig.ConfigMetadata)) == false)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.ConfigMetadata), value.GetType());
            }
            string hash = value.Hash;
            if ((hash != null)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(hash, writer);
            }
        }
        
        /// <summary>
        /// A message with no hash field returns a new metadata object whose Hash is left as
        /// constructed. A caller cannot tell this apart from an object that was written with a null
        /// hash.
        /// </summary>
        private static PBConfig.ConfigMetadata Read(PBConfig.ConfigMetadata value, ProtoBuf.ProtoReader reader) {
            int fieldNumber;
            while (((fieldNumber = reader.ReadFieldHeader()) > 0)) {
                switch (fieldNumber) {
                    case 1:
                        if ((value == null)) {
                            PBConfig.ConfigMetadata lvalue = new PBConfig.ConfigMetadata();
                            ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                            value = lvalue;
                        }
                        string val = reader.ReadString();
                        if ((val != null)) {
                            value.Hash = val;
                        }
                        continue;
                    default:
                        if ((value == null)) {
                            PBConfig.ConfigMetadata lvalue = new PBConfig.ConfigMetadata();
                            ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                            value = lvalue;
                        }
                        reader.SkipField();
                        continue;
                }
            }
            if ((value == null)) {
                PBConfig.ConfigMetadata lvalue = new PBConfig.ConfigMetadata();
                ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                value = lvalue;
            }
            return value;
        }
        
        /// <summary>
        /// Uses the same layout as the coins table: one field 1 length-delimited entry per name,
        /// with the metadata nested inside through the KeyValuePair overload.
        /// </summary>
        private static void Write(PBConfig.ConfigMetadataDict value, ProtoBuf.ProtoWriter writer) {
            if ((object.ReferenceEquals(value.GetType(), typeof(PBConfig.ConfigMetadataDict)) == false)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.ConfigMetadataDict), value.GetType());
            }
            // Entries are enumerated in dictionary order, and each one is written under tag 0x0A.
            foreach (System.Collections.Generic.KeyValuePair<string, PBConfig.ConfigMetadata> pair in ((System.Collections.Generic.Dictionary<string, PBConfig.ConfigMetadata>)(value))) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                Write(pair, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        
        /// <summary>
        /// Rebuilds the metadata table entry by entry. A repeated name throws during Add, as it
        /// does for the coins table.
        /// </summary>
        private static PBConfig.ConfigMetadataDict Read(PBConfig.ConfigMetadataDict value, ProtoBuf.ProtoReader reader) {
            int fieldNumber;
            while (((fieldNumber = reader.ReadFieldHeader()) > 0)) {
                switch (fieldNumber) {
                    case 1:
                        if ((value == null)) {
                            PBConfig.ConfigMetadataDict lvalue = new PBConfig.ConfigMetadataDict();
                            ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                            value = lvalue;
                        }
                        if ((value == null)) {
                            value = new PBConfig.ConfigMetadataDict();
                        }
                        int field = reader.FieldNumber;
                        do {
                            PBConfig.ConfigMetadataDict dict = value;
                            System.Collections.Generic.KeyValuePair<string, PBConfig.ConfigMetadata> lvalue;
                            lvalue = default(System.Collections.Generic.KeyValuePair<string, PBConfig.ConfigMetadata>);
                            System.Collections.Generic.KeyValuePair<string, PBConfig.ConfigMetadata> pair = lvalue;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            System.Collections.Generic.KeyValuePair<string, PBConfig.ConfigMetadata> item = Read(pair, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, PBConfig.ConfigMetadata>>)(dict)).Add(item);
                        }
                        while (reader.TryReadFieldHeader(field));
                        continue;
                    default:
                        if ((value == null)) {
                            PBConfig.ConfigMetadataDict lvalue = new PBConfig.ConfigMetadataDict();
                            ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                            value = lvalue;
                        }
                        reader.SkipField();
                        continue;
                }
            }
            if ((value == null)) {
                PBConfig.ConfigMetadataDict lvalue = new PBConfig.ConfigMetadataDict();
                ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                value = lvalue;
            }
            return value;
        }
        
        /// <summary>
        /// Writes fields 1 to 3 as varints, then writes the award list as repeated field 4 with one
        /// header per award name.
        /// </summary>
        private static void Write(PBConfig.DeathmatchConfig value, ProtoBuf.ProtoWriter writer) {
            if ((object.ReferenceEquals(value.GetType(), typeof(PBConfig.DeathmatchConfig)) == false)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.DeathmatchConfig), value.GetType());
            }
            // In wire form, fields 1 to 3 match the collect-items layout, but here field 2 is
            // ScoreToWin and field 3 is RespawnTime. A field number means different things in
            // different modes.
            int matchTimeLimit = value.MatchTimeLimit;
            if ((matchTimeLimit != default(int))) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(matchTimeLimit, writer);
            }
            int scoreToWin = value.ScoreToWin;
            if ((scoreToWin != default(int))) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(scoreToWin, writer);
            }
            int respawnTime = value.RespawnTime;
            if ((respawnTime != default(int))) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(respawnTime, writer);
            }
            // A null list and an empty list both write nothing. In either case Read leaves
            // BattleAwards as the object already had it.
            System.Collections.Generic.List<string> list = value.BattleAwards;
            if ((list != null)) {
                System.Collections.Generic.List<string>.Enumerator en = list.GetEnumerator();
                // Strings cannot be packed, so each award gets its own header 0x22 and length
                // prefix. Two awards produce two separate field 4 entries, in list order.
                while (en.MoveNext()) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(((string)(en.Current)), writer);
                }
            }
        }
        
        /// <summary>
        /// Reads the deathmatch settings. Integer fields overwrite, and every award name found in
        /// field 4 is appended to BattleAwards.
        /// </summary>
        private static PBConfig.DeathmatchConfig Read(PBConfig.DeathmatchConfig value, ProtoBuf.ProtoReader reader) {
            int fieldNumber;
            while (((fieldNumber = reader.ReadFieldHeader()) > 0)) {
                int intValue;
                switch (fieldNumber) {
                    case 1:
                        if ((value == null)) {
                            PBConfig.DeathmatchConfig lvalue = new PBConfig.DeathmatchConfig();
                            ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                            value = lvalue;
                        }
                        intValue = reader.ReadInt32();
                        value.MatchTimeLimit = intValue;
                        continue;
                    case 2:
                        if ((value == null)) {
                            PBConfig.DeathmatchConfig lvalue = new PBConfig.DeathmatchConfig();
                            ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                            value = lvalue;
                        }
                        intValue = reader.ReadInt32();
                        value.ScoreToWin = intValue;
                        continue;
                    case 3:
                        if ((value == null)) {
                            PBConfig.DeathmatchConfig lvalue = new PBConfig.DeathmatchConfig();
                            ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                            value = lvalue;
                        }
                        intValue = reader.ReadInt32();
                        value.RespawnTime = intValue;
                        continue;
                    case 4:
                        if ((value == null)) {
                            PBConfig.DeathmatchConfig lvalue = new PBConfig.DeathmatchConfig();
                            ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                            value = lvalue;
                        }
                        // Starts from the list already on the object, so awards read here are
                        // added after any that were already present rather than replacing them.
                        System.Collections.Generic.List<string> values = value.BattleAwards;
                        System.Collections.Generic.List<string> list = values;
                        // A new list is made only when there is none yet. The variable list still
                        // holds the original reference (null), so the check below can tell the two
                        // cases apart.
                        if ((values == null)) {
                            values = new System.Collections.Generic.List<string>();
                        }
                        // Consecutive field 4 entries are read in one go. If awards are
                        // interleaved with other fields, case 4 runs again and appends to the list
                        // that is now on the object.
                        int field = reader.FieldNumber;
                        do {
                            values.Add(reader.ReadString());
                        }
                        while (reader.TryReadFieldHeader(field));
                        // When an existing list was filled in place, nothing needs to be assigned,
                        // so only a newly created list is stored. For example, starting from null
                        // with awards a and b in the stream gives [a, b]; that list is not the
                        // same reference as null, so it is assigned to BattleAwards.
                        list = (object.ReferenceEquals(list, values) ? null : values);
                        if ((list != null)) {
                            value.BattleAwards = list;
                        }
                        continue;
                    default:
                        if ((value == null)) {
                            PBConfig.DeathmatchConfig lvalue = new PBConfig.DeathmatchConfig();
                            ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                            value = lvalue;
                        }
                        reader.SkipField();
                        continue;
                }
            }
            if ((value == null)) {
                PBConfig.DeathmatchConfig lvalue = new PBConfig.DeathmatchConfig();
                ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                value = lvalue;
            }
            return value;
        }
        
        /// <summary>
        /// Writes the equipment table in the same one-entry-per-field-1 form as the coins table.
        /// </summary>
        private static void Write(PBConfig.EquipmentItemConfigDict value, ProtoBuf.ProtoWriter writer) {
            if ((object.ReferenceEquals(value.GetType(), typeof(PBConfig.EquipmentItemConfigDict)) == false)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.EquipmentItemConfigDict), value.GetType());
            }
            foreach (System.Collections.Generic.KeyValuePair<string, PBConfig.EquipmentItemConfig> pair in ((System.Collections.Generic.Dictionary<string, PBConfig.EquipmentItemConfig>)(value))) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                Write(pair, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        
        /// <summary>
        /// Follows the same steps as the coins table Read, for equipment entries. A table supplied
        /// by the caller is extended, not cleared.
        /// </summary>
        private static PBConfig.EquipmentItemConfigDict Read(PBConfig.EquipmentItemConfigDict value, ProtoBuf.ProtoReader reader) {
            int fieldNumber;
            while (((fieldNumber = reader.ReadFieldHeader()) > 0)) {
                switch (fieldNumber) {
                    case 1:
                        if ((value == null)) {
                            PBConfig.EquipmentItemConfigDict lvalue = new PBConfig.EquipmentItemConfigDict();
                            ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                            value = lvalue;
                        }
                        if ((value == null)) {
                            value = new PBConfig.EquipmentItemConfigDict();
                        }
                        int field = reader.FieldNumber;
                        do {
                            PBConfig.EquipmentItemConfigDict dict = value;
                            System.Collections.Generic.KeyValuePair<string, PBConfig.EquipmentItemConfig> lvalue;
                            // Each entry starts from a default pair, so nothing carries over from
                            // the previous entry into the next.
                            lvalue = default(System.Collections.Generic.KeyValuePair<string, PBConfig.EquipmentItemConfig>);
                            System.Collections.Generic.KeyValuePair<string, PBConfig.EquipmentItemConfig> pair = lvalue;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            System.Collections.Generic.KeyValuePair<string, PBConfig.EquipmentItemConfig> item = Read(pair, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, PBConfig.EquipmentItemConfig>>)(dict)).Add(item);
                        }
                        while (reader.TryReadFieldHeader(field));
                        continue;
                    default:
                        if ((value == null)) {
                            PBConfig.EquipmentItemConfigDict lvalue = new PBConfig.EquipmentItemConfigDict();
                            ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                            value = lvalue;
                        }
                        reader.SkipField();
                        continue;
                }
            }
            if ((value == null)) {
                PBConfig.EquipmentItemConfigDict lvalue = new PBConfig.EquipmentItemConfigDict();
                ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                value = lvalue;
            }
            return value;
        }
        
        /// <summary>
        /// Writes the football settings with the same numbering as deathmatch, except that field 3
        /// carries BallRespawnTime instead of RespawnTime.
        /// </summary>
        private static void Write(PBConfig.FootballConfig value, ProtoBuf.ProtoWriter writer) {
            if ((object.ReferenceEquals(value.GetType(), typeof(PBConfig.FootballConfig)) == false)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.FootballConfig), value.GetType());
            }
            int matchTimeLimit = value.MatchTimeLimit;
            if ((matchTimeLimit != default(int))) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(matchTimeLimit, writer);
            }
            int scoreToWin = value.ScoreToWin;
            if ((scoreToWin != default(int))) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(scoreToWin, writer);
            }
            // BallRespawnTime is field 3 with tag 0x18, so a value of 10 is written as 0x18 0x0A.
            int ballRespawnTime = value.BallRespawnTime;
            if ((ballRespawnTime != default(int))) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(ballRespawnTime, writer);
            }
            // Award names follow as repeated field 4 entries, written only when the list is not
            // null.
            System.Collections.Generic.List<string> list = value.BattleAwards;
            if ((list != null)) {
                System.Collections.Generic.List<string>.Enumerator en = list.GetEnumerator();
                while (en.MoveNext()) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(((string)(en.Current)), writer);
                }
            }
        }
        
        /// <summary>
        /// Reads the football settings. Integer fields overwrite and award names are appended, as
        /// in the deathmatch Read.
        /// </summary>
        private static PBConfig.FootballConfig Read(PBConfig.FootballConfig value, ProtoBuf.ProtoReader reader) {
            int fieldNumber;
            while (((fieldNumber = reader.ReadFieldHeader()) > 0)) {
                int intValue;
                switch (fieldNumber) {
                    case 1:
                        if ((value == null)) {
                            PBConfig.FootballConfig lvalue = new PBConfig.FootballConfig();
                            ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                            value = lvalue;
                        }
                        intValue = reader.ReadInt32();
                        value.MatchTimeLimit = intValue;
                        continue;
                    case 2:
                        if ((value == null)) {
                            PBConfig.FootballConfig lvalue = new PBConfig.FootballConfig();
                            ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                            value = lvalue;
                        }
                        intValue = reader.ReadInt32();
                        value.ScoreToWin = intValue;
                        continue;
                    case 3:
                        if ((value == null)) {
                            PBConfig.FootballConfig lvalue = new PBConfig.FootballConfig();
                            ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                            value = lvalue;
                        }
                        intValue = reader.ReadInt32();
                        value.BallRespawnTime = intValue;
                        continue;
                    case 4:
                        if ((value == null)) {
                            PBConfig.FootballConfig lvalue = new PBConfig.FootballConfig();
                            ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                            value = lvalue;
                        }
                        // Reuses the object's award list when it has one, so reading into an
                        // existing object adds to its awards.
                        System.Collections.Generic.List<string> values = value.BattleAwards;
                        System.Collections.Generic.List<string> list = values;
                        if ((values == null)) {
                            values = new System.Collections.Generic.List<string>();
                        }
                        int field = reader.FieldNumber;
                        do {
                            values.Add(reader.ReadString());
                        }
                        while (reader.TryReadFieldHeader(field));
                        // The list is assigned back only if it was created here. A reused list has
                        // already been updated in place.
                        list = (object.ReferenceEquals(list, values) ? null : values);
                        if ((list != null)) {
                            value.BattleAwards = list;
                        }
                        continue;
                    default:
                        if ((value == null)) {
                            PBConfig.FootballConfig lvalue = new PBConfig.FootballConfig();
                            ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                            value = lvalue;
                        }
                        reader.SkipField();
                        continue;
                }
            }
            if ((value == null)) {
                PBConfig.FootballConfig lvalue = new PBConfig.FootballConfig();
                ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                value = lvalue;
            }
            return value;
        }
        
        /// <summary>
        /// Writes the prize table as field 1 entries, each a length-prefixed message built by the
        /// KeyValuePair overload.
        /// </summary>
        private static void Write(PBConfig.GachaPrizeConfigDict value, ProtoBuf.ProtoWriter writer) {
            if ((object.ReferenceEquals(value.GetType(), typeof(PBConfig.GachaPrizeConfigDict)) == false)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.GachaPrizeConfigDict), value.GetType());
            }
            foreach (System.Collections.Generic.KeyValuePair<string, PBConfig.GachaPrizeConfig> pair in ((System.Collections.Generic.Dictionary<string, PBConfig.GachaPrizeConfig>)(value))) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                Write(pair, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        
        /// <summary>
        /// Rebuilds the prize table. An empty stream returns an empty table, and a repeated prize
        /// name makes Add throw.
        /// </summary>
        private static PBConfig.GachaPrizeConfigDict Read(PBConfig.GachaPrizeConfigDict value, ProtoBuf.ProtoReader reader) {
            int fieldNumber;
            while (((fieldNumber = reader.ReadFieldHeader()) > 0)) {
                switch (fieldNumber) {
                    case 1:
                        if ((value == null)) {
                            PBConfig.GachaPrizeConfigDict lvalue = new PBConfig.GachaPrizeConfigDict();
                            ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                            value = lvalue;
                        }
                        if ((value == null)) {
                            value = new PBConfig.GachaPrizeConfigDict();
                        }
                        int field = reader.FieldNumber;
                        do {
                            PBConfig.GachaPrizeConfigDict dict = value;
                            System.Collections.Generic.KeyValuePair<string, PBConfig.GachaPrizeConfig> lvalue;
                            lvalue = default(System.Collections.Generic.KeyValuePair<string, PBConfig.GachaPrizeConfig>);
                            System.Collections.Generic.KeyValuePair<string, PBConfig.GachaPrizeConfig> pair = lvalue;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            System.Collections.Generic.KeyValuePair<string, PBConfig.GachaPrizeConfig> item = Read(pair, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, PBConfig.GachaPrizeConfig>>)(dict)).Add(item);
                        }
                        while (reader.TryReadFieldHeader(field));
                        continue;
                    default:
                        if ((value == null)) {
                            PBConfig.GachaPrizeConfigDict lvalue = new PBConfig.GachaPrizeConfigDict();
                            ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                            value = lvalue;
                        }
                        reader.SkipField();
                        continue;
                }
            }
            if ((value == null)) {
                PBConfig.GachaPrizeConfigDict lvalue = new PBConfig.GachaPrizeConfigDict();
                ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                value = lvalue;
            }
            return value;
        }
        
        /// <summary>
        /// Writes the roll table with the same entry layout: tag 0x0A, then a length-prefixed pair.
        /// </summary>
        private static void Write(PBConfig.GachaRollConfigDict value, ProtoBuf.ProtoWriter writer) {
            if ((object.ReferenceEquals(value.GetType(), typeof(PBConfig.GachaRollConfigDict)) == false)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.GachaRollConfigDict), value.GetType());
            }
            foreach (System.Collections.Generic.KeyValuePair<string, PBConfig.GachaRollConfig> pair in ((System.Collections.Generic.Dictionary<string, PBConfig.GachaRollConfig>)(value))) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                Write(pair, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        
        /// <summary>
        /// Reads roll entries into the table, consuming each run of consecutive field 1 headers
        /// inside the inner loop.
        /// </summary>
        private static PBConfig.GachaRollConfigDict Read(PBConfig.GachaRollConfigDict value, ProtoBuf.ProtoReader reader) {
            int fieldNumber;
            while (((fieldNumber = reader.ReadFieldHeader()) > 0)) {
                switch (fieldNumber) {
                    case 1:
                        if ((value == null)) {
                            PBConfig.GachaRollConfigDict lvalue = new PBConfig.GachaRollConfigDict();
                            ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                            value = lvalue;
                        }
                        if ((value == null)) {
                            value = new PBConfig.GachaRollConfigDict();
                        }
                        int field = reader.FieldNumber;
                        do {
                            PBConfig.GachaRollConfigDict dict = value;
                            System.Collections.Generic.KeyValuePair<string, PBConfig.GachaRollConfig> lvalue;
                            lvalue = default(System.Collections.Generic.KeyValuePair<string, PBConfig.GachaRollConfig>);
                            System.Collections.Generic.KeyValuePair<string, PBConfig.GachaRollConfig> pair = lvalue;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            System.Collections.Generic.KeyValuePair<string, PBConfig.GachaRollConfig> item = Read(pair, reader);
                            // EndSubItem restores the outer message's limit, so reading continues
                            // with whatever follows this entry.
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, PBConfig.GachaRollConfig>>)(dict)).Add(item);
                        }
                        while (reader.TryReadFieldHeader(field));
                        continue;
                    default:
                        if ((value == null)) {
                            PBConfig.GachaRollConfigDict lvalue = new PBConfig.GachaRollConfigDict();
                            ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                            value = lvalue;
                        }
                        reader.SkipField();
                        continue;
                }
            }
            if ((value == null)) {
                PBConfig.GachaRollConfigDict lvalue = new PBConfig.GachaRollConfigDict();
                ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                value = lvalue;
            }
            return value;
        }
        
        /// <summary>
        /// Writes the category table in the shared table layout, one nested pair message per
        /// category name.
        /// </summary>
        private static void Write(PBConfig.GameCategoryConfigDict value, ProtoBuf.ProtoWriter writer) {
            if ((object.ReferenceEquals(value.GetType(), typeof(PBConfig.GameCategoryConfigDict)) == false)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.GameCategoryConfigDict), value.GetType());
            }
            foreach (System.Collections.Generic.KeyValuePair<string, PBConfig.GameCategoryConfig> pair in ((System.Collections.Generic.Dictionary<string, PBConfig.GameCategoryConfig>)(value))) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                Write(pair, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        
        /// <summary>
        /// Reads category entries. Unknown fields at the table level are skipped, but the table is
        /// still created, so the result is never null.
        /// </summary>
        private static PBConfig.GameCategoryConfigDict Read(PBConfig.GameCategoryConfigDict value, ProtoBuf.ProtoReader reader) {
            int fieldNumber;
            while (((fieldNumber = reader.ReadFieldHeader()) > 0)) {
                switch (fieldNumber) {
                    case 1:
                        if ((value == null)) {
                            PBConfig.GameCategoryConfigDict lvalue = new PBConfig.GameCategoryConfigDict();
                            ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                            value = lvalue;
                        }
                        if ((value == null)) {
                            value = new PBConfig.GameCategoryConfigDict();
                        }
                        int field = reader.FieldNumber;
                        do {
                            PBConfig.GameCategoryConfigDict dict = value;
                            System.Collections.Generic.KeyValuePair<string, PBConfig.GameCategoryConfig> lvalue;
                            lvalue = default(System.Collections.Generic.KeyValuePair<string, PBConfig.GameCategoryConfig>);
                            System.Collections.Generic.KeyValuePair<string, PBConfig.GameCategoryConfig> pair = lvalue;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            System.Collections.Generic.KeyValuePair<string, PBConfig.GameCategoryConfig> item = Read(pair, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, PBConfig.GameCategoryConfig>>)(dict)).Add(item);
                        }
                        while (reader.TryReadFieldHeader(field));
                        continue;
                    default:
                        if ((value == null)) {
                            PBConfig.GameCategoryConfigDict lvalue = new PBConfig.GameCategoryConfigDict();
                            ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                            value = lvalue;
                        }
                        reader.SkipField();
                        continue;
                }
            }
            if ((value == null)) {
                PBConfig.GameCategoryConfigDict lvalue = new PBConfig.GameCategoryConfigDict();
                ProtoBuf.ProtoReader.NoteObject(lvalue, reader);
                value = lvalue;
            }
            return value;
        }
        
        /// <summary>
        /// Writes the game mode table, one field 1 nested message per mode name.
        /// </summary>
        private static void Write(PBConfig.GameModeConfigDict value, ProtoBuf.ProtoWriter writer) {
            if ((object.ReferenceEquals(value.GetType(), typeof(PBConfig.GameModeConfigDict)) == false)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.GameModeConfigDict), value.GetType());
            }
            // An empty mode table writes nothing. The exact-type check above runs even then, so a
            // subclass instance still throws.
            foreach (System.Collections.Generic.KeyValuePair<string, PBConfig.GameModeConfig> pair in ((System.Collections.Generic.Dictionary<string, PBConfig.GameModeConfig>)(value))) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                Write(pair, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
