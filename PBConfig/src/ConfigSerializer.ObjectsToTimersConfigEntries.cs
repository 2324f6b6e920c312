/*
 * Converts named settings entries, each a text key paired with one settings object, to and from
 * the protobuf binary format, with a Write and a Read overload per settings type. Every entry is a
 * small message of its own: field 1 holds the key as a string and field 2 holds the settings
 * object as a nested, length-prefixed message. Write emits field 1 and then field 2, and leaves
 * out any part that is null. Read starts from the pair it is given, lets each field it meets
 * replace that part, and returns a new pair. Both sides pass the settings object to the
 * PBConfig.PBConfig base overload, which wraps it in its subtype tag, so these methods depend on
 * that overload and on the protobuf-net reader or writer being placed at the start of the entry's
 * contents.
 */
using PBConfig;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class ConfigSerializer : TypeModel
{
   /// <summary>
   /// Reads one ObjectsConfig entry from the reader's current message and returns it merged over
   /// the pair passed in; the caller's obj is only a starting point.
   /// </summary>
   private static KeyValuePair<string, ObjectsConfig> Read(
      KeyValuePair<string, ObjectsConfig> obj, ProtoReader reader) {
    // Starting from the incoming key and value means a field missing from the stream leaves that
    // part as it was, so an entry holding only field 2 keeps obj.Key.
    string key = obj.Key;
    ObjectsConfig value = obj.Value;
    int field;
    // ReadFieldHeader returns 0 when the current message or sub-item has no more fields, which
    // ends the loop; the cases can arrive in any order and any number of times.
    while ((field = reader.ReadFieldHeader()) > 0) {
      switch (field) {
        case 1:
          string key2 = reader.ReadString();
          // A null result keeps the key already held rather than erasing it.
          if (key2 != null) {
            key = key2;
          }
          break;
        case 2:
          ObjectsConfig object2 = value;
          // StartSubItem reads the length prefix and limits the reader to the nested bytes, so the
          // nested Read cannot run past the end of this value.
          SubItemToken token = ProtoReader.StartSubItem(reader);
          // The value held so far is handed to the nested Read; a second field 2 in the same entry
          // therefore receives whatever the first one produced.
          ObjectsConfig value2 = (ObjectsConfig) Read((PBConfig.PBConfig) object2, reader);
          // EndSubItem must get the token from the matching StartSubItem; skipping it or pairing
          // it wrongly leaves the reader out of step with the fields that follow.
          ProtoReader.EndSubItem(token, reader);
          if (value2 != null) {
            value = value2;
          }
          break;
        default:
          // Unknown field numbers are skipped instead of failing, so an entry that carries extra
          // fields still loads its key and value.
          reader.SkipField();
          break;
      }
    }

    // KeyValuePair is an immutable struct, so the result is always a new pair and callers must use
    // the returned value.
    obj = new KeyValuePair<string, ObjectsConfig>(key, value);
    return obj;
   }
   
   /// <summary>
   /// Writes one PlayerConstantsConfig entry as field 1 (key) then field 2 (value); a null key or
   /// null value is left out, so an entry with both null writes no bytes.
   /// </summary>
   private static void Write(
      KeyValuePair<string, PlayerConstantsConfig> obj, ProtoWriter writer) {
    string key = obj.Key;
    if (key != null) {
      // WireType.String is protobuf's length-delimited wire type, the type used for both strings
      // and nested messages.
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      ProtoWriter.WriteString(key, writer);
    }
    PlayerConstantsConfig value = obj.Value;
    if (value != null) {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      // The token ties this StartSubItem to the EndSubItem below, which writes the nested
      // message's length; the nested Write must run between them.
      SubItemToken token = ProtoWriter.StartSubItem(value, writer);
      Write((PBConfig.PBConfig) value, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
  }
   
   /// <summary>
   /// Reads one PlayerConstantsConfig entry using the same scheme: fields override the incoming
   /// pair, and unknown fields are skipped.
   /// </summary>
   private static KeyValuePair<string, PlayerConstantsConfig> Read(
      KeyValuePair<string, PlayerConstantsConfig> obj, ProtoReader reader) {
    string key = obj.Key;
    PlayerConstantsConfig value = obj.Value;
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) {
      switch (field) {
        case 1:
          string key2 = reader.ReadString();
          // When field 1 appears twice, the last value wins; reading key "a" and then key "b" ends
          // with key "b".
          if (key2 != null) {
            key = key2;
          }
          break;
        case 2:
          PlayerConstantsConfig object2 = value;
          // The reader stays inside the nested message until EndSubItem, so every field that the
          // nested Read consumes belongs to the value.
          SubItemToken token = ProtoReader.StartSubItem(reader);
          PlayerConstantsConfig value2 = (PlayerConstantsConfig) Read((PBConfig.PBConfig) object2, reader);
          ProtoReader.EndSubItem(token, reader);
          // If the nested Read returns null, the value from the incoming pair or from an earlier
          // field 2 is kept.
          if (value2 != null) {
            value = value2;
          }
          break;
        default:
          // SkipField uses the header's wire type to know how many bytes to step over.
          reader.SkipField();
          break;
      }
    }

    // Both parts are written back into a new pair because the struct passed in cannot be changed
    // in place.
    obj = new KeyValuePair<string, PlayerConstantsConfig>(key, value);
    return obj;
   }
   
   /// <summary>
   /// Writes one PlayerLevelConfig entry; the key "lv" becomes header byte 10 ((1 &lt;&lt; 3) | 2),
   /// a length byte 2 and the two UTF-8 bytes.
   /// </summary>
   private static void Write(
      KeyValuePair<string, PlayerLevelConfig> obj, ProtoWriter writer) {
    string key = obj.Key;
    if (key != null) {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      ProtoWriter.WriteString(key, writer);
    }
    PlayerLevelConfig value = obj.Value;
    if (value != null) {
      // Field 2 with the length-delimited wire type encodes as header byte 18 ((2 << 3) | 2),
      // followed by the value's length and its bytes.
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem(value, writer);
      // The base overload wraps the body in PlayerLevelConfig's subtype tag, as the other pair
      // writers do.
      Write((PBConfig.PBConfig) value, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
  }
   
   /// <summary>
   /// Reads one PlayerLevelConfig entry, starting from obj and replacing only the parts that the
   /// stream supplies.
   /// </summary>
   private static KeyValuePair<string, PlayerLevelConfig> Read(
      KeyValuePair<string, PlayerLevelConfig> obj, ProtoReader reader) {
    string key = obj.Key;
    PlayerLevelConfig value = obj.Value;
    int field;
    // An empty entry, where the first header read is already 0, returns obj's key and value
    // unchanged.
    while ((field = reader.ReadFieldHeader()) > 0) {
      switch (field) {
        case 1:
          string key2 = reader.ReadString();
          if (key2 != null) {
            key = key2;
          }
          break;
        case 2:
          PlayerLevelConfig object2 = value;
          SubItemToken token = ProtoReader.StartSubItem(reader);
          // The nested Read gets the reader already bounded to this value's bytes.
          PlayerLevelConfig value2 = (PlayerLevelConfig) Read((PBConfig.PBConfig) object2, reader);
          ProtoReader.EndSubItem(token, reader);
          if (value2 != null) {
            value = value2;
          }
          break;
        default:
          // Fields other than 1 and 2 are skipped, so they are dropped when the entry is written
          // back out.
          reader.SkipField();
          break;
      }
    }

    obj = new KeyValuePair<string, PlayerLevelConfig>(key, value);
    return obj;
   }
   
   /// <summary>
   /// Writes one PopcornConfig entry; the key always goes before the value, though Read does not
   /// need that order.
   /// </summary>
   private static void Write(
      KeyValuePair<string, PopcornConfig> obj, ProtoWriter writer) {
    string key = obj.Key;
    if (key != null) {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      ProtoWriter.WriteString(key, writer);
    }
    PopcornConfig value = obj.Value;
    if (value != null) {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      // The nested message's length is known only after its contents are written, which is why
      // Write runs between StartSubItem and EndSubItem.
      SubItemToken token = ProtoWriter.StartSubItem(value, writer);
      Write((PBConfig.PBConfig) value, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
  }
   
   /// <summary>
   /// Reads one PopcornConfig entry; a value written as null on the Write side is absent here, so
   /// the incoming obj.Value survives.
   /// </summary>
   private static KeyValuePair<string, PopcornConfig> Read(
      KeyValuePair<string, PopcornConfig> obj, ProtoReader reader) {
    string key = obj.Key;
    PopcornConfig value = obj.Value;
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) {
      switch (field) {
        case 1:
          string key2 = reader.ReadString();
          if (key2 != null) {
            key = key2;
          }
          break;
        case 2:
          PopcornConfig object2 = value;
          SubItemToken token = ProtoReader.StartSubItem(reader);
          // The value held so far is passed in, so a second field 2 in the entry reaches the
          // nested Read with the first one's result.
          PopcornConfig value2 = (PopcornConfig) Read((PBConfig.PBConfig) object2, reader);
          ProtoReader.EndSubItem(token, reader);
          if (value2 != null) {
            value = value2;
          }
          break;
        default:
          reader.SkipField();
          break;
      }
    }

    // The key may still be obj.Key if field 1 never appeared.
    obj = new KeyValuePair<string, PopcornConfig>(key, value);
    return obj;
   }
   
   /// <summary>
   /// Writes one PowerUpsConfig entry in the two-field layout shared by every Write overload here.
   /// </summary>
   private static void Write(
      KeyValuePair<string, PowerUpsConfig> obj, ProtoWriter writer) {
    string key = obj.Key;
    if (key != null) {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      ProtoWriter.WriteString(key, writer);
    }
    PowerUpsConfig value = obj.Value;
    // A null value writes no field 2 at all rather than an empty message, so Read cannot tell it
    // from an entry that never had a value.
    if (value != null) {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem(value, writer);
      Write((PBConfig.PBConfig) value, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
  }
   
   /// <summary>
   /// Reads one PowerUpsConfig entry; the loop runs until ReadFieldHeader reports the end of this
   /// entry's bytes.
   /// </summary>
   private static KeyValuePair<string, PowerUpsConfig> Read(
      KeyValuePair<string, PowerUpsConfig> obj, ProtoReader reader) {
    string key = obj.Key;
    PowerUpsConfig value = obj.Value;
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) {
      switch (field) {
        case 1:
          string key2 = reader.ReadString();
          if (key2 != null) {
            key = key2;
          }
          break;
        case 2:
          PowerUpsConfig object2 = value;
          // The StartSubItem and EndSubItem pair must stay balanced even when the nested Read
          // returns null.
          SubItemToken token = ProtoReader.StartSubItem(reader);
          PowerUpsConfig value2 = (PowerUpsConfig) Read((PBConfig.PBConfig) object2, reader);
          ProtoReader.EndSubItem(token, reader);
          if (value2 != null) {
            value = value2;
          }
          break;
        default:
          reader.SkipField();
          break;
      }
    }

    obj = new KeyValuePair<string, PowerUpsConfig>(key, value);
    return obj;
   }
   
   /// <summary>
   /// Writes one ProfanityConfig entry; an empty key is not null, so it is still written as field 1
   /// with length 0.
   /// </summary>
   private static void Write(
      KeyValuePair<string, ProfanityConfig> obj, ProtoWriter writer) {
    string key = obj.Key;
    if (key != null) {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      ProtoWriter.WriteString(key, writer);
    }
    ProfanityConfig value = obj.Value;
    // Only a non-null value opens a nested message.
    if (value != null) {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem(value, writer);
      Write((PBConfig.PBConfig) value, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
  }
   
   /// <summary>
   /// Reads one ProfanityConfig entry; ReadString returns the key text, and only a null result is
   /// ignored.
   /// </summary>
   private static KeyValuePair<string, ProfanityConfig> Read(
      KeyValuePair<string, ProfanityConfig> obj, ProtoReader reader) {
    string key = obj.Key;
    ProfanityConfig value = obj.Value;
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) {
      switch (field) {
        case 1:
          string key2 = reader.ReadString();
          if (key2 != null) {
            key = key2;
          }
          break;
        case 2:
          ProfanityConfig object2 = value;
          SubItemToken token = ProtoReader.StartSubItem(reader);
          // The result goes back into value only when it is non-null.
          ProfanityConfig value2 = (ProfanityConfig) Read((PBConfig.PBConfig) object2, reader);
          ProtoReader.EndSubItem(token, reader);
          if (value2 != null) {
            value = value2;
          }
          break;
        default:
          reader.SkipField();
          break;
      }
    }

    obj = new KeyValuePair<string, ProfanityConfig>(key, value);
    return obj;
   }
   
   /// <summary>
   /// Writes one PromotionButtonConfig entry as key field 1 and nested value field 2.
   /// </summary>
   private static void Write(
      KeyValuePair<string, PromotionButtonConfig> obj, ProtoWriter writer) {
    string key = obj.Key;
    if (key != null) {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      ProtoWriter.WriteString(key, writer);
    }
    PromotionButtonConfig value = obj.Value;
    if (value != null) {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      // The writer keeps the nested message open until EndSubItem is called with this token.
      SubItemToken token = ProtoWriter.StartSubItem(value, writer);
      Write((PBConfig.PBConfig) value, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
  }
   
   /// <summary>
   /// Reads one PromotionButtonConfig entry and merges it over the pair passed in.
   /// </summary>
   private static KeyValuePair<string, PromotionButtonConfig> Read(
      KeyValuePair<string, PromotionButtonConfig> obj, ProtoReader reader) {
    string key = obj.Key;
    PromotionButtonConfig value = obj.Value;
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) {
      switch (field) {
        case 1:
          string key2 = reader.ReadString();
          if (key2 != null) {
            key = key2;
          }
          break;
        case 2:
          PromotionButtonConfig object2 = value;
          SubItemToken token = ProtoReader.StartSubItem(reader);
          PromotionButtonConfig value2 = (PromotionButtonConfig) Read((PBConfig.PBConfig) object2, reader);
          ProtoReader.EndSubItem(token, reader);
          if (value2 != null) {
            value = value2;
          }
          break;
        default:
          // Skipping keeps the reader aligned on the next field header.
          reader.SkipField();
          break;
      }
    }

    obj = new KeyValuePair<string, PromotionButtonConfig>(key, value);
    return obj;
   }
   
   /// <summary>
   /// Writes one PromotionConfig entry; the per-type Write for the value handles that object's own
   /// fields.
   /// </summary>
   private static void Write(
      KeyValuePair<string, PromotionConfig> obj, ProtoWriter writer) {
    string key = obj.Key;
    if (key != null) {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      ProtoWriter.WriteString(key, writer);
    }
    PromotionConfig value = obj.Value;
    if (value != null) {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem(value, writer);
      Write((PBConfig.PBConfig) value, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
  }
   
   /// <summary>
   /// Reads one PromotionConfig entry; when a field repeats, the later one is applied on top of the
   /// earlier one.
   /// </summary>
   private static KeyValuePair<string, PromotionConfig> Read(
      KeyValuePair<string, PromotionConfig> obj, ProtoReader reader) {
    string key = obj.Key;
    PromotionConfig value = obj.Value;
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) {
      switch (field) {
        case 1:
          string key2 = reader.ReadString();
          if (key2 != null) {
            key = key2;
          }
          break;
        case 2:
          PromotionConfig object2 = value;
          SubItemToken token = ProtoReader.StartSubItem(reader);
          // The nested Read sees only this value's bytes because of the StartSubItem limit.
          PromotionConfig value2 = (PromotionConfig) Read((PBConfig.PBConfig) object2, reader);
          ProtoReader.EndSubItem(token, reader);
          if (value2 != null) {
            value = value2;
          }
          break;
        default:
          reader.SkipField();
          break;
      }
    }

    obj = new KeyValuePair<string, PromotionConfig>(key, value);
    return obj;
   }
   
   /// <summary>
   /// Writes one QuotePackConfig entry; a pair whose key is null still writes its value as field 2.
   /// </summary>
   private static void Write(
      KeyValuePair<string, QuotePackConfig> obj, ProtoWriter writer) {
    string key = obj.Key;
    if (key != null) {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      ProtoWriter.WriteString(key, writer);
    }
    QuotePackConfig value = obj.Value;
    if (value != null) {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem(value, writer);
      Write((PBConfig.PBConfig) value, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
  }
   
   /// <summary>
   /// Reads one QuotePackConfig entry; without field 1 the returned key is obj.Key, which may be
   /// null.
   /// </summary>
   private static KeyValuePair<string, QuotePackConfig> Read(
      KeyValuePair<string, QuotePackConfig> obj, ProtoReader reader) {
    string key = obj.Key;
    QuotePackConfig value = obj.Value;
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) {
      switch (field) {
        case 1:
          string key2 = reader.ReadString();
          if (key2 != null) {
            key = key2;
          }
          break;
        case 2:
          QuotePackConfig object2 = value;
          SubItemToken token = ProtoReader.StartSubItem(reader);
          // The incoming or earlier value is the starting object for the nested Read.
          QuotePackConfig value2 = (QuotePackConfig) Read((PBConfig.PBConfig) object2, reader);
          ProtoReader.EndSubItem(token, reader);
          if (value2 != null) {
            value = value2;
          }
          break;
        default:
          reader.SkipField();
          break;
      }
    }

    obj = new KeyValuePair<string, QuotePackConfig>(key, value);
    return obj;
   }
   
   /// <summary>
   /// Writes one RankSystemConfig entry with the shared field numbers 1 and 2.
   /// </summary>
   private static void Write(
      KeyValuePair<string, RankSystemConfig> obj, ProtoWriter writer) {
    string key = obj.Key;
    if (key != null) {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      ProtoWriter.WriteString(key, writer);
    }
    RankSystemConfig value = obj.Value;
    if (value != null) {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem(value, writer);
      Write((PBConfig.PBConfig) value, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
  }
   
   /// <summary>
   /// Reads one RankSystemConfig entry; the switch is keyed only on field numbers, and each case
   /// reads with the wire type Write used for that field.
   /// </summary>
   private static KeyValuePair<string, RankSystemConfig> Read(
      KeyValuePair<string, RankSystemConfig> obj, ProtoReader reader) {
    string key = obj.Key;
    RankSystemConfig value = obj.Value;
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) {
      switch (field) {
        case 1:
          string key2 = reader.ReadString();
          if (key2 != null) {
            key = key2;
          }
          break;
        case 2:
          RankSystemConfig object2 = value;
          SubItemToken token = ProtoReader.StartSubItem(reader);
          RankSystemConfig value2 = (RankSystemConfig) Read((PBConfig.PBConfig) object2, reader);
          ProtoReader.EndSubItem(token, reader);
          if (value2 != null) {
            value = value2;
          }
          break;
        default:
          // A field that is not 1 or 2 is stepped over, whatever its wire type.
          reader.SkipField();
          break;
      }
    }

    obj = new KeyValuePair<string, RankSystemConfig>(key, value);
    return obj;
   }
   
   /// <summary>
   /// Writes one RoomConfig entry; key and value are independent, so either one can be written
   /// without the other.
   /// </summary>
   private static void Write(
      KeyValuePair<string, RoomConfig> obj, ProtoWriter writer) {
    string key = obj.Key;
    if (key != null) {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      ProtoWriter.WriteString(key, writer);
    }
    RoomConfig value = obj.Value;
    if (value != null) {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem(value, writer);
      Write((PBConfig.PBConfig) value, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
  }
   
   /// <summary>
   /// Reads one RoomConfig entry; fields are taken in stream order, so the result does not depend
   /// on field 1 coming first.
   /// </summary>
   private static KeyValuePair<string, RoomConfig> Read(
      KeyValuePair<string, RoomConfig> obj, ProtoReader reader) {
    string key = obj.Key;
    RoomConfig value = obj.Value;
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) {
      switch (field) {
        case 1:
          string key2 = reader.ReadString();
          if (key2 != null) {
            key = key2;
          }
          break;
        case 2:
          RoomConfig object2 = value;
          SubItemToken token = ProtoReader.StartSubItem(reader);
          // StartSubItem must come before this call, or the nested Read would not be bounded to
          // this value's bytes.
          RoomConfig value2 = (RoomConfig) Read((PBConfig.PBConfig) object2, reader);
          ProtoReader.EndSubItem(token, reader);
          if (value2 != null) {
            value = value2;
          }
          break;
        default:
          reader.SkipField();
          break;
      }
    }

    obj = new KeyValuePair<string, RoomConfig>(key, value);
    return obj;
   }
   
   /// <summary>
   /// Writes one RoomSequenceConfig entry; the length prefix for field 2 comes from the token-based
   /// sub-item calls.
   /// </summary>
   private static void Write(
      KeyValuePair<string, RoomSequenceConfig> obj, ProtoWriter writer) {
    string key = obj.Key;
    if (key != null) {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      ProtoWriter.WriteString(key, writer);
    }
    RoomSequenceConfig value = obj.Value;
    if (value != null) {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem(value, writer);
      Write((PBConfig.PBConfig) value, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
  }
   
   /// <summary>
   /// Reads one RoomSequenceConfig entry into a new pair built from the fields it finds.
   /// </summary>
   private static KeyValuePair<string, RoomSequenceConfig> Read(
      KeyValuePair<string, RoomSequenceConfig> obj, ProtoReader reader) {
    string key = obj.Key;
    RoomSequenceConfig value = obj.Value;
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) {
      switch (field) {
        case 1:
          string key2 = reader.ReadString();
          if (key2 != null) {
            key = key2;
          }
          break;
        case 2:
          RoomSequenceConfig object2 = value;
          SubItemToken token = ProtoReader.StartSubItem(reader);
          // A null result here keeps the current value.
          RoomSequenceConfig value2 = (RoomSequenceConfig) Read((PBConfig.PBConfig) object2, reader);
          ProtoReader.EndSubItem(token, reader);
          if (value2 != null) {
            value = value2;
          }
          break;
        default:
          reader.SkipField();
          break;
      }
    }

    obj = new KeyValuePair<string, RoomSequenceConfig>(key, value);
    return obj;
   }
   
   /// <summary>
   /// Writes one SocialRewardConfig entry in the same key-then-value layout.
   /// </summary>
   private static void Write(
      KeyValuePair<string, SocialRewardConfig> obj, ProtoWriter writer) {
    string key = obj.Key;
    if (key != null) {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      ProtoWriter.WriteString(key, writer);
    }
    SocialRewardConfig value = obj.Value;
    if (value != null) {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem(value, writer);
      Write((PBConfig.PBConfig) value, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
  }
   
   /// <summary>
   /// Reads one SocialRewardConfig entry; the loop stops at the end of the entry's bytes, not at
   /// the end of the stream.
   /// </summary>
   private static KeyValuePair<string, SocialRewardConfig> Read(
      KeyValuePair<string, SocialRewardConfig> obj, ProtoReader reader) {
    string key = obj.Key;
    SocialRewardConfig value = obj.Value;
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) {
      switch (field) {
        case 1:
          string key2 = reader.ReadString();
          if (key2 != null) {
            key = key2;
          }
          break;
        case 2:
          SocialRewardConfig object2 = value;
          SubItemToken token = ProtoReader.StartSubItem(reader);
          // The reader is bounded to field 2's bytes for the whole nested call.
          SocialRewardConfig value2 = (SocialRewardConfig) Read((PBConfig.PBConfig) object2, reader);
          ProtoReader.EndSubItem(token, reader);
          if (value2 != null) {
            value = value2;
          }
          break;
        default:
          reader.SkipField();
          break;
      }
    }

    obj = new KeyValuePair<string, SocialRewardConfig>(key, value);
    return obj;
   }
   
   /// <summary>
   /// Writes one StreakRewardConfig entry; a null key leaves field 1 out entirely.
   /// </summary>
   private static void Write(
      KeyValuePair<string, StreakRewardConfig> obj, ProtoWriter writer) {
    string key = obj.Key;
    if (key != null) {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      ProtoWriter.WriteString(key, writer);
    }
    StreakRewardConfig value = obj.Value;
    if (value != null) {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem(value, writer);
      Write((PBConfig.PBConfig) value, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
  }
   
   /// <summary>
   /// Reads one StreakRewardConfig entry, keeping the incoming key or value for any field that is
   /// absent.
   /// </summary>
   private static KeyValuePair<string, StreakRewardConfig> Read(
      KeyValuePair<string, StreakRewardConfig> obj, ProtoReader reader) {
    string key = obj.Key;
    StreakRewardConfig value = obj.Value;
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) {
      switch (field) {
        case 1:
          string key2 = reader.ReadString();
          if (key2 != null) {
            key = key2;
          }
          break;
        case 2:
          StreakRewardConfig object2 = value;
          SubItemToken token = ProtoReader.StartSubItem(reader);
          // The value held so far is passed on, and EndSubItem below closes the bounded region.
          StreakRewardConfig value2 = (StreakRewardConfig) Read((PBConfig.PBConfig) object2, reader);
          ProtoReader.EndSubItem(token, reader);
          if (value2 != null) {
            value = value2;
          }
          break;
        default:
          reader.SkipField();
          break;
      }
    }

    obj = new KeyValuePair<string, StreakRewardConfig>(key, value);
    return obj;
   }
   
   /// <summary>
   /// Writes one TextConfig entry as field 1 (key string) and field 2 (nested value).
   /// </summary>
   private static void Write(
      KeyValuePair<string, TextConfig> obj, ProtoWriter writer) {
    string key = obj.Key;
    if (key != null) {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      ProtoWriter.WriteString(key, writer);
    }
    TextConfig value = obj.Value;
    if (value != null) {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem(value, writer);
      Write((PBConfig.PBConfig) value, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
  }
   
   /// <summary>
   /// Reads one TextConfig entry; repeated fields overwrite the key and pass the current value to
   /// the nested Read.
   /// </summary>
   private static KeyValuePair<string, TextConfig> Read(
      KeyValuePair<string, TextConfig> obj, ProtoReader reader) {
    string key = obj.Key;
    TextConfig value = obj.Value;
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) {
      switch (field) {
        case 1:
          string key2 = reader.ReadString();
          if (key2 != null) {
            key = key2;
          }
          break;
        case 2:
          TextConfig object2 = value;
          SubItemToken token = ProtoReader.StartSubItem(reader);
          // The nested Read is given the current value and the bounded reader.
          TextConfig value2 = (TextConfig) Read((PBConfig.PBConfig) object2, reader);
          ProtoReader.EndSubItem(token, reader);
          if (value2 != null) {
            value = value2;
          }
          break;
        default:
          reader.SkipField();
          break;
      }
    }

    obj = new KeyValuePair<string, TextConfig>(key, value);
    return obj;
   }
   
   /// <summary>
   /// Writes one TilesConfig entry; each part is written only when it is non-null.
   /// </summary>
   private static void Write(
      KeyValuePair<string, TilesConfig> obj, ProtoWriter writer) {
    string key = obj.Key;
    if (key != null) {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      ProtoWriter.WriteString(key, writer);
    }
    TilesConfig value = obj.Value;
    if (value != null) {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem(value, writer);
      Write((PBConfig.PBConfig) value, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
  }
   
   /// <summary>
   /// Reads one TilesConfig entry and returns a new pair, since the incoming struct cannot be
   /// changed in place.
   /// </summary>
   private static KeyValuePair<string, TilesConfig> Read(
      KeyValuePair<string, TilesConfig> obj, ProtoReader reader) {
    string key = obj.Key;
    TilesConfig value = obj.Value;
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) {
      switch (field) {
        case 1:
          string key2 = reader.ReadString();
          if (key2 != null) {
            key = key2;
          }
          break;
        case 2:
          TilesConfig object2 = value;
          SubItemToken token = ProtoReader.StartSubItem(reader);
          // StartSubItem and EndSubItem around this call keep the outer loop aligned on the next
          // header.
          TilesConfig value2 = (TilesConfig) Read((PBConfig.PBConfig) object2, reader);
          ProtoReader.EndSubItem(token, reader);
          if (value2 != null) {
            value = value2;
          }
          break;
        default:
          reader.SkipField();
          break;
      }
    }

    obj = new KeyValuePair<string, TilesConfig>(key, value);
    return obj;
   }
   
   /// <summary>
   /// Writes one TimersConfig entry; with both key and value null, nothing is written for the pair.
   /// </summary>
   private static void Write(
      KeyValuePair<string, TimersConfig> obj, ProtoWriter writer) {
    string key = obj.Key;
    if (key != null) {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      ProtoWriter.WriteString(key, writer);
    }
    TimersConfig value = obj.Value;
    if (value != null) {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      // EndSubItem must receive this same token so the length written for field 2 covers exactly
      // the nested Write's output.
      SubItemToken token = ProtoWriter.StartSubItem(value, writer);
      Write((PBConfig.PBConfig) value, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
  }
}
