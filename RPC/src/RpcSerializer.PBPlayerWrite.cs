/*
 * Writes a PBPlayer to a ProtoWriter in protobuf wire format, emitting fields in ascending number
 * from 1 to 25. Numbers, floats and map strings are written only when they differ from zero or
 * empty, so readers fall back to their defaults for anything left out. Each dictionary becomes a
 * repeated field of entries that hold the key as field 1 and the value as field 2. Nested records
 * go through calls to Write for their own type, each wrapped in a StartSubItem and EndSubItem
 * pair. The writer is shared by all of these calls, so every sub-item must be closed in reverse
 * order of opening.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using PBGame;

public sealed partial class RpcSerializer : TypeModel {
private static void Write(global::PBGame.PBPlayer obj, ProtoWriter writer) {
	// Only the exact PBPlayer type is accepted: a derived object goes to ThrowUnexpectedSubtype,
	// because the fields below cover PBPlayer alone.
	if (obj.GetType() != typeof(global::PBGame.PBPlayer)) ThrowUnexpectedSubtype(typeof(global::PBGame.PBPlayer), obj.GetType());
	{ // Wallet
		global::PBGame.Wallet val = obj.Wallet;
		if(null != val) {
			var keyValuePairs = val;
			// Each wallet pair becomes its own field-1 entry, in the dictionary's enumeration
			// order, so the byte output can differ between runs for equal wallets.
			foreach (var item in keyValuePairs) {
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				// The entry wraps a key/value pair rather than an object of its own, so null is
				// passed as the instance; the token must be closed by the EndSubItem at the bottom
				// of the loop.
				SubItemToken token_Wallet = ProtoWriter.StartSubItem(null, writer);
				{
					string key = item.Key;
					if(null != key) {
						// An empty key is left out, and a reader then sees the default empty
						// string, so a key of "" and a missing key decode the same way.
						if(""!=key) {
							ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
							ProtoWriter.WriteString(key, writer);
						}
					}
				}

				{
					global::PBGame.PBWalletCurrency value = item.Value;
					// A null value leaves an entry that holds only its key, and the reader fills
					// in a default value for it.
					if(null != value) {
						ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
						// The inner token is closed before the outer entry token, because
						// protobuf-net completes each length prefix as its sub-item ends.
						SubItemToken token_Value = ProtoWriter.StartSubItem(value, writer);
						Write(value,writer);
						ProtoWriter.EndSubItem(token_Value, writer);
					} // write object
				} // write object

				ProtoWriter.EndSubItem(token_Wallet, writer);
			}
		}
	} // write popular

	{ // CharactersOwned
		List<string> val = obj.CharactersOwned;
		if(null != val) {
			var count = val.Count;
			for(var i=0; i<count; ++i) {
				var item = val[i];
				// Strings are written unpacked, with a new field-2 header before every element; an
				// empty list or a null list emits nothing.
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				{ // write string
					string val2 = item;
					// A null element stops serialization with ArgumentNullException, and the
					// fields already written stay in the writer.
					if (null == val2) throw new System.ArgumentNullException("val");
					ProtoWriter.WriteString(val2, writer);
				} // write string
			}
		}
	} // write popular

	{ // EquippableItems
		Dictionary<int, global::PBGame.PBEquipmentItem> val = obj.EquippableItems;
		if(null != val) {
			var keyValuePairs = val;
			foreach (var item in keyValuePairs) {
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				SubItemToken token_EquippableItems = ProtoWriter.StartSubItem(null, writer);
				{
					int key = item.Key;
					// A key of 0 is not written, so the entry for key 0 carries only its value and
					// decodes back to key 0.
					if(0!=key) {
						ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
						ProtoWriter.WriteInt32(key, writer);
					}
				}

				{
					global::PBGame.PBEquipmentItem value = item.Value;
					if(null != value) {
						ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
						SubItemToken token_Value = ProtoWriter.StartSubItem(value, writer);
						Write(value,writer);
						ProtoWriter.EndSubItem(token_Value, writer);
					} // write object
				} // write object

				ProtoWriter.EndSubItem(token_EquippableItems, writer);
			}
		}
	} // write popular

	{ // Level
		float val = obj.Level;
		// A Level of 0 is skipped, and so is -0.0f because it compares equal to 0, while NaN is
		// written. For 2.5 the header byte is (4<<3)|5 = 0x25, followed by four little-endian
		// bytes.
		if((float)0 != val) {
			ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(val, writer);
		} // write primative
	} // write popular
	{ // ExtraXP
		long val = obj.ExtraXP;
		if((long)0 != val) {
			// The varint takes seven bits per byte, so 300 is written as 0xAC 0x02, and any
			// negative value takes ten bytes.
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt64(val, writer);
		} // write primative
	} // write popular

	{ // LastEquippedItems
		Dictionary<int, string> val = obj.LastEquippedItems;
		if(null != val) {
			var keyValuePairs = val;
			foreach (var item in keyValuePairs) {
				ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
				SubItemToken token_LastEquippedItems = ProtoWriter.StartSubItem(null, writer);
				{
					int key = item.Key;
					// In this map both parts can be left out: key 0 drops field 1 and an empty or
					// null string drops field 2, and an entry holding neither is still written
					// with zero length.
					if(0!=key) {
						ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
						ProtoWriter.WriteInt32(key, writer);
					}
				}

				{
					string value = item.Value;
					if(null != value) {
						if(""!=value) {
							ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
							ProtoWriter.WriteString(value, writer);
						}
					}
				}

				ProtoWriter.EndSubItem(token_LastEquippedItems, writer);
			}
		}
	} // write popular

	{ // RoomsOwned
		List<string> val = obj.RoomsOwned;
		if(null != val) {
			var count = val.Count;
			for(var i=0; i<count; ++i) {
				var item = val[i];
				// Room identifiers follow the same unpacked, null-rejecting rule as
				// CharactersOwned, under field 7.
				ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
				{ // write string
					string val2 = item;
					if (null == val2) throw new System.ArgumentNullException("val");
					ProtoWriter.WriteString(val2, writer);
				} // write string
			}
		}
	} // write popular

	{ // CharacterStates
		Dictionary<string, global::PBGame.CharacterState> val = obj.CharacterStates;
		if(null != val) {
			var keyValuePairs = val;
			foreach (var item in keyValuePairs) {
				// Character states are keyed by string and use the same entry layout as the
				// wallet, with the nested state written as field 2.
				ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
				SubItemToken token_CharacterStates = ProtoWriter.StartSubItem(null, writer);
				{
					string key = item.Key;
					if(null != key) {
						if(""!=key) {
							ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
							ProtoWriter.WriteString(key, writer);
						}
					}
				}

				{
					global::PBGame.CharacterState value = item.Value;
					if(null != value) {
						ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
						SubItemToken token_Value = ProtoWriter.StartSubItem(value, writer);
						Write(value,writer);
						ProtoWriter.EndSubItem(token_Value, writer);
					} // write object
				} // write object

				ProtoWriter.EndSubItem(token_CharacterStates, writer);
			}
		}
	} // write popular

	{ // QuotePacksOwned
		List<string> val = obj.QuotePacksOwned;
		if(null != val) {
			var count = val.Count;
			for(var i=0; i<count; ++i) {
				var item = val[i];
				ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
				{ // write string
					string val2 = item;
					if (null == val2) throw new System.ArgumentNullException("val");
					ProtoWriter.WriteString(val2, writer);
				} // write string
			}
		}
	} // write popular
	{ // RewardsSet
		global::PBGame.Rewards val = obj.RewardsSet;
		if(null != val) {
			// A single nested record rather than a repeated one, so it appears at most once. Its
			// header is (10<<3)|2 = 82, and it is skipped entirely when null.
			ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
			SubItemToken token_RewardsSet = ProtoWriter.StartSubItem(val, writer);
			Write(val,writer);
			ProtoWriter.EndSubItem(token_RewardsSet, writer);
		} // write object
	} // write popular

	{ // RoomStates
		Dictionary<string, global::PBGame.RoomState> val = obj.RoomStates;
		if(null != val) {
			var keyValuePairs = val;
			foreach (var item in keyValuePairs) {
				ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
				SubItemToken token_RoomStates = ProtoWriter.StartSubItem(null, writer);
				{
					string key = item.Key;
					if(null != key) {
						if(""!=key) {
							ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
							ProtoWriter.WriteString(key, writer);
						}
					}
				}

				{
					global::PBGame.RoomState value = item.Value;
					if(null != value) {
						ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
						SubItemToken token_Value = ProtoWriter.StartSubItem(value, writer);
						Write(value,writer);
						ProtoWriter.EndSubItem(token_Value, writer);
					} // write object
				} // write object

				ProtoWriter.EndSubItem(token_RoomStates, writer);
			}
		}
	} // write popular

	{ // TimelineProcessStates
		Dictionary<string, global::PBGame.TimelineProcessState> val = obj.TimelineProcessStates;
		if(null != val) {
			var keyValuePairs = val;
			foreach (var item in keyValuePairs) {
				ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
				SubItemToken token_TimelineProcessStates = ProtoWriter.StartSubItem(null, writer);
				{
					string key = item.Key;
					if(null != key) {
						if(""!=key) {
							ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
							ProtoWriter.WriteString(key, writer);
						}
					}
				}

				{
					global::PBGame.TimelineProcessState value = item.Value;
					if(null != value) {
						ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
						SubItemToken token_Value = ProtoWriter.StartSubItem(value, writer);
						Write(value,writer);
						ProtoWriter.EndSubItem(token_Value, writer);
					} // write object
				} // write object

				ProtoWriter.EndSubItem(token_TimelineProcessStates, writer);
			}
		}
	} // write popular

	{ // ItemInventory
		Dictionary<string, int> val = obj.ItemInventory;
		if(null != val) {
			var keyValuePairs = val;
			foreach (var item in keyValuePairs) {
				var item2 = item;
				ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
				SubItemToken token_ItemInventory = ProtoWriter.StartSubItem(null, writer);
				{
					string key = item2.Key;
					if(null != key) {
						if(""!=key) {
							ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
							ProtoWriter.WriteString(key, writer);
						}
					}
				}

				{
					int value = item2.Value;
					// A count of 0 is left out, so an inventory entry such as key "x" with value 0
					// carries only its key and decodes back to 0.
					if(0!=value) {
						ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
						ProtoWriter.WriteInt32(value, writer);
					}
				}

				ProtoWriter.EndSubItem(token_ItemInventory, writer);
			}
		}
	} // write popular

	{ // VisualThemesOwned
		List<string> val = obj.VisualThemesOwned;
		if(null != val) {
			var count = val.Count;
			for(var i=0; i<count; ++i) {
				var item = val[i];
				ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
				{ // write string
					string val2 = item;
					if (null == val2) throw new System.ArgumentNullException("val");
					ProtoWriter.WriteString(val2, writer);
				} // write string
			}
		}
	} // write popular
	{ // LastBronzeTicketTimestamp
		int val = obj.LastBronzeTicketTimestamp;
		// A timestamp of 0 is treated as absent and not written; a negative int is sign-extended
		// and takes ten varint bytes.
		if((int)0 != val) {
			ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
			ProtoWriter.WriteInt32(val, writer);
		} // write primative
	} // write popular
	{ // LastAdTimestamp
		int val = obj.LastAdTimestamp;
		if((int)0 != val) {
			// Field numbers of 16 and above need a two-byte header: (16<<3)|0 = 128 is written as
			// 0x80 0x01.
			ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
			ProtoWriter.WriteInt32(val, writer);
		} // write primative
	} // write popular
	{ // Popcorn
		global::PBGame.PBPopcorn val = obj.Popcorn;
		if(null != val) {
			// The popcorn record is written as field 17 only when present, using the same nested
			// sub-item pattern as RewardsSet.
			ProtoWriter.WriteFieldHeader(17, WireType.String, writer);
			SubItemToken token_Popcorn = ProtoWriter.StartSubItem(val, writer);
			Write(val,writer);
			ProtoWriter.EndSubItem(token_Popcorn, writer);
		} // write object
	} // write popular
	{ // AdsPendingToProcess
		int val = obj.AdsPendingToProcess;
		if((int)0 != val) {
			ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
			ProtoWriter.WriteInt32(val, writer);
		} // write primative
	} // write popular

	{ // CharacterFamilyStates
		Dictionary<string, global::PBGame.CharacterFamilyState> val = obj.CharacterFamilyStates;
		if(null != val) {
			var keyValuePairs = val;
			foreach (var item in keyValuePairs) {
				// Family states reuse the string-keyed entry layout under field 19, and each
				// non-null state is written as a nested record.
				ProtoWriter.WriteFieldHeader(19, WireType.String, writer);
				SubItemToken token_CharacterFamilyStates = ProtoWriter.StartSubItem(null, writer);
				{
					string key = item.Key;
					if(null != key) {
						if(""!=key) {
							ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
							ProtoWriter.WriteString(key, writer);
						}
					}
				}

				{
					global::PBGame.CharacterFamilyState value = item.Value;
					if(null != value) {
						ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
						SubItemToken token_Value = ProtoWriter.StartSubItem(value, writer);
						Write(value,writer);
						ProtoWriter.EndSubItem(token_Value, writer);
					} // write object
				} // write object

				ProtoWriter.EndSubItem(token_CharacterFamilyStates, writer);
			}
		}
	} // write popular
	{ // Gacha
		global::PBGame.PBGacha val = obj.Gacha;
		if(null != val) {
			ProtoWriter.WriteFieldHeader(20, WireType.String, writer);
			SubItemToken token_Gacha = ProtoWriter.StartSubItem(val, writer);
			// The gacha record is written through its own Write call, between the token opened
			// here and closed on the next line.
			Write(val,writer);
			ProtoWriter.EndSubItem(token_Gacha, writer);
		} // write object
	} // write popular

	{ // ArenaSequenceIndex
		Dictionary<string, int> val = obj.ArenaSequenceIndex;
		if(null != val) {
			var keyValuePairs = val;
			foreach (var item in keyValuePairs) {
				var item2 = item;
				// Arena indexes share ItemInventory's layout: empty keys and zero values are left
				// out of each field-21 entry.
				ProtoWriter.WriteFieldHeader(21, WireType.String, writer);
				SubItemToken token_ArenaSequenceIndex = ProtoWriter.StartSubItem(null, writer);
				{
					string key = item2.Key;
					if(null != key) {
						if(""!=key) {
							ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
							ProtoWriter.WriteString(key, writer);
						}
					}
				}

				{
					int value = item2.Value;
					if(0!=value) {
						ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
						ProtoWriter.WriteInt32(value, writer);
					}
				}

				ProtoWriter.EndSubItem(token_ArenaSequenceIndex, writer);
			}
		}
	} // write popular

	{ // IAPHistory
		List<global::PBGame.PBIAPRecord> val = obj.IAPHistory;
		if(null != val) {
			var count = val.Count;
			for(var i=0; i<count; ++i) {
				var item = val[i];
				ProtoWriter.WriteFieldHeader(22, WireType.String, writer);
				{ // write object
					global::PBGame.PBIAPRecord val2 = item;
					// A null purchase record throws in the same way as a null string in the lists
					// above, because a repeated entry cannot be written without content.
					if (null == val2) throw new System.ArgumentNullException("val");
					SubItemToken token_IAPHistory = ProtoWriter.StartSubItem(val2, writer);
					Write(val2, writer);
					ProtoWriter.EndSubItem(token_IAPHistory, writer);
				} // write object
			}
		}
	} // write popular
	{ // TotalIAPUSD
		double val = obj.TotalIAPUSD;
		// A double is written as eight fixed bytes. The header (23<<3)|1 = 185 takes two varint
		// bytes, 0xB9 0x01, and a total of 0 is not written.
		if((double)0 != val) {
			ProtoWriter.WriteFieldHeader(23, WireType.Fixed64, writer);
			ProtoWriter.WriteDouble(val, writer);
		} // write primative
	} // write popular
	{ // MaxIAPUSD
		double val = obj.MaxIAPUSD;
		// MaxIAPUSD follows the same rule as TotalIAPUSD, so a value of 0 and an unset value look
		// the same to a reader.
		if((double)0 != val) {
			ProtoWriter.WriteFieldHeader(24, WireType.Fixed64, writer);
			ProtoWriter.WriteDouble(val, writer);
		} // write primative
	} // write popular
	{ // MaxIAPBought
		string val = obj.MaxIAPBought;
		// Only null is skipped here, unlike the map strings, so an empty string is still written
		// as a header followed by a zero length.
		if(null != val) {
			ProtoWriter.WriteFieldHeader(25, WireType.String, writer);
			{ // write string
				string val2 = val;
				ProtoWriter.WriteString(val2, writer);
			} // write string
		}
	} // write popular
}
}
