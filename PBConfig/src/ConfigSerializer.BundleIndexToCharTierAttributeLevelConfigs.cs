/*
 * Converts configuration objects to and from the protocol buffer wire format through paired static
 * Read and Write overloads, one pair per message type, on a TypeModel subclass. Write overloads
 * reject subtypes, omit fields that hold default values, and wrap nested messages and dictionary
 * entries in length-delimited sub-items. Read overloads loop over field headers until the current
 * message ends, create the target object lazily, merge into any instance passed in, and skip
 * unknown field numbers. Dictionary tables send each key/value pair to a KeyValuePair overload,
 * and prices go to a Price overload, so nested types recurse through the same set of overloads.
 * The reader or writer is shared down the call chain, so every StartSubItem must be matched by its
 * EndSubItem before the caller goes on.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
#pragma warning disable 1591


    public sealed partial class ConfigSerializer : TypeModel {
        /// <summary>
        /// Decodes a bundle index entry field by field, merging into obj when one is given. Field 1
        /// is the bundle name, 2 the version and 3 one dependency name. Any other field number is
        /// skipped, so data carrying extra fields still loads.
        /// </summary>
        private static global::PBConfig.BundleIndexConfig Read(global::PBConfig.BundleIndexConfig obj, ProtoReader reader) {
            int fieldNumber;
            // ReadFieldHeader returns zero once the current message or sub-item is exhausted,
            // which ends the loop, so the switch only ever sees positive field numbers.
            while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
                switch (fieldNumber) {
                    case 1: {
                        string tmp;
                        // The instance is created on the first field seen and registered with the
                        // reader through NoteObject, so a caller passing null gets exactly one
                        // object whichever field arrives first.
                        if (obj == null) { obj = new global::PBConfig.BundleIndexConfig(); ProtoReader.NoteObject(obj, reader); }
                        tmp = reader.ReadString();
                        // A null string from the reader leaves the current bundlename untouched
                        // instead of clearing it.
                        if (tmp != null) obj.bundlename = tmp;
                        break;
                    }
                    case 2: {
                        if (obj == null) { obj = new global::PBConfig.BundleIndexConfig(); ProtoReader.NoteObject(obj, reader); }
                        obj.version = (int)reader.ReadInt32();
                        break;
                    }
                    case 3: {
                        if (obj == null) { obj = new global::PBConfig.BundleIndexConfig(); ProtoReader.NoteObject(obj, reader); }
                        // The existing dependency list is reused and appended to, so a second run
                        // of field 3 later in the stream adds to the same list rather than
                        // replacing it. A new list is made only when none exists.
                        List<string> newTmp = obj.dependencies, tmp = newTmp ?? new List<string>();
                        int readFieldNumber = reader.FieldNumber;
                        // The outer loop has already consumed the first header. TryReadFieldHeader
                        // consumes the next header only if it carries the same field number, so
                        // three consecutive dependency entries are read here in one pass, and any
                        // other field is left for the outer loop.
                        do
                        {
                            tmp.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(readFieldNumber));
                        // The list is assigned only when it was newly created, since a reused list
                        // already holds the added items.
                        if (newTmp != tmp) obj.dependencies = tmp;
                        break;
                    }
                    default: {
                        if (obj == null) { obj = new global::PBConfig.BundleIndexConfig(); ProtoReader.NoteObject(obj, reader); }
                        reader.SkipField();
                        break;
                    }
                }
            }
            // An empty payload never enters the loop, so this line still returns a non-null
            // instance. For example, zero bytes yield a BundleIndexConfig holding only its
            // constructor defaults.
            if (obj == null) { obj = new global::PBConfig.BundleIndexConfig(); ProtoReader.NoteObject(obj, reader); }
            return obj;
        }
        /// <summary>
        /// Writes each dictionary entry as its own field 1 record inside a length-delimited
        /// sub-item, with the pair encoded by the KeyValuePair overload. An empty map writes no
        /// bytes at all.
        /// </summary>
        private static void Write(global::PBConfig.BundleIndexMap obj, ProtoWriter writer) {
            // This exact type check rejects a subclass of BundleIndexMap with an exception rather
            // than writing it as its base type; the reader only ever rebuilds the base type.
            if (obj.GetType() != typeof(global::PBConfig.BundleIndexMap))
                TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.BundleIndexMap), obj.GetType());
            // The cast requires the map to be a Dictionary<string, BundleIndexConfig> at runtime.
            // Entries are written in the dictionary's enumeration order, which is not guaranteed
            // to be insertion order.
            foreach(var item in (global::System.Collections.Generic.Dictionary<string, global::PBConfig.BundleIndexConfig>)obj) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // StartSubItem reserves room for the length prefix and EndSubItem fills it in
                // after the pair is written, so the two calls must stay paired around the nested
                // write.
                SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        /// <summary>
        /// Rebuilds the map from consecutive field 1 entries. Each entry is a sub-item that is
        /// decoded into a key/value pair and then added to the dictionary.
        /// </summary>
        private static global::PBConfig.BundleIndexMap Read(global::PBConfig.BundleIndexMap obj, ProtoReader reader) {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
                switch (fieldNumber) {
                    case 1: {
                        if (obj == null) { obj = new global::PBConfig.BundleIndexMap(); ProtoReader.NoteObject(obj, reader); }
                        // The field number is captured so the do loop below keeps reading only
                        // while the following headers are also field 1.
                        int readFieldNumber = reader.FieldNumber;
                        do
                        {
                            // Limits the nested read to this entry's length, so the pair reader
                            // stops at the end of the entry instead of consuming the entries after
                            // it.
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // A default pair is passed in, so every entry is decoded fresh rather
                            // than merged into an earlier one.
                            global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.BundleIndexConfig> tmp_item = Read(default(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.BundleIndexConfig>), reader);
                            // After the sub-item closes, the pair is added through ICollection,
                            // which on a Dictionary acts like Add. A key that appears twice in the
                            // data therefore throws instead of overwriting the earlier entry.
                            ProtoReader.EndSubItem(token, reader);
                            ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.BundleIndexConfig>>)obj).Add(tmp_item);
                        } while (reader.TryReadFieldHeader(readFieldNumber));
                        break;
                    }
                    default: {
                        if (obj == null) { obj = new global::PBConfig.BundleIndexMap(); ProtoReader.NoteObject(obj, reader); }
                        reader.SkipField();
                        break;
                    }
                }
            }
            if (obj == null) { obj = new global::PBConfig.BundleIndexMap(); ProtoReader.NoteObject(obj, reader); }
            return obj;
        }
        /// <summary>
        /// Writes match rules as three varint integers in fields 1 to 3 and a repeated string list
        /// in field 4. Zero integers are omitted, so MatchTimeLimit 0, ScoreToWin 3 and RespawnTime
        /// 0 emit only field 2 plus any awards.
        /// </summary>
        private static void Write(global::PBConfig.CaptureTheFlagConfig obj, ProtoWriter writer) {
            if (obj.GetType() != typeof(global::PBConfig.CaptureTheFlagConfig))
                TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.CaptureTheFlagConfig), obj.GetType());
            {
                int tmp = obj.MatchTimeLimit;
                // Omitting zero relies on the reader's target starting at zero. When data is read
                // into an existing object, an omitted field keeps whatever value that object
                // already held.
                if(tmp != default(int)) {
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    // As a varint, a negative value takes ten bytes on the wire, because it is
                    // sign-extended to 64 bits before encoding.
                    ProtoWriter.WriteInt32(tmp, writer);
                }
            }
            {
                int tmp = obj.ScoreToWin;
                if(tmp != default(int)) {
                    ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(tmp, writer);
                }
            }
            {
                int tmp = obj.RespawnTime;
                if(tmp != default(int)) {
                    ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(tmp, writer);
                }
            }
            {
                // A null list and an empty list both write nothing, so the reader cannot tell them
                // apart. Each award becomes its own field 4 entry rather than a packed block.
                List<string> list = obj.BattleAwards;
                if(list != null) {
                    foreach(string item in list) {
                        ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                        ProtoWriter.WriteString(item, writer);
                    }
                }
            }
        }
        /// <summary>
        /// Reads fields 1 to 3 straight into the integer properties, overwriting any earlier value.
        /// Awards in field 4 are appended to any existing list, the same way bundle dependencies
        /// are.
        /// </summary>
        private static global::PBConfig.CaptureTheFlagConfig Read(global::PBConfig.CaptureTheFlagConfig obj, ProtoReader reader) {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
                switch (fieldNumber) {
                    case 1: {
                        if (obj == null) { obj = new global::PBConfig.CaptureTheFlagConfig(); ProtoReader.NoteObject(obj, reader); }
                        obj.MatchTimeLimit = (int)reader.ReadInt32();
                        break;
                    }
                    case 2: {
                        if (obj == null) { obj = new global::PBConfig.CaptureTheFlagConfig(); ProtoReader.NoteObject(obj, reader); }
                        obj.ScoreToWin = (int)reader.ReadInt32();
                        break;
                    }
                    case 3: {
                        if (obj == null) { obj = new global::PBConfig.CaptureTheFlagConfig(); ProtoReader.NoteObject(obj, reader); }
                        obj.RespawnTime = (int)reader.ReadInt32();
                        break;
                    }
                    case 4: {
                        if (obj == null) { obj = new global::PBConfig.CaptureTheFlagConfig(); ProtoReader.NoteObject(obj, reader); }
                        // The BattleAwards list is reused when present, so runs of field 4
                        // separated by other fields all add to one list.
                        List<string> newTmp = obj.BattleAwards, tmp = newTmp ?? new List<string>();
                        int readFieldNumber = reader.FieldNumber;
                        do
                        {
                            tmp.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(readFieldNumber));
                        // The list is assigned only when it was created here; a reused list
                        // already contains the new awards.
                        if (newTmp != tmp) obj.BattleAwards = tmp;
                        break;
                    }
                    default: {
                        if (obj == null) { obj = new global::PBConfig.CaptureTheFlagConfig(); ProtoReader.NoteObject(obj, reader); }
                        reader.SkipField();
                        break;
                    }
                }
            }
            // Guarantees a non-null result even when the message body is empty.
            if (obj == null) { obj = new global::PBConfig.CaptureTheFlagConfig(); ProtoReader.NoteObject(obj, reader); }
            return obj;
        }
        /// <summary>
        /// Writes the character table as repeated field 1 entries, one per dictionary pair. Each
        /// entry is wrapped in a sub-item and encoded by the KeyValuePair&lt;string,
        /// CharacterConfig&gt; overload.
        /// </summary>
        private static void Write(global::PBConfig.CharacterConfigDict obj, ProtoWriter writer) {
            if (obj.GetType() != typeof(global::PBConfig.CharacterConfigDict))
                TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.CharacterConfigDict), obj.GetType());
            // The object must really be a Dictionary<string, CharacterConfig> for this cast to
            // succeed.
            foreach(var item in (global::System.Collections.Generic.Dictionary<string, global::PBConfig.CharacterConfig>)obj) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        /// <summary>
        /// Mirrors the character write: consecutive field 1 sub-items are decoded into pairs and
        /// added. Duplicate character keys throw on Add, and unknown fields are skipped.
        /// </summary>
        private static global::PBConfig.CharacterConfigDict Read(global::PBConfig.CharacterConfigDict obj, ProtoReader reader) {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
                switch (fieldNumber) {
                    case 1: {
                        if (obj == null) { obj = new global::PBConfig.CharacterConfigDict(); ProtoReader.NoteObject(obj, reader); }
                        int readFieldNumber = reader.FieldNumber;
                        do
                        {
                            // Each entry's length bounds the pair reader, so a malformed entry
                            // cannot read into its neighbours.
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.CharacterConfig> tmp_item = Read(default(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.CharacterConfig>), reader);
                            ProtoReader.EndSubItem(token, reader);
                            ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.CharacterConfig>>)obj).Add(tmp_item);
                        } while (reader.TryReadFieldHeader(readFieldNumber));
                        break;
                    }
                    default: {
                        if (obj == null) { obj = new global::PBConfig.CharacterConfigDict(); ProtoReader.NoteObject(obj, reader); }
                        reader.SkipField();
                        break;
                    }
                }
            }
            if (obj == null) { obj = new global::PBConfig.CharacterConfigDict(); ProtoReader.NoteObject(obj, reader); }
            return obj;
        }
        /// <summary>
        /// The grade table uses the same layout as the character table. Each entry is a
        /// length-delimited field 1 record holding one string key and its CharacterGradeConfig.
        /// </summary>
        private static void Write(global::PBConfig.CharacterGradeConfigDict obj, ProtoWriter writer) {
            if (obj.GetType() != typeof(global::PBConfig.CharacterGradeConfigDict))
                TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.CharacterGradeConfigDict), obj.GetType());
            foreach(var item in (global::System.Collections.Generic.Dictionary<string, global::PBConfig.CharacterGradeConfig>)obj) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        /// <summary>
        /// Reads grade entries and always returns a non-null dictionary. Duplicate keys throw
        /// through the ICollection Add, just as in the other tables.
        /// </summary>
        private static global::PBConfig.CharacterGradeConfigDict Read(global::PBConfig.CharacterGradeConfigDict obj, ProtoReader reader) {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
                switch (fieldNumber) {
                    case 1: {
                        if (obj == null) { obj = new global::PBConfig.CharacterGradeConfigDict(); ProtoReader.NoteObject(obj, reader); }
                        // Only an unbroken run of field 1 headers stays inside the do loop. A
                        // later field 1 that comes after an unknown field re-enters this case and
                        // keeps adding to the same dictionary.
                        int readFieldNumber = reader.FieldNumber;
                        do
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.CharacterGradeConfig> tmp_item = Read(default(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.CharacterGradeConfig>), reader);
                            ProtoReader.EndSubItem(token, reader);
                            ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.CharacterGradeConfig>>)obj).Add(tmp_item);
                        } while (reader.TryReadFieldHeader(readFieldNumber));
                        break;
                    }
                    default: {
                        if (obj == null) { obj = new global::PBConfig.CharacterGradeConfigDict(); ProtoReader.NoteObject(obj, reader); }
                        reader.SkipField();
                        break;
                    }
                }
            }
            if (obj == null) { obj = new global::PBConfig.CharacterGradeConfigDict(); ProtoReader.NoteObject(obj, reader); }
            return obj;
        }
        /// <summary>
        /// The skin table shares the same layout: repeated field 1 sub-items, each carrying one key
        /// and CharacterSkinConfig pair.
        /// </summary>
        private static void Write(global::PBConfig.CharacterSkinConfigDict obj, ProtoWriter writer) {
            if (obj.GetType() != typeof(global::PBConfig.CharacterSkinConfigDict))
                TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.CharacterSkinConfigDict), obj.GetType());
            foreach(var item in (global::System.Collections.Generic.Dictionary<string, global::PBConfig.CharacterSkinConfig>)obj) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(null, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        /// <summary>
        /// Rebuilds the skin table by adding one decoded pair per field 1 entry. An empty payload
        /// returns a new, empty CharacterSkinConfigDict.
        /// </summary>
        private static global::PBConfig.CharacterSkinConfigDict Read(global::PBConfig.CharacterSkinConfigDict obj, ProtoReader reader) {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
                switch (fieldNumber) {
                    case 1: {
                        if (obj == null) { obj = new global::PBConfig.CharacterSkinConfigDict(); ProtoReader.NoteObject(obj, reader); }
                        int readFieldNumber = reader.FieldNumber;
                        do
                        {
                            // Each skin entry is read inside its own length-delimited window,
                            // which EndSubItem closes before the pair is added.
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.CharacterSkinConfig> tmp_item = Read(default(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.CharacterSkinConfig>), reader);
                            ProtoReader.EndSubItem(token, reader);
                            ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.CharacterSkinConfig>>)obj).Add(tmp_item);
                        } while (reader.TryReadFieldHeader(readFieldNumber));
                        break;
                    }
                    default: {
                        if (obj == null) { obj = new global::PBConfig.CharacterSkinConfigDict(); ProtoReader.NoteObject(obj, reader); }
                        reader.SkipField();
                        break;
                    }
                }
            }
            if (obj == null) { obj = new global::PBConfig.CharacterSkinConfigDict(); ProtoReader.NoteObject(obj, reader); }
            return obj;
        }
        /// <summary>
        /// Writes one attribute level. Value and UpgradeTime go out as 8-byte fixed doubles in
        /// fields 1 and 2, and three optional prices go out as nested messages in fields 3 to 5.
        /// </summary>
        private static void Write(global::PBConfig.CharAttributeLevelConfig obj, ProtoWriter writer) {
            if (obj.GetType() != typeof(global::PBConfig.CharAttributeLevelConfig))
                TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.CharAttributeLevelConfig), obj.GetType());
            {
                double tmp = obj.Value;
                // Comparing against 0.0 also matches negative zero, so both 0.0 and -0.0 are
                // omitted. NaN never equals zero, so it is always written.
                if(tmp != default(double)) {
                    ProtoWriter.WriteFieldHeader(1, WireType.Fixed64, writer);
                    ProtoWriter.WriteDouble(tmp, writer);
                }
            }
            {
                double tmp = obj.UpgradeTime;
                if(tmp != default(double)) {
                    ProtoWriter.WriteFieldHeader(2, WireType.Fixed64, writer);
                    ProtoWriter.WriteDouble(tmp, writer);
                }
            }
            {
                // A null price omits field 3 entirely. A non-null price always writes a header and
                // a length prefix, even when the Price writer emits nothing inside it.
                global::PBConfig.Price tmp = obj.UpgradePrice;
                if(tmp != null) {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                    SubItemToken st = ProtoWriter.StartSubItem(tmp, writer);
                    Write(tmp, writer);
                    ProtoWriter.EndSubItem(st, writer);
                }
            }
            {
                global::PBConfig.Price tmp = obj.InstantUpgradePrice;
                if(tmp != null) {
                    ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                    SubItemToken st = ProtoWriter.StartSubItem(tmp, writer);
                    Write(tmp, writer);
                    ProtoWriter.EndSubItem(st, writer);
                }
            }
            {
                global::PBConfig.Price tmp = obj.InstantFinishPrice;
                if(tmp != null) {
                    ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                    SubItemToken st = ProtoWriter.StartSubItem(tmp, writer);
                    Write(tmp, writer);
                    ProtoWriter.EndSubItem(st, writer);
                }
            }
        }
        /// <summary>
        /// Reads fields 1 and 2 as doubles and fields 3 to 5 as nested prices. Each price is handed
        /// the object's current Price, so a repeated price field is read against what is already
        /// there.
        /// </summary>
        private static global::PBConfig.CharAttributeLevelConfig Read(global::PBConfig.CharAttributeLevelConfig obj, ProtoReader reader) {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
                switch (fieldNumber) {
                    case 1: {
                        if (obj == null) { obj = new global::PBConfig.CharAttributeLevelConfig(); ProtoReader.NoteObject(obj, reader); }
                        obj.Value = (double)reader.ReadDouble();
                        break;
                    }
                    case 2: {
                        if (obj == null) { obj = new global::PBConfig.CharAttributeLevelConfig(); ProtoReader.NoteObject(obj, reader); }
                        obj.UpgradeTime = (double)reader.ReadDouble();
                        break;
                    }
                    case 3: {
                        if (obj == null) { obj = new global::PBConfig.CharAttributeLevelConfig(); ProtoReader.NoteObject(obj, reader); }
                        global::PBConfig.Price tmp = obj.UpgradePrice;
                        // Limits the Price reader to this field's length before decoding.
                        SubItemToken stoken = ProtoReader.StartSubItem(reader);
                        global::PBConfig.Price newTmp = Read(tmp, reader);
                        ProtoReader.EndSubItem(stoken, reader);
                        // The result is assigned only when non-null, so a null result never clears
                        // a price that was already set.
                        if (newTmp != null) obj.UpgradePrice = newTmp;
                        break;
                    }
                    case 4: {
                        if (obj == null) { obj = new global::PBConfig.CharAttributeLevelConfig(); ProtoReader.NoteObject(obj, reader); }
                        global::PBConfig.Price tmp = obj.InstantUpgradePrice;
                        SubItemToken stoken = ProtoReader.StartSubItem(reader);
                        global::PBConfig.Price newTmp = Read(tmp, reader);
                        ProtoReader.EndSubItem(stoken, reader);
                        if (newTmp != null) obj.InstantUpgradePrice = newTmp;
                        break;
                    }
                    case 5: {
                        if (obj == null) { obj = new global::PBConfig.CharAttributeLevelConfig(); ProtoReader.NoteObject(obj, reader); }
                        global::PBConfig.Price tmp = obj.InstantFinishPrice;
                        SubItemToken stoken = ProtoReader.StartSubItem(reader);
                        global::PBConfig.Price newTmp = Read(tmp, reader);
                        ProtoReader.EndSubItem(stoken, reader);
                        if (newTmp != null) obj.InstantFinishPrice = newTmp;
                        break;
                    }
                    default: {
                        if (obj == null) { obj = new global::PBConfig.CharAttributeLevelConfig(); ProtoReader.NoteObject(obj, reader); }
                        reader.SkipField();
                        break;
                    }
                }
            }
            if (obj == null) { obj = new global::PBConfig.CharAttributeLevelConfig(); ProtoReader.NoteObject(obj, reader); }
            return obj;
        }
        /// <summary>
        /// Writes character level data: Cxp as a varint in field 1 when non-zero, and each reward
        /// pair as a field 2 sub-item with the key as inner field 1 and the value as inner field 2.
        /// </summary>
        private static void Write(global::PBConfig.CharLevelConfig obj, ProtoWriter writer) {
            if (obj.GetType() != typeof(global::PBConfig.CharLevelConfig))
                TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.CharLevelConfig), obj.GetType());
            {
                int tmp = obj.Cxp;
                if(tmp != default(int)) {
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(tmp, writer);
                }
            }
            {
                // For example, Reward {"coins":"50"} becomes one field 2 entry holding inner field
                // 1 "coins" and inner field 2 "50". A null Reward writes no field 2 at all.
                Dictionary<string, string> dict = obj.Reward;
                if(dict != null) {
                    foreach(KeyValuePair<string, string> kvp in dict) {
                        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                        SubItemToken st = ProtoWriter.StartSubItem(null, writer);
                        string key = kvp.Key;
                        // An empty or null key or value omits its inner field. The reader puts an
                        // empty string in place of a missing field, so a null comes back as an
                        // empty string.
                        if(!string.IsNullOrEmpty(key)) {
                            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                            ProtoWriter.WriteString(key, writer);
                        }
                        string val = kvp.Value;
                        if(!string.IsNullOrEmpty(val)) {
                            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                            ProtoWriter.WriteString(val, writer);
                        }
                        ProtoWriter.EndSubItem(st, writer);
                    }
                }
            }
        }
        /// <summary>
        /// Reads Cxp and the reward pairs. Unlike the other tables, rewards are decoded inline here
        /// and stored through the indexer, so a duplicate key overwrites instead of throwing.
        /// </summary>
        private static global::PBConfig.CharLevelConfig Read(global::PBConfig.CharLevelConfig obj, ProtoReader reader) {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
                switch (fieldNumber) {
                    case 1: {
                        if (obj == null) { obj = new global::PBConfig.CharLevelConfig(); ProtoReader.NoteObject(obj, reader); }
                        obj.Cxp = (int)reader.ReadInt32();
                        break;
                    }
                    case 2: {
                        if (obj == null) { obj = new global::PBConfig.CharLevelConfig(); ProtoReader.NoteObject(obj, reader); }
                        Dictionary<string, string> dict = obj.Reward;
                        // An existing Reward dictionary is reused, so reward runs separated by
                        // other fields merge into one dictionary.
                        if(dict == null) dict = new Dictionary<string, string>();
                        string key, val;
                        do {
                            SubItemToken st = ProtoReader.StartSubItem(reader);
                            // Both are reset for each entry, so a missing inner field does not
                            // inherit the previous entry's key or value.
                            key = ""; val = "";
                            // This inner loop reuses fieldNumber. That is harmless because the
                            // outer while reads a fresh header before its next switch.
                            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                            {
                                switch (fieldNumber)
                                {
                                    case 1:
                                        key = reader.ReadString();
                                        break;
                                    case 2:
                                        val = reader.ReadString();
                                        break;
                                    default:
                                        reader.SkipField();
                                        break;
                                }
                            }
                            ProtoReader.EndSubItem(st, reader);
                            // The indexer keeps the last value for a repeated key: entries
                            // ("a","1") then ("a","2") leave "a" mapped to "2".
                            dict[key] = val;
                        } while (reader.TryReadFieldHeader(2));
                        // Attaches the dictionary to obj, which matters when it was freshly
                        // created above.
                        if (dict != null) obj.Reward = dict;
                        break;
                    }
                    default: {
                        if (obj == null) { obj = new global::PBConfig.CharLevelConfig(); ProtoReader.NoteObject(obj, reader); }
                        reader.SkipField();
                        break;
                    }
                }
            }
            if (obj == null) { obj = new global::PBConfig.CharLevelConfig(); ProtoReader.NoteObject(obj, reader); }
            return obj;
        }
        /// <summary>
        /// Tier attribute levels have no Value, so each field number is one lower than in
        /// CharAttributeLevelConfig: UpgradeTime is field 1 and the three prices are fields 2 to 4.
        /// Keep the two layouts apart when editing.
        /// </summary>
        private static void Write(global::PBConfig.CharTierAttributeLevelConfig obj, ProtoWriter writer) {
            if (obj.GetType() != typeof(global::PBConfig.CharTierAttributeLevelConfig))
                TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.CharTierAttributeLevelConfig), obj.GetType());
            {
                double tmp = obj.UpgradeTime;
                // Zero and negative zero are omitted here just as in the attribute level writer,
                // so an absent field 1 reads back as the target's existing UpgradeTime.
                if(tmp != default(double)) {
                    ProtoWriter.WriteFieldHeader(1, WireType.Fixed64, writer);
                    ProtoWriter.WriteDouble(tmp, writer);
                }
            }
            {
                global::PBConfig.Price tmp = obj.UpgradePrice;
                if(tmp != null) {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    SubItemToken st = ProtoWriter.StartSubItem(tmp, writer);
                    Write(tmp, writer);
                    ProtoWriter.EndSubItem(st, writer);
                }
            }
            {
                global::PBConfig.Price tmp = obj.InstantUpgradePrice;
                if(tmp != null) {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                    SubItemToken st = ProtoWriter.StartSubItem(tmp, writer);
                    Write(tmp, writer);
                    ProtoWriter.EndSubItem(st, writer);
                }
            }
            {
                global::PBConfig.Price tmp = obj.InstantFinishPrice;
                if(tmp != null) {
                    ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                    SubItemToken st = ProtoWriter.StartSubItem(tmp, writer);
                    Write(tmp, writer);
                    ProtoWriter.EndSubItem(st, writer);
                }
            }
        }
        /// <summary>
        /// Field numbers here must match the tier writer, not the attribute level reader: field 2
        /// is UpgradePrice, 3 InstantUpgradePrice and 4 InstantFinishPrice.
        /// </summary>
        private static global::PBConfig.CharTierAttributeLevelConfig Read(global::PBConfig.CharTierAttributeLevelConfig obj, ProtoReader reader) {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
                switch (fieldNumber) {
                    case 1: {
                        if (obj == null) { obj = new global::PBConfig.CharTierAttributeLevelConfig(); ProtoReader.NoteObject(obj, reader); }
                        obj.UpgradeTime = (double)reader.ReadDouble();
                        break;
                    }
                    case 2: {
                        if (obj == null) { obj = new global::PBConfig.CharTierAttributeLevelConfig(); ProtoReader.NoteObject(obj, reader); }
                        global::PBConfig.Price tmp = obj.UpgradePrice;
                        SubItemToken stoken = ProtoReader.StartSubItem(reader);
                        // The current InstantUpgradePrice is not involved here; only UpgradePrice
                        // is passed to the Price reader and replaced when the result is non-null.
                        global::PBConfig.Price newTmp = Read(tmp, reader);
                        ProtoReader.EndSubItem(stoken, reader);
                        if (newTmp != null) obj.UpgradePrice = newTmp;
                        break;
                    }
                    case 3: {
                        if (obj == null) { obj = new global::PBConfig.CharTierAttributeLevelConfig(); ProtoReader.NoteObject(obj, reader); }
                        global::PBConfig.Price tmp = obj.InstantUpgradePrice;
                        SubItemToken stoken = ProtoReader.StartSubItem(reader);
                        global::PBConfig.Price newTmp = Read(tmp, reader);
                        ProtoReader.EndSubItem(stoken, reader);
                        if (newTmp != null) obj.InstantUpgradePrice = newTmp;
                        break;
                    }
                    case 4: {
                        if (obj == null) { obj = new global::PBConfig.CharTierAttributeLevelConfig(); ProtoReader.NoteObject(obj, reader); }
                        global::PBConfig.Price tmp = obj.InstantFinishPrice;
                        SubItemToken stoken = ProtoReader.StartSubItem(reader);
                        global::PBConfig.Price newTmp = Read(tmp, reader);
                        ProtoReader.EndSubItem(stoken, reader);
                        // A non-null result replaces InstantFinishPrice, while a null result
                        // leaves the earlier price in place.
                        if (newTmp != null) obj.InstantFinishPrice = newTmp;
                        break;
                    }
                    default: {
                        if (obj == null) { obj = new global::PBConfig.CharTierAttributeLevelConfig(); ProtoReader.NoteObject(obj, reader); }
                        reader.SkipField();
                        break;
                    }
                }
            }
            // As in every reader, an empty message still produces a fresh instance, so callers
            // never receive null.
            if (obj == null) { obj = new global::PBConfig.CharTierAttributeLevelConfig(); ProtoReader.NoteObject(obj, reader); }
            return obj;
        }
    }
