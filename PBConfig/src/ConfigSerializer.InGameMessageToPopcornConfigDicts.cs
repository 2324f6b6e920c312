/*
 * Converts game configuration objects to and from the protobuf wire format with protobuf-net's
 * ProtoWriter and ProtoReader. Each type has one Write and one Read overload, and C# overload
 * resolution picks the routine from the static type passed in. Every keyed collection is written
 * as repeated field 1, each entry a length-delimited sub-message handled by the key/value pair
 * overloads of Write and Read. The Read side rebuilds the collection by adding those pairs back
 * one at a time. The match-mode settings hold integer arrays and scalars under field numbers 1 to
 * 3: scalars equal to zero are left out, and arrays are appended to rather than replaced on read.
 * Each Read takes an existing instance or null, creates the object when first needed, and always
 * returns a non-null result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using PBConfig;
public sealed partial class ConfigSerializer : global::ProtoBuf.Meta.TypeModel {

        /// <summary>
        /// Fills or creates an InGameMessageConfigDict from the current message. When obj is passed
        /// in, decoded entries are added to it rather than replacing its contents, so several
        /// messages can be merged into one collection.
        /// </summary>
        private static global::PBConfig.InGameMessageConfigDict Read(global::PBConfig.InGameMessageConfigDict obj, global::ProtoBuf.ProtoReader reader)
        {
                int num;
                // Each header carries a field number and a wire type. ReadFieldHeader returns 0
                // once the current message or sub-item is used up, and that ends the loop.
                while ((num = reader.ReadFieldHeader()) > 0)
                {
                    switch (num)
                    {
                        case 1:
                            // The collection is created on the first field seen and registered
                            // with NoteObject before anything is added, so the reader knows the
                            // instance while its entries are still being decoded.
                            if (obj == null) {global::PBConfig.InGameMessageConfigDict x = new global::PBConfig.InGameMessageConfigDict(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                            if (obj == null) obj = new global::PBConfig.InGameMessageConfigDict();
                            // Remembers field 1 so the loop below can take consecutive field-1
                            // headers in one pass. TryReadFieldHeader only advances when the next
                            // header has this number; otherwise it leaves that header for the
                            // outer while loop.
                            int v = reader.FieldNumber;
                            do
                            { global::PBConfig.InGameMessageConfigDict dict = obj; 
                                // Each entry starts as a default pair with a null key and null
                                // value, and is replaced by whatever the pair overload of Read
                                // decodes from the sub-message.
                                global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.InGameMessageConfig> item = default(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.InGameMessageConfig>);
                                // StartSubItem confines the reader to this entry's
                                // length-delimited bytes, so the pair overload of Read stops at
                                // the entry's end. EndSubItem must follow with the same token to
                                // restore the enclosing limit before the next header is read.
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                item = Read(item, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.InGameMessageConfig>>)dict).Add(item);
                            } while (reader.TryReadFieldHeader(v));
                            // Returns to the outer loop, whose next ReadFieldHeader call picks up
                            // the non-matching header that TryReadFieldHeader left in place.
                            continue;
                        default:
                            // Unknown field numbers still force the object into existence and are
                            // then skipped whole according to their wire type, so data carrying
                            // fields this code does not handle still loads.
                            if (obj == null) { global::PBConfig.InGameMessageConfigDict x = new global::PBConfig.InGameMessageConfigDict(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                            reader.SkipField();
                        continue;
                    }
                }
                // Reached when the message had no fields at all and obj was null: an empty input
                // yields a new, empty collection rather than null.
                if (obj == null) { global::PBConfig.InGameMessageConfigDict x = new global::PBConfig.InGameMessageConfigDict(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                return obj;
        }
        /// <summary>
        /// Writes each dictionary entry as its own field-1 record. An empty dictionary produces no
        /// bytes, which the matching Read turns back into an empty collection.
        /// </summary>
        private static void Write(global::PBConfig.LandingScreenMessagesConfigDict obj, global::ProtoBuf.ProtoWriter writer)
        {
                // obj must be non-null, since GetType dereferences it. Only the exact type is
                // accepted: a subclass could carry members this routine would drop, so
                // ThrowUnexpectedSubtype stops the write instead.
                if(obj.GetType() != typeof(global::PBConfig.LandingScreenMessagesConfigDict)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.LandingScreenMessagesConfigDict), obj.GetType());
                	// Entries go out in Dictionary enumeration order, which is not sorted by key,
                	// so two dictionaries with equal content can produce different byte sequences.
                	// The Read side does not depend on that order.
                	foreach(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.LandingScreenMessagesConfig> entry in ((global::System.Collections.Generic.Dictionary<string, global::PBConfig.LandingScreenMessagesConfig>)obj))
                	{
                		// Field 1 with the length-delimited wire type is exactly what case 1 of
                		// the matching Read opens with StartSubItem.
                		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                		// StartSubItem and EndSubItem bracket the bytes written for one entry so
                		// the writer can place their length in front of them. Each StartSubItem
                		// needs its own EndSubItem with the same token.
                		global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                		Write(entry, writer);
                		global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                	}
        }
        /// <summary>
        /// Mirror of the Write above: each field-1 record it emits comes back as one pair. Writing
        /// a dictionary with 3 entries and reading it back makes 3 Add calls, in the order the
        /// records appear.
        /// </summary>
        private static global::PBConfig.LandingScreenMessagesConfigDict Read(global::PBConfig.LandingScreenMessagesConfigDict obj, global::ProtoBuf.ProtoReader reader)
        {
                int num;
                while ((num = reader.ReadFieldHeader()) > 0)
                {
                    switch (num)
                    {
                        case 1:
                            if (obj == null) {global::PBConfig.LandingScreenMessagesConfigDict x = new global::PBConfig.LandingScreenMessagesConfigDict(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                            if (obj == null) obj = new global::PBConfig.LandingScreenMessagesConfigDict();
                            int v = reader.FieldNumber;
                            // Example: three consecutive field-1 records are all taken in this one
                            // loop. If a different field sits between them, the loop ends and the
                            // outer loop skips that field. Case 1 is then entered again for the
                            // rest, still adding to the same obj.
                            do
                            { global::PBConfig.LandingScreenMessagesConfigDict dict = obj; 
                                global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.LandingScreenMessagesConfig> item = default(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.LandingScreenMessagesConfig>);
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                item = Read(item, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.LandingScreenMessagesConfig>>)dict).Add(item);
                            } while (reader.TryReadFieldHeader(v));
                            continue;
                        default:
                            if (obj == null) { global::PBConfig.LandingScreenMessagesConfigDict x = new global::PBConfig.LandingScreenMessagesConfigDict(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                            reader.SkipField();
                        continue;
                    }
                }
                if (obj == null) { global::PBConfig.LandingScreenMessagesConfigDict x = new global::PBConfig.LandingScreenMessagesConfigDict(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                return obj;
        }
        /// <summary>
        /// Writes up to three fields: every RoundTimeLimits value under field 1, then ScoreToWin
        /// under 2 and RespawnTime under 3. Fields 2 and 3 are written only when non-zero.
        /// </summary>
        private static void Write(global::PBConfig.LastManStandingConfig obj, global::ProtoBuf.ProtoWriter writer)
        {
                if(obj.GetType() != typeof(global::PBConfig.LastManStandingConfig)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.LastManStandingConfig), obj.GetType());
                {
                    // A null array writes nothing, just like an empty one. The reader cannot tell
                    // the two apart and leaves whatever value the new object was created with.
                    int[] items = obj.RoundTimeLimits;
                    if (items != null) foreach (global::System.Int32 item in items)
                    {
                        // Values are written unpacked, each with its own field-1 header; limits
                        // {60, 90} become two varint records. A negative value takes ten bytes,
                        // because WriteInt32 sign-extends it as a varint.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                        
                                                global::ProtoBuf.ProtoWriter.WriteInt32(item, writer);
                                                 

                        
                    }
                }
                {
                    global::System.Int32 val = obj.ScoreToWin;
                    // Zero is treated as absent and not written, so on reading the field keeps the
                    // value the freshly created object already has.
                    if(val != default(global::System.Int32))
                    {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                        
                                                global::ProtoBuf.ProtoWriter.WriteInt32(val, writer);
                                                 

                    }
                }
                {
                    global::System.Single val = obj.RespawnTime;
                    // The float comparison treats -0.0f as equal to zero and skips it, while NaN
                    // compares unequal and is written. A respawn time of 2.5 goes out as 4 fixed
                    // bytes after its header.
                    if(val != default(global::System.Single))
                    {
                        // Fixed32 matches the 4-byte encoding of WriteSingle; ReadSingle on the
                        // read side expects this same wire type.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Fixed32, writer);
                        
                                                global::ProtoBuf.ProtoWriter.WriteSingle(val, writer);
                                                 

                    }
                }
        }
        /// <summary>
        /// Decodes field 1 into RoundTimeLimits, 2 into ScoreToWin and 3 into RespawnTime. A scalar
        /// field that appears twice keeps the last value read.
        /// </summary>
        private static global::PBConfig.LastManStandingConfig Read(global::PBConfig.LastManStandingConfig obj, global::ProtoBuf.ProtoReader reader)
        {
                int num;
                while ((num = reader.ReadFieldHeader()) > 0)
                {
                    switch (num)
                    {
                        case 1:
                            // Created here as well, so a message holding only field 2 or 3 still
                            // produces an object before any property is set.
                            if (obj == null) {global::PBConfig.LastManStandingConfig x = new global::PBConfig.LastManStandingConfig(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                            
                                    {
                                        // The current array is kept so new values are appended,
                                        // not substituted: an existing [30] plus incoming 60 and
                                        // 90 gives [30, 60, 90]. This also joins field-1 runs that
                                        // are split by other fields.
                                        int[] s_7 = obj.RoundTimeLimits;
                                        global::System.Collections.Generic.List<int> l_7 = new global::System.Collections.Generic.List<int>();
	                                    // Accepts both repeated layouts: a length-delimited packed
	                                    // block of varints, or individual varint records as the
	                                    // Write above emits them.
	                                    if (reader.WireType == global::ProtoBuf.WireType.String)
                                        {
                                            global::ProtoBuf.SubItemToken tk = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                            // HasSubValue returns false once the packed block's
                                            // length is used up, so an empty packed block adds
                                            // nothing to the list.
                                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
                                            {
                                                l_7.Add(reader.ReadInt32());
                                            }
                                            global::ProtoBuf.ProtoReader.EndSubItem(tk, reader);
                                        } 
                                        else
                                        {
		                                    // Unpacked form: the first value's header is already
		                                    // consumed, so its value is read at once, and reading
		                                    // continues while the next header is also field 1.
		                                    int index = reader.FieldNumber;
		                                    do {
                                                l_7.Add(reader.ReadInt32());
                                            } while (reader.TryReadFieldHeader(index));
                                        }
                                        // Sizes the new array as old length plus new count, copies
                                        // the old values first and the list after them. With a
                                        // null array, count is 0 and only the list is copied.
                                        int count = s_7 == null ? 0 : s_7.Length;
                                        int[] arr = new int[count + l_7.Count];
                                        if(count > 0) s_7.CopyTo(arr, 0);
                                        l_7.CopyTo(arr, count);
                                        obj.RoundTimeLimits = arr;
                                    }
                                    
                            continue;
                        case 2:
                            if (obj == null) {global::PBConfig.LastManStandingConfig x = new global::PBConfig.LastManStandingConfig(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                            // Reads the varint as written; a later field-2 record overwrites this
                            // value.
                            obj.ScoreToWin = reader.ReadInt32();
                            continue;
                        case 3:
                            if (obj == null) {global::PBConfig.LastManStandingConfig x = new global::PBConfig.LastManStandingConfig(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                            // ReadSingle expects the Fixed32 wire type used by the Write above.
                            obj.RespawnTime = reader.ReadSingle();
                            continue;
                        default:
                            // Unknown fields are skipped, so data with extra fields still loads
                            // into the known properties.
                            if (obj == null) { global::PBConfig.LastManStandingConfig x = new global::PBConfig.LastManStandingConfig(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                            reader.SkipField();
                        continue;
                    }
                }
                // An empty message still yields an object, with RoundTimeLimits left as the
                // constructor set it.
                if (obj == null) { global::PBConfig.LastManStandingConfig x = new global::PBConfig.LastManStandingConfig(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                return obj;
        }
        /// <summary>
        /// Same entry layout as the other keyed collections: one length-delimited field-1 record
        /// per pair, written by the pair overload of Write.
        /// </summary>
        private static void Write(global::PBConfig.LevelConfigDict obj, global::ProtoBuf.ProtoWriter writer)
        {
                if(obj.GetType() != typeof(global::PBConfig.LevelConfigDict)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.LevelConfigDict), obj.GetType());
                	// The dictionary must not change during the write: Dictionary's enumerator
                	// throws InvalidOperationException if the dictionary is modified mid-loop.
                	foreach(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.LevelConfig> entry in ((global::System.Collections.Generic.Dictionary<string, global::PBConfig.LevelConfig>)obj))
                	{
                		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                		global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                		Write(entry, writer);
                		global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                	}
        }
        /// <summary>
        /// Rebuilds a LevelConfigDict from repeated field-1 entries. The order of Add calls follows
        /// the order of records in the stream.
        /// </summary>
        private static global::PBConfig.LevelConfigDict Read(global::PBConfig.LevelConfigDict obj, global::ProtoBuf.ProtoReader reader)
        {
                int num;
                while ((num = reader.ReadFieldHeader()) > 0)
                {
                    switch (num)
                    {
                        case 1:
                            if (obj == null) {global::PBConfig.LevelConfigDict x = new global::PBConfig.LevelConfigDict(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                            if (obj == null) obj = new global::PBConfig.LevelConfigDict();
                            int v = reader.FieldNumber;
                            do
                            { global::PBConfig.LevelConfigDict dict = obj; 
                                global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.LevelConfig> item = default(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.LevelConfig>);
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                // The decoded pair is then added through ICollection.Add. For the
                                // Dictionary this type is cast to in its Write, that Add throws
                                // ArgumentException when the key is already present, so a repeated
                                // key aborts the read rather than overwriting. A pair decoded with
                                // a null key would make it throw ArgumentNullException.
                                item = Read(item, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.LevelConfig>>)dict).Add(item);
                            } while (reader.TryReadFieldHeader(v));
                            continue;
                        default:
                            if (obj == null) { global::PBConfig.LevelConfigDict x = new global::PBConfig.LevelConfigDict(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                            reader.SkipField();
                        continue;
                    }
                }
                if (obj == null) { global::PBConfig.LevelConfigDict x = new global::PBConfig.LevelConfigDict(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                return obj;
        }
        /// <summary>
        /// Writes a LockItemConfigDict. A null obj fails at the GetType check with a
        /// NullReferenceException before anything is written.
        /// </summary>
        private static void Write(global::PBConfig.LockItemConfigDict obj, global::ProtoBuf.ProtoWriter writer)
        {
                if(obj.GetType() != typeof(global::PBConfig.LockItemConfigDict)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.LockItemConfigDict), obj.GetType());
                	foreach(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.LockItemConfig> entry in ((global::System.Collections.Generic.Dictionary<string, global::PBConfig.LockItemConfig>)obj))
                	{
                		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                		global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                		Write(entry, writer);
                		global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                	}
        }
        /// <summary>
        /// Given a non-null obj, its existing entries are kept and the decoded ones are added. If
        /// obj already holds a key that the stream also carries, the Add for that key throws.
        /// </summary>
        private static global::PBConfig.LockItemConfigDict Read(global::PBConfig.LockItemConfigDict obj, global::ProtoBuf.ProtoReader reader)
        {
                int num;
                while ((num = reader.ReadFieldHeader()) > 0)
                {
                    switch (num)
                    {
                        case 1:
                            if (obj == null) {global::PBConfig.LockItemConfigDict x = new global::PBConfig.LockItemConfigDict(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                            if (obj == null) obj = new global::PBConfig.LockItemConfigDict();
                            int v = reader.FieldNumber;
                            do
                            { global::PBConfig.LockItemConfigDict dict = obj; 
                                global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.LockItemConfig> item = default(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.LockItemConfig>);
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                item = Read(item, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.LockItemConfig>>)dict).Add(item);
                            } while (reader.TryReadFieldHeader(v));
                            continue;
                        default:
                            // Any field number other than 1 is skipped whole according to its wire
                            // type, leaving the collection unchanged.
                            if (obj == null) { global::PBConfig.LockItemConfigDict x = new global::PBConfig.LockItemConfigDict(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                            reader.SkipField();
                        continue;
                    }
                }
                if (obj == null) { global::PBConfig.LockItemConfigDict x = new global::PBConfig.LockItemConfigDict(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                return obj;
        }
        /// <summary>
        /// Writes an ObjectsConfigDict in the same field-1 layout. With 2 entries the output is two
        /// records, each made of a header, a length and the pair's bytes.
        /// </summary>
        private static void Write(global::PBConfig.ObjectsConfigDict obj, global::ProtoBuf.ProtoWriter writer)
        {
                if(obj.GetType() != typeof(global::PBConfig.ObjectsConfigDict)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.ObjectsConfigDict), obj.GetType());
                	foreach(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.ObjectsConfig> entry in ((global::System.Collections.Generic.Dictionary<string, global::PBConfig.ObjectsConfig>)obj))
                	{
                		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                		global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                		Write(entry, writer);
                		global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                	}
        }
        /// <summary>
        /// Returns obj, or a new ObjectsConfigDict when obj was null; the returned instance is the
        /// one the entries were added to.
        /// </summary>
        private static global::PBConfig.ObjectsConfigDict Read(global::PBConfig.ObjectsConfigDict obj, global::ProtoBuf.ProtoReader reader)
        {
                int num;
                while ((num = reader.ReadFieldHeader()) > 0)
                {
                    switch (num)
                    {
                        case 1:
                            if (obj == null) {global::PBConfig.ObjectsConfigDict x = new global::PBConfig.ObjectsConfigDict(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                            if (obj == null) obj = new global::PBConfig.ObjectsConfigDict();
                            int v = reader.FieldNumber;
                            do
                            { global::PBConfig.ObjectsConfigDict dict = obj; 
                                global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.ObjectsConfig> item = default(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.ObjectsConfig>);
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                // The pair read must end inside its sub-item, so the next header
                                // examined belongs to the enclosing collection again.
                                item = Read(item, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.ObjectsConfig>>)dict).Add(item);
                            } while (reader.TryReadFieldHeader(v));
                            continue;
                        default:
                            if (obj == null) { global::PBConfig.ObjectsConfigDict x = new global::PBConfig.ObjectsConfigDict(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                            reader.SkipField();
                        continue;
                    }
                }
                if (obj == null) { global::PBConfig.ObjectsConfigDict x = new global::PBConfig.ObjectsConfigDict(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                return obj;
        }
        /// <summary>
        /// Only AutoStartTimers is written, unpacked under field 1. Timers {3, 5, 10} become three
        /// varint records, and a null or empty array writes no bytes.
        /// </summary>
        private static void Write(global::PBConfig.OneVersusOneConfig obj, global::ProtoBuf.ProtoWriter writer)
        {
                if(obj.GetType() != typeof(global::PBConfig.OneVersusOneConfig)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.OneVersusOneConfig), obj.GetType());
                {
                    int[] items = obj.AutoStartTimers;
                    if (items != null) foreach (global::System.Int32 item in items)
                    {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                        
                                                global::ProtoBuf.ProtoWriter.WriteInt32(item, writer);
                                                 

                        
                    }
                }
        }
        /// <summary>
        /// Reads AutoStartTimers the same way RoundTimeLimits is read for last-man-standing: packed
        /// or unpacked, and appended to any existing array.
        /// </summary>
        private static global::PBConfig.OneVersusOneConfig Read(global::PBConfig.OneVersusOneConfig obj, global::ProtoBuf.ProtoReader reader)
        {
                int num;
                while ((num = reader.ReadFieldHeader()) > 0)
                {
                    switch (num)
                    {
                        case 1:
                            if (obj == null) {global::PBConfig.OneVersusOneConfig x = new global::PBConfig.OneVersusOneConfig(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                            
                                    {
                                        // Example: a stream with field-1 values 3 and 5, then an
                                        // unknown field 2, then 10, enters case 1 twice. The first
                                        // pass sets [3, 5]; the second finds that array and
                                        // produces [3, 5, 10].
                                        int[] s_1 = obj.AutoStartTimers;
                                        global::System.Collections.Generic.List<int> l_1 = new global::System.Collections.Generic.List<int>();
	                                    if (reader.WireType == global::ProtoBuf.WireType.String)
                                        {
                                            global::ProtoBuf.SubItemToken tk = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
                                            {
                                                l_1.Add(reader.ReadInt32());
                                            }
                                            global::ProtoBuf.ProtoReader.EndSubItem(tk, reader);
                                        } 
                                        else
                                        {
		                                    int index = reader.FieldNumber;
		                                    do {
                                                l_1.Add(reader.ReadInt32());
                                            } while (reader.TryReadFieldHeader(index));
                                        }
                                        // A fresh array is always assigned, even when a packed
                                        // block held no values, so the property ends up holding a
                                        // new copy rather than the old instance.
                                        int count = s_1 == null ? 0 : s_1.Length;
                                        int[] arr = new int[count + l_1.Count];
                                        if(count > 0) s_1.CopyTo(arr, 0);
                                        l_1.CopyTo(arr, count);
                                        obj.AutoStartTimers = arr;
                                    }
                                    
                            continue;
                        default:
                            if (obj == null) { global::PBConfig.OneVersusOneConfig x = new global::PBConfig.OneVersusOneConfig(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                            reader.SkipField();
                        continue;
                    }
                }
                if (obj == null) { global::PBConfig.OneVersusOneConfig x = new global::PBConfig.OneVersusOneConfig(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                return obj;
        }
        /// <summary>
        /// Writes a PlayerConstantsConfigDict as repeated field 1. Key and value of each entry are
        /// written together inside one sub-message by the pair overload.
        /// </summary>
        private static void Write(global::PBConfig.PlayerConstantsConfigDict obj, global::ProtoBuf.ProtoWriter writer)
        {
                if(obj.GetType() != typeof(global::PBConfig.PlayerConstantsConfigDict)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.PlayerConstantsConfigDict), obj.GetType());
                	foreach(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.PlayerConstantsConfig> entry in ((global::System.Collections.Generic.Dictionary<string, global::PBConfig.PlayerConstantsConfig>)obj))
                	{
                		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                		global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                		Write(entry, writer);
                		global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                	}
        }
        /// <summary>
        /// Reads a PlayerConstantsConfigDict. Entries are added in stream order, and a message with
        /// no fields returns an empty collection.
        /// </summary>
        private static global::PBConfig.PlayerConstantsConfigDict Read(global::PBConfig.PlayerConstantsConfigDict obj, global::ProtoBuf.ProtoReader reader)
        {
                int num;
                while ((num = reader.ReadFieldHeader()) > 0)
                {
                    switch (num)
                    {
                        case 1:
                            if (obj == null) {global::PBConfig.PlayerConstantsConfigDict x = new global::PBConfig.PlayerConstantsConfigDict(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                            if (obj == null) obj = new global::PBConfig.PlayerConstantsConfigDict();
                            int v = reader.FieldNumber;
                            do
                            { global::PBConfig.PlayerConstantsConfigDict dict = obj; 
                                global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.PlayerConstantsConfig> item = default(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.PlayerConstantsConfig>);
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                item = Read(item, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.PlayerConstantsConfig>>)dict).Add(item);
                            } while (reader.TryReadFieldHeader(v));
                            continue;
                        default:
                            if (obj == null) { global::PBConfig.PlayerConstantsConfigDict x = new global::PBConfig.PlayerConstantsConfigDict(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                            reader.SkipField();
                        continue;
                    }
                }
                if (obj == null) { global::PBConfig.PlayerConstantsConfigDict x = new global::PBConfig.PlayerConstantsConfigDict(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                return obj;
        }
        /// <summary>
        /// Writes a PlayerLevelConfigDict with one length-delimited field-1 record per entry. The
        /// exact-type check rejects subclasses before any bytes are written.
        /// </summary>
        private static void Write(global::PBConfig.PlayerLevelConfigDict obj, global::ProtoBuf.ProtoWriter writer)
        {
                if(obj.GetType() != typeof(global::PBConfig.PlayerLevelConfigDict)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.PlayerLevelConfigDict), obj.GetType());
                	foreach(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.PlayerLevelConfig> entry in ((global::System.Collections.Generic.Dictionary<string, global::PBConfig.PlayerLevelConfig>)obj))
                	{
                		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                		global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                		Write(entry, writer);
                		global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                	}
        }
        /// <summary>
        /// Fields are consumed only up to the reader's current limit. When this is called for a
        /// nested message, it stops at that message's end rather than at the end of the stream.
        /// </summary>
        private static global::PBConfig.PlayerLevelConfigDict Read(global::PBConfig.PlayerLevelConfigDict obj, global::ProtoBuf.ProtoReader reader)
        {
                int num;
                while ((num = reader.ReadFieldHeader()) > 0)
                {
                    switch (num)
                    {
                        case 1:
                            if (obj == null) {global::PBConfig.PlayerLevelConfigDict x = new global::PBConfig.PlayerLevelConfigDict(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                            if (obj == null) obj = new global::PBConfig.PlayerLevelConfigDict();
                            int v = reader.FieldNumber;
                            do
                            { global::PBConfig.PlayerLevelConfigDict dict = obj; 
                                global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.PlayerLevelConfig> item = default(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.PlayerLevelConfig>);
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                item = Read(item, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.PlayerLevelConfig>>)dict).Add(item);
                            } while (reader.TryReadFieldHeader(v));
                            continue;
                        default:
                            if (obj == null) { global::PBConfig.PlayerLevelConfigDict x = new global::PBConfig.PlayerLevelConfigDict(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                            reader.SkipField();
                        continue;
                    }
                }
                if (obj == null) { global::PBConfig.PlayerLevelConfigDict x = new global::PBConfig.PlayerLevelConfigDict(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                return obj;
        }
        /// <summary>
        /// Same layout as the one-versus-one writer: each AutoStartTimers value is its own field-1
        /// varint, and no other member is written.
        /// </summary>
        private static void Write(global::PBConfig.PlayerVersusPlayerConfig obj, global::ProtoBuf.ProtoWriter writer)
        {
                if(obj.GetType() != typeof(global::PBConfig.PlayerVersusPlayerConfig)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.PlayerVersusPlayerConfig), obj.GetType());
                {
                    int[] items = obj.AutoStartTimers;
                    if (items != null) foreach (global::System.Int32 item in items)
                    {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                        
                                                global::ProtoBuf.ProtoWriter.WriteInt32(item, writer);
                                                 

                        
                    }
                }
        }
        /// <summary>
        /// Reads AutoStartTimers from packed or unpacked field 1 and skips every other field.
        /// </summary>
        private static global::PBConfig.PlayerVersusPlayerConfig Read(global::PBConfig.PlayerVersusPlayerConfig obj, global::ProtoBuf.ProtoReader reader)
        {
                int num;
                while ((num = reader.ReadFieldHeader()) > 0)
                {
                    switch (num)
                    {
                        case 1:
                            if (obj == null) {global::PBConfig.PlayerVersusPlayerConfig x = new global::PBConfig.PlayerVersusPlayerConfig(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                            
                                    {
                                        int[] s_1 = obj.AutoStartTimers;
                                        global::System.Collections.Generic.List<int> l_1 = new global::System.Collections.Generic.List<int>();
	                                    if (reader.WireType == global::ProtoBuf.WireType.String)
                                        {
                                            global::ProtoBuf.SubItemToken tk = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
                                            {
                                                l_1.Add(reader.ReadInt32());
                                            }
                                            global::ProtoBuf.ProtoReader.EndSubItem(tk, reader);
                                        } 
                                        else
                                        {
		                                    // TryReadFieldHeader stops the run at the first header
		                                    // with another number. Fields 1, 1, 4 read two values
		                                    // and leave field 4 for the outer loop, which skips
		                                    // it.
		                                    int index = reader.FieldNumber;
		                                    do {
                                                l_1.Add(reader.ReadInt32());
                                            } while (reader.TryReadFieldHeader(index));
                                        }
                                        int count = s_1 == null ? 0 : s_1.Length;
                                        int[] arr = new int[count + l_1.Count];
                                        if(count > 0) s_1.CopyTo(arr, 0);
                                        l_1.CopyTo(arr, count);
                                        // A new array is assigned on every field-1 run, so a
                                        // caller holding the previous array keeps the old
                                        // contents.
                                        obj.AutoStartTimers = arr;
                                    }
                                    
                            continue;
                        default:
                            if (obj == null) { global::PBConfig.PlayerVersusPlayerConfig x = new global::PBConfig.PlayerVersusPlayerConfig(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                            reader.SkipField();
                        continue;
                    }
                }
                if (obj == null) { global::PBConfig.PlayerVersusPlayerConfig x = new global::PBConfig.PlayerVersusPlayerConfig(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                return obj;
        }
        /// <summary>
        /// Writes a PopcornConfigDict in the shared keyed-collection layout, one field-1
        /// sub-message per entry in dictionary enumeration order.
        /// </summary>
        private static void Write(global::PBConfig.PopcornConfigDict obj, global::ProtoBuf.ProtoWriter writer)
        {
                if(obj.GetType() != typeof(global::PBConfig.PopcornConfigDict)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.PopcornConfigDict), obj.GetType());
                	foreach(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.PopcornConfig> entry in ((global::System.Collections.Generic.Dictionary<string, global::PBConfig.PopcornConfig>)obj))
                	{
                		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                		global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                		Write(entry, writer);
                		global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                	}
        }
        /// <summary>
        /// Reads a PopcornConfigDict, adding each field-1 entry to obj or to a newly created
        /// collection, and skipping unknown fields.
        /// </summary>
        private static global::PBConfig.PopcornConfigDict Read(global::PBConfig.PopcornConfigDict obj, global::ProtoBuf.ProtoReader reader)
        {
                int num;
                while ((num = reader.ReadFieldHeader()) > 0)
                {
                    switch (num)
                    {
                        case 1:
                            if (obj == null) {global::PBConfig.PopcornConfigDict x = new global::PBConfig.PopcornConfigDict(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                            if (obj == null) obj = new global::PBConfig.PopcornConfigDict();
                            int v = reader.FieldNumber;
                            do
                            { global::PBConfig.PopcornConfigDict dict = obj; 
                                global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.PopcornConfig> item = default(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.PopcornConfig>);
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                item = Read(item, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.PopcornConfig>>)dict).Add(item);
                            } while (reader.TryReadFieldHeader(v));
                            continue;
                        default:
                            if (obj == null) { global::PBConfig.PopcornConfigDict x = new global::PBConfig.PopcornConfigDict(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                            reader.SkipField();
                        continue;
                    }
                }
                // Covers an input with no fields, so callers never receive null from this method.
                if (obj == null) { global::PBConfig.PopcornConfigDict x = new global::PBConfig.PopcornConfigDict(); global::ProtoBuf.ProtoReader.NoteObject(x, reader); obj = x;}
                return obj;
        }
}
