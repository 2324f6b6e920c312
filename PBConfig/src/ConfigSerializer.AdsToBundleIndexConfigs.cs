/*
 * Encodes and decodes configuration messages by hand with protobuf-net's ProtoWriter and
 * ProtoReader, through one static Write and one static Read overload per message type, picked by
 * the argument's static type. Each message writer emits a field header and then the value, but
 * only for members that differ from their type's default, so an all-default object encodes to zero
 * bytes. Each dictionary type is written as repeated field 1, with every entry in its own
 * length-prefixed sub-item handed to the entry overload. The readers bracket that same overload
 * with StartSubItem/EndSubItem. Every reader walks field headers until the reader reports 0, fills
 * members by field number, creates and registers its result on first use, and skips numbers it
 * does not know.
 */
using System;
using System.Collections.Generic;

using ProtoBuf.Meta;

public sealed partial class ConfigSerializer : TypeModel {

	#region Write message 'AdsConfig'

		/// <summary>
		/// Derived types are rejected before anything is written, because only the members listed
		/// here are encoded and a subclass's extra members would otherwise be dropped. Each member
		/// is written only when it is not null, false or zero, so on reading, omitted members keep
		/// whatever the parameterless constructor sets.
		/// </summary>
		private static void Write(PBConfig.AdsConfig data, ProtoBuf.ProtoWriter dest) {
			// Ensure the write method is the most inherited for .proto types
			if (data.GetType() != typeof(PBConfig.AdsConfig))
				ThrowUnexpectedSubtype(typeof(PBConfig.AdsConfig), data.GetType());



			// Field 1 with the length-delimited wire type gives the tag byte (1 << 3) | 2 = 0x0A,
			// followed by the UTF-8 byte length and the bytes; a null Uid writes nothing.
			var tmp1 = data.Uid;
			if (tmp1 != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(tmp1, dest);
			}

			// A false flag is omitted, so field 2 can only ever carry true in the encoded form.
			var tmp2 = data.EnableAdAfterMatch;
			if (tmp2) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteBoolean(tmp2, dest);
			}

			// Example: 3 encodes as tag (3 << 3) | 0 = 0x18 and then the varint 0x03, two bytes in
			// all; a negative count takes a 10-byte varint because int32 varints are sign-extended
			// to 64 bits.
			var tmp3 = data.NumMatchesStartVideo;
			if (tmp3 != default(int)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(tmp3, dest);
			}

			// Zero is omitted as in field 3, so a reader cannot tell an explicit zero frequency
			// from an absent one.
			var tmp4 = data.VideoFrequency;
			if (tmp4 != default(int)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(tmp4, dest);
			}

			// Predicate follows the same null rule as Uid and is tagged (5 << 3) | 2 = 0x2A.
			var tmp5 = data.Predicate;
			if (tmp5 != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(tmp5, dest);
			}



		}

		/// <summary>
		/// Decodes fields into data and creates a new instance only when data is null, so a caller
		/// may pass an existing object to merge into. Fields may arrive in any order and more than
		/// once; each case overwrites its member, so the last occurrence of a field wins.
		/// </summary>
		private static PBConfig.AdsConfig Read(PBConfig.AdsConfig data, ProtoBuf.ProtoReader source) {
			int num;
			// ReadFieldHeader returns 0 at the end of the stream or of the current sub-item, and
			// that ends the loop for nested entries too.
			while ((num = source.ReadFieldHeader()) > 0) {
				switch (num) {
					case 1: {
						// The instance is created lazily on the first field and passed to
						// NoteObject so the reader can track it before its members are filled;
						// every case repeats this because any field may come first.
						if (data == null) {
							var tmp_1 = new PBConfig.AdsConfig();
							ProtoBuf.ProtoReader.NoteObject(tmp_1, source);
							data = tmp_1;
						}

						string tmp_2;
						tmp_2 = source.ReadString();
						// The null check keeps an existing Uid when the reader yields no string.
						if (tmp_2 != null)
							data.Uid = tmp_2;
						break;
					}
					case 2: {
						if (data == null) {
							var tmp_3 = new PBConfig.AdsConfig();
							ProtoBuf.ProtoReader.NoteObject(tmp_3, source);
							data = tmp_3;
						}

						bool tmp_4;
						tmp_4 = source.ReadBoolean();
						data.EnableAdAfterMatch = tmp_4;
						break;
					}
					case 3: {
						if (data == null) {
							var tmp_5 = new PBConfig.AdsConfig();
							ProtoBuf.ProtoReader.NoteObject(tmp_5, source);
							data = tmp_5;
						}

						int tmp_6;
						tmp_6 = source.ReadInt32();
						data.NumMatchesStartVideo = tmp_6;
						break;
					}
					case 4: {
						if (data == null) {
							var tmp_7 = new PBConfig.AdsConfig();
							ProtoBuf.ProtoReader.NoteObject(tmp_7, source);
							data = tmp_7;
						}

						int tmp_8;
						tmp_8 = source.ReadInt32();
						data.VideoFrequency = tmp_8;
						break;
					}
					case 5: {
						if (data == null) {
							var tmp_9 = new PBConfig.AdsConfig();
							ProtoBuf.ProtoReader.NoteObject(tmp_9, source);
							data = tmp_9;
						}

						string tmp_10;
						tmp_10 = source.ReadString();
						if (tmp_10 != null)
							data.Predicate = tmp_10;
						break;
					}
					// Unknown field numbers are skipped according to the header's wire type, so
					// data carrying extra fields still decodes; the object is still created when
					// only unknown fields arrive.
					default:
						if (data == null) {
							var tmp_11 = new PBConfig.AdsConfig();
							ProtoBuf.ProtoReader.NoteObject(tmp_11, source);
							data = tmp_11;
						}

						source.SkipField();
						break;
				}
			}

			// Ensure the result is constructed in the case of no fields present
			if (data == null) {
				// A message with no fields at all, such as the zero bytes written for an
				// all-default object, still yields a fresh registered instance, so Read never
				// returns null.
				var tmp = new PBConfig.AdsConfig();
				ProtoBuf.ProtoReader.NoteObject(tmp, source);
				data = tmp;
			}

			return data;
		}

	#endregion

	#region Write message 'AchievementsConfigDict'

		/// <summary>
		/// Each entry becomes one field-1 occurrence with the length-delimited wire type, giving a
		/// sequence of repeated key/value sub-messages; an empty dictionary writes nothing.
		/// </summary>
		private static void Write(PBConfig.AchievementsConfigDict data, ProtoBuf.ProtoWriter dest) {
			// Ensure the write method is the most inherited for .proto types
			if (data.GetType() != typeof(PBConfig.AchievementsConfigDict))
				ThrowUnexpectedSubtype(typeof(PBConfig.AchievementsConfigDict), data.GetType());



			// Output order follows the dictionary's enumeration order.
			foreach (var tmp1 in data) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				// StartSubItem reserves room for the length prefix and returns a token; EndSubItem
				// must get that same token to fill in the entry's byte length, so the two calls
				// must stay paired around the nested Write.
				var tmp2 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
				// Overload resolution picks the Write that takes the KeyValuePair entry, and that
				// call encodes the key and value inside this sub-item.
				Write(tmp1, dest);
				ProtoBuf.ProtoWriter.EndSubItem(tmp2, dest);
			}

		}

		/// <summary>
		/// Rebuilds the dictionary from field-1 entries, adding each decoded pair as a whole
		/// through ICollection&lt;KeyValuePair&gt;.
		/// </summary>
		private static PBConfig.AchievementsConfigDict Read(PBConfig.AchievementsConfigDict data, ProtoBuf.ProtoReader source) {
			int num;
			while ((num = source.ReadFieldHeader()) > 0) {
				switch (num) {
					case 1: {
						if (data == null) {
							var tmp_1 = new PBConfig.AchievementsConfigDict();
							ProtoBuf.ProtoReader.NoteObject(tmp_1, source);
							data = tmp_1;
						}

						if (data == null) { data = new PBConfig.AchievementsConfigDict(); }
						// The current field number is kept so the inner loop can go on consuming
						// entries with that number without returning to the switch.
						int num2 = source.FieldNumber;
						// TryReadFieldHeader consumes the next header only when it matches num2;
						// any other field is left for the outer ReadFieldHeader, so fields that
						// follow are still dispatched normally.
						do {
							// The starting value is a default pair with null key and value,
							// because KeyValuePair is a struct and the entry Read hands back the
							// populated pair as its return value.
							var tmp_2 = default(KeyValuePair<string, PBConfig.AchievementsConfig>);
							// StartSubItem reads the entry's length prefix and limits the reader
							// to it, so the entry Read stops at the entry's end; EndSubItem then
							// checks that limit and restores the outer one.
							var tmp_3 = ProtoBuf.ProtoReader.StartSubItem(source);
							var tmp_4 = Read(tmp_2, source);
							ProtoBuf.ProtoReader.EndSubItem(tmp_3, source);
							((ICollection<KeyValuePair<string, PBConfig.AchievementsConfig>>)data).Add(tmp_4);
						}
						while (source.TryReadFieldHeader(num2));
						break;
					}
					// Content outside field 1 is skipped, but the dictionary is still created so
					// the result is non-null.
					default:
						if (data == null) {
							var tmp_11 = new PBConfig.AchievementsConfigDict();
							ProtoBuf.ProtoReader.NoteObject(tmp_11, source);
							data = tmp_11;
						}

						source.SkipField();
						break;
				}
			}

			// Ensure the result is constructed in the case of no fields present
			if (data == null) {
				// The empty encoding that the writer produces for an empty dictionary reads back
				// as a new empty dictionary.
				var tmp = new PBConfig.AchievementsConfigDict();
				ProtoBuf.ProtoReader.NoteObject(tmp, source);
				data = tmp;
			}

			return data;
		}

	#endregion

	#region Write message 'AdsConfigDict'

		/// <summary>
		/// Uses the same layout as the achievements dictionary, one field-1 sub-item per entry,
		/// here with AdsConfig values.
		/// </summary>
		private static void Write(PBConfig.AdsConfigDict data, ProtoBuf.ProtoWriter dest) {
			// Ensure the write method is the most inherited for .proto types
			if (data.GetType() != typeof(PBConfig.AdsConfigDict))
				ThrowUnexpectedSubtype(typeof(PBConfig.AdsConfigDict), data.GetType());



			// An empty dictionary writes no bytes, so it decodes the same as a dictionary that was
			// never written.
			foreach (var tmp1 in data) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				var tmp2 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
				Write(tmp1, dest);
				ProtoBuf.ProtoWriter.EndSubItem(tmp2, dest);
			}

		}

		/// <summary>
		/// Mirrors the achievements reader: entries are decoded one sub-item at a time and added as
		/// whole pairs.
		/// </summary>
		private static PBConfig.AdsConfigDict Read(PBConfig.AdsConfigDict data, ProtoBuf.ProtoReader source) {
			int num;
			while ((num = source.ReadFieldHeader()) > 0) {
				switch (num) {
					case 1: {
						if (data == null) {
							var tmp_1 = new PBConfig.AdsConfigDict();
							ProtoBuf.ProtoReader.NoteObject(tmp_1, source);
							data = tmp_1;
						}

						if (data == null) { data = new PBConfig.AdsConfigDict(); }
						int num2 = source.FieldNumber;
						// Consecutive field-1 headers are drained here in one pass; a field-1
						// entry that appears after some other field enters this case again and
						// appends to the same dictionary.
						do {
							var tmp_2 = default(KeyValuePair<string, PBConfig.AdsConfig>);
							var tmp_3 = ProtoBuf.ProtoReader.StartSubItem(source);
							var tmp_4 = Read(tmp_2, source);
							ProtoBuf.ProtoReader.EndSubItem(tmp_3, source);
							((ICollection<KeyValuePair<string, PBConfig.AdsConfig>>)data).Add(tmp_4);
						}
						while (source.TryReadFieldHeader(num2));
						break;
					}
					default:
						if (data == null) {
							var tmp_11 = new PBConfig.AdsConfigDict();
							ProtoBuf.ProtoReader.NoteObject(tmp_11, source);
							data = tmp_11;
						}

						source.SkipField();
						break;
				}
			}

			// Ensure the result is constructed in the case of no fields present
			if (data == null) {
				var tmp = new PBConfig.AdsConfigDict();
				ProtoBuf.ProtoReader.NoteObject(tmp, source);
				data = tmp;
			}

			return data;
		}

	#endregion

	#region Write message 'ArenaConfigDict'

		/// <summary>
		/// Arena dictionary writer with one field-1 sub-item per arena entry and nothing for an
		/// empty dictionary.
		/// </summary>
		private static void Write(PBConfig.ArenaConfigDict data, ProtoBuf.ProtoWriter dest) {
			// Ensure the write method is the most inherited for .proto types
			if (data.GetType() != typeof(PBConfig.ArenaConfigDict))
				ThrowUnexpectedSubtype(typeof(PBConfig.ArenaConfigDict), data.GetType());



			foreach (var tmp1 in data) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				var tmp2 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
				Write(tmp1, dest);
				ProtoBuf.ProtoWriter.EndSubItem(tmp2, dest);
			}

		}

		/// <summary>
		/// Arena reader; like the other dictionary readers it returns a non-null dictionary even
		/// for zero bytes.
		/// </summary>
		private static PBConfig.ArenaConfigDict Read(PBConfig.ArenaConfigDict data, ProtoBuf.ProtoReader source) {
			int num;
			while ((num = source.ReadFieldHeader()) > 0) {
				switch (num) {
					case 1: {
						if (data == null) {
							var tmp_1 = new PBConfig.ArenaConfigDict();
							ProtoBuf.ProtoReader.NoteObject(tmp_1, source);
							data = tmp_1;
						}

						if (data == null) { data = new PBConfig.ArenaConfigDict(); }
						int num2 = source.FieldNumber;
						do {
							var tmp_2 = default(KeyValuePair<string, PBConfig.ArenaConfig>);
							// The entry's length prefix bounds the nested Read, so that Read
							// cannot go past this entry into the next one.
							var tmp_3 = ProtoBuf.ProtoReader.StartSubItem(source);
							var tmp_4 = Read(tmp_2, source);
							ProtoBuf.ProtoReader.EndSubItem(tmp_3, source);
							((ICollection<KeyValuePair<string, PBConfig.ArenaConfig>>)data).Add(tmp_4);
						}
						while (source.TryReadFieldHeader(num2));
						break;
					}
					default:
						if (data == null) {
							var tmp_11 = new PBConfig.ArenaConfigDict();
							ProtoBuf.ProtoReader.NoteObject(tmp_11, source);
							data = tmp_11;
						}

						source.SkipField();
						break;
				}
			}

			// Ensure the result is constructed in the case of no fields present
			if (data == null) {
				var tmp = new PBConfig.ArenaConfigDict();
				ProtoBuf.ProtoReader.NoteObject(tmp, source);
				data = tmp;
			}

			return data;
		}

	#endregion

	#region Write message 'BattleAwardsConfigDict'

		/// <summary>
		/// Battle awards dictionary writer, with the same one-sub-item-per-entry layout as the
		/// other dictionaries.
		/// </summary>
		private static void Write(PBConfig.BattleAwardsConfigDict data, ProtoBuf.ProtoWriter dest) {
			// Ensure the write method is the most inherited for .proto types
			if (data.GetType() != typeof(PBConfig.BattleAwardsConfigDict))
				ThrowUnexpectedSubtype(typeof(PBConfig.BattleAwardsConfigDict), data.GetType());



			foreach (var tmp1 in data) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				// The token from StartSubItem must be the one given to EndSubItem once the entry
				// is written.
				var tmp2 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
				Write(tmp1, dest);
				ProtoBuf.ProtoWriter.EndSubItem(tmp2, dest);
			}

		}

		/// <summary>
		/// Battle awards reader, which drains consecutive field-1 entries and adds each decoded
		/// pair.
		/// </summary>
		private static PBConfig.BattleAwardsConfigDict Read(PBConfig.BattleAwardsConfigDict data, ProtoBuf.ProtoReader source) {
			int num;
			while ((num = source.ReadFieldHeader()) > 0) {
				switch (num) {
					case 1: {
						if (data == null) {
							var tmp_1 = new PBConfig.BattleAwardsConfigDict();
							ProtoBuf.ProtoReader.NoteObject(tmp_1, source);
							data = tmp_1;
						}

						if (data == null) { data = new PBConfig.BattleAwardsConfigDict(); }
						int num2 = source.FieldNumber;
						do {
							// A default pair is the starting value because the entry Read returns
							// the filled pair.
							var tmp_2 = default(KeyValuePair<string, PBConfig.BattleAwardsConfig>);
							var tmp_3 = ProtoBuf.ProtoReader.StartSubItem(source);
							var tmp_4 = Read(tmp_2, source);
							ProtoBuf.ProtoReader.EndSubItem(tmp_3, source);
							((ICollection<KeyValuePair<string, PBConfig.BattleAwardsConfig>>)data).Add(tmp_4);
						}
						while (source.TryReadFieldHeader(num2));
						break;
					}
					default:
						if (data == null) {
							var tmp_11 = new PBConfig.BattleAwardsConfigDict();
							ProtoBuf.ProtoReader.NoteObject(tmp_11, source);
							data = tmp_11;
						}

						source.SkipField();
						break;
				}
			}

			// Ensure the result is constructed in the case of no fields present
			if (data == null) {
				var tmp = new PBConfig.BattleAwardsConfigDict();
				ProtoBuf.ProtoReader.NoteObject(tmp, source);
				data = tmp;
			}

			return data;
		}

	#endregion

	#region Write message 'BotDifficultyConfig'

		/// <summary>
		/// Writes up to 16 members: the doubles use the Fixed64 wire type and always take 8 bytes
		/// after the tag, while the one int and the one bool use varints. A negative zero compares
		/// equal to 0.0, so it is omitted like zero; NaN compares unequal and is written.
		/// </summary>
		private static void Write(PBConfig.BotDifficultyConfig data, ProtoBuf.ProtoWriter dest) {
			// Ensure the write method is the most inherited for .proto types
			if (data.GetType() != typeof(PBConfig.BotDifficultyConfig))
				ThrowUnexpectedSubtype(typeof(PBConfig.BotDifficultyConfig), data.GetType());



			var tmp1 = data.AttackPrecision;
			if (tmp1 != default(double)) {
				// The tag is (1 << 3) | 1 = 0x09, so a nonzero AttackPrecision costs 9 bytes: one
				// tag byte plus the 8-byte double.
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Fixed64, dest);
				ProtoBuf.ProtoWriter.WriteDouble(tmp1, dest);
			}

			var tmp2 = data.AttackJumpChance;
			if (tmp2 != default(double)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed64, dest);
				ProtoBuf.ProtoWriter.WriteDouble(tmp2, dest);
			}

			var tmp3 = data.AgressiveAttackRangeX;
			if (tmp3 != default(double)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Fixed64, dest);
				ProtoBuf.ProtoWriter.WriteDouble(tmp3, dest);
			}

			var tmp4 = data.AgressiveAttackRangeY;
			if (tmp4 != default(double)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Fixed64, dest);
				ProtoBuf.ProtoWriter.WriteDouble(tmp4, dest);
			}

			var tmp5 = data.PassiveAttackRangeX;
			if (tmp5 != default(double)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Fixed64, dest);
				ProtoBuf.ProtoWriter.WriteDouble(tmp5, dest);
			}

			var tmp6 = data.PassiveAttackRangeY;
			if (tmp6 != default(double)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Fixed64, dest);
				ProtoBuf.ProtoWriter.WriteDouble(tmp6, dest);
			}

			var tmp7 = data.EvadeRangeX;
			if (tmp7 != default(double)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Fixed64, dest);
				ProtoBuf.ProtoWriter.WriteDouble(tmp7, dest);
			}

			var tmp8 = data.EvadeRangeY;
			if (tmp8 != default(double)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Fixed64, dest);
				ProtoBuf.ProtoWriter.WriteDouble(tmp8, dest);
			}

			var tmp9 = data.EvadeJumpChance;
			if (tmp9 != default(double)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Fixed64, dest);
				ProtoBuf.ProtoWriter.WriteDouble(tmp9, dest);
			}

			var tmp10 = data.ScaredBraveCheckTime;
			if (tmp10 != default(double)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Fixed64, dest);
				ProtoBuf.ProtoWriter.WriteDouble(tmp10, dest);
			}

			var tmp11 = data.ChanceToGetScared;
			if (tmp11 != default(double)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Fixed64, dest);
				ProtoBuf.ProtoWriter.WriteDouble(tmp11, dest);
			}

			var tmp12 = data.ChanceToGetBrave;
			if (tmp12 != default(double)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Fixed64, dest);
				ProtoBuf.ProtoWriter.WriteDouble(tmp12, dest);
			}

			// This is the only int member; a count of 2 encodes as tag (13 << 3) | 0 = 0x68
			// followed by 0x02.
			var tmp13 = data.NumberOfAlivePlayersToBeAgressive;
			if (tmp13 != default(int)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(tmp13, dest);
			}

			// Only true is written, as tag (14 << 3) | 0 = 0x70 followed by 0x01.
			var tmp14 = data.DoubleJumpEnabled;
			if (tmp14) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteBoolean(tmp14, dest);
			}

			var tmp15 = data.AttackTurnedOffTime;
			if (tmp15 != default(double)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Fixed64, dest);
				ProtoBuf.ProtoWriter.WriteDouble(tmp15, dest);
			}

			// Field 16 is the first whose tag needs two varint bytes: (16 << 3) | 1 = 129 encodes
			// as 0x81 0x01, so this member costs 10 bytes when written.
			var tmp16 = data.AttackTurnedOnTime;
			if (tmp16 != default(double)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Fixed64, dest);
				ProtoBuf.ProtoWriter.WriteDouble(tmp16, dest);
			}



		}

		/// <summary>
		/// Reads the 16 numbered fields into the members the writer emits. Because the writer omits
		/// zeros and false, a member is set here only when a nonzero or true value was encoded.
		/// Otherwise it keeps the constructor's value, or its existing value when merging into an
		/// object passed in.
		/// </summary>
		private static PBConfig.BotDifficultyConfig Read(PBConfig.BotDifficultyConfig data, ProtoBuf.ProtoReader source) {
			int num;
			while ((num = source.ReadFieldHeader()) > 0) {
				switch (num) {
					case 1: {
						if (data == null) {
							var tmp_1 = new PBConfig.BotDifficultyConfig();
							ProtoBuf.ProtoReader.NoteObject(tmp_1, source);
							data = tmp_1;
						}

						double tmp_2;
						// ReadDouble reads the 8-byte fixed form that matches the writer's Fixed64
						// headers.
						tmp_2 = source.ReadDouble();
						data.AttackPrecision = tmp_2;
						break;
					}
					case 2: {
						if (data == null) {
							var tmp_3 = new PBConfig.BotDifficultyConfig();
							ProtoBuf.ProtoReader.NoteObject(tmp_3, source);
							data = tmp_3;
						}

						double tmp_4;
						tmp_4 = source.ReadDouble();
						data.AttackJumpChance = tmp_4;
						break;
					}
					case 3: {
						if (data == null) {
							var tmp_5 = new PBConfig.BotDifficultyConfig();
							ProtoBuf.ProtoReader.NoteObject(tmp_5, source);
							data = tmp_5;
						}

						double tmp_6;
						tmp_6 = source.ReadDouble();
						data.AgressiveAttackRangeX = tmp_6;
						break;
					}
					case 4: {
						if (data == null) {
							var tmp_7 = new PBConfig.BotDifficultyConfig();
							ProtoBuf.ProtoReader.NoteObject(tmp_7, source);
							data = tmp_7;
						}

						double tmp_8;
						tmp_8 = source.ReadDouble();
						data.AgressiveAttackRangeY = tmp_8;
						break;
					}
					case 5: {
						if (data == null) {
							var tmp_9 = new PBConfig.BotDifficultyConfig();
							ProtoBuf.ProtoReader.NoteObject(tmp_9, source);
							data = tmp_9;
						}

						double tmp_10;
						tmp_10 = source.ReadDouble();
						data.PassiveAttackRangeX = tmp_10;
						break;
					}
					case 6: {
						if (data == null) {
							var tmp_11 = new PBConfig.BotDifficultyConfig();
							ProtoBuf.ProtoReader.NoteObject(tmp_11, source);
							data = tmp_11;
						}

						double tmp_12;
						tmp_12 = source.ReadDouble();
						data.PassiveAttackRangeY = tmp_12;
						break;
					}
					case 7: {
						if (data == null) {
							var tmp_13 = new PBConfig.BotDifficultyConfig();
							ProtoBuf.ProtoReader.NoteObject(tmp_13, source);
							data = tmp_13;
						}

						double tmp_14;
						tmp_14 = source.ReadDouble();
						data.EvadeRangeX = tmp_14;
						break;
					}
					case 8: {
						if (data == null) {
							var tmp_15 = new PBConfig.BotDifficultyConfig();
							ProtoBuf.ProtoReader.NoteObject(tmp_15, source);
							data = tmp_15;
						}

						double tmp_16;
						tmp_16 = source.ReadDouble();
						data.EvadeRangeY = tmp_16;
						break;
					}
					case 9: {
						if (data == null) {
							var tmp_17 = new PBConfig.BotDifficultyConfig();
							ProtoBuf.ProtoReader.NoteObject(tmp_17, source);
							data = tmp_17;
						}

						double tmp_18;
						tmp_18 = source.ReadDouble();
						data.EvadeJumpChance = tmp_18;
						break;
					}
					case 10: {
						if (data == null) {
							var tmp_19 = new PBConfig.BotDifficultyConfig();
							ProtoBuf.ProtoReader.NoteObject(tmp_19, source);
							data = tmp_19;
						}

						double tmp_20;
						tmp_20 = source.ReadDouble();
						data.ScaredBraveCheckTime = tmp_20;
						break;
					}
					case 11: {
						if (data == null) {
							var tmp_21 = new PBConfig.BotDifficultyConfig();
							ProtoBuf.ProtoReader.NoteObject(tmp_21, source);
							data = tmp_21;
						}

						double tmp_22;
						tmp_22 = source.ReadDouble();
						data.ChanceToGetScared = tmp_22;
						break;
					}
					case 12: {
						if (data == null) {
							var tmp_23 = new PBConfig.BotDifficultyConfig();
							ProtoBuf.ProtoReader.NoteObject(tmp_23, source);
							data = tmp_23;
						}

						double tmp_24;
						tmp_24 = source.ReadDouble();
						data.ChanceToGetBrave = tmp_24;
						break;
					}
					case 13: {
						if (data == null) {
							var tmp_25 = new PBConfig.BotDifficultyConfig();
							ProtoBuf.ProtoReader.NoteObject(tmp_25, source);
							data = tmp_25;
						}

						int tmp_26;
						// Field 13 is read as a varint int32, the only integer in this message.
						tmp_26 = source.ReadInt32();
						data.NumberOfAlivePlayersToBeAgressive = tmp_26;
						break;
					}
					case 14: {
						if (data == null) {
							var tmp_27 = new PBConfig.BotDifficultyConfig();
							ProtoBuf.ProtoReader.NoteObject(tmp_27, source);
							data = tmp_27;
						}

						bool tmp_28;
						tmp_28 = source.ReadBoolean();
						data.DoubleJumpEnabled = tmp_28;
						break;
					}
					case 15: {
						if (data == null) {
							var tmp_29 = new PBConfig.BotDifficultyConfig();
							ProtoBuf.ProtoReader.NoteObject(tmp_29, source);
							data = tmp_29;
						}

						double tmp_30;
						tmp_30 = source.ReadDouble();
						data.AttackTurnedOffTime = tmp_30;
						break;
					}
					case 16: {
						if (data == null) {
							var tmp_31 = new PBConfig.BotDifficultyConfig();
							ProtoBuf.ProtoReader.NoteObject(tmp_31, source);
							data = tmp_31;
						}

						double tmp_32;
						tmp_32 = source.ReadDouble();
						data.AttackTurnedOnTime = tmp_32;
						break;
					}
					// Unknown numbers, such as a field 17, are skipped by their wire type and not
					// rejected.
					default:
						if (data == null) {
							var tmp_33 = new PBConfig.BotDifficultyConfig();
							ProtoBuf.ProtoReader.NoteObject(tmp_33, source);
							data = tmp_33;
						}

						source.SkipField();
						break;
				}
			}

			// Ensure the result is constructed in the case of no fields present
			if (data == null) {
				// An all-default BotDifficultyConfig encodes to zero bytes and reaches this point
				// with data still null.
				var tmp = new PBConfig.BotDifficultyConfig();
				ProtoBuf.ProtoReader.NoteObject(tmp, source);
				data = tmp;
			}

			return data;
		}

	#endregion

	#region Write message 'BotsConfigDict'

		/// <summary>
		/// Bots dictionary writer with the same layout: one length-delimited field-1 sub-item per
		/// entry.
		/// </summary>
		private static void Write(PBConfig.BotsConfigDict data, ProtoBuf.ProtoWriter dest) {
			// Ensure the write method is the most inherited for .proto types
			if (data.GetType() != typeof(PBConfig.BotsConfigDict))
				ThrowUnexpectedSubtype(typeof(PBConfig.BotsConfigDict), data.GetType());



			foreach (var tmp1 in data) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				var tmp2 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
				Write(tmp1, dest);
				ProtoBuf.ProtoWriter.EndSubItem(tmp2, dest);
			}

		}

		/// <summary>
		/// Bots reader: consecutive field-1 entries are decoded inside their own sub-item bounds
		/// and added as whole pairs.
		/// </summary>
		private static PBConfig.BotsConfigDict Read(PBConfig.BotsConfigDict data, ProtoBuf.ProtoReader source) {
			int num;
			while ((num = source.ReadFieldHeader()) > 0) {
				switch (num) {
					case 1: {
						if (data == null) {
							var tmp_1 = new PBConfig.BotsConfigDict();
							ProtoBuf.ProtoReader.NoteObject(tmp_1, source);
							data = tmp_1;
						}

						if (data == null) { data = new PBConfig.BotsConfigDict(); }
						int num2 = source.FieldNumber;
						do {
							// The struct pair starts at its default and is replaced by the value
							// returned from the entry Read.
							var tmp_2 = default(KeyValuePair<string, PBConfig.BotsConfig>);
							var tmp_3 = ProtoBuf.ProtoReader.StartSubItem(source);
							var tmp_4 = Read(tmp_2, source);
							ProtoBuf.ProtoReader.EndSubItem(tmp_3, source);
							((ICollection<KeyValuePair<string, PBConfig.BotsConfig>>)data).Add(tmp_4);
						}
						while (source.TryReadFieldHeader(num2));
						break;
					}
					default:
						if (data == null) {
							var tmp_11 = new PBConfig.BotsConfigDict();
							ProtoBuf.ProtoReader.NoteObject(tmp_11, source);
							data = tmp_11;
						}

						source.SkipField();
						break;
				}
			}

			// Ensure the result is constructed in the case of no fields present
			if (data == null) {
				var tmp = new PBConfig.BotsConfigDict();
				ProtoBuf.ProtoReader.NoteObject(tmp, source);
				data = tmp;
			}

			return data;
		}

	#endregion


	#region Write message 'BundleIndexConfig'

		/// <summary>
		/// Writes a bundle index entry: the name as field 1, the version as field 2, and each
		/// dependency as its own field-3 string.
		/// </summary>
		private static void Write(PBConfig.BundleIndexConfig data, ProtoBuf.ProtoWriter dest) {
			// Ensure the write method is the most inherited for .proto types
			if (data.GetType() != typeof(PBConfig.BundleIndexConfig))
				ThrowUnexpectedSubtype(typeof(PBConfig.BundleIndexConfig), data.GetType());



			// A null bundle name writes nothing; otherwise the tag is 0x0A followed by the length
			// and the UTF-8 bytes.
			var tmp1 = data.bundlename;
			if (tmp1 != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(tmp1, dest);
			}

			// A version of 0 is omitted; version 7 encodes as tag (2 << 3) | 0 = 0x10 followed by
			// 0x07.
			var tmp2 = data.version;
			if (tmp2 != default(int)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(tmp2, dest);
			}

			// Strings are length-delimited and cannot be packed, so the list is written as
			// repeated field-3 occurrences, each with its own tag (3 << 3) | 2 = 0x1A and length;
			// a null list and an empty list both produce no bytes.
			var tmp3 = data.dependencies;
			if (tmp3 != null) {
				var tmp = tmp3;
				// Dependencies are written in the collection's enumeration order.
				foreach (var tmp5 in tmp) {
					ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
					ProtoBuf.ProtoWriter.WriteString(tmp5, dest);
				}
			}



		}

	#endregion
}
