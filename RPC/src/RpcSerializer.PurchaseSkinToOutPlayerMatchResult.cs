/*
 * Converts several RPC message types to and from the protobuf wire format through paired Read and
 * Write overloads on the serializer, which call each other by overload for nested messages. Each
 * Read walks the field headers of the current message and creates its target only when it meets
 * the first field or reaches the end. It merges into an instance passed in by the caller, skips
 * unknown field numbers and returns a non-null object. Each Write first insists on the exact
 * runtime type, then emits fields only when they differ from their default, so null strings, zero
 * numbers, zero enums and false booleans produce no bytes. Nested messages, list items and wallet
 * map entries are framed with StartSubItem and EndSubItem, and the matching Read overloads open
 * the same frames.
 */
using System;
using ProtoBuf.Meta;
public sealed partial class RpcSerializer : TypeModel
{
	/// <summary>
	/// Fills a PurchaseSkin from the reader, merging into value when the caller supplies one. It
	/// accepts strings on fields 1, 2, 5, 103 and 104, wallet entries on field 101 and an error
	/// enum on field 102.
	/// </summary>
	private static RPC.Character.PurchaseSkin Read(RPC.Character.PurchaseSkin value, global::ProtoBuf.ProtoReader source)
	{
		int field;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
		// loop and leads to the final null check.
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				// The instance is created lazily and handed to NoteObject before any of its fields
				// are set, so the reader has the object registered before its contents are read.
				if (value == null)
				{
					RPC.Character.PurchaseSkin created = new RPC.Character.PurchaseSkin();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				string skinUid = source.ReadString();
				// The property is assigned only for a non-null string; otherwise whatever value it
				// already held stays in place.
				if (skinUid != null)
				{
					value.SkinUid = skinUid;
				}
				break;
			}
			case 2:
			{
				if (value == null)
				{
					RPC.Character.PurchaseSkin created = new RPC.Character.PurchaseSkin();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				string characterUid = source.ReadString();
				if (characterUid != null)
				{
					value.CharacterUid = characterUid;
				}
				break;
			}
			case 5:
			{
				if (value == null)
				{
					RPC.Character.PurchaseSkin created = new RPC.Character.PurchaseSkin();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				string characterFamily = source.ReadString();
				if (characterFamily != null)
				{
					value.CharacterFamily = characterFamily;
				}
				break;
			}
			case 101:
			{
				if (value == null)
				{
					RPC.Character.PurchaseSkin created = new RPC.Character.PurchaseSkin();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				// The existing WalletUpdate is reused, so entries from the caller's object and
				// from every occurrence of field 101 build up in one wallet. A new wallet is
				// created only when the property is empty.
				PBGame.Wallet wallet = value.WalletUpdate ?? new PBGame.Wallet();
				// Each pass reads one map entry sub-message. TryReadFieldHeader consumes the next
				// header only when it is field 101 again, so a run of consecutive entries is
				// handled in this single case and any other header is left for the outer loop.
				do
				{
					// These defaults stand in for fields an entry leaves out. An entry written
					// with an empty key carries no field 1, so it is stored under string.Empty.
					string key = string.Empty;
					PBGame.PBWalletCurrency currency = default(PBGame.PBWalletCurrency);
					global::ProtoBuf.SubItemToken entryToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
					int entryField;
					while ((entryField = source.ReadFieldHeader()) > 0)
					{
						switch (entryField)
						{
						case 1:
							key = source.ReadString();
							break;
						case 2:
						{
							// The currency read so far is passed in, so a second field 2 inside
							// the same entry is merged into the first rather than replacing it.
							PBGame.PBWalletCurrency previousCurrency = currency;
							global::ProtoBuf.SubItemToken currencyToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
							PBGame.PBWalletCurrency readCurrency = Read(previousCurrency, source);
							global::ProtoBuf.ProtoReader.EndSubItem(currencyToken, source);
							currency = readCurrency;
							break;
						}
						default:
							source.SkipField();
							break;
						}
					}
					global::ProtoBuf.ProtoReader.EndSubItem(entryToken, source);
					// The entry is stored through the indexer with the key and currency that were
					// read, including the defaults when a field was absent.
					wallet[key] = currency;
				}
				while (source.TryReadFieldHeader(101));
				PBGame.Wallet walletUpdate = wallet;
				if (walletUpdate != null)
				{
					value.WalletUpdate = walletUpdate;
				}
				break;
			}
			case 102:
			{
				if (value == null)
				{
					RPC.Character.PurchaseSkin created = new RPC.Character.PurchaseSkin();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				// The raw int32 is cast with no range check, so a number that matches no named
				// enum member is still stored as that number.
				RPC.Character.PurchaseSkinError error = (RPC.Character.PurchaseSkinError)source.ReadInt32();
				value.Error = error;
				break;
			}
			case 103:
			{
				if (value == null)
				{
					RPC.Character.PurchaseSkin created = new RPC.Character.PurchaseSkin();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				string boughtSkinUid = source.ReadString();
				if (boughtSkinUid != null)
				{
					value.BoughtSkinUid = boughtSkinUid;
				}
				break;
			}
			case 104:
			{
				if (value == null)
				{
					RPC.Character.PurchaseSkin created = new RPC.Character.PurchaseSkin();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				string boughtCharacterFamily = source.ReadString();
				if (boughtCharacterFamily != null)
				{
					value.BoughtCharacterFamily = boughtCharacterFamily;
				}
				break;
			}
			// Unknown fields are skipped, but the instance is still created, so a message made
			// only of unknown fields yields an empty object rather than null.
			default:
			{
				if (value == null)
				{
					RPC.Character.PurchaseSkin created = new RPC.Character.PurchaseSkin();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				source.SkipField();
				break;
			}
			}
		}
		// A message with no fields at all reaches this point with value still null, and this step
		// ensures the caller receives an empty instance rather than null.
		if (value == null)
		{
			RPC.Character.PurchaseSkin created = new RPC.Character.PurchaseSkin();
			global::ProtoBuf.ProtoReader.NoteObject(created, source);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// Writes a PurchaseCharacter in field order 1, 100, 101, 102, 103, which is the layout the
	/// matching Read below expects.
	/// </summary>
	private static void Write(RPC.Character.PurchaseCharacter obj, global::ProtoBuf.ProtoWriter dest)
	{
		// Only the exact type is accepted. A derived instance is rejected through
		// ThrowUnexpectedSubtype, because this method would write only the base fields and lose
		// the rest.
		if (obj.GetType() != typeof(RPC.Character.PurchaseCharacter))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RPC.Character.PurchaseCharacter), obj.GetType());
		}
		string characterUid = obj.CharacterUid;
		if (characterUid != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(characterUid, dest);
		}
		PBGame.CharacterState characterResponse = obj.CharacterResponse;
		if (characterResponse != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(100, global::ProtoBuf.WireType.String, dest);
			// The sub-item frame length-prefixes the nested CharacterState message. The Write
			// overload is chosen by its static type.
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(characterResponse, dest);
			Write(characterResponse, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		PBConfig.Price price = obj.Price;
		if (price != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(price, dest);
			Write(price, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		PBGame.Wallet walletUpdate = obj.WalletUpdate;
		if (walletUpdate != null)
		{
			PBGame.Wallet wallet = walletUpdate;
			// Each wallet entry becomes its own field 102 sub-message, containing key 1 and value
			// 2, and Read rebuilds the wallet by looping over these consecutive 102 headers.
			foreach (System.Collections.Generic.KeyValuePair<string, PBGame.PBWalletCurrency> entry in wallet)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(102, global::ProtoBuf.WireType.String, dest);
				// The entry frame is opened with a null object, because a map entry is only a
				// wrapper around a key and a value.
				global::ProtoBuf.SubItemToken entryToken = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
				string key = entry.Key;
				// A null or empty key is left out. Read then falls back to string.Empty, so both a
				// null key and an empty key come back as the empty key.
				if (key != null && key != string.Empty)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
					global::ProtoBuf.ProtoWriter.WriteString(key, dest);
				}
				PBGame.PBWalletCurrency value = entry.Value;
				// A null currency writes no field 2, so Read stores
				// default(PBGame.PBWalletCurrency) for that key.
				if (value != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
					global::ProtoBuf.SubItemToken currencyToken = global::ProtoBuf.ProtoWriter.StartSubItem(value, dest);
					Write(value, dest);
					global::ProtoBuf.ProtoWriter.EndSubItem(currencyToken, dest);
				}
				global::ProtoBuf.ProtoWriter.EndSubItem(entryToken, dest);
			}
		}
		RPC.Character.PurchaseCharacterError error = obj.Error;
		// A zero error is not written. On reading, Error keeps whatever the instance already
		// holds.
		if (error != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(103, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)error, dest);
		}
	}

	/// <summary>
	/// Mirrors the PurchaseCharacter Write: strings on field 1, nested CharacterState on 100, Price
	/// on 101, wallet entries on 102 and the error enum on 103.
	/// </summary>
	private static RPC.Character.PurchaseCharacter Read(RPC.Character.PurchaseCharacter value, global::ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (value == null)
				{
					RPC.Character.PurchaseCharacter created = new RPC.Character.PurchaseCharacter();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				string characterUid = source.ReadString();
				if (characterUid != null)
				{
					value.CharacterUid = characterUid;
				}
				break;
			}
			case 100:
			{
				if (value == null)
				{
					RPC.Character.PurchaseCharacter created = new RPC.Character.PurchaseCharacter();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				// The current CharacterResponse is passed to the nested Read, so a repeated field
				// 100 merges into the same object. The result is then stored back because the
				// nested Read may have created a new one.
				PBGame.CharacterState characterState = value.CharacterResponse;
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
				PBGame.CharacterState readState = Read(characterState, source);
				global::ProtoBuf.ProtoReader.EndSubItem(token, source);
				characterState = readState;
				if (characterState != null)
				{
					value.CharacterResponse = characterState;
				}
				break;
			}
			case 101:
			{
				if (value == null)
				{
					RPC.Character.PurchaseCharacter created = new RPC.Character.PurchaseCharacter();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				// Same merge pattern as field 100: a Price that already exists receives the new
				// fields, and one is created only when the property was null.
				PBConfig.Price price = value.Price;
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
				PBConfig.Price readPrice = Read(price, source);
				global::ProtoBuf.ProtoReader.EndSubItem(token, source);
				price = readPrice;
				if (price != null)
				{
					value.Price = price;
				}
				break;
			}
			case 102:
			{
				if (value == null)
				{
					RPC.Character.PurchaseCharacter created = new RPC.Character.PurchaseCharacter();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				// Same entry loop as the PurchaseSkin wallet, keyed here on field 102. The
				// existing wallet collects entries across repeated runs.
				PBGame.Wallet wallet = value.WalletUpdate ?? new PBGame.Wallet();
				do
				{
					string key = string.Empty;
					PBGame.PBWalletCurrency currency = default(PBGame.PBWalletCurrency);
					global::ProtoBuf.SubItemToken entryToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
					int entryField;
					while ((entryField = source.ReadFieldHeader()) > 0)
					{
						switch (entryField)
						{
						case 1:
							key = source.ReadString();
							break;
						case 2:
						{
							PBGame.PBWalletCurrency previousCurrency = currency;
							global::ProtoBuf.SubItemToken currencyToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
							PBGame.PBWalletCurrency readCurrency = Read(previousCurrency, source);
							global::ProtoBuf.ProtoReader.EndSubItem(currencyToken, source);
							currency = readCurrency;
							break;
						}
						default:
							source.SkipField();
							break;
						}
					}
					global::ProtoBuf.ProtoReader.EndSubItem(entryToken, source);
					wallet[key] = currency;
				}
				while (source.TryReadFieldHeader(102));
				PBGame.Wallet walletUpdate = wallet;
				if (walletUpdate != null)
				{
					value.WalletUpdate = walletUpdate;
				}
				break;
			}
			case 103:
			{
				if (value == null)
				{
					RPC.Character.PurchaseCharacter created = new RPC.Character.PurchaseCharacter();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				RPC.Character.PurchaseCharacterError error = (RPC.Character.PurchaseCharacterError)source.ReadInt32();
				value.Error = error;
				break;
			}
			default:
			{
				if (value == null)
				{
					RPC.Character.PurchaseCharacter created = new RPC.Character.PurchaseCharacter();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				source.SkipField();
				break;
			}
			}
		}
		if (value == null)
		{
			RPC.Character.PurchaseCharacter created = new RPC.Character.PurchaseCharacter();
			global::ProtoBuf.ProtoReader.NoteObject(created, source);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// Writes a Response as status (1), message (2), error code (3) and server time (4), skipping
	/// zero enums, a zero time and a null message.
	/// </summary>
	private static void Write(RPC.Command.Response obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(RPC.Command.Response))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RPC.Command.Response), obj.GetType());
		}
		RPC.Command.ResultType status = obj.Status;
		if (status != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)status, dest);
		}
		string message = obj.Message;
		if (message != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(message, dest);
		}
		RPC.Command.ServerError errorCode = obj.ErrorCode;
		if (errorCode != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)errorCode, dest);
		}
		long serverTime = obj.ServerTime;
		// A ServerTime of 0 writes no field 4, so a reader leaves the property at whatever its
		// instance already holds.
		if (serverTime != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(serverTime, dest);
		}
	}

	/// <summary>
	/// Reads the four Response fields. Enums are cast from int32 unchecked, and the server time is
	/// read as int64 to match WriteInt64.
	/// </summary>
	private static RPC.Command.Response Read(RPC.Command.Response value, global::ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (value == null)
				{
					RPC.Command.Response created = new RPC.Command.Response();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				// The status is cast straight from the wire integer, so values the enum does not
				// name are kept.
				RPC.Command.ResultType status = (RPC.Command.ResultType)source.ReadInt32();
				value.Status = status;
				break;
			}
			case 2:
			{
				if (value == null)
				{
					RPC.Command.Response created = new RPC.Command.Response();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				string message = source.ReadString();
				if (message != null)
				{
					value.Message = message;
				}
				break;
			}
			case 3:
			{
				if (value == null)
				{
					RPC.Command.Response created = new RPC.Command.Response();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				RPC.Command.ServerError errorCode = (RPC.Command.ServerError)source.ReadInt32();
				value.ErrorCode = errorCode;
				break;
			}
			case 4:
			{
				if (value == null)
				{
					RPC.Command.Response created = new RPC.Command.Response();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				long serverTime = source.ReadInt64();
				value.ServerTime = serverTime;
				break;
			}
			default:
				if (value == null)
				{
					RPC.Command.Response created = new RPC.Command.Response();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				source.SkipField();
				break;
			}
		}
		if (value == null)
		{
			RPC.Command.Response created = new RPC.Command.Response();
			global::ProtoBuf.ProtoReader.NoteObject(created, source);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// Writes each PlayerStats item as a separate field 1 sub-message. A null list and an empty
	/// list both produce no bytes.
	/// </summary>
	private static void Write(RPC.Match.InGameStatsTestimony obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(RPC.Match.InGameStatsTestimony))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RPC.Match.InGameStatsTestimony), obj.GetType());
		}
		System.Collections.Generic.List<RPC.Match.InPlayerMatchStats> playerStats = obj.PlayerStats;
		if (playerStats != null)
		{
			global::System.Collections.Generic.List<RPC.Match.InPlayerMatchStats> items = playerStats;
			foreach (RPC.Match.InPlayerMatchStats item in items)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
				Write(item, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}
	}

	/// <summary>
	/// Only field 1 is known here, so a plain test replaces the switch, and every other field
	/// number is skipped after the instance is ensured.
	/// </summary>
	private static RPC.Match.InGameStatsTestimony Read(RPC.Match.InGameStatsTestimony value, global::ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			if (field != 1)
			{
				if (value == null)
				{
					RPC.Match.InGameStatsTestimony created = new RPC.Match.InGameStatsTestimony();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				source.SkipField();
				continue;
			}
			if (value == null)
			{
				RPC.Match.InGameStatsTestimony created = new RPC.Match.InGameStatsTestimony();
				global::ProtoBuf.ProtoReader.NoteObject(created, source);
				value = created;
			}
			// assigned keeps the list reference taken from the instance. When the property was
			// already set, items are appended to that list in place. When it was null, a new list
			// is built and later stored.
			System.Collections.Generic.List<RPC.Match.InPlayerMatchStats> playerStats = value.PlayerStats;
			System.Collections.Generic.List<RPC.Match.InPlayerMatchStats> assigned = playerStats;
			if (playerStats == null)
			{
				playerStats = new System.Collections.Generic.List<RPC.Match.InPlayerMatchStats>();
			}
			// The current field number is saved so that TryReadFieldHeader keeps consuming only
			// further field 1 items in this run.
			int fieldNumber = source.FieldNumber;
			do
			{
				System.Collections.Generic.List<RPC.Match.InPlayerMatchStats> target = playerStats;
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
				// Each item is read into a fresh instance, because null is passed, so list
				// elements are never merged with one another.
				RPC.Match.InPlayerMatchStats item = Read((RPC.Match.InPlayerMatchStats)null, source);
				global::ProtoBuf.ProtoReader.EndSubItem(token, source);
				target.Add(item);
			}
			while (source.TryReadFieldHeader(fieldNumber));
			// The list reference changes only when a new list was created above, and only then
			// does the property need setting. For example, with PlayerStats null beforehand,
			// assigned was null, playerStats is the new list, they differ, and the new list is
			// stored.
			assigned = ((assigned != playerStats) ? playerStats : null);
			if (assigned != null)
			{
				value.PlayerStats = assigned;
			}
		}
		if (value == null)
		{
			RPC.Match.InGameStatsTestimony created = new RPC.Match.InGameStatsTestimony();
			global::ProtoBuf.ProtoReader.NoteObject(created, source);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// Writes player stats on fields 1 to 7, leaving out zero integers, null strings and a false
	/// DidQuitGame. For example, Kills 0 and Deaths 3 produce only field 5 for that pair.
	/// </summary>
	private static void Write(RPC.Match.InPlayerMatchStats obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(RPC.Match.InPlayerMatchStats))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RPC.Match.InPlayerMatchStats), obj.GetType());
		}
		string uid = obj.Uid;
		if (uid != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(uid, dest);
		}
		string characterUid = obj.CharacterUid;
		if (characterUid != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(characterUid, dest);
		}
		int scores = obj.Scores;
		if (scores != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(scores, dest);
		}
		int kills = obj.Kills;
		if (kills != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(kills, dest);
		}
		int deaths = obj.Deaths;
		if (deaths != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(deaths, dest);
		}
		int team = obj.Team;
		if (team != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(team, dest);
		}
		bool didQuitGame = obj.DidQuitGame;
		if (didQuitGame)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(didQuitGame, dest);
		}
	}

	/// <summary>
	/// Reads the seven InPlayerMatchStats fields, each assigned directly except the strings, which
	/// are set only when non-null. Fields absent from the wire keep the instance's current values.
	/// </summary>
	private static RPC.Match.InPlayerMatchStats Read(RPC.Match.InPlayerMatchStats value, global::ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (value == null)
				{
					RPC.Match.InPlayerMatchStats created = new RPC.Match.InPlayerMatchStats();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				string uid = source.ReadString();
				if (uid != null)
				{
					value.Uid = uid;
				}
				break;
			}
			case 2:
			{
				if (value == null)
				{
					RPC.Match.InPlayerMatchStats created = new RPC.Match.InPlayerMatchStats();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				string characterUid = source.ReadString();
				if (characterUid != null)
				{
					value.CharacterUid = characterUid;
				}
				break;
			}
			case 3:
			{
				if (value == null)
				{
					RPC.Match.InPlayerMatchStats created = new RPC.Match.InPlayerMatchStats();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				int scores = source.ReadInt32();
				value.Scores = scores;
				break;
			}
			case 4:
			{
				if (value == null)
				{
					RPC.Match.InPlayerMatchStats created = new RPC.Match.InPlayerMatchStats();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				int kills = source.ReadInt32();
				value.Kills = kills;
				break;
			}
			case 5:
			{
				if (value == null)
				{
					RPC.Match.InPlayerMatchStats created = new RPC.Match.InPlayerMatchStats();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				int deaths = source.ReadInt32();
				value.Deaths = deaths;
				break;
			}
			case 6:
			{
				if (value == null)
				{
					RPC.Match.InPlayerMatchStats created = new RPC.Match.InPlayerMatchStats();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				int team = source.ReadInt32();
				value.Team = team;
				break;
			}
			case 7:
			{
				if (value == null)
				{
					RPC.Match.InPlayerMatchStats created = new RPC.Match.InPlayerMatchStats();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				// This is the counterpart of the Write side, where only true is ever emitted, so a
				// false value comes from the instance's own state.
				bool didQuitGame = source.ReadBoolean();
				value.DidQuitGame = didQuitGame;
				break;
			}
			default:
			{
				if (value == null)
				{
					RPC.Match.InPlayerMatchStats created = new RPC.Match.InPlayerMatchStats();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				source.SkipField();
				break;
			}
			}
		}
		if (value == null)
		{
			RPC.Match.InPlayerMatchStats created = new RPC.Match.InPlayerMatchStats();
			global::ProtoBuf.ProtoReader.NoteObject(created, source);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// Writes match results: each player result as a repeated field 1 sub-message, the two Price
	/// rewards on fields 2 and 3, and the winner id on field 4.
	/// </summary>
	private static void Write(RPC.Match.OutMatchResult obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(RPC.Match.OutMatchResult))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RPC.Match.OutMatchResult), obj.GetType());
		}
		System.Collections.Generic.List<RPC.Match.OutPlayerMatchResult> playerResults = obj.PlayerResults;
		if (playerResults != null)
		{
			global::System.Collections.Generic.List<RPC.Match.OutPlayerMatchResult> items = playerResults;
			foreach (RPC.Match.OutPlayerMatchResult item in items)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
				Write(item, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}
		PBConfig.Price characterLevelUpReward = obj.CharacterLevelUpReward;
		if (characterLevelUpReward != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(characterLevelUpReward, dest);
			Write(characterLevelUpReward, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		PBConfig.Price playerLevelUpReward = obj.PlayerLevelUpReward;
		if (playerLevelUpReward != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(playerLevelUpReward, dest);
			Write(playerLevelUpReward, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		string winnerId = obj.WinnerId;
		if (winnerId != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(winnerId, dest);
		}
	}

	private static RPC.Match.OutMatchResult Read(RPC.Match.OutMatchResult value, global::ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (value == null)
				{
					RPC.Match.OutMatchResult created = new RPC.Match.OutMatchResult();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				// Same list handling as PlayerStats: items are appended to an existing list, and a
				// new list is assigned only when the property was null.
				System.Collections.Generic.List<RPC.Match.OutPlayerMatchResult> playerResults = value.PlayerResults;
				System.Collections.Generic.List<RPC.Match.OutPlayerMatchResult> assigned = playerResults;
				if (playerResults == null)
				{
					playerResults = new System.Collections.Generic.List<RPC.Match.OutPlayerMatchResult>();
				}
				int fieldNumber = source.FieldNumber;
				do
				{
					System.Collections.Generic.List<RPC.Match.OutPlayerMatchResult> target = playerResults;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					// Each player result is read into a fresh instance, so the list gains exactly
					// one element per field 1 occurrence.
					RPC.Match.OutPlayerMatchResult item = Read((RPC.Match.OutPlayerMatchResult)null, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token, source);
					target.Add(item);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				assigned = ((assigned != playerResults) ? playerResults : null);
				if (assigned != null)
				{
					value.PlayerResults = assigned;
				}
				break;
			}
			case 2:
			{
				if (value == null)
				{
					RPC.Match.OutMatchResult created = new RPC.Match.OutMatchResult();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				// The existing reward is passed in, so repeated field 2 occurrences merge into one
				// Price. The result is stored back in case the nested Read created it.
				PBConfig.Price characterLevelUpReward = value.CharacterLevelUpReward;
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
				PBConfig.Price readReward = Read(characterLevelUpReward, source);
				global::ProtoBuf.ProtoReader.EndSubItem(token, source);
				characterLevelUpReward = readReward;
				if (characterLevelUpReward != null)
				{
					value.CharacterLevelUpReward = characterLevelUpReward;
				}
				break;
			}
			case 3:
			{
				if (value == null)
				{
					RPC.Match.OutMatchResult created = new RPC.Match.OutMatchResult();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				// Handles the player reward on field 3 the same way as the character reward on
				// field 2.
				PBConfig.Price playerLevelUpReward = value.PlayerLevelUpReward;
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
				PBConfig.Price readReward = Read(playerLevelUpReward, source);
				global::ProtoBuf.ProtoReader.EndSubItem(token, source);
				playerLevelUpReward = readReward;
				if (playerLevelUpReward != null)
				{
					value.PlayerLevelUpReward = playerLevelUpReward;
				}
				break;
			}
			case 4:
			{
				if (value == null)
				{
					RPC.Match.OutMatchResult created = new RPC.Match.OutMatchResult();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				string winnerId = source.ReadString();
				if (winnerId != null)
				{
					value.WinnerId = winnerId;
				}
				break;
			}
			default:
			{
				if (value == null)
				{
					RPC.Match.OutMatchResult created = new RPC.Match.OutMatchResult();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					value = created;
				}
				source.SkipField();
				break;
			}
			}
		}
		if (value == null)
		{
			RPC.Match.OutMatchResult created = new RPC.Match.OutMatchResult();
			global::ProtoBuf.ProtoReader.NoteObject(created, source);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// Writes one player's outcome: ids on fields 1 and 2, verified counts on 3 to 5 and the
	/// trophy, xp and coin deltas on 6 to 8. Each integer is skipped when zero.
	/// </summary>
	private static void Write(RPC.Match.OutPlayerMatchResult obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(RPC.Match.OutPlayerMatchResult))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RPC.Match.OutPlayerMatchResult), obj.GetType());
		}
		string uid = obj.Uid;
		if (uid != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(uid, dest);
		}
		string characterUid = obj.CharacterUid;
		if (characterUid != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(characterUid, dest);
		}
		int verifiedScores = obj.VerifiedScores;
		if (verifiedScores != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(verifiedScores, dest);
		}
		int verifiedKills = obj.VerifiedKills;
		if (verifiedKills != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(verifiedKills, dest);
		}
		int verifiedDeaths = obj.VerifiedDeaths;
		if (verifiedDeaths != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(verifiedDeaths, dest);
		}
		// The deltas can be negative. WriteInt32 with a Variant wire type writes them as plain
		// int32 varints, which the protobuf encoding sign-extends to ten bytes each rather than
		// zigzag-encoding them.
		int trophiesChangeDelta = obj.TrophiesChangeDelta;
		if (trophiesChangeDelta != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(trophiesChangeDelta, dest);
		}
		int xpChangeDelta = obj.XpChangeDelta;
		if (xpChangeDelta != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(xpChangeDelta, dest);
		}
		int coinsChangeDelta = obj.CoinsChangeDelta;
		if (coinsChangeDelta != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(coinsChangeDelta, dest);
		}
	}
}
