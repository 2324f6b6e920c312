public sealed partial class RpcSerializer : global::ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Writes each field of a RoomClaimReward as a protobuf tag plus value, in ascending
	/// field-number order. A field that holds its default (null string, zero, null wallet, the
	/// no-error code) produces no bytes at all, so Read leaves that property as it was. The field
	/// numbers and wire types here must match the cases in the Read below, or values will be lost
	/// or misread.
	/// </summary>
	private static void Write(global::RPC.Rooms.RoomClaimReward a, ProtoBuf.ProtoWriter b)
	{
		// Only the exact type is accepted; an instance of a derived type goes to
		// ThrowUnexpectedSubtype, which raises an error instead of writing a partial message.
		if (a.GetType() != typeof(global::RPC.Rooms.RoomClaimReward))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::RPC.Rooms.RoomClaimReward), a.GetType());
		}
		string roomId = a.RoomId;
		// Only null is skipped, so an empty RoomId is still written as the tag followed by a zero
		// length, and it reads back as "" rather than null.
		if (roomId != null)
		{
			// The tag is (field << 3) | wire type, encoded as a varint, so field 1 with the
			// length-delimited String type becomes the single byte 10.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
			global::ProtoBuf.ProtoWriter.WriteString(roomId, b);
		}
		string queueId = a.QueueId;
		if (queueId != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
			global::ProtoBuf.ProtoWriter.WriteString(queueId, b);
		}
		int index = a.Index;
		// Zero is omitted. A negative Index is sign-extended to 64 bits under the standard int32
		// varint encoding, so -1 costs ten bytes.
		if (index != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32(index, b);
		}
		global::PBGame.Wallet updatedWallet = a.UpdatedWallet;
		if (updatedWallet != null)
		{
			global::PBGame.Wallet dictionary = updatedWallet;
			// A wallet has no native protobuf form here, so each entry becomes one repeated
			// field-101 sub-message holding the key as field 1 and the currency as field 2; an
			// empty wallet writes nothing, just like a null one.
			foreach (global::System.Collections.Generic.KeyValuePair<string, global::PBGame.PBWalletCurrency> item in dictionary)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, b);
				// The entry wrapper has no object of its own, so null is passed as the instance;
				// the length prefix for this block is settled by the matching EndSubItem.
				global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(null, b);
				string key = item.Key;
				if (key != null)
				{
					// An empty key is not written; Read starts each entry's key at "", so the
					// entry still comes back under "".
					if (key != "")
					{
						global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
						global::ProtoBuf.ProtoWriter.WriteString(key, b);
					}
				}
				global::PBGame.PBWalletCurrency value = item.Value;
				// A null currency is left out, and Read then stores the type's default (null) for
				// that key, so the entry itself survives the round trip.
				if (value != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
					global::ProtoBuf.SubItemToken subItemToken2 = global::ProtoBuf.ProtoWriter.StartSubItem(value, b);
					// Calls the PBWalletCurrency overload of Write, which puts that object's own
					// fields inside the inner length-delimited block.
					Write(value, b);
					global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken2, b);
				}
				// The inner token is closed before this outer one; closing them in another order
				// would give the two blocks wrong lengths.
				global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, b);
			}
		}
		global::RPC.Rooms.RoomClaimRewardError error = a.Error;
		// Only an error other than RoomClaimRewardNoError is written; when the field is absent,
		// Read leaves Error at whatever the target object already had.
		if (error != global::RPC.Rooms.RoomClaimRewardError.RoomClaimRewardNoError)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(110, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)error, b);
		}
	}

	/// <summary>
	/// Fills a from the current message, or builds a new RoomClaimReward when a is null, and
	/// returns it. A field present in the input overwrites the property; an absent one leaves it
	/// untouched, so passing an existing object merges into it. Unknown field numbers are skipped.
	/// </summary>
	private static global::RPC.Rooms.RoomClaimReward Read(global::RPC.Rooms.RoomClaimReward a, global::ProtoBuf.ProtoReader b)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the current message, which ends the loop; each
		// pass handles exactly one field.
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				// The target is created only once the first field arrives and is registered with
				// NoteObject at once, before any of its fields are read.
				if (a == null)
				{
					global::RPC.Rooms.RoomClaimReward roomClaimReward = (a = new global::RPC.Rooms.RoomClaimReward());
					global::ProtoBuf.ProtoReader.NoteObject(roomClaimReward, b);
				}
				string text = b.ReadString();
				// A null result is not assigned, so RoomId keeps its earlier value rather than
				// being cleared.
				if (text != null)
				{
					a.RoomId = text;
				}
				break;
			}
			case 2:
			{
				if (a == null)
				{
					global::RPC.Rooms.RoomClaimReward roomClaimReward2 = (a = new global::RPC.Rooms.RoomClaimReward());
					global::ProtoBuf.ProtoReader.NoteObject(roomClaimReward2, b);
				}
				string text2 = b.ReadString();
				if (text2 != null)
				{
					a.QueueId = text2;
				}
				break;
			}
			case 3:
			{
				if (a == null)
				{
					global::RPC.Rooms.RoomClaimReward roomClaimReward3 = (a = new global::RPC.Rooms.RoomClaimReward());
					global::ProtoBuf.ProtoReader.NoteObject(roomClaimReward3, b);
				}
				int index = b.ReadInt32();
				// Assigned even when the value is 0, since a 0 that is present on the wire is
				// still written into the object.
				a.Index = index;
				break;
			}
			case 101:
			{
				if (a == null)
				{
					global::RPC.Rooms.RoomClaimReward roomClaimReward4 = (a = new global::RPC.Rooms.RoomClaimReward());
					global::ProtoBuf.ProtoReader.NoteObject(roomClaimReward4, b);
				}
				// An existing wallet is reused, so the entries read are merged into it: keys not
				// in the input stay, and keys in the input are assigned over.
				global::PBGame.Wallet wallet = a.UpdatedWallet;
				if (wallet == null)
				{
					wallet = new global::PBGame.Wallet();
				}
				// Each pass reads one map entry; TryReadFieldHeader(101) consumes the next tag
				// only when it is another 101, so consecutive entries are read in one go. A 101
				// that comes later, after other fields, returns to this case and merges into the
				// same wallet, which was already stored on a.
				do
				{
					// Key and value start at their defaults on every entry, so an entry that lacks
					// field 1 is stored under "" and one that lacks field 2 is stored as default.
					string key = "";
					global::PBGame.PBWalletCurrency value = default(global::PBGame.PBWalletCurrency);
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(b);
					// This inner loop reuses num; that is harmless because the outer loop
					// reassigns num before it next reads it.
					while ((num = b.ReadFieldHeader()) > 0)
					{
						switch (num)
						{
						case 1:
							key = b.ReadString();
							break;
						case 2:
						{
							// The current value is passed into Read so that a second field 2
							// inside the same entry merges into the first object instead of
							// replacing it.
							global::PBGame.PBWalletCurrency value2 = value;
							global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(b);
							global::PBGame.PBWalletCurrency pbWalletCurrency = Read(value2, b);
							global::ProtoBuf.ProtoReader.EndSubItem(token2, b);
							value = pbWalletCurrency;
							break;
						}
						default:
							// Unknown fields inside an entry are skipped, so an entry that carries
							// extra fields still yields its key and value.
							b.SkipField();
							break;
						}
					}
					global::ProtoBuf.ProtoReader.EndSubItem(token, b);
					// Assigned through the indexer rather than added, so for a dictionary-style
					// indexer two entries with the same key leave the last one read.
					wallet[key] = value;
				}
				while (b.TryReadFieldHeader(101));
				if (wallet != null)
				{
					// Writing the wallet back is what attaches a newly created wallet to a.
					a.UpdatedWallet = wallet;
				}
				break;
			}
			case 110:
			{
				if (a == null)
				{
					global::RPC.Rooms.RoomClaimReward roomClaimReward5 = (a = new global::RPC.Rooms.RoomClaimReward());
					global::ProtoBuf.ProtoReader.NoteObject(roomClaimReward5, b);
				}
				// The int is cast without a range check, so a number that no named member of
				// RoomClaimRewardError holds is kept as-is in Error.
				global::RPC.Rooms.RoomClaimRewardError error = (global::RPC.Rooms.RoomClaimRewardError)b.ReadInt32();
				a.Error = error;
				break;
			}
			default:
			{
				if (a == null)
				{
					global::RPC.Rooms.RoomClaimReward roomClaimReward6 = (a = new global::RPC.Rooms.RoomClaimReward());
					global::ProtoBuf.ProtoReader.NoteObject(roomClaimReward6, b);
				}
				// An unknown field number is skipped, so a message that carries extra fields still
				// reads; a is created first, so even that input yields an object.
				b.SkipField();
				break;
			}
			}
		}
		// Empty input never enters the loop, so this creates the object; the caller gets a
		// non-null result even for zero bytes.
		if (a == null)
		{
			global::RPC.Rooms.RoomClaimReward roomClaimReward7 = (a = new global::RPC.Rooms.RoomClaimReward());
			global::ProtoBuf.ProtoReader.NoteObject(roomClaimReward7, b);
		}
		return a;
	}
	/// <summary>
	/// Writes ClaimFreeRolls using fields 100 to 104. Tags for field numbers above 15 take two
	/// bytes, e.g. 100 with Variant gives 800, a two-byte varint.
	/// </summary>
	private static void Write(global::RPC.Gacha.ClaimFreeRolls a, ProtoBuf.ProtoWriter b)
	{
		if (a.GetType() != typeof(global::RPC.Gacha.ClaimFreeRolls))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::RPC.Gacha.ClaimFreeRolls), a.GetType());
		}
		int freeRollsAvailable = a.FreeRollsAvailable;
		if (freeRollsAvailable != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(100, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32(freeRollsAvailable, b);
		}
		double nextFreeRollTime = a.NextFreeRollTime;
		// The != 0.0 test skips both 0.0 and -0.0, since they compare equal, while NaN compares
		// unequal and is written.
		if (nextFreeRollTime != 0.0)
		{
			// Fixed64 stores the double as eight bytes, whatever its value; Read must use
			// ReadDouble on this field to match.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.Fixed64, b);
			global::ProtoBuf.ProtoWriter.WriteDouble(nextFreeRollTime, b);
		}
		global::PBGame.Wallet updatedWallet = a.UpdatedWallet;
		if (updatedWallet != null)
		{
			global::PBGame.Wallet dictionary = updatedWallet;
			foreach (global::System.Collections.Generic.KeyValuePair<string, global::PBGame.PBWalletCurrency> item in dictionary)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(102, global::ProtoBuf.WireType.String, b);
				global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(null, b);
				string key = item.Key;
				if (key != null)
				{
					if (key != "")
					{
						global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
						global::ProtoBuf.ProtoWriter.WriteString(key, b);
					}
				}
				global::PBGame.PBWalletCurrency value = item.Value;
				if (value != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
					global::ProtoBuf.SubItemToken subItemToken2 = global::ProtoBuf.ProtoWriter.StartSubItem(value, b);
					Write(value, b);
					global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken2, b);
				}
				global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, b);
			}
		}
		global::RPC.Gacha.ClaimFreeRollsError error = a.Error;
		// The enum is compared with 0 rather than with a named member, so only the numeric value 0
		// is left unwritten.
		if (error != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(103, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)error, b);
		}
		int lastFreeRollTimestamp = a.LastFreeRollTimestamp;
		// An int32 timestamp is written as a varint, so any negative value takes ten bytes.
		if (lastFreeRollTimestamp != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(104, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32(lastFreeRollTimestamp, b);
		}
	}

	/// <summary>
	/// Uses the same pattern as the RoomClaimReward Read: it creates the target lazily, lets
	/// present fields overwrite and absent ones persist, and skips unknown numbers. The case labels
	/// must match the numbers used by Write above.
	/// </summary>
	private static global::RPC.Gacha.ClaimFreeRolls Read(global::RPC.Gacha.ClaimFreeRolls a, global::ProtoBuf.ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 100:
			{
				if (a == null)
				{
					global::RPC.Gacha.ClaimFreeRolls claimFreeRolls = (a = new global::RPC.Gacha.ClaimFreeRolls());
					global::ProtoBuf.ProtoReader.NoteObject(claimFreeRolls, b);
				}
				int freeRollsAvailable = b.ReadInt32();
				a.FreeRollsAvailable = freeRollsAvailable;
				break;
			}
			case 101:
			{
				if (a == null)
				{
					global::RPC.Gacha.ClaimFreeRolls claimFreeRolls2 = (a = new global::RPC.Gacha.ClaimFreeRolls());
					global::ProtoBuf.ProtoReader.NoteObject(claimFreeRolls2, b);
				}
				// Reads the eight Fixed64 bytes that Write produced for field 101.
				double nextFreeRollTime = b.ReadDouble();
				a.NextFreeRollTime = nextFreeRollTime;
				break;
			}
			case 102:
			{
				if (a == null)
				{
					global::RPC.Gacha.ClaimFreeRolls claimFreeRolls3 = (a = new global::RPC.Gacha.ClaimFreeRolls());
					global::ProtoBuf.ProtoReader.NoteObject(claimFreeRolls3, b);
				}
				// As above, an existing UpdatedWallet receives the entries read, and only missing
				// wallets are created new.
				global::PBGame.Wallet wallet = a.UpdatedWallet;
				if (wallet == null)
				{
					wallet = new global::PBGame.Wallet();
				}
				// Entries are read until the next tag is not 102; map field 1 is the key and field
				// 2 the currency.
				do
				{
					string key = "";
					global::PBGame.PBWalletCurrency value = default(global::PBGame.PBWalletCurrency);
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(b);
					while ((num = b.ReadFieldHeader()) > 0)
					{
						switch (num)
						{
						case 1:
							key = b.ReadString();
							break;
						case 2:
						{
							global::PBGame.PBWalletCurrency value2 = value;
							global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(b);
							global::PBGame.PBWalletCurrency pbWalletCurrency = Read(value2, b);
							global::ProtoBuf.ProtoReader.EndSubItem(token2, b);
							value = pbWalletCurrency;
							break;
						}
						default:
							b.SkipField();
							break;
						}
					}
					global::ProtoBuf.ProtoReader.EndSubItem(token, b);
					wallet[key] = value;
				}
				while (b.TryReadFieldHeader(102));
				if (wallet != null)
				{
					a.UpdatedWallet = wallet;
				}
				break;
			}
			case 103:
			{
				if (a == null)
				{
					global::RPC.Gacha.ClaimFreeRolls claimFreeRolls4 = (a = new global::RPC.Gacha.ClaimFreeRolls());
					global::ProtoBuf.ProtoReader.NoteObject(claimFreeRolls4, b);
				}
				// The cast accepts any int, so unknown error numbers reach Error unchanged.
				global::RPC.Gacha.ClaimFreeRollsError error = (global::RPC.Gacha.ClaimFreeRollsError)b.ReadInt32();
				a.Error = error;
				break;
			}
			case 104:
			{
				if (a == null)
				{
					global::RPC.Gacha.ClaimFreeRolls claimFreeRolls5 = (a = new global::RPC.Gacha.ClaimFreeRolls());
					global::ProtoBuf.ProtoReader.NoteObject(claimFreeRolls5, b);
				}
				// A present 0 is still assigned here, even though Write never emits 0.
				int lastFreeRollTimestamp = b.ReadInt32();
				a.LastFreeRollTimestamp = lastFreeRollTimestamp;
				break;
			}
			default:
			{
				if (a == null)
				{
					global::RPC.Gacha.ClaimFreeRolls claimFreeRolls6 = (a = new global::RPC.Gacha.ClaimFreeRolls());
					global::ProtoBuf.ProtoReader.NoteObject(claimFreeRolls6, b);
				}
				b.SkipField();
				break;
			}
			}
		}
		if (a == null)
		{
			global::RPC.Gacha.ClaimFreeRolls claimFreeRolls7 = (a = new global::RPC.Gacha.ClaimFreeRolls());
			global::ProtoBuf.ProtoReader.NoteObject(claimFreeRolls7, b);
		}
		return a;
	}
	/// <summary>
	/// Writes RollGacha: fields 1 to 3 and 100 to 112, with the wallet as repeated field 105. Each
	/// value is again omitted when it holds its default.
	/// </summary>
	private static void Write(global::RPC.Gacha.RollGacha a, ProtoBuf.ProtoWriter b)
	{
		if (a.GetType() != typeof(global::RPC.Gacha.RollGacha))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::RPC.Gacha.RollGacha), a.GetType());
		}
		string rollType = a.RollType;
		if (rollType != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
			global::ProtoBuf.ProtoWriter.WriteString(rollType, b);
		}
		bool freeAdsRoll = a.FreeAdsRoll;
		// Only true is written, so false and an absent field read the same; Read then leaves the
		// target's existing value in place.
		if (freeAdsRoll)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteBoolean(freeAdsRoll, b);
		}
		bool freeTicketsRoll = a.FreeTicketsRoll;
		if (freeTicketsRoll)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteBoolean(freeTicketsRoll, b);
		}
		string prizeUid = a.PrizeUid;
		if (prizeUid != null)
		{
			// A null PrizeUid is skipped, but an empty one is written with a zero length.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(100, global::ProtoBuf.WireType.String, b);
			global::ProtoBuf.ProtoWriter.WriteString(prizeUid, b);
		}
		int prizeSortOrder = a.PrizeSortOrder;
		if (prizeSortOrder != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32(prizeSortOrder, b);
		}
		int prizeCount = a.PrizeCount;
		if (prizeCount != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(102, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32(prizeCount, b);
		}
		string prizeType = a.PrizeType;
		if (prizeType != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(103, global::ProtoBuf.WireType.String, b);
			global::ProtoBuf.ProtoWriter.WriteString(prizeType, b);
		}
		bool alternativeReward = a.AlternativeReward;
		if (alternativeReward)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(104, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteBoolean(alternativeReward, b);
		}
		global::PBGame.Wallet updatedWallet = a.UpdatedWallet;
		if (updatedWallet != null)
		{
			global::PBGame.Wallet dictionary = updatedWallet;
			// Each wallet entry is written as its own field-105 sub-message, and an empty key is
			// left out inside it.
			foreach (global::System.Collections.Generic.KeyValuePair<string, global::PBGame.PBWalletCurrency> item in dictionary)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(105, global::ProtoBuf.WireType.String, b);
				global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(null, b);
				string key = item.Key;
				if (key != null)
				{
					if (key != "")
					{
						global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
						global::ProtoBuf.ProtoWriter.WriteString(key, b);
					}
				}
				global::PBGame.PBWalletCurrency value = item.Value;
				if (value != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
					global::ProtoBuf.SubItemToken subItemToken2 = global::ProtoBuf.ProtoWriter.StartSubItem(value, b);
					Write(value, b);
					global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken2, b);
				}
				global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, b);
			}
		}
		global::RPC.Gacha.RollGachaError error = a.Error;
		if (error != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(106, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)error, b);
		}
		int freeRollsAdded = a.FreeRollsAdded;
		if (freeRollsAdded != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(107, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32(freeRollsAdded, b);
		}
		int freeRollsEarnedByAds = a.FreeRollsEarnedByAds;
		if (freeRollsEarnedByAds != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(108, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32(freeRollsEarnedByAds, b);
		}
		double nextFreeRollTime = a.NextFreeRollTime;
		if (nextFreeRollTime != 0.0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(109, global::ProtoBuf.WireType.Fixed64, b);
			// NextFreeRollTime is written as Fixed64 here too, so a 0.0 or -0.0 value never
			// appears on the wire.
			global::ProtoBuf.ProtoWriter.WriteDouble(nextFreeRollTime, b);
		}
		int rouletteRandomSeed = a.RouletteRandomSeed;
		if (rouletteRandomSeed != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(110, global::ProtoBuf.WireType.Variant, b);
			// A zero seed is not written; when the field is absent, Read leaves RouletteRandomSeed
			// as the target already had it.
			global::ProtoBuf.ProtoWriter.WriteInt32(rouletteRandomSeed, b);
		}
		double nextAdsTimestamp = a.NextAdsTimestamp;
		if (nextAdsTimestamp != 0.0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(111, global::ProtoBuf.WireType.Fixed64, b);
			// Like the other doubles, this is written as eight bytes, and only when not equal to
			// 0.0.
			global::ProtoBuf.ProtoWriter.WriteDouble(nextAdsTimestamp, b);
		}
		double lastTimeAdsWatched = a.LastTimeAdsWatched;
		if (lastTimeAdsWatched != 0.0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(112, global::ProtoBuf.WireType.Fixed64, b);
			global::ProtoBuf.ProtoWriter.WriteDouble(lastTimeAdsWatched, b);
		}
	}

	/// <summary>
	/// Reads RollGacha with the same merge rules: lazy creation, assignment only for fields present
	/// in the input, and skipping of unknown fields. Its switch must list every number that Write
	/// emits.
	/// </summary>
	private static global::RPC.Gacha.RollGacha Read(global::RPC.Gacha.RollGacha a, global::ProtoBuf.ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (a == null)
				{
					global::RPC.Gacha.RollGacha rollGacha = (a = new global::RPC.Gacha.RollGacha());
					global::ProtoBuf.ProtoReader.NoteObject(rollGacha, b);
				}
				string text = b.ReadString();
				if (text != null)
				{
					a.RollType = text;
				}
				break;
			}
			case 2:
			{
				if (a == null)
				{
					global::RPC.Gacha.RollGacha rollGacha2 = (a = new global::RPC.Gacha.RollGacha());
					global::ProtoBuf.ProtoReader.NoteObject(rollGacha2, b);
				}
				// Reads the varint written for field 2 as a boolean, so a field present on the
				// wire sets FreeAdsRoll even to false.
				bool freeAdsRoll = b.ReadBoolean();
				a.FreeAdsRoll = freeAdsRoll;
				break;
			}
			case 3:
			{
				if (a == null)
				{
					global::RPC.Gacha.RollGacha rollGacha3 = (a = new global::RPC.Gacha.RollGacha());
					global::ProtoBuf.ProtoReader.NoteObject(rollGacha3, b);
				}
				bool freeTicketsRoll = b.ReadBoolean();
				a.FreeTicketsRoll = freeTicketsRoll;
				break;
			}
			case 100:
			{
				if (a == null)
				{
					global::RPC.Gacha.RollGacha rollGacha4 = (a = new global::RPC.Gacha.RollGacha());
					global::ProtoBuf.ProtoReader.NoteObject(rollGacha4, b);
				}
				string text2 = b.ReadString();
				if (text2 != null)
				{
					a.PrizeUid = text2;
				}
				break;
			}
			case 101:
			{
				if (a == null)
				{
					global::RPC.Gacha.RollGacha rollGacha5 = (a = new global::RPC.Gacha.RollGacha());
					global::ProtoBuf.ProtoReader.NoteObject(rollGacha5, b);
				}
				int prizeSortOrder = b.ReadInt32();
				a.PrizeSortOrder = prizeSortOrder;
				break;
			}
			case 102:
			{
				if (a == null)
				{
					global::RPC.Gacha.RollGacha rollGacha6 = (a = new global::RPC.Gacha.RollGacha());
					global::ProtoBuf.ProtoReader.NoteObject(rollGacha6, b);
				}
				int prizeCount = b.ReadInt32();
				a.PrizeCount = prizeCount;
				break;
			}
			case 103:
			{
				if (a == null)
				{
					global::RPC.Gacha.RollGacha rollGacha7 = (a = new global::RPC.Gacha.RollGacha());
					global::ProtoBuf.ProtoReader.NoteObject(rollGacha7, b);
				}
				string text3 = b.ReadString();
				if (text3 != null)
				{
					a.PrizeType = text3;
				}
				break;
			}
			case 104:
			{
				if (a == null)
				{
					global::RPC.Gacha.RollGacha rollGacha8 = (a = new global::RPC.Gacha.RollGacha());
					global::ProtoBuf.ProtoReader.NoteObject(rollGacha8, b);
				}
				bool alternativeReward = b.ReadBoolean();
				a.AlternativeReward = alternativeReward;
				break;
			}
			case 105:
			{
				if (a == null)
				{
					global::RPC.Gacha.RollGacha rollGacha9 = (a = new global::RPC.Gacha.RollGacha());
					global::ProtoBuf.ProtoReader.NoteObject(rollGacha9, b);
				}
				// Merges field-105 entries into any existing UpdatedWallet rather than replacing
				// it.
				global::PBGame.Wallet wallet = a.UpdatedWallet;
				if (wallet == null)
				{
					wallet = new global::PBGame.Wallet();
				}
				// The loop continues while the next tag is 105. Each entry's key defaults to ""
				// and its value to default when the field is absent.
				do
				{
					string key = "";
					global::PBGame.PBWalletCurrency value = default(global::PBGame.PBWalletCurrency);
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(b);
					while ((num = b.ReadFieldHeader()) > 0)
					{
						switch (num)
						{
						case 1:
							key = b.ReadString();
							break;
						case 2:
						{
							global::PBGame.PBWalletCurrency value2 = value;
							global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(b);
							global::PBGame.PBWalletCurrency pbWalletCurrency = Read(value2, b);
							global::ProtoBuf.ProtoReader.EndSubItem(token2, b);
							value = pbWalletCurrency;
							break;
						}
						default:
							b.SkipField();
							break;
						}
					}
					global::ProtoBuf.ProtoReader.EndSubItem(token, b);
					wallet[key] = value;
				}
				while (b.TryReadFieldHeader(105));
				if (wallet != null)
				{
					a.UpdatedWallet = wallet;
				}
				break;
			}
			case 106:
			{
				if (a == null)
				{
					global::RPC.Gacha.RollGacha rollGacha10 = (a = new global::RPC.Gacha.RollGacha());
					global::ProtoBuf.ProtoReader.NoteObject(rollGacha10, b);
				}
				// A cast from int to RollGachaError, with no check that the value names a member.
				global::RPC.Gacha.RollGachaError error = (global::RPC.Gacha.RollGachaError)b.ReadInt32();
				a.Error = error;
				break;
			}
			case 107:
			{
				if (a == null)
				{
					global::RPC.Gacha.RollGacha rollGacha11 = (a = new global::RPC.Gacha.RollGacha());
					global::ProtoBuf.ProtoReader.NoteObject(rollGacha11, b);
				}
				int freeRollsAdded = b.ReadInt32();
				a.FreeRollsAdded = freeRollsAdded;
				break;
			}
			case 108:
			{
				if (a == null)
				{
					global::RPC.Gacha.RollGacha rollGacha12 = (a = new global::RPC.Gacha.RollGacha());
					global::ProtoBuf.ProtoReader.NoteObject(rollGacha12, b);
				}
				int freeRollsEarnedByAds = b.ReadInt32();
				a.FreeRollsEarnedByAds = freeRollsEarnedByAds;
				break;
			}
			case 109:
			{
				if (a == null)
				{
					global::RPC.Gacha.RollGacha rollGacha13 = (a = new global::RPC.Gacha.RollGacha());
					global::ProtoBuf.ProtoReader.NoteObject(rollGacha13, b);
				}
				double nextFreeRollTime = b.ReadDouble();
				a.NextFreeRollTime = nextFreeRollTime;
				break;
			}
			case 110:
			{
				if (a == null)
				{
					global::RPC.Gacha.RollGacha rollGacha14 = (a = new global::RPC.Gacha.RollGacha());
					global::ProtoBuf.ProtoReader.NoteObject(rollGacha14, b);
				}
				int rouletteRandomSeed = b.ReadInt32();
				a.RouletteRandomSeed = rouletteRandomSeed;
				break;
			}
			case 111:
			{
				if (a == null)
				{
					global::RPC.Gacha.RollGacha rollGacha15 = (a = new global::RPC.Gacha.RollGacha());
					global::ProtoBuf.ProtoReader.NoteObject(rollGacha15, b);
				}
				double nextAdsTimestamp = b.ReadDouble();
				a.NextAdsTimestamp = nextAdsTimestamp;
				break;
			}
			case 112:
			{
				if (a == null)
				{
					global::RPC.Gacha.RollGacha rollGacha16 = (a = new global::RPC.Gacha.RollGacha());
					global::ProtoBuf.ProtoReader.NoteObject(rollGacha16, b);
				}
				double lastTimeAdsWatched = b.ReadDouble();
				a.LastTimeAdsWatched = lastTimeAdsWatched;
				break;
			}
			default:
			{
				if (a == null)
				{
					global::RPC.Gacha.RollGacha rollGacha17 = (a = new global::RPC.Gacha.RollGacha());
					global::ProtoBuf.ProtoReader.NoteObject(rollGacha17, b);
				}
				b.SkipField();
				break;
			}
			}
		}
		// With no fields in the input, a new RollGacha is created here, so the result is never
		// null.
		if (a == null)
		{
			global::RPC.Gacha.RollGacha rollGacha18 = (a = new global::RPC.Gacha.RollGacha());
			global::ProtoBuf.ProtoReader.NoteObject(rollGacha18, b);
		}
		return a;
	}
	/// <summary>
	/// Writes RentCharacter with the nested CharacterState and Price messages, the wallet as
	/// repeated field 102, and the error as field 103. Each part is written only when it is
	/// non-null or not the no-error code.
	/// </summary>
	private static void Write(global::RPC.Character.RentCharacter a, ProtoBuf.ProtoWriter b)
	{
		if (a.GetType() != typeof(global::RPC.Character.RentCharacter))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::RPC.Character.RentCharacter), a.GetType());
		}
		string characterUid = a.CharacterUid;
		if (characterUid != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
			global::ProtoBuf.ProtoWriter.WriteString(characterUid, b);
		}
		// The nested CharacterState is written as a length-delimited field 100, with its own Write
		// overload filling the block; passing it to StartSubItem ties the block to that object.
		global::PBGame.CharacterState characterResponse = a.CharacterResponse;
		if (characterResponse != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(100, global::ProtoBuf.WireType.String, b);
			global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(characterResponse, b);
			Write(characterResponse, b);
			global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, b);
		}
		global::PBConfig.Price rentPrice = a.RentPrice;
		if (rentPrice != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, b);
			global::ProtoBuf.SubItemToken subItemToken2 = global::ProtoBuf.ProtoWriter.StartSubItem(rentPrice, b);
			// RentPrice uses the same nesting under field 101, and its token is closed right after
			// its content.
			Write(rentPrice, b);
			global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken2, b);
		}
		global::PBGame.Wallet walletUpdate = a.WalletUpdate;
		if (walletUpdate != null)
		{
			global::PBGame.Wallet dictionary = walletUpdate;
			// This wallet property is WalletUpdate rather than UpdatedWallet, but it is encoded
			// the same way: one field-102 sub-message per entry.
			foreach (global::System.Collections.Generic.KeyValuePair<string, global::PBGame.PBWalletCurrency> item in dictionary)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(102, global::ProtoBuf.WireType.String, b);
				global::ProtoBuf.SubItemToken subItemToken3 = global::ProtoBuf.ProtoWriter.StartSubItem(null, b);
				string key = item.Key;
				if (key != null)
				{
					if (key != "")
					{
						global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
						global::ProtoBuf.ProtoWriter.WriteString(key, b);
					}
				}
				global::PBGame.PBWalletCurrency value = item.Value;
				if (value != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
					global::ProtoBuf.SubItemToken subItemToken4 = global::ProtoBuf.ProtoWriter.StartSubItem(value, b);
					Write(value, b);
					global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken4, b);
				}
				global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken3, b);
			}
		}
		global::RPC.Character.RentCharacterError error = a.Error;
		// Only a code other than RentCharacterNoError is written, as a varint of the enum's int
		// value.
		if (error != global::RPC.Character.RentCharacterError.RentCharacterNoError)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(103, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)error, b);
		}
	}
} // RpcSerializer
