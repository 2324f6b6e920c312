/*
 * Hand-written protobuf-net serialization for a set of config message types, with one static Read
 * and one Write overload per type inside the ConfigSerializer type model. Every Read walks field
 * headers until ReadFieldHeader returns zero. It creates its target on the first field, or at the
 * end for an empty message, and registers it with NoteObject, so it never returns null. Keyed
 * tables are written as a repeated field 1, each entry a length-delimited sub-message whose
 * contents go to the KeyValuePair overloads. String-to-long maps are expanded inline as key field
 * 1 and value field 2. Writers skip zero or empty values and readers leave absent fields
 * untouched, so written data reads back the same.
 */
using ProtoBuf.Meta;
public sealed partial class ConfigSerializer : TypeModel
{
  /// <summary>
  /// Decodes a reward config: fields 1 and 2 are string-to-long maps and field 3 is a list of
  /// strings. When an existing obj is passed, the read merges into it: a map entry replaces the
  /// value for a matching key, and strings are appended after the array already there.
  /// </summary>
  private static PBConfig.RewardConfig Read(PBConfig.RewardConfig obj, ProtoBuf.ProtoReader source)
  {
    int token;
    // ReadFieldHeader returns the next field number, or zero at the end of the current message or
    // sub-item, and zero ends the loop.
    while ((token = source.ReadFieldHeader()) > (int)0)
    {
      switch (token)
      {
        case 1:
        {
          // obj is created inside each case rather than before the loop, so a caller-supplied
          // instance is kept and a new one is made only once content is seen.
          if (obj == null)
          {
            obj = new PBConfig.RewardConfig();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          // The existing dictionary is reused so earlier entries survive; for example, {"a":5}
          // plus a streamed entry a=9 becomes {"a":9}, and other keys stay.
          System.Collections.Generic.Dictionary<string, long> mapobject = obj.MinCurrencyReward;
          if (mapobject == null)
          {
            mapobject = new System.Collections.Generic.Dictionary<string, long>();
          }
          // Each pass reads one map entry; the do-while keeps going while the next header is field
          // 1 again, and any other header is left for the outer switch.
          do
          {
            // These defaults mirror what writers omit: an entry with no key field becomes the
            // empty-string key, and one with no value field becomes 0.
            string maprkey = "";
            long maprvalue;
            maprvalue = default(long);
            // StartSubItem bounds the reader to this entry's length prefix, so the inner
            // ReadFieldHeader returns zero at the entry's end instead of running into the next
            // field.
            global::ProtoBuf.SubItemToken mapToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
            int mapheader;
            while ((mapheader = source.ReadFieldHeader()) > 0)
            {
              switch (mapheader)
              {
                case 1:
                {
                  maprkey = source.ReadString();
                }
                break;
                case 2:
                {
                  maprvalue = source.ReadInt64();
                }
                break;
                // Unknown fields inside an entry are skipped by wire type, so entries carrying
                // extra fields still decode.
                default:
                {
                  source.SkipField();
                }
                break;
              }
            }
            // EndSubItem must pair with the StartSubItem above to return the reader to the
            // enclosing message.
            global::ProtoBuf.ProtoReader.EndSubItem(mapToken, source);
            // Indexer assignment, so a repeated key in the stream keeps the last value read
            // instead of throwing.
            mapobject[maprkey] = maprvalue;
          }
          while (source.TryReadFieldHeader(1));
          if (mapobject != null)
          {
            obj.MinCurrencyReward = mapobject;
          }
        }
        break;
        case 2:
        {
          if (obj == null)
          {
            obj = new PBConfig.RewardConfig();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          // Same entry decoding as field 1, into MaxCurrencyReward, looping while the next header
          // is field 2.
          System.Collections.Generic.Dictionary<string, long> mapobject = obj.MaxCurrencyReward;
          if (mapobject == null)
          {
            mapobject = new System.Collections.Generic.Dictionary<string, long>();
          }
          do
          {
            string maprkey = "";
            long maprvalue;
            maprvalue = default(long);
            global::ProtoBuf.SubItemToken mapToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
            int mapheader;
            while ((mapheader = source.ReadFieldHeader()) > 0)
            {
              switch (mapheader)
              {
                case 1:
                {
                  maprkey = source.ReadString();
                }
                break;
                case 2:
                {
                  maprvalue = source.ReadInt64();
                }
                break;
                default:
                {
                  source.SkipField();
                }
                break;
              }
            }
            global::ProtoBuf.ProtoReader.EndSubItem(mapToken, source);
            mapobject[maprkey] = maprvalue;
          }
          while (source.TryReadFieldHeader(2));
          if (mapobject != null)
          {
            obj.MaxCurrencyReward = mapobject;
          }
        }
        break;
        case 3:
        {
          if (obj == null)
          {
            obj = new PBConfig.RewardConfig();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          // Strings are never packed, so each item arrives under its own field-3 header; items are
          // collected in a list first, then appended after any existing array.
          string[] teamobject = obj.PowerUpsReward;
          string[] newSpace;
          System.Collections.Generic.List<string> nextList = new System.Collections.Generic.List<string>();
          // FieldNumber is the field just read (3 here), which keeps the do-while on consecutive
          // repeats of that field only.
          int nextField = source.FieldNumber;
          do
          {
            nextList.Add(source.ReadString());
          }
          while (source.TryReadFieldHeader(nextField));
          string[] writeSpace = teamobject;
          int lengthSpace;
          if (teamobject == null)
          {
            lengthSpace = 0;
          }
          else
          {
            lengthSpace = writeSpace.Length;
          }
          // nextField is reused as the copy offset, the old array's length; for example, existing
          // ["a","b"] plus three streamed strings gives a 5-slot array with the new items at
          // indexes 2 to 4.
          nextField = lengthSpace;
          newSpace = new string[lengthSpace + nextList.Count];
          if (nextField != 0)
          {
            teamobject.CopyTo(newSpace, 0);
          }
          nextList.CopyTo(newSpace, nextField);
          if (newSpace != null)
          {
            obj.PowerUpsReward = newSpace;
          }
        }
        break;
        // Unknown top-level fields still create obj, so a message holding only unknown fields
        // returns an instance, then the field is skipped.
        default:
        {
          if (obj == null)
          {
            obj = new PBConfig.RewardConfig();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          source.SkipField();
        }
        break;
      }
    }
    // A message with no fields at all still yields a new, registered instance.
    if (obj == null)
    {
      obj = new PBConfig.RewardConfig();
      ProtoBuf.ProtoReader.NoteObject(obj, source);
    }
    return obj;
  }
  /// <summary>
  /// Emits each table pair as a repeated, length-delimited field 1; how the key and value are laid
  /// out inside the entry is left to the KeyValuePair Write overload. An empty table writes nothing
  /// and reads back empty.
  /// </summary>
  private static void Write(PBConfig.RoomConfigDict obj, ProtoBuf.ProtoWriter dest)
  {
    // Only the exact type is accepted; a subclass makes ThrowUnexpectedSubtype throw rather than
    // being written as this type.
    if (((object)obj).GetType() != typeof(PBConfig.RoomConfigDict))
    {
      System.Type expected = typeof(PBConfig.RoomConfigDict);
      TypeModel.ThrowUnexpectedSubtype(expected, ((object)obj).GetType());
    }
    // Entries go out in the dictionary's enumeration order; the reader does not depend on that
    // order.
    foreach (System.Collections.Generic.KeyValuePair<string, PBConfig.RoomConfig> item in (System.Collections.Generic.Dictionary<string, PBConfig.RoomConfig>)obj)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
      // StartSubItem reserves room for the length prefix that EndSubItem fills in once the entry's
      // bytes are known; null gives the writer no instance to track for the entry.
      ProtoBuf.SubItemToken mapToken = ProtoBuf.ProtoWriter.StartSubItem((object)null, dest);
      Write(item, dest);
      ProtoBuf.ProtoWriter.EndSubItem(mapToken, dest);
    }
  }
  /// <summary>
  /// Decodes a room table: each field-1 occurrence is one length-delimited entry, turned into a
  /// pair by the KeyValuePair Read overload and added to obj. Entries spread over several runs of
  /// field 1 all land in the same instance.
  /// </summary>
  private static PBConfig.RoomConfigDict Read(PBConfig.RoomConfigDict obj, ProtoBuf.ProtoReader source)
  {
    int token;
    while ((token = source.ReadFieldHeader()) > (int)0)
    {
      switch (token)
      {
        case 1:
        {
          if (obj == null)
          {
            obj = new PBConfig.RoomConfigDict();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          if ((object)obj == null)
          {
            obj = new PBConfig.RoomConfigDict();
          }
          // nextField is 1 here and keeps the do-while on consecutive table entries.
          int nextField = source.FieldNumber;
          do
          {
            PBConfig.RoomConfigDict writeSpace = obj;
            // Each entry starts from a default pair and is filled within the entry's bounds.
            System.Collections.Generic.KeyValuePair<string, PBConfig.RoomConfig> variableDecl = default(System.Collections.Generic.KeyValuePair<string, PBConfig.RoomConfig>);
            System.Collections.Generic.KeyValuePair<string, PBConfig.RoomConfig> extraVar = variableDecl;
            // After EndSubItem the pair is added with ICollection<KeyValuePair>.Add, not an
            // indexer as in the string-to-long maps, so a repeated key follows Add's behaviour
            // instead of last-one-wins.
            global::ProtoBuf.SubItemToken innerToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
            var ararg1 = Read(extraVar, source);
            global::ProtoBuf.ProtoReader.EndSubItem(innerToken, source);
            ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, PBConfig.RoomConfig>>)writeSpace).Add(ararg1);
          }
          while (source.TryReadFieldHeader(nextField));
        }
        break;
        default:
        {
          if (obj == null)
          {
            obj = new PBConfig.RoomConfigDict();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          source.SkipField();
        }
        break;
      }
    }
    if (obj == null)
    {
      obj = new PBConfig.RoomConfigDict();
      ProtoBuf.ProtoReader.NoteObject(obj, source);
    }
    return obj;
  }
  /// <summary>
  /// Same entry-per-field-1 layout as the room table, for RoomSequenceConfig values, with the same
  /// exact-type check.
  /// </summary>
  private static void Write(PBConfig.RoomSequenceConfigDict obj, ProtoBuf.ProtoWriter dest)
  {
    if (((object)obj).GetType() != typeof(PBConfig.RoomSequenceConfigDict))
    {
      System.Type expected = typeof(PBConfig.RoomSequenceConfigDict);
      TypeModel.ThrowUnexpectedSubtype(expected, ((object)obj).GetType());
    }
    foreach (System.Collections.Generic.KeyValuePair<string, PBConfig.RoomSequenceConfig> item in (System.Collections.Generic.Dictionary<string, PBConfig.RoomSequenceConfig>)obj)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
      ProtoBuf.SubItemToken mapToken = ProtoBuf.ProtoWriter.StartSubItem((object)null, dest);
      Write(item, dest);
      ProtoBuf.ProtoWriter.EndSubItem(mapToken, dest);
    }
  }
  /// <summary>
  /// Reads room-sequence entries exactly as the room table does: field 1 repeated, each entry
  /// decoded by the pair overload and added with ICollection.Add.
  /// </summary>
  private static PBConfig.RoomSequenceConfigDict Read(PBConfig.RoomSequenceConfigDict obj, ProtoBuf.ProtoReader source)
  {
    int token;
    while ((token = source.ReadFieldHeader()) > (int)0)
    {
      switch (token)
      {
        case 1:
        {
          if (obj == null)
          {
            obj = new PBConfig.RoomSequenceConfigDict();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          if ((object)obj == null)
          {
            obj = new PBConfig.RoomSequenceConfigDict();
          }
          // Consecutive field-1 headers are consumed here; a field-1 run broken by other fields
          // re-enters this case and keeps adding to the same obj.
          int nextField = source.FieldNumber;
          do
          {
            PBConfig.RoomSequenceConfigDict writeSpace = obj;
            System.Collections.Generic.KeyValuePair<string, PBConfig.RoomSequenceConfig> variableDecl = default(System.Collections.Generic.KeyValuePair<string, PBConfig.RoomSequenceConfig>);
            System.Collections.Generic.KeyValuePair<string, PBConfig.RoomSequenceConfig> extraVar = variableDecl;
            global::ProtoBuf.SubItemToken innerToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
            var ararg1 = Read(extraVar, source);
            global::ProtoBuf.ProtoReader.EndSubItem(innerToken, source);
            ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, PBConfig.RoomSequenceConfig>>)writeSpace).Add(ararg1);
          }
          while (source.TryReadFieldHeader(nextField));
        }
        break;
        default:
        {
          if (obj == null)
          {
            obj = new PBConfig.RoomSequenceConfigDict();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          source.SkipField();
        }
        break;
      }
    }
    if (obj == null)
    {
      obj = new PBConfig.RoomSequenceConfigDict();
      ProtoBuf.ProtoReader.NoteObject(obj, source);
    }
    return obj;
  }
  /// <summary>
  /// Writes social reward entries with the same layout as the other tables: one length-delimited
  /// field 1 per pair.
  /// </summary>
  private static void Write(PBConfig.SocialRewardConfigDict obj, ProtoBuf.ProtoWriter dest)
  {
    if (((object)obj).GetType() != typeof(PBConfig.SocialRewardConfigDict))
    {
      System.Type expected = typeof(PBConfig.SocialRewardConfigDict);
      TypeModel.ThrowUnexpectedSubtype(expected, ((object)obj).GetType());
    }
    foreach (System.Collections.Generic.KeyValuePair<string, PBConfig.SocialRewardConfig> item in (System.Collections.Generic.Dictionary<string, PBConfig.SocialRewardConfig>)obj)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
      ProtoBuf.SubItemToken mapToken = ProtoBuf.ProtoWriter.StartSubItem((object)null, dest);
      Write(item, dest);
      ProtoBuf.ProtoWriter.EndSubItem(mapToken, dest);
    }
  }
  /// <summary>
  /// Reads social reward entries; an input with no field 1 returns an empty, registered instance.
  /// </summary>
  private static PBConfig.SocialRewardConfigDict Read(PBConfig.SocialRewardConfigDict obj, ProtoBuf.ProtoReader source)
  {
    int token;
    while ((token = source.ReadFieldHeader()) > (int)0)
    {
      switch (token)
      {
        case 1:
        {
          if (obj == null)
          {
            obj = new PBConfig.SocialRewardConfigDict();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          if ((object)obj == null)
          {
            obj = new PBConfig.SocialRewardConfigDict();
          }
          // Loops over consecutive field-1 entries, each bounded by its own sub-item token.
          int nextField = source.FieldNumber;
          do
          {
            PBConfig.SocialRewardConfigDict writeSpace = obj;
            System.Collections.Generic.KeyValuePair<string, PBConfig.SocialRewardConfig> variableDecl = default(System.Collections.Generic.KeyValuePair<string, PBConfig.SocialRewardConfig>);
            System.Collections.Generic.KeyValuePair<string, PBConfig.SocialRewardConfig> extraVar = variableDecl;
            global::ProtoBuf.SubItemToken innerToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
            var ararg1 = Read(extraVar, source);
            global::ProtoBuf.ProtoReader.EndSubItem(innerToken, source);
            ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, PBConfig.SocialRewardConfig>>)writeSpace).Add(ararg1);
          }
          while (source.TryReadFieldHeader(nextField));
        }
        break;
        default:
        {
          if (obj == null)
          {
            obj = new PBConfig.SocialRewardConfigDict();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          source.SkipField();
        }
        break;
      }
    }
    if (obj == null)
    {
      obj = new PBConfig.SocialRewardConfigDict();
      ProtoBuf.ProtoReader.NoteObject(obj, source);
    }
    return obj;
  }
  /// <summary>
  /// Writes field 1 as a varint and field 2 as a 4-byte float, omitting each when it is zero.
  /// Because -0f equals 0f, a negative-zero Bonus is omitted too and reads back as whatever the
  /// property holds by default.
  /// </summary>
  private static void Write(PBConfig.StreakBonus obj, ProtoBuf.ProtoWriter dest)
  {
    if (((object)obj).GetType() != typeof(PBConfig.StreakBonus))
    {
      System.Type expected = typeof(PBConfig.StreakBonus);
      TypeModel.ThrowUnexpectedSubtype(expected, ((object)obj).GetType());
    }
    int baseValue = ((PBConfig.StreakBonus)obj).NumberOfConsecutiveWins;
    // A zero count is not written, and the reader leaves an absent field untouched, so zero and
    // absent look the same on the wire.
    if (baseValue != (int)0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(baseValue, dest);
    }
    float baseValue_3 = ((PBConfig.StreakBonus)obj).Bonus;
    // NaN compares unequal to 0f, so a NaN Bonus is still written.
    if (baseValue_3 != 0f)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed32, dest);
      ProtoBuf.ProtoWriter.WriteSingle(baseValue_3, dest);
    }
  }
  /// <summary>
  /// Fields may arrive in any order, and a field repeated in the stream overwrites the earlier
  /// value, so the last one wins.
  /// </summary>
  private static PBConfig.StreakBonus Read(PBConfig.StreakBonus obj, ProtoBuf.ProtoReader source)
  {
    int token;
    while ((token = source.ReadFieldHeader()) > (int)0)
    {
      switch (token)
      {
        case 1:
        {
          if (obj == null)
          {
            obj = new PBConfig.StreakBonus();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          int baseValue = source.ReadInt32();
          ((PBConfig.StreakBonus)obj).NumberOfConsecutiveWins = baseValue;
        }
        break;
        case 2:
        {
          if (obj == null)
          {
            obj = new PBConfig.StreakBonus();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          // ReadSingle expects the fixed 4-byte encoding that Write uses for field 2.
          float baseValue_2 = source.ReadSingle();
          ((PBConfig.StreakBonus)obj).Bonus = baseValue_2;
        }
        break;
        default:
        {
          if (obj == null)
          {
            obj = new PBConfig.StreakBonus();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          source.SkipField();
        }
        break;
      }
    }
    if (obj == null)
    {
      obj = new PBConfig.StreakBonus();
      ProtoBuf.ProtoReader.NoteObject(obj, source);
    }
    return obj;
  }
  /// <summary>
  /// Writes streak reward entries with the same one-field-1-per-pair layout as the other tables.
  /// </summary>
  private static void Write(PBConfig.StreakRewardConfigDict obj, ProtoBuf.ProtoWriter dest)
  {
    if (((object)obj).GetType() != typeof(PBConfig.StreakRewardConfigDict))
    {
      System.Type expected = typeof(PBConfig.StreakRewardConfigDict);
      TypeModel.ThrowUnexpectedSubtype(expected, ((object)obj).GetType());
    }
    foreach (System.Collections.Generic.KeyValuePair<string, PBConfig.StreakRewardConfig> item in (System.Collections.Generic.Dictionary<string, PBConfig.StreakRewardConfig>)obj)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
      ProtoBuf.SubItemToken mapToken = ProtoBuf.ProtoWriter.StartSubItem((object)null, dest);
      Write(item, dest);
      ProtoBuf.ProtoWriter.EndSubItem(mapToken, dest);
    }
  }
  /// <summary>
  /// Reads streak reward entries into obj with ICollection.Add, merging into a passed-in instance.
  /// </summary>
  private static PBConfig.StreakRewardConfigDict Read(PBConfig.StreakRewardConfigDict obj, ProtoBuf.ProtoReader source)
  {
    int token;
    while ((token = source.ReadFieldHeader()) > (int)0)
    {
      switch (token)
      {
        case 1:
        {
          if (obj == null)
          {
            obj = new PBConfig.StreakRewardConfigDict();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          if ((object)obj == null)
          {
            obj = new PBConfig.StreakRewardConfigDict();
          }
          // Keeps consuming entries while the next header is field 1 again.
          int nextField = source.FieldNumber;
          do
          {
            PBConfig.StreakRewardConfigDict writeSpace = obj;
            System.Collections.Generic.KeyValuePair<string, PBConfig.StreakRewardConfig> variableDecl = default(System.Collections.Generic.KeyValuePair<string, PBConfig.StreakRewardConfig>);
            System.Collections.Generic.KeyValuePair<string, PBConfig.StreakRewardConfig> extraVar = variableDecl;
            global::ProtoBuf.SubItemToken innerToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
            var ararg1 = Read(extraVar, source);
            global::ProtoBuf.ProtoReader.EndSubItem(innerToken, source);
            ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, PBConfig.StreakRewardConfig>>)writeSpace).Add(ararg1);
          }
          while (source.TryReadFieldHeader(nextField));
        }
        break;
        default:
        {
          if (obj == null)
          {
            obj = new PBConfig.StreakRewardConfigDict();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          source.SkipField();
        }
        break;
      }
    }
    if (obj == null)
    {
      obj = new PBConfig.StreakRewardConfigDict();
      ProtoBuf.ProtoReader.NoteObject(obj, source);
    }
    return obj;
  }
  /// <summary>
  /// The Price map is written inline: each entry is a field-1 sub-message holding key field 1 and
  /// value field 2. A null map writes nothing.
  /// </summary>
  private static void Write(PBConfig.StreakSavePrice obj, ProtoBuf.ProtoWriter dest)
  {
    if (((object)obj).GetType() != typeof(PBConfig.StreakSavePrice))
    {
      System.Type expected = typeof(PBConfig.StreakSavePrice);
      TypeModel.ThrowUnexpectedSubtype(expected, ((object)obj).GetType());
    }
    System.Collections.Generic.Dictionary<string, long> value = ((PBConfig.StreakSavePrice)obj).Price;
    if (value != null)
    {
      foreach (System.Collections.Generic.KeyValuePair<string, long> mapEntry in value)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
        // The entry header and sub-item are always written, even when both key and value are then
        // omitted, so every pair survives the round trip.
        ProtoBuf.SubItemToken mapToken = ProtoBuf.ProtoWriter.StartSubItem((object)null, dest);
        string baseValue = mapEntry.Key;
        if (baseValue != (string)null)
        {
          // An empty key is not written; the reader's default key is the empty string, which
          // restores it.
          if (""!=baseValue)
          {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(baseValue, dest);
          }
        }
        long baseValue_2 = mapEntry.Value;
        // A zero price is left out of the entry, and the reader's default of 0 restores it, so the
        // key is kept with value 0.
        if (baseValue_2 != 0L)
        {
          ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
          ProtoBuf.ProtoWriter.WriteInt64(baseValue_2, dest);
        }
        ProtoBuf.ProtoWriter.EndSubItem(mapToken, dest);
      }
    }
  }
  /// <summary>
  /// Decodes the Price map with the same inline entry reading as the reward maps, merging into any
  /// dictionary already on obj.
  /// </summary>
  private static PBConfig.StreakSavePrice Read(PBConfig.StreakSavePrice obj, ProtoBuf.ProtoReader source)
  {
    int token;
    while ((token = source.ReadFieldHeader()) > (int)0)
    {
      switch (token)
      {
        case 1:
        {
          if (obj == null)
          {
            obj = new PBConfig.StreakSavePrice();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          // An existing Price dictionary is reused, so a passed-in obj keeps entries whose keys
          // the stream does not mention.
          System.Collections.Generic.Dictionary<string, long> mapobject = obj.Price;
          if (mapobject == null)
          {
            mapobject = new System.Collections.Generic.Dictionary<string, long>();
          }
          do
          {
            string maprkey = "";
            long maprvalue;
            maprvalue = default(long);
            global::ProtoBuf.SubItemToken mapToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
            int mapheader;
            while ((mapheader = source.ReadFieldHeader()) > 0)
            {
              switch (mapheader)
              {
                case 1:
                {
                  maprkey = source.ReadString();
                }
                break;
                case 2:
                {
                  maprvalue = source.ReadInt64();
                }
                break;
                default:
                {
                  source.SkipField();
                }
                break;
              }
            }
            global::ProtoBuf.ProtoReader.EndSubItem(mapToken, source);
            // A repeated key overwrites rather than throws.
            mapobject[maprkey] = maprvalue;
          }
          while (source.TryReadFieldHeader(1));
          if (mapobject != null)
          {
            obj.Price = mapobject;
          }
        }
        break;
        default:
        {
          if (obj == null)
          {
            obj = new PBConfig.StreakSavePrice();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          source.SkipField();
        }
        break;
      }
    }
    if (obj == null)
    {
      obj = new PBConfig.StreakSavePrice();
      ProtoBuf.ProtoReader.NoteObject(obj, source);
    }
    return obj;
  }
  /// <summary>
  /// Writes each timer unpacked, as its own field-1 varint; a null or empty array writes nothing,
  /// and reading that back appends no values.
  /// </summary>
  private static void Write(PBConfig.TeamVersusTeamConfig obj, ProtoBuf.ProtoWriter dest)
  {
    if (((object)obj).GetType() != typeof(PBConfig.TeamVersusTeamConfig))
    {
      System.Type expected = typeof(PBConfig.TeamVersusTeamConfig);
      TypeModel.ThrowUnexpectedSubtype(expected, ((object)obj).GetType());
    }
    int[] listItems = ((PBConfig.TeamVersusTeamConfig)obj).AutoStartTimers;
    if (listItems != null)
    {
      int[] listCopy = listItems;
      foreach (int item in listCopy)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        // WriteInt32 uses a plain varint, so a negative timer takes the full ten-byte varint form
        // on the wire.
        ProtoBuf.ProtoWriter.WriteInt32(item, dest);
      }
    }
  }
  /// <summary>
  /// Decodes the timer list in either protobuf encoding and appends the values after any array
  /// already on obj.
  /// </summary>
  private static PBConfig.TeamVersusTeamConfig Read(PBConfig.TeamVersusTeamConfig obj, ProtoBuf.ProtoReader source)
  {
    int token;
    while ((token = source.ReadFieldHeader()) > (int)0)
    {
      switch (token)
      {
        case 1:
        {
          if (obj == null)
          {
            obj = new PBConfig.TeamVersusTeamConfig();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          int[] teamobject = obj.AutoStartTimers;
          int[] newSpace;
          System.Collections.Generic.List<int> nextList = new System.Collections.Generic.List<int>();
          int nextField;
          // Unpacked input has one field-1 header per value, as Write emits; packed input
          // (length-delimited wire type) holds all values in one block of back-to-back varints.
          if (source.WireType != ProtoBuf.WireType.String)
          {
            nextField = source.FieldNumber;
            // The unpacked loop stops at the first header that is not field 1; a later run
            // re-enters this case and appends again.
            do
            {
              nextList.Add(source.ReadInt32());
            }
            while (source.TryReadFieldHeader(nextField));
          }
          else
          {
            global::ProtoBuf.SubItemToken innerToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
            while (true)
            {
              // HasSubValue reports whether unread bytes remain inside the packed block, so the
              // loop ends exactly at the block's end.
              if (!global::ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
              {
                break;
              }
              nextList.Add(source.ReadInt32());
            }
            global::ProtoBuf.ProtoReader.EndSubItem(innerToken, source);
          }
          int[] writeSpace = teamobject;
          int lengthSpace;
          if (teamobject == null)
          {
            lengthSpace = 0;
          }
          else
          {
            lengthSpace = writeSpace.Length;
          }
          // nextField now holds the old array length and serves as the copy offset; for example,
          // existing [10,20] plus packed 30,40,50 gives [10,20,30,40,50].
          nextField = lengthSpace;
          newSpace = new int[lengthSpace + nextList.Count];
          if (nextField != 0)
          {
            teamobject.CopyTo(newSpace, 0);
          }
          nextList.CopyTo(newSpace, nextField);
          if (newSpace != null)
          {
            obj.AutoStartTimers = newSpace;
          }
        }
        break;
        default:
        {
          if (obj == null)
          {
            obj = new PBConfig.TeamVersusTeamConfig();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          source.SkipField();
        }
        break;
      }
    }
    if (obj == null)
    {
      obj = new PBConfig.TeamVersusTeamConfig();
      ProtoBuf.ProtoReader.NoteObject(obj, source);
    }
    return obj;
  }
  /// <summary>
  /// Writes text entries with the same table layout: a length-delimited field 1 per pair, contents
  /// via the pair overload.
  /// </summary>
  private static void Write(PBConfig.TextConfigDict obj, ProtoBuf.ProtoWriter dest)
  {
    if (((object)obj).GetType() != typeof(PBConfig.TextConfigDict))
    {
      System.Type expected = typeof(PBConfig.TextConfigDict);
      TypeModel.ThrowUnexpectedSubtype(expected, ((object)obj).GetType());
    }
    foreach (System.Collections.Generic.KeyValuePair<string, PBConfig.TextConfig> item in (System.Collections.Generic.Dictionary<string, PBConfig.TextConfig>)obj)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
      ProtoBuf.SubItemToken mapToken = ProtoBuf.ProtoWriter.StartSubItem((object)null, dest);
      Write(item, dest);
      ProtoBuf.ProtoWriter.EndSubItem(mapToken, dest);
    }
  }
  /// <summary>
  /// Reads text entries into obj, one pair per field-1 occurrence, added with ICollection.Add.
  /// </summary>
  private static PBConfig.TextConfigDict Read(PBConfig.TextConfigDict obj, ProtoBuf.ProtoReader source)
  {
    int token;
    while ((token = source.ReadFieldHeader()) > (int)0)
    {
      switch (token)
      {
        case 1:
        {
          if (obj == null)
          {
            obj = new PBConfig.TextConfigDict();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          if ((object)obj == null)
          {
            obj = new PBConfig.TextConfigDict();
          }
          // nextField is 1, keeping the loop on consecutive text entries.
          int nextField = source.FieldNumber;
          do
          {
            PBConfig.TextConfigDict writeSpace = obj;
            System.Collections.Generic.KeyValuePair<string, PBConfig.TextConfig> variableDecl = default(System.Collections.Generic.KeyValuePair<string, PBConfig.TextConfig>);
            System.Collections.Generic.KeyValuePair<string, PBConfig.TextConfig> extraVar = variableDecl;
            global::ProtoBuf.SubItemToken innerToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
            var ararg1 = Read(extraVar, source);
            global::ProtoBuf.ProtoReader.EndSubItem(innerToken, source);
            ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, PBConfig.TextConfig>>)writeSpace).Add(ararg1);
          }
          while (source.TryReadFieldHeader(nextField));
        }
        break;
        default:
        {
          if (obj == null)
          {
            obj = new PBConfig.TextConfigDict();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          source.SkipField();
        }
        break;
      }
    }
    if (obj == null)
    {
      obj = new PBConfig.TextConfigDict();
      ProtoBuf.ProtoReader.NoteObject(obj, source);
    }
    return obj;
  }
  /// <summary>
  /// Writes tile entries with the same one-field-1-per-pair layout as the other tables.
  /// </summary>
  private static void Write(PBConfig.TilesConfigDict obj, ProtoBuf.ProtoWriter dest)
  {
    if (((object)obj).GetType() != typeof(PBConfig.TilesConfigDict))
    {
      System.Type expected = typeof(PBConfig.TilesConfigDict);
      TypeModel.ThrowUnexpectedSubtype(expected, ((object)obj).GetType());
    }
    foreach (System.Collections.Generic.KeyValuePair<string, PBConfig.TilesConfig> item in (System.Collections.Generic.Dictionary<string, PBConfig.TilesConfig>)obj)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
      ProtoBuf.SubItemToken mapToken = ProtoBuf.ProtoWriter.StartSubItem((object)null, dest);
      Write(item, dest);
      ProtoBuf.ProtoWriter.EndSubItem(mapToken, dest);
    }
  }
  /// <summary>
  /// Reads tile entries the same way, merging into a passed-in instance or creating one on the
  /// first field.
  /// </summary>
  private static PBConfig.TilesConfigDict Read(PBConfig.TilesConfigDict obj, ProtoBuf.ProtoReader source)
  {
    int token;
    while ((token = source.ReadFieldHeader()) > (int)0)
    {
      switch (token)
      {
        case 1:
        {
          if (obj == null)
          {
            obj = new PBConfig.TilesConfigDict();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          if ((object)obj == null)
          {
            obj = new PBConfig.TilesConfigDict();
          }
          // Loops while the next header is field 1, each entry read inside its own sub-item
          // bounds.
          int nextField = source.FieldNumber;
          do
          {
            PBConfig.TilesConfigDict writeSpace = obj;
            System.Collections.Generic.KeyValuePair<string, PBConfig.TilesConfig> variableDecl = default(System.Collections.Generic.KeyValuePair<string, PBConfig.TilesConfig>);
            System.Collections.Generic.KeyValuePair<string, PBConfig.TilesConfig> extraVar = variableDecl;
            global::ProtoBuf.SubItemToken innerToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
            var ararg1 = Read(extraVar, source);
            global::ProtoBuf.ProtoReader.EndSubItem(innerToken, source);
            ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, PBConfig.TilesConfig>>)writeSpace).Add(ararg1);
          }
          while (source.TryReadFieldHeader(nextField));
        }
        break;
        default:
        {
          if (obj == null)
          {
            obj = new PBConfig.TilesConfigDict();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          source.SkipField();
        }
        break;
      }
    }
    if (obj == null)
    {
      obj = new PBConfig.TilesConfigDict();
      ProtoBuf.ProtoReader.NoteObject(obj, source);
    }
    return obj;
  }
  /// <summary>
  /// Writes Start and End as field 1 and field 2 in the 8-byte double encoding, each omitted when
  /// exactly zero. A zero Start alone writes only field 2.
  /// </summary>
  private static void Write(PBConfig.TimeRange obj, ProtoBuf.ProtoWriter dest)
  {
    if (((object)obj).GetType() != typeof(PBConfig.TimeRange))
    {
      System.Type expected = typeof(PBConfig.TimeRange);
      TypeModel.ThrowUnexpectedSubtype(expected, ((object)obj).GetType());
    }
    double dbaseValue = ((PBConfig.TimeRange)obj).Start;
    if (dbaseValue != 0d)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Fixed64, dest);
      ProtoBuf.ProtoWriter.WriteDouble(dbaseValue, dest);
    }
    double dbaseValue_3 = ((PBConfig.TimeRange)obj).End;
    if (dbaseValue_3 != 0d)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed64, dest);
      ProtoBuf.ProtoWriter.WriteDouble(dbaseValue_3, dest);
    }
  }
  /// <summary>
  /// Decodes Start from field 1 and End from field 2 as 8-byte doubles; the values are stored as
  /// read, without comparing Start and End.
  /// </summary>
  private static PBConfig.TimeRange Read(PBConfig.TimeRange obj, ProtoBuf.ProtoReader source)
  {
    int token;
    while ((token = source.ReadFieldHeader()) > (int)0)
    {
      switch (token)
      {
        case 1:
        {
          if (obj == null)
          {
            obj = new PBConfig.TimeRange();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          // ReadDouble expects the fixed 8-byte encoding that Write uses.
          double dbaseValue = source.ReadDouble();
          ((PBConfig.TimeRange)obj).Start = dbaseValue;
        }
        break;
        case 2:
        {
          if (obj == null)
          {
            obj = new PBConfig.TimeRange();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          double dbaseValue_2 = source.ReadDouble();
          ((PBConfig.TimeRange)obj).End = dbaseValue_2;
        }
        break;
        default:
        {
          if (obj == null)
          {
            obj = new PBConfig.TimeRange();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          source.SkipField();
        }
        break;
      }
    }
    // With no fields present, the new instance keeps its constructed Start and End.
    if (obj == null)
    {
      obj = new PBConfig.TimeRange();
      ProtoBuf.ProtoReader.NoteObject(obj, source);
    }
    return obj;
  }
}
