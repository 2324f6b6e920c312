/*
 * Converts game configuration objects to protobuf wire format and back, with one static Write and
 * one static Read method per type. Every Write first rejects derived types and then emits each
 * field as a header (field number and wire type) followed by its value. Nested data such as
 * dictionary entries and currency maps is framed by a StartSubItem/EndSubItem pair, and those
 * calls must stay matched. Every Read loops over field headers until the current message or
 * sub-item ends, creates the target object lazily, fills or merges into it, and skips field
 * numbers it does not know. Null references and zero numbers are omitted on write, and because the
 * reader leaves omitted fields untouched, they come back as whatever the object already held.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ConfigSerializer : TypeModel
{
    /// <summary>
    /// Writes a prize with Currency as field 1 and each Range element as its own field 2. A null
    /// Currency or a null Range writes nothing for that field, and an empty string is still
    /// written.
    /// </summary>
    private static void Write(PBConfig.PopcornPrize instance, ProtoWriter dest)
    {
        // Only the exact type is accepted; a subclass throws instead of being silently written
        // without its extra fields.
        if(instance.GetType() != typeof(PBConfig.PopcornPrize))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.PopcornPrize), instance.GetType());
        if(instance.Currency != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Currency, dest);
        }
        if(instance.Range != null)
        {
            List<int> range = instance.Range;
            // Range is written unpacked, so each item gets its own header. For example, [3, 7]
            // becomes 0x10 0x03 0x10 0x07, where 0x10 is field 2 shifted left by three with varint
            // wire type 0.
            foreach (int item in range)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt32(item, dest);
            }
        }
    }

    /// <summary>
    /// Reads a prize, filling the given instance or creating one if it is null. Repeated Range data
    /// is appended to any list the instance already holds rather than replacing it.
    /// </summary>
    private static PBConfig.PopcornPrize Read(PBConfig.PopcornPrize instance, ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop. The default branch's break only leaves the switch, so the loop keeps reading in
        // that case too.
        while((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                default:
                    // The instance is created on the first field of any number, and NoteObject
                    // registers it with the reader before any value is assigned.
                    if(instance == null)
                        ProtoReader.NoteObject(instance = new PBConfig.PopcornPrize(), source);
                    // Unknown field numbers are skipped whole, so data that carries extra fields
                    // still loads.
                    source.SkipField();
                    break;
                case 1:
                {
                    if(instance == null)
                        ProtoReader.NoteObject(instance = new PBConfig.PopcornPrize(), source);
                    string value = source.ReadString();
                    // Currency is assigned only when a string was read. A Currency that was never
                    // written keeps the instance's current value.
                    if(value != null)
                        instance.Currency = value;
                }
                continue;
                case 2:
                {
                    if(instance == null)
                        ProtoReader.NoteObject(instance = new PBConfig.PopcornPrize(), source);
                    // newList holds the original reference so that, after reading, the code can
                    // tell whether the existing list was reused or a new one had to be made.
                    List<int> list = instance.Range;
                    List<int> newList = list;
                    if(list == null)
                        list = new List<int>();
                    // Both encodings are accepted. A length-delimited field 2 holds packed
                    // varints, as in 0x12 0x02 0x03 0x07 for [3, 7]. Otherwise each varint arrives
                    // with its own header, which is the form Write produces.
                    if(source.WireType == WireType.String)
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // HasSubValue stays true until the packed block's declared length is used
                        // up, so every varint inside is added.
                        while (ProtoReader.HasSubValue(WireType.Variant, source))
                            list.Add(source.ReadInt32());
                        ProtoReader.EndSubItem(token, source);
                    }
                    else
                    {
                        // TryReadFieldHeader consumes the next header only when it repeats this
                        // field number. A run of consecutive field-2 entries is therefore read in
                        // one pass, and any other header is left for the outer loop.
                        int field = source.FieldNumber;
                        do { list.Add(source.ReadInt32()); }
                        while (source.TryReadFieldHeader(field));
                    }
                    // If the list was reused, newList becomes null and no assignment is needed
                    // because items were added in place. If a list was created, it is assigned to
                    // Range.
                    newList = newList==list ? null : list;
                    if(newList != null)
                        instance.Range = newList;
                    }
                    continue;
            }
        // An empty message still yields a new, default-constructed prize rather than null.
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.PopcornPrize(), source);
        return instance;
    }

    /// <summary>
    /// Writes a power-up table as repeated field 1. Each entry is a length-prefixed sub-message
    /// that the pair overload of Write fills. An empty dictionary writes nothing.
    /// </summary>
    private static void Write(PBConfig.PowerUpsConfigDict instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.PowerUpsConfigDict))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.PowerUpsConfigDict), instance.GetType());
        // The cast shows the type is a Dictionary, so entries are written in the dictionary's
        // enumeration order.
        foreach (KeyValuePair<string, PBConfig.PowerUpsConfig> item in (Dictionary<string, PBConfig.PowerUpsConfig>)instance)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            // The token returned here marks where the entry body begins. EndSubItem uses it to
            // close that body, so every Start needs exactly one matching End.
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(item, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
    }

    /// <summary>
    /// Reads a power-up table, adding entries to the given instance or to a new one created on the
    /// first field.
    /// </summary>
    private static PBConfig.PowerUpsConfigDict Read(PBConfig.PowerUpsConfigDict instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                default:
                    if(instance == null)
                        ProtoReader.NoteObject(instance = new PBConfig.PowerUpsConfigDict(), source);
                    source.SkipField();
                    break;
                case 1:
                {
                    if(instance == null)
                        ProtoReader.NoteObject(instance = new PBConfig.PowerUpsConfigDict(), source);
                    // The field number is saved so that consecutive entries with the same number
                    // are read in one pass by the do-while loop.
                    int field = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // A default pair is passed in, and the pair returned by the inner Read is
                        // what gets stored.
                        KeyValuePair<string, PBConfig.PowerUpsConfig> item = Read(default(KeyValuePair<string, PBConfig.PowerUpsConfig>), source);
                        // After the entry is closed, the pair is added through ICollection.Add.
                        // That call throws on a key already in the dictionary, whether the key was
                        // repeated in the data or was already in a reused instance.
                        ProtoReader.EndSubItem(token, source);
                        ((ICollection<KeyValuePair<string, PBConfig.PowerUpsConfig>>)instance).Add(item);
                    } 
                    while (source.TryReadFieldHeader(field));
                }
                continue;
            }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.PowerUpsConfigDict(), source);
        return instance;
    }

    /// <summary>
    /// Writes Currencies as a protobuf map: repeated field 1, where each entry is a sub-message
    /// with the key as field 1 and the amount as field 2. A null map writes nothing.
    /// </summary>
    private static void Write(PBConfig.Price instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.Price))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.Price), instance.GetType());
        if(instance.Currencies != null)
        {
            Dictionary<string, long> pair = instance.Currencies;
            foreach(KeyValuePair<string, long> pair2 in pair)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                {
                    string value = pair2.Key;
                    // An empty key is left out of the entry. The reader starts each key at "", so
                    // the pair still round-trips.
                    if(value != null && value != "")
                    {
                        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                        ProtoWriter.WriteString(value, dest);
                    }
                }
                {
                    long value = pair2.Value;
                    // A zero amount is left out of the entry, and the reader's default of 0
                    // restores it. Entry {"gold", 0} is therefore written with its key only.
                    if(value != 0L)
                    {
                        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                        // Amounts are 64-bit varints, so 300 becomes 0x12 0xAC 0x02. Negative
                        // amounts always take ten bytes.
                        ProtoWriter.WriteInt64(value, dest);
                    }
                }
                ProtoWriter.EndSubItem(token, dest);
            }
        }
    }

    /// <summary>
    /// Reads a price. Map entries are merged into any Currencies dictionary the instance already
    /// holds, and a new one is made only if none exists.
    /// </summary>
    private static PBConfig.Price Read(PBConfig.Price instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                default:
                    if(instance == null)
                        ProtoReader.NoteObject(instance = new PBConfig.Price(), source);
                    source.SkipField();
                    break;
                case 1:
                {
                    if(instance == null)
                        ProtoReader.NoteObject(instance = new PBConfig.Price(), source);
                    Dictionary<string, long> dict = instance.Currencies;
                    if(dict == null)
                        dict = new Dictionary<string, long>();
                    // Each pass reads one map entry. The loop continues while the next header is
                    // again field 1, so consecutive entries are consumed together.
                    do
                    {
                        SubItemToken token;
                        // These defaults stand in for a key or amount that the entry omitted. An
                        // entry with only an amount is stored under the key "".
                        string subKey = "";
                        long subValue = default(long);
                        token = ProtoReader.StartSubItem(source);
                        int subTag;
                        // This inner loop ends at the entry's own boundary rather than at the end
                        // of the price. Unknown sub-fields are skipped.
                        while ((subTag = source.ReadFieldHeader()) > 0)
                            switch (subTag)
                            {
                                default:
                                    source.SkipField();
                                    break;
                                case 1:
                                    subKey = source.ReadString();
                                    break;
                                case 2:
                                    subValue = source.ReadInt64();
                                    break;
                            }
                        ProtoReader.EndSubItem(token, source);
                        // The indexer overwrites, so a key seen twice keeps its last amount and
                        // nothing throws. The entry tables instead use Add.
                        dict[subKey] = subValue;
                    }
                    while (source.TryReadFieldHeader(1));
                    if(dict != null)
                        instance.Currencies = dict;
                }
                continue;
            }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.Price(), source);
        return instance;
    }

    /// <summary>
    /// Writes the profanity table in the same repeated-entry layout as the power-up table: field 1,
    /// one sub-message per pair.
    /// </summary>
    private static void Write(PBConfig.ProfanityConfigDict instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.ProfanityConfigDict))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.ProfanityConfigDict), instance.GetType());
        foreach (KeyValuePair<string, PBConfig.ProfanityConfig> item in (Dictionary<string, PBConfig.ProfanityConfig>)instance)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(item, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
    }

    /// <summary>
    /// Reads the profanity table by adding each decoded pair to the instance. A key that is already
    /// present makes the Add below throw.
    /// </summary>
    private static PBConfig.ProfanityConfigDict Read(PBConfig.ProfanityConfigDict instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                default:
                    if(instance == null)
                        ProtoReader.NoteObject(instance = new PBConfig.ProfanityConfigDict(), source);
                    source.SkipField();
                    break;
                case 1:
                {
                    if(instance == null)
                        ProtoReader.NoteObject(instance = new PBConfig.ProfanityConfigDict(), source);
                    int field = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // The pair overload of Read decodes the key and value inside the entry's
                        // bounds, which are set by StartSubItem just above.
                        KeyValuePair<string, PBConfig.ProfanityConfig> item = Read(default(KeyValuePair<string, PBConfig.ProfanityConfig>), source);
                        ProtoReader.EndSubItem(token, source);
                        ((ICollection<KeyValuePair<string, PBConfig.ProfanityConfig>>)instance).Add(item);
                    } 
                    while (source.TryReadFieldHeader(field));
                }
                continue;
            }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.ProfanityConfigDict(), source);
        return instance;
    }

    /// <summary>
    /// Writes the promotion-button table as repeated field 1 entries. Each pair is framed by its
    /// own sub-item token.
    /// </summary>
    private static void Write(PBConfig.PromotionButtonConfigDict instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.PromotionButtonConfigDict))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.PromotionButtonConfigDict), instance.GetType());
        foreach (KeyValuePair<string, PBConfig.PromotionButtonConfig> item in (Dictionary<string, PBConfig.PromotionButtonConfig>)instance)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(item, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
    }

    /// <summary>
    /// Reads the promotion-button table. Creation is lazy, unknown fields are skipped, and repeated
    /// field 1 entries are added one by one.
    /// </summary>
    private static PBConfig.PromotionButtonConfigDict Read(PBConfig.PromotionButtonConfigDict instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                default:
                    if(instance == null)
                        ProtoReader.NoteObject(instance = new PBConfig.PromotionButtonConfigDict(), source);
                    source.SkipField();
                    break;
                case 1:
                {
                    if(instance == null)
                        ProtoReader.NoteObject(instance = new PBConfig.PromotionButtonConfigDict(), source);
                    int field = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // Each entry is read within its own sub-item, so a malformed entry cannot
                        // read past its length prefix into the next one.
                        KeyValuePair<string, PBConfig.PromotionButtonConfig> item = Read(default(KeyValuePair<string, PBConfig.PromotionButtonConfig>), source);
                        ProtoReader.EndSubItem(token, source);
                        ((ICollection<KeyValuePair<string, PBConfig.PromotionButtonConfig>>)instance).Add(item);
                    } 
                    while (source.TryReadFieldHeader(field));
                }
                continue;
            }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.PromotionButtonConfigDict(), source);
        return instance;
    }

    /// <summary>
    /// Writes the promotion table with the same layout as the other entry tables, in dictionary
    /// enumeration order.
    /// </summary>
    private static void Write(PBConfig.PromotionConfigDict instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.PromotionConfigDict))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.PromotionConfigDict), instance.GetType());
        foreach (KeyValuePair<string, PBConfig.PromotionConfig> item in (Dictionary<string, PBConfig.PromotionConfig>)instance)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(item, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
    }

    /// <summary>
    /// Reads the promotion table into the given instance or a new one. Entries with duplicate keys
    /// throw on Add.
    /// </summary>
    private static PBConfig.PromotionConfigDict Read(PBConfig.PromotionConfigDict instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                default:
                    if(instance == null)
                        ProtoReader.NoteObject(instance = new PBConfig.PromotionConfigDict(), source);
                    source.SkipField();
                    break;
                case 1:
                {
                    if(instance == null)
                        ProtoReader.NoteObject(instance = new PBConfig.PromotionConfigDict(), source);
                    int field = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        KeyValuePair<string, PBConfig.PromotionConfig> item = Read(default(KeyValuePair<string, PBConfig.PromotionConfig>), source);
                        ProtoReader.EndSubItem(token, source);
                        ((ICollection<KeyValuePair<string, PBConfig.PromotionConfig>>)instance).Add(item);
                    } 
                    while (source.TryReadFieldHeader(field));
                }
                continue;
            }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.PromotionConfigDict(), source);
        return instance;
    }

    /// <summary>
    /// Writes the quote-pack table as repeated length-prefixed field 1 entries. An empty dictionary
    /// produces no bytes at all.
    /// </summary>
    private static void Write(PBConfig.QuotePackConfigDict instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.QuotePackConfigDict))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.QuotePackConfigDict), instance.GetType());
        foreach (KeyValuePair<string, PBConfig.QuotePackConfig> item in (Dictionary<string, PBConfig.QuotePackConfig>)instance)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(item, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
    }

    /// <summary>
    /// Reads the quote-pack table. Entries are appended to an existing instance rather than
    /// replacing its contents.
    /// </summary>
    private static PBConfig.QuotePackConfigDict Read(PBConfig.QuotePackConfigDict instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                default:
                    if(instance == null)
                        ProtoReader.NoteObject(instance = new PBConfig.QuotePackConfigDict(), source);
                    source.SkipField();
                    break;
                case 1:
                {
                    if(instance == null)
                        ProtoReader.NoteObject(instance = new PBConfig.QuotePackConfigDict(), source);
                    int field = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        KeyValuePair<string, PBConfig.QuotePackConfig> item = Read(default(KeyValuePair<string, PBConfig.QuotePackConfig>), source);
                        ProtoReader.EndSubItem(token, source);
                        ((ICollection<KeyValuePair<string, PBConfig.QuotePackConfig>>)instance).Add(item);
                    } 
                    while (source.TryReadFieldHeader(field));
                }
                continue;
            }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.QuotePackConfigDict(), source);
        return instance;
    }

    /// <summary>
    /// Writes two multipliers as 32-bit floats with fixed width (wire type 5): Trophies as field 1
    /// with header 0x0D, and Xp as field 2 with header 0x15. Each is followed by four little-endian
    /// bytes.
    /// </summary>
    private static void Write(PBConfig.RankGameModeMultiplier instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.RankGameModeMultiplier))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.RankGameModeMultiplier), instance.GetType());
        {
            float value = instance.Trophies;
            // Zero is omitted, and since -0f compares equal to 0f, negative zero is omitted too.
            // NaN is not equal to zero, so it is written.
            if(value != 0f)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, dest);
                ProtoWriter.WriteSingle(value, dest);
            }
        }
        {
            float value = instance.Xp;
            if(value != 0f)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, dest);
                ProtoWriter.WriteSingle(value, dest);
            }
        }
    }

    /// <summary>
    /// Reads the two multipliers. A field that is absent from the data leaves the instance's
    /// current value in place.
    /// </summary>
    private static PBConfig.RankGameModeMultiplier Read(PBConfig.RankGameModeMultiplier instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                default:
                    if(instance == null)
                        ProtoReader.NoteObject(instance = new PBConfig.RankGameModeMultiplier(), source);
                    source.SkipField();
                    break;
                case 1:
                {
                    if(instance == null)
                        ProtoReader.NoteObject(instance = new PBConfig.RankGameModeMultiplier(), source);
                    // ReadSingle takes the four fixed bytes as they are, so any float value,
                    // including NaN, is assigned without checks.
                    float value = source.ReadSingle();
                    instance.Trophies = value;
                }
                continue;
                case 2:
                {
                    if(instance == null)
                        ProtoReader.NoteObject(instance = new PBConfig.RankGameModeMultiplier(), source);
                    float value = source.ReadSingle();
                    instance.Xp = value;
                }
                continue;
            }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.RankGameModeMultiplier(), source);
        return instance;
    }

    /// <summary>
    /// Writes the rank-system table as repeated field 1 entries, each handled by the pair overload
    /// of Write.
    /// </summary>
    private static void Write(PBConfig.RankSystemConfigDict instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.RankSystemConfigDict))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.RankSystemConfigDict), instance.GetType());
        foreach (KeyValuePair<string, PBConfig.RankSystemConfig> item in (Dictionary<string, PBConfig.RankSystemConfig>)instance)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            Write(item, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
    }

    /// <summary>
    /// Reads the rank-system table. Entries are added in stream order, and a repeated key throws.
    /// </summary>
    private static PBConfig.RankSystemConfigDict Read(PBConfig.RankSystemConfigDict instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                default:
                    if(instance == null)
                        ProtoReader.NoteObject(instance = new PBConfig.RankSystemConfigDict(), source);
                    source.SkipField();
                    break;
                case 1:
                {
                    if(instance == null)
                        ProtoReader.NoteObject(instance = new PBConfig.RankSystemConfigDict(), source);
                    int field = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        KeyValuePair<string, PBConfig.RankSystemConfig> item = Read(default(KeyValuePair<string, PBConfig.RankSystemConfig>), source);
                        ProtoReader.EndSubItem(token, source);
                        ((ICollection<KeyValuePair<string, PBConfig.RankSystemConfig>>)instance).Add(item);
                    } 
                    while (source.TryReadFieldHeader(field));
                }
                continue;
            }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.RankSystemConfigDict(), source);
        return instance;
    }

    /// <summary>
    /// Writes a rank title with RankId as field 1, RankValue as field 2, TrophyCount as field 3 and
    /// Loc as field 4.
    /// </summary>
    private static void Write(PBConfig.RankTitle instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.RankTitle))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.RankTitle), instance.GetType());
        string rankId = instance.RankId;
        // A null RankId is skipped, but an empty one is written as a zero-length string. This
        // differs from map keys, where an empty key is dropped.
        if(rankId != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(rankId, dest);
        }
        {
            int value = instance.RankValue;
            // Zero ints are omitted. Negative ints are sign-extended to 64 bits in the varint, so
            // a value such as -1 takes ten bytes after the header.
            if(value != 0)
            {
                // For example, RankValue 5 becomes header 0x10 followed by 0x05.
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt32(value, dest);
            }
        }
        {
            int value = instance.TrophyCount;
            if(value != 0)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                ProtoWriter.WriteInt32(value, dest);
            }
        }
        {
            string value = instance.Loc;
            if(value != null)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                ProtoWriter.WriteString(value, dest);
            }
        }
    }

    /// <summary>
    /// Reads a rank title field by field. The fields may arrive in any order, and a repeated field
    /// leaves its last value.
    /// </summary>
    private static PBConfig.RankTitle Read(PBConfig.RankTitle instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                default:
                    if(instance == null)
                        ProtoReader.NoteObject(instance = new PBConfig.RankTitle(), source);
                    source.SkipField();
                    break;
                case 1:
                {
                    if(instance == null)
                        ProtoReader.NoteObject(instance = new PBConfig.RankTitle(), source);
                    // Strings are assigned only when one was read, so an absent RankId or Loc
                    // keeps its prior value.
                    string value = source.ReadString();
                    if(value != null)
                        instance.RankId = value;
                }
                continue;
                case 2:
                {
                    if(instance == null)
                        ProtoReader.NoteObject(instance = new PBConfig.RankTitle(), source);
                    // RankValue and TrophyCount are assigned whatever the varint holds, with no
                    // range check.
                    int value = source.ReadInt32();
                    instance.RankValue = value;
                }
                continue;
                case 3:
                {
                    if(instance == null)
                        ProtoReader.NoteObject(instance = new PBConfig.RankTitle(), source);
                    int value = source.ReadInt32();
                    instance.TrophyCount = value;
                }
                continue;
                case 4:
                {
                    if(instance == null)
                        ProtoReader.NoteObject(instance = new PBConfig.RankTitle(), source);
                    string value = source.ReadString();
                    if(value != null)
                        instance.Loc = value;
                }
                continue;
            }
        if(instance == null)
            ProtoReader.NoteObject(instance = new PBConfig.RankTitle(), source);
        return instance;
    }

    /// <summary>
    /// Writes reward settings: minimum per-currency amounts as field 1, maximum amounts as field 2,
    /// and power-up rewards as repeated field 3 strings.
    /// </summary>
    private static void Write(PBConfig.RewardConfig instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(PBConfig.RewardConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.RewardConfig), instance.GetType());
        {
            // Each minimum entry is a map sub-message with the key as field 1 and the amount as
            // field 2. Empty keys and zero amounts are dropped the same way as in Price.
            Dictionary<string, long> pair = instance.MinCurrencyReward;
            if(pair != null)
            {
                foreach(KeyValuePair<string, long> pair2 in pair)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                    {
                        string value = pair2.Key;
                        if(value != null && value != "")
                        {
                            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                            ProtoWriter.WriteString(value, dest);
                        }
                    }
                    {
                        long value = pair2.Value;
                        if(value != 0L)
                        {
                            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                            ProtoWriter.WriteInt64(value, dest);
                        }
                    }
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            // Maximum amounts use the same entry layout but sit under field 2 (header 0x12). A
            // single reader can tell the two maps apart only by this outer field number.
            Dictionary<string, long> pair = instance.MaxCurrencyReward;
            if(pair != null)
            {
                foreach(KeyValuePair<string, long> pair2 in pair)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                    {
                        string value = pair2.Key;
                        if(value != null && value != "")
                        {
                            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                            ProtoWriter.WriteString(value, dest);
                        }
                    }
                    {
                        long value = pair2.Value;
                        if(value != 0L)
                        {
                            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                            ProtoWriter.WriteInt64(value, dest);
                        }
                    }
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            // A null array writes nothing. An empty array also writes nothing, so the bytes alone
            // cannot tell the two apart.
            string[] oldVal = instance.PowerUpsReward;
            if(oldVal != null)
            {
                foreach (string item in oldVal)
                {
                    // Null elements are skipped, so {"a", null, "b"} is written as just two
                    // field-3 strings and the positions shift when they are read back.
                    if (item != null)
                    {
                        ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                        ProtoWriter.WriteString(item, dest);
                    }
                }
            }
        }
    }
}
