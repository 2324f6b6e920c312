/*
 * Reads a player profile message field by field from a protobuf-net ProtoReader, and writes and
 * reads equipment items, room states and timeline process states with ProtoWriter and ProtoReader.
 * Every Read takes an existing instance or null, creates the object on the first field it meets,
 * or at the end for an empty message, and returns it, so callers always get a non-null object. The
 * player reader hands each nested value to the matching Read overload, bracketing it with
 * StartSubItem and EndSubItem on the same reader. Each Write emits only fields that differ from
 * their zero default, and each Read leaves absent fields untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection.Emit;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class RpcSerializer : TypeModel
{
   /// <summary>
   /// Walks the top-level field headers until ReadFieldHeader returns 0 at the end of the message
   /// or sub-item. Fields may come in any order and more than once: scalars keep the last value,
   /// lists append and maps add or overwrite by key. Every branch, including skipped unknown
   /// fields, creates the player first when x is null, so a passed-in x is updated in place rather
   /// than replaced.
   /// </summary>
   static PBGame.PBPlayer Read(PBGame.PBPlayer x, ProtoReader source) 
{while (source.ReadFieldHeader() > 0) {int tmp;
// Field 1 is a map sent as repeated entries, each a nested message with the key in field 1 and the
// value in field 2; unknown entry fields are skipped. tok bounds the entry so EndSubItem returns
// the reader to the outer message. A value that is absent is stored as null, and a repeated key
// overwrites, so entries (a, v1) then (a, v2) leave only v2. The do-while keeps consuming while
// the next header is again field 1.
switch (source.FieldNumber){case 1: if (x == null) {x=new PBGame.PBPlayer();ProtoReader.NoteObject(x,source);}PBGame.Wallet wallet = x.Wallet;if (wallet == null) {wallet = new PBGame.Wallet();}do{string key = "";PBGame.PBWalletCurrency value = default(PBGame.PBWalletCurrency);var tok = ProtoReader.StartSubItem(source);while ((tmp=source.ReadFieldHeader()) > 0) {switch (tmp) {default: source.SkipField(); break;case 1:key = source.ReadString();break;case 2:var tok1 = ProtoReader.StartSubItem(source);value = (PBGame.PBWalletCurrency)Read(value, source);ProtoReader.EndSubItem(tok1, source);break;}}ProtoReader.EndSubItem(tok, source);((Dictionary<string, PBGame.PBWalletCurrency>)wallet)[key] = value;
} while (source.TryReadFieldHeader(1));
// wallet cannot be null at this point, so the map is always assigned back, whether it was the
// existing one or newly made.
if (wallet != null) {x.Wallet = wallet;}
break;
// Repeated strings are not packed: each element carries its own field-2 header, and
// TryReadFieldHeader with the current field number keeps reading while the next header matches, so
// three consecutive headers add three strings in order. New elements are appended after any
// already in the list.
case 2: if (x == null) {x=new PBGame.PBPlayer();ProtoReader.NoteObject(x,source);}List<string> charactersOwned = x.CharactersOwned;List<string> charactersOwnedBefore = charactersOwned;if (charactersOwned == null) {charactersOwned = new List<string>();}do charactersOwned.Add(source.ReadString());
 while (source.TryReadFieldHeader(source.FieldNumber));
// The setter runs only when a new list had to be created; an existing list was filled in place.
if (!ReferenceEquals(charactersOwnedBefore, charactersOwned)) {x.CharactersOwned = charactersOwned;}
break;
// Same entry layout as field 1 but with an int32 key; an entry without field 1 goes under key 0.
// Each value starts from null in the PBEquipmentItem reader below, so every entry gets a fresh
// instance.
case 3: if (x == null) {x=new PBGame.PBPlayer();ProtoReader.NoteObject(x,source);}Dictionary<int, PBGame.PBEquipmentItem> equippableItems = x.EquippableItems;if (equippableItems == null) {equippableItems = new Dictionary<int, PBGame.PBEquipmentItem>();}do{int key = 0;PBGame.PBEquipmentItem value = default(PBGame.PBEquipmentItem);var tok = ProtoReader.StartSubItem(source);while ((tmp=source.ReadFieldHeader()) > 0) {switch (tmp) {default: source.SkipField(); break;case 1:key = source.ReadInt32();break;case 2:var tok1 = ProtoReader.StartSubItem(source);value = (PBGame.PBEquipmentItem)Read(value, source);ProtoReader.EndSubItem(tok1, source);break;}}ProtoReader.EndSubItem(tok, source);equippableItems[key] = value;
} while (source.TryReadFieldHeader(3));
if (equippableItems != null) {x.EquippableItems = equippableItems;}
break;
// Level is read as a 32-bit float, not an integer.
case 4: if (x == null) {x=new PBGame.PBPlayer();ProtoReader.NoteObject(x,source);}x.Level = source.ReadSingle();
break;
// ExtraXP is a 64-bit value; the other counters in this message are 32-bit.
case 5: if (x == null) {x=new PBGame.PBPlayer();ProtoReader.NoteObject(x,source);}x.ExtraXP = source.ReadInt64();
break;
// Int-to-string map; an entry without field 2 keeps the initial string value.
case 6: if (x == null) {x=new PBGame.PBPlayer();ProtoReader.NoteObject(x,source);}Dictionary<int, string> lastEquippedItems = x.LastEquippedItems;if (lastEquippedItems == null) {lastEquippedItems = new Dictionary<int, string>();}do{int key = 0;string value = "";var tok = ProtoReader.StartSubItem(source);while ((tmp=source.ReadFieldHeader()) > 0) {switch (tmp) {default: source.SkipField(); break;case 1:key = source.ReadInt32();break;case 2:value = source.ReadString();break;}}ProtoReader.EndSubItem(tok, source);lastEquippedItems[key] = value;
} while (source.TryReadFieldHeader(6));
if (lastEquippedItems != null) {x.LastEquippedItems = lastEquippedItems;}
break;
case 7: if (x == null) {x=new PBGame.PBPlayer();ProtoReader.NoteObject(x,source);}List<string> roomsOwned = x.RoomsOwned;List<string> roomsOwnedBefore = roomsOwned;if (roomsOwned == null) {roomsOwned = new List<string>();}do roomsOwned.Add(source.ReadString());
 while (source.TryReadFieldHeader(source.FieldNumber));
if (!ReferenceEquals(roomsOwnedBefore, roomsOwned)) {x.RoomsOwned = roomsOwned;}
break;
// String-keyed map whose values are read fresh per entry by the CharacterState reader; duplicate
// keys overwrite.
case 8: if (x == null) {x=new PBGame.PBPlayer();ProtoReader.NoteObject(x,source);}Dictionary<string, PBGame.CharacterState> characterStates = x.CharacterStates;if (characterStates == null) {characterStates = new Dictionary<string, PBGame.CharacterState>();}do{string key = "";PBGame.CharacterState value = default(PBGame.CharacterState);var tok = ProtoReader.StartSubItem(source);while ((tmp=source.ReadFieldHeader()) > 0) {switch (tmp) {default: source.SkipField(); break;case 1:key = source.ReadString();break;case 2:var tok1 = ProtoReader.StartSubItem(source);value = (PBGame.CharacterState)Read(value, source);ProtoReader.EndSubItem(tok1, source);break;}}ProtoReader.EndSubItem(tok, source);characterStates[key] = value;
} while (source.TryReadFieldHeader(8));
if (characterStates != null) {x.CharacterStates = characterStates;}
break;
case 9: if (x == null) {x=new PBGame.PBPlayer();ProtoReader.NoteObject(x,source);}List<string> quotePacksOwned = x.QuotePacksOwned;List<string> quotePacksOwnedBefore = quotePacksOwned;if (quotePacksOwned == null) {quotePacksOwned = new List<string>();}do quotePacksOwned.Add(source.ReadString());
 while (source.TryReadFieldHeader(source.FieldNumber));
if (!ReferenceEquals(quotePacksOwnedBefore, quotePacksOwned)) {x.QuotePacksOwned = quotePacksOwned;}
break;
// A single nested message: the current RewardsSet is handed to Read and the result is stored only
// when not null, so a null result never clears an existing value.
case 10: if (x == null) {x=new PBGame.PBPlayer();ProtoReader.NoteObject(x,source);}var tok2 = ProtoReader.StartSubItem(source);
PBGame.Rewards rewardsSet = (PBGame.Rewards)Read(x.RewardsSet, source);
ProtoReader.EndSubItem(tok2, source);
if (rewardsSet != null) {x.RewardsSet = rewardsSet;}
break;
// Values go through the RoomState reader below; each value's own RoomUid field is independent of
// the map key and the two are never compared.
case 11: if (x == null) {x=new PBGame.PBPlayer();ProtoReader.NoteObject(x,source);}Dictionary<string, PBGame.RoomState> roomStates = x.RoomStates;if (roomStates == null) {roomStates = new Dictionary<string, PBGame.RoomState>();}do{string key = "";PBGame.RoomState value = default(PBGame.RoomState);var tok = ProtoReader.StartSubItem(source);while ((tmp=source.ReadFieldHeader()) > 0) {switch (tmp) {default: source.SkipField(); break;case 1:key = source.ReadString();break;case 2:var tok1 = ProtoReader.StartSubItem(source);value = (PBGame.RoomState)Read(value, source);ProtoReader.EndSubItem(tok1, source);break;}}ProtoReader.EndSubItem(tok, source);roomStates[key] = value;
} while (source.TryReadFieldHeader(11));
if (roomStates != null) {x.RoomStates = roomStates;}
break;
// Values go through the TimelineProcessState reader below, with the same key and duplicate
// handling as the other maps.
case 12: if (x == null) {x=new PBGame.PBPlayer();ProtoReader.NoteObject(x,source);}Dictionary<string, PBGame.TimelineProcessState> timelineProcessStates = x.TimelineProcessStates;if (timelineProcessStates == null) {timelineProcessStates = new Dictionary<string, PBGame.TimelineProcessState>();}do{string key = "";PBGame.TimelineProcessState value = default(PBGame.TimelineProcessState);var tok = ProtoReader.StartSubItem(source);while ((tmp=source.ReadFieldHeader()) > 0) {switch (tmp) {default: source.SkipField(); break;case 1:key = source.ReadString();break;case 2:var tok1 = ProtoReader.StartSubItem(source);value = (PBGame.TimelineProcessState)Read(value, source);ProtoReader.EndSubItem(tok1, source);break;}}ProtoReader.EndSubItem(tok, source);timelineProcessStates[key] = value;
} while (source.TryReadFieldHeader(12));
if (timelineProcessStates != null) {x.TimelineProcessStates = timelineProcessStates;}
break;
// Counts per item key. A later entry for the same key replaces the count instead of adding to it,
// so (x, 2) followed by (x, 5) leaves 5.
case 13: if (x == null) {x=new PBGame.PBPlayer();ProtoReader.NoteObject(x,source);}Dictionary<string, int> itemInventory = x.ItemInventory;if (itemInventory == null) {itemInventory = new Dictionary<string, int>();}do{string key = "";int value = 0;var tok = ProtoReader.StartSubItem(source);while ((tmp=source.ReadFieldHeader()) > 0) {switch (tmp) {default: source.SkipField(); break;case 1:key = source.ReadString();break;case 2:value = source.ReadInt32();break;}}ProtoReader.EndSubItem(tok, source);itemInventory[key] = value;
} while (source.TryReadFieldHeader(13));
if (itemInventory != null) {x.ItemInventory = itemInventory;}
break;
case 14: if (x == null) {x=new PBGame.PBPlayer();ProtoReader.NoteObject(x,source);}List<string> visualThemesOwned = x.VisualThemesOwned;List<string> visualThemesOwnedBefore = visualThemesOwned;if (visualThemesOwned == null) {visualThemesOwned = new List<string>();}do visualThemesOwned.Add(source.ReadString());
 while (source.TryReadFieldHeader(source.FieldNumber));
if (!ReferenceEquals(visualThemesOwnedBefore, visualThemesOwned)) {x.VisualThemesOwned = visualThemesOwned;}
break;
// Both timestamps are plain int32 values; no conversion is applied here.
case 15: if (x == null) {x=new PBGame.PBPlayer();ProtoReader.NoteObject(x,source);}x.LastBronzeTicketTimestamp = source.ReadInt32();
break;
case 16: if (x == null) {x=new PBGame.PBPlayer();ProtoReader.NoteObject(x,source);}x.LastAdTimestamp = source.ReadInt32();
break;
// Read the same way as RewardsSet: the existing Popcorn is passed in and only a non-null result is
// stored.
case 17: if (x == null) {x=new PBGame.PBPlayer();ProtoReader.NoteObject(x,source);}var tok3 = ProtoReader.StartSubItem(source);
PBGame.PBPopcorn popcorn = (PBGame.PBPopcorn)Read(x.Popcorn, source);
ProtoReader.EndSubItem(tok3, source);
if (popcorn != null) {x.Popcorn = popcorn;}
break;
case 18: if (x == null) {x=new PBGame.PBPlayer();ProtoReader.NoteObject(x,source);}x.AdsPendingToProcess = source.ReadInt32();
break;
case 19: if (x == null) {x=new PBGame.PBPlayer();ProtoReader.NoteObject(x,source);}Dictionary<string, PBGame.CharacterFamilyState> characterFamilyStates = x.CharacterFamilyStates;if (characterFamilyStates == null) {characterFamilyStates = new Dictionary<string, PBGame.CharacterFamilyState>();}do{string key = "";PBGame.CharacterFamilyState value = default(PBGame.CharacterFamilyState);var tok = ProtoReader.StartSubItem(source);while ((tmp=source.ReadFieldHeader()) > 0) {switch (tmp) {default: source.SkipField(); break;case 1:key = source.ReadString();break;case 2:var tok1 = ProtoReader.StartSubItem(source);value = (PBGame.CharacterFamilyState)Read(value, source);ProtoReader.EndSubItem(tok1, source);break;}}ProtoReader.EndSubItem(tok, source);characterFamilyStates[key] = value;
} while (source.TryReadFieldHeader(19));
if (characterFamilyStates != null) {x.CharacterFamilyStates = characterFamilyStates;}
break;
// Read the same way as RewardsSet, starting from the current Gacha.
case 20: if (x == null) {x=new PBGame.PBPlayer();ProtoReader.NoteObject(x,source);}var tok4 = ProtoReader.StartSubItem(source);
PBGame.PBGacha gacha = (PBGame.PBGacha)Read(x.Gacha, source);
ProtoReader.EndSubItem(tok4, source);
if (gacha != null) {x.Gacha = gacha;}
break;
// Same string-to-int map handling as ItemInventory; a repeated key keeps the last index.
case 21: if (x == null) {x=new PBGame.PBPlayer();ProtoReader.NoteObject(x,source);}Dictionary<string, int> arenaSequenceIndex = x.ArenaSequenceIndex;if (arenaSequenceIndex == null) {arenaSequenceIndex = new Dictionary<string, int>();}do{string key = "";int value = 0;var tok = ProtoReader.StartSubItem(source);while ((tmp=source.ReadFieldHeader()) > 0) {switch (tmp) {default: source.SkipField(); break;case 1:key = source.ReadString();break;case 2:value = source.ReadInt32();break;}}ProtoReader.EndSubItem(tok, source);arenaSequenceIndex[key] = value;
} while (source.TryReadFieldHeader(21));
if (arenaSequenceIndex != null) {x.ArenaSequenceIndex = arenaSequenceIndex;}
break;
// Unlike map values, each purchase record is its own length-prefixed element read from null, so
// every element is a new PBIAPRecord appended after records already in the list.
case 22: if (x == null) {x=new PBGame.PBPlayer();ProtoReader.NoteObject(x,source);}List<PBGame.PBIAPRecord> iapHistory = x.IAPHistory;List<PBGame.PBIAPRecord> iapHistoryBefore = iapHistory;if (iapHistory == null) {iapHistory = new List<PBGame.PBIAPRecord>();}do{
var tok5 = ProtoReader.StartSubItem(source);
iapHistory.Add((PBGame.PBIAPRecord)Read((PBGame.PBIAPRecord)null, source));
ProtoReader.EndSubItem(tok5, source);
} while (source.TryReadFieldHeader(source.FieldNumber));
if (!ReferenceEquals(iapHistoryBefore, iapHistory)) {x.IAPHistory = iapHistory;}
break;
// Both totals are doubles read from fixed 64-bit fields.
case 23: if (x == null) {x=new PBGame.PBPlayer();ProtoReader.NoteObject(x,source);}x.TotalIAPUSD = source.ReadDouble();
break;
case 24: if (x == null) {x=new PBGame.PBPlayer();ProtoReader.NoteObject(x,source);}x.MaxIAPUSD = source.ReadDouble();
break;
// A string field assigned only when the read result is not null, so an existing value is never
// replaced by null.
case 25: if (x == null) {x=new PBGame.PBPlayer();ProtoReader.NoteObject(x,source);}string impair26 = source.ReadString(); if (impair26 != null) { x.MaxIAPBought = impair26;}
break;
// Unknown field numbers are skipped according to their wire type, so messages carrying extra
// fields still parse.
default: if (x == null) {x=new PBGame.PBPlayer();ProtoReader.NoteObject(x,source);}source.SkipField(); break;}
}if (x == null) {x=new PBGame.PBPlayer();ProtoReader.NoteObject(x,source);}return x;
}
   /// <summary>
   /// Rejects derived types through ThrowUnexpectedSubtype, so a subclass's extra members are never
   /// silently dropped. Uid goes out as field 1 with wire type String, tag byte (1&lt;&lt;3)|2 =
   /// 10, then the length and UTF-8 bytes; a null Uid writes nothing, so such an item serializes to
   /// zero bytes.
   /// </summary>
   static void Write(PBGame.PBEquipmentItem x, ProtoWriter dest) 
{if (x.GetType()!=typeof(PBGame.PBEquipmentItem)) {TypeModel.ThrowUnexpectedSubtype(typeof(PBGame.PBEquipmentItem), x.GetType());}string bar1 = x.Uid;if (bar1 != null) {ProtoWriter.WriteFieldHeader(1, WireType.String,dest);ProtoWriter.WriteString(bar1,dest);}}
   /// <summary>
   /// Inverse of the writer above: reads field 1 into Uid and skips anything else. An empty
   /// sub-item still yields a new, non-null item with Uid left at its constructor value.
   /// </summary>
   static PBGame.PBEquipmentItem Read(PBGame.PBEquipmentItem x, ProtoReader source) 
{while (source.ReadFieldHeader() > 0) {switch (source.FieldNumber){case 1: if (x == null) {x=new PBGame.PBEquipmentItem();ProtoReader.NoteObject(x,source);}string impair2 = source.ReadString(); if (impair2 != null) { x.Uid = impair2;}
break;
default: if (x == null) {x=new PBGame.PBEquipmentItem();ProtoReader.NoteObject(x,source);}source.SkipField(); break;}
}if (x == null) {x=new PBGame.PBEquipmentItem();ProtoReader.NoteObject(x,source);}return x;
}
   /// <summary>
   /// Writes seven fields in number order, omitting each one that holds its default of null, 0,
   /// false or 0d. For example WinStreak 3 gives tag (2&lt;&lt;3)|0 = 16 then varint 3, while
   /// WinStreak 0 writes nothing. Doubles use Fixed64, so LastClaimRewardTimeStamp costs tag
   /// (5&lt;&lt;3)|1 = 41 plus eight bytes; -0.0 equals 0d and is dropped, while NaN is unequal and
   /// is written.
   /// </summary>
   static void Write(PBGame.RoomState x, ProtoWriter dest) 
{if (x.GetType()!=typeof(PBGame.RoomState)) {TypeModel.ThrowUnexpectedSubtype(typeof(PBGame.RoomState), x.GetType());}string bar1 = x.RoomUid;if (bar1 != null) {ProtoWriter.WriteFieldHeader(1, WireType.String,dest);ProtoWriter.WriteString(bar1,dest);}{int val = x.WinStreak;if (val != 0) {ProtoWriter.WriteFieldHeader(2, WireType.Variant,dest);ProtoWriter.WriteInt32(val,dest);}}{int val = x.SessionCoinsEarned;if (val != 0) {ProtoWriter.WriteFieldHeader(3, WireType.Variant,dest);ProtoWriter.WriteInt32(val,dest);}}{bool val = x.isClaimRewardCollected;if (val) {ProtoWriter.WriteFieldHeader(4, WireType.Variant,dest);ProtoWriter.WriteBoolean(val,dest);}}{double val = x.LastClaimRewardTimeStamp;if (val != 0d) {ProtoWriter.WriteFieldHeader(5, WireType.Fixed64,dest);ProtoWriter.WriteDouble(val,dest);}}{double val = x.RemainingTime;if (val != 0d) {ProtoWriter.WriteFieldHeader(6, WireType.Fixed64,dest);ProtoWriter.WriteDouble(val,dest);}}{double val = x.EndTime;if (val != 0d) {ProtoWriter.WriteFieldHeader(7, WireType.Fixed64,dest);ProtoWriter.WriteDouble(val,dest);}}}
   /// <summary>
   /// Field numbers match the writer. Zero values were never written, so an absent field keeps
   /// whatever x already holds, which for a freshly created RoomState is its constructor value.
   /// </summary>
   static PBGame.RoomState Read(PBGame.RoomState x, ProtoReader source) 
{while (source.ReadFieldHeader() > 0) {switch (source.FieldNumber){case 1: if (x == null) {x=new PBGame.RoomState();ProtoReader.NoteObject(x,source);}string impair2 = source.ReadString(); if (impair2 != null) { x.RoomUid = impair2;}
break;
case 2: if (x == null) {x=new PBGame.RoomState();ProtoReader.NoteObject(x,source);}x.WinStreak = source.ReadInt32();
break;
case 3: if (x == null) {x=new PBGame.RoomState();ProtoReader.NoteObject(x,source);}x.SessionCoinsEarned = source.ReadInt32();
break;
case 4: if (x == null) {x=new PBGame.RoomState();ProtoReader.NoteObject(x,source);}x.isClaimRewardCollected = source.ReadBoolean();
break;
case 5: if (x == null) {x=new PBGame.RoomState();ProtoReader.NoteObject(x,source);}x.LastClaimRewardTimeStamp = source.ReadDouble();
break;
case 6: if (x == null) {x=new PBGame.RoomState();ProtoReader.NoteObject(x,source);}x.RemainingTime = source.ReadDouble();
break;
case 7: if (x == null) {x=new PBGame.RoomState();ProtoReader.NoteObject(x,source);}x.EndTime = source.ReadDouble();
break;
default: if (x == null) {x=new PBGame.RoomState();ProtoReader.NoteObject(x,source);}source.SkipField(); break;}
}if (x == null) {x=new PBGame.RoomState();ProtoReader.NoteObject(x,source);}return x;
}
   /// <summary>
   /// Same scheme as the RoomState writer for five fields: Uid and TargetUid as strings in fields 1
   /// and 3, Type as a varint in field 2, StartTime and EndTime as Fixed64 doubles in fields 4 and
   /// 5. A negative Type is still written and takes ten varint bytes, because int32 values are
   /// sign-extended on the wire.
   /// </summary>
   static void Write(PBGame.TimelineProcessState x, ProtoWriter dest) 
{if (x.GetType()!=typeof(PBGame.TimelineProcessState)) {TypeModel.ThrowUnexpectedSubtype(typeof(PBGame.TimelineProcessState), x.GetType());}string bar1 = x.Uid;if (bar1 != null) {ProtoWriter.WriteFieldHeader(1, WireType.String,dest);ProtoWriter.WriteString(bar1,dest);}{int val = x.Type;if (val != 0) {ProtoWriter.WriteFieldHeader(2, WireType.Variant,dest);ProtoWriter.WriteInt32(val,dest);}}string bar3 = x.TargetUid;if (bar3 != null) {ProtoWriter.WriteFieldHeader(3, WireType.String,dest);ProtoWriter.WriteString(bar3,dest);}{double val = x.StartTime;if (val != 0d) {ProtoWriter.WriteFieldHeader(4, WireType.Fixed64,dest);ProtoWriter.WriteDouble(val,dest);}}{double val = x.EndTime;if (val != 0d) {ProtoWriter.WriteFieldHeader(5, WireType.Fixed64,dest);ProtoWriter.WriteDouble(val,dest);}}}
   /// <summary>
   /// Reads the same five fields; a repeated field number keeps the last value, and a null string
   /// result leaves the existing Uid or TargetUid unchanged.
   /// </summary>
   static PBGame.TimelineProcessState Read(PBGame.TimelineProcessState x, ProtoReader source) 
{while (source.ReadFieldHeader() > 0) {switch (source.FieldNumber){case 1: if (x == null) {x=new PBGame.TimelineProcessState();ProtoReader.NoteObject(x,source);}string impair2 = source.ReadString(); if (impair2 != null) { x.Uid = impair2;}
break;
case 2: if (x == null) {x=new PBGame.TimelineProcessState();ProtoReader.NoteObject(x,source);}x.Type = source.ReadInt32();
break;
case 3: if (x == null) {x=new PBGame.TimelineProcessState();ProtoReader.NoteObject(x,source);}string impair3 = source.ReadString(); if (impair3 != null) { x.TargetUid = impair3;}
break;
case 4: if (x == null) {x=new PBGame.TimelineProcessState();ProtoReader.NoteObject(x,source);}x.StartTime = source.ReadDouble();
break;
case 5: if (x == null) {x=new PBGame.TimelineProcessState();ProtoReader.NoteObject(x,source);}x.EndTime = source.ReadDouble();
break;
default: if (x == null) {x=new PBGame.TimelineProcessState();ProtoReader.NoteObject(x,source);}source.SkipField(); break;}
}if (x == null) {x=new PBGame.TimelineProcessState();ProtoReader.NoteObject(x,source);}return x;
}
}
