/*
 * Converts room entry fee, equipment equip and purchase, attribute upgrade start and skin purchase
 * messages to and from the protobuf wire format by hand, using protobuf-net's ProtoReader and
 * ProtoWriter. Each Write method first checks the exact runtime type. It then emits only fields
 * that differ from their default, in ascending field number, nesting wallets, prices and attribute
 * states as length-delimited sub-items. Each Read method loops over field headers, creates the
 * message lazily on first use, merges into any instance passed in and skips unknown fields.
 * Wallets travel as repeated key/value entry sub-messages that writers and readers build and take
 * apart with the same pattern, and nested values are delegated to the Read and Write overloads for
 * the nested type.
 */
using System.Collections.Generic;
using RPC.Character;
using RPC.Character.Attributes;
using RPC.Equipment;
using RPC.Rooms;

public sealed partial class RpcSerializer : global::ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Fills message from the reader and returns it, or fills a new RoomEntryFee when message is
	/// null. Fields present in the stream overwrite existing values, and absent fields keep what
	/// the passed instance already held, so passing an existing object merges into it.
	/// </summary>
	private static RoomEntryFee Read(RoomEntryFee message, global::ProtoBuf.ProtoReader reader)
	{
		int fieldNumber;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
		// loop; every case ends in continue, so only unmatched field numbers fall through to the
		// skip below.
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
			{
				// The instance is created lazily by whichever field arrives first, which is why
				// every case repeats this same check.
				if ((object)message == null)
				{
					RoomEntryFee roomEntryFee = new RoomEntryFee();
					// The new object is registered with the reader through NoteObject before any
					// of its fields are filled in.
					global::ProtoBuf.ProtoReader.NoteObject(roomEntryFee, reader);
					message = roomEntryFee;
				}
				string roomId = reader.ReadString();
				// A null string leaves the current RoomId unchanged rather than clearing it.
				if (roomId != null)
				{
					message.RoomId = roomId;
				}
				continue;
			}
			case 2:
			{
				if ((object)message == null)
				{
					RoomEntryFee roomEntryFee = new RoomEntryFee();
					global::ProtoBuf.ProtoReader.NoteObject(roomEntryFee, reader);
					message = roomEntryFee;
				}
				string queueId = reader.ReadString();
				if (queueId != null)
				{
					message.QueueId = queueId;
				}
				continue;
			}
			case 3:
			{
				if ((object)message == null)
				{
					RoomEntryFee roomEntryFee = new RoomEntryFee();
					global::ProtoBuf.ProtoReader.NoteObject(roomEntryFee, reader);
					message = roomEntryFee;
				}
				// When a scalar field appears more than once, each read overwrites the last, so
				// the final value in the stream wins.
				int index = reader.ReadInt32();
				message.Index = index;
				continue;
			}
			case 100:
			{
				if ((object)message == null)
				{
					RoomEntryFee roomEntryFee = new RoomEntryFee();
					global::ProtoBuf.ProtoReader.NoteObject(roomEntryFee, reader);
					message = roomEntryFee;
				}
				// Decoded entries are added to the wallet already on the message when there is
				// one. A wallet sent in several separated runs of field 100 therefore accumulates
				// into one dictionary, because each later run picks up the wallet the earlier run
				// stored.
				global::PBGame.Wallet wallet = message.UpdatedWallet;
				if (wallet == null)
				{
					wallet = new global::PBGame.Wallet();
				}
				// Each pass handles one entry, a length-delimited sub-message holding the key as
				// field 1 and the currency as field 2.
				do
				{
					// An entry with no field 1 keeps this empty key; the writers below omit empty
					// keys, so such a key round-trips as empty.
					string key = "";
					// This default is what gets stored for the entry when field 2 never arrives
					// inside it.
					global::PBGame.PBWalletCurrency pbwalletCurrency = default(global::PBGame.PBWalletCurrency);
					// StartSubItem limits the inner loop to this entry's bytes, so the inner
					// ReadFieldHeader returns 0 at the entry's end.
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					while ((fieldNumber = reader.ReadFieldHeader()) > 0)
					{
						switch (fieldNumber)
						{
						case 0:
							break;
						case 1:
							key = reader.ReadString();
							continue;
						case 2:
						{
							global::PBGame.PBWalletCurrency walletCurrency = pbwalletCurrency;
							global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
							// The current value is handed to the currency Read overload inside its
							// own sub-item, so a second field 2 in the same entry merges into the
							// value already read.
							global::PBGame.PBWalletCurrency readCurrency = Read(walletCurrency, reader);
							global::ProtoBuf.ProtoReader.EndSubItem(token2, reader);
							pbwalletCurrency = readCurrency;
							continue;
						}
						}
						// Unknown field numbers inside an entry are skipped, so extra data in an
						// entry does not stop decoding.
						reader.SkipField();
					}
					// EndSubItem must pair with the StartSubItem above so the reader resumes at
					// the parent message's next field.
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					// Indexer assignment means a duplicate key replaces the earlier currency
					// instead of throwing; entries "gold"→x then "gold"→y leave the wallet with
					// gold→y.
					wallet[key] = pbwalletCurrency;
				}
				while (reader.TryReadFieldHeader(100));
				if (wallet != null)
				{
					message.UpdatedWallet = wallet;
				}
				continue;
			}
			case 101:
			{
				if ((object)message == null)
				{
					RoomEntryFee roomEntryFee = new RoomEntryFee();
					global::ProtoBuf.ProtoReader.NoteObject(roomEntryFee, reader);
					message = roomEntryFee;
				}
				string roomEntered = reader.ReadString();
				if (roomEntered != null)
				{
					message.RoomEntered = roomEntered;
				}
				continue;
			}
			case 102:
			{
				if ((object)message == null)
				{
					RoomEntryFee roomEntryFee = new RoomEntryFee();
					global::ProtoBuf.ProtoReader.NoteObject(roomEntryFee, reader);
					message = roomEntryFee;
				}
				// The existing Price is passed in so the nested Read can merge into it instead of
				// replacing it.
				global::PBConfig.Price price = message.Price;
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				global::PBConfig.Price readPrice = Read(price, reader);
				global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				// A null result from the nested Read leaves the current Price in place.
				if (readPrice != null)
				{
					message.Price = readPrice;
				}
				continue;
			}
			case 110:
			{
				if ((object)message == null)
				{
					RoomEntryFee roomEntryFee = new RoomEntryFee();
					global::ProtoBuf.ProtoReader.NoteObject(roomEntryFee, reader);
					message = roomEntryFee;
				}
				// The raw int is cast without a range check, so a number with no named member of
				// the enum is stored as it came.
				global::RPC.Rooms.RoomEntryFeeError error = (global::RPC.Rooms.RoomEntryFeeError)reader.ReadInt32();
				message.Error = error;
				continue;
			}
			}
			// Unknown field numbers still force the message into existence before being skipped.
			// The method therefore returns an object even when only unrecognized fields arrived.
			if ((object)message == null)
			{
				RoomEntryFee roomEntryFee = new RoomEntryFee();
				global::ProtoBuf.ProtoReader.NoteObject(roomEntryFee, reader);
				message = roomEntryFee;
			}
			reader.SkipField();
		}
		// An empty payload reads no fields at all, and this still yields a fresh RoomEntryFee
		// rather than null.
		if ((object)message == null)
		{
			RoomEntryFee roomEntryFee = new RoomEntryFee();
			global::ProtoBuf.ProtoReader.NoteObject(roomEntryFee, reader);
			message = roomEntryFee;
		}
		return message;
	}
	/// <summary>
	/// Writes the equipment uid as field 1, the equipped uid as field 100 and the error as field
	/// 101, each only when not at its default, so a default message writes no bytes.
	/// </summary>
	private static void Write(EquipEquipment message, global::ProtoBuf.ProtoWriter writer)
	{
		// Only the exact type is accepted; a derived instance makes ThrowUnexpectedSubtype throw,
		// since this method writes only EquipEquipment's own fields.
		if (((object)message).GetType() != typeof(EquipEquipment))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(EquipEquipment), ((object)message).GetType());
		}
		string equipmentUid = message.EquipmentUid;
		// Null strings are omitted entirely, while an empty string is still written as a
		// zero-length value.
		if (equipmentUid != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(equipmentUid, writer);
		}
		string equippedUid = message.EquippedUid;
		if (equippedUid != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(100, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(equippedUid, writer);
		}
		global::RPC.Equipment.EquipEquipmentError error = message.Error;
		// An error of 0 is not written, so the field appears on the wire only for a non-zero
		// error.
		if (error != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.Variant, writer);
			// A negative enum value is written as a ten-byte varint, because protobuf sign-extends
			// negative int32 values.
			global::ProtoBuf.ProtoWriter.WriteInt32((int)error, writer);
		}
	}
	/// <summary>
	/// Mirrors the writer above for fields 1, 100 and 101, merging into message when one is passed
	/// and creating a new EquipEquipment otherwise.
	/// </summary>
	private static EquipEquipment Read(EquipEquipment message, global::ProtoBuf.ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
			{
				if ((object)message == null)
				{
					EquipEquipment equipEquipment = new EquipEquipment();
					global::ProtoBuf.ProtoReader.NoteObject(equipEquipment, reader);
					message = equipEquipment;
				}
				string equipmentUid = reader.ReadString();
				if (equipmentUid != null)
				{
					message.EquipmentUid = equipmentUid;
				}
				continue;
			}
			case 100:
			{
				if ((object)message == null)
				{
					EquipEquipment equipEquipment = new EquipEquipment();
					global::ProtoBuf.ProtoReader.NoteObject(equipEquipment, reader);
					message = equipEquipment;
				}
				string equippedUid = reader.ReadString();
				if (equippedUid != null)
				{
					message.EquippedUid = equippedUid;
				}
				continue;
			}
			case 101:
			{
				if ((object)message == null)
				{
					EquipEquipment equipEquipment = new EquipEquipment();
					global::ProtoBuf.ProtoReader.NoteObject(equipEquipment, reader);
					message = equipEquipment;
				}
				global::RPC.Equipment.EquipEquipmentError error = (global::RPC.Equipment.EquipEquipmentError)reader.ReadInt32();
				message.Error = error;
				continue;
			}
			}
			if ((object)message == null)
			{
				EquipEquipment equipEquipment = new EquipEquipment();
				global::ProtoBuf.ProtoReader.NoteObject(equipEquipment, reader);
				message = equipEquipment;
			}
			reader.SkipField();
		}
		if ((object)message == null)
		{
			EquipEquipment equipEquipment = new EquipEquipment();
			global::ProtoBuf.ProtoReader.NoteObject(equipEquipment, reader);
			message = equipEquipment;
		}
		return message;
	}
	/// <summary>
	/// Writes the purchase fields 1 and 2, then fields 101 to 104, with the wallet expanded into
	/// one field-101 entry per dictionary pair.
	/// </summary>
	private static void Write(PurchaseEquipment message, global::ProtoBuf.ProtoWriter writer)
	{
		if (((object)message).GetType() != typeof(PurchaseEquipment))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PurchaseEquipment), ((object)message).GetType());
		}
		string equipmentUid = message.EquipmentUid;
		if (equipmentUid != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(equipmentUid, writer);
		}
		int equipmentAmount = message.EquipmentAmount;
		// A zero amount is omitted, so on read EquipmentAmount keeps the receiving instance's
		// current value.
		if (equipmentAmount != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(equipmentAmount, writer);
		}
		global::PBGame.Wallet walletUpdate = message.WalletUpdate;
		if (walletUpdate != null)
		{
			// Entries are enumerated through the wallet's Dictionary view, so they are emitted in
			// that dictionary's enumeration order.
			foreach (KeyValuePair<string, global::PBGame.PBWalletCurrency> entry in (Dictionary<string, global::PBGame.PBWalletCurrency>)walletUpdate)
			{
				string key = entry.Key;
				global::PBGame.PBWalletCurrency value = entry.Value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
				// Each pair becomes its own length-delimited sub-item; the pair has no object of
				// its own, so null is passed as the instance.
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
				if (key != null)
				{
					// Empty and null keys are both left out of the entry, and the reader turns a
					// missing key into its default empty string, so a null key comes back as "".
					if (key != "")
					{
						global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
						global::ProtoBuf.ProtoWriter.WriteString(key, writer);
					}
				}
				// A null currency produces an entry holding only the key, and the reader stores
				// its default currency for it.
				if (value != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
					Write(value, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
				}
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		// Fields 102 and 103 follow the wallet, again skipped when zero or null.
		int boughtAmount = message.BoughtAmount;
		if (boughtAmount != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(102, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(boughtAmount, writer);
		}
		string boughtId = message.BoughtId;
		if (boughtId != null)
		{
			// BoughtId is written whenever it is non-null, whatever the error value is.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(103, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(boughtId, writer);
		}
		global::RPC.Equipment.PurchaseEquipmentError error = message.Error;
		if (error != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(104, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)error, writer);
		}
	}
	/// <summary>
	/// Reads PurchaseEquipment fields 1, 2 and 101 to 104, merging into message when one is passed
	/// and skipping unknown numbers.
	/// </summary>
	private static PurchaseEquipment Read(PurchaseEquipment message, global::ProtoBuf.ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
			{
				if ((object)message == null)
				{
					PurchaseEquipment purchaseEquipment = new PurchaseEquipment();
					global::ProtoBuf.ProtoReader.NoteObject(purchaseEquipment, reader);
					message = purchaseEquipment;
				}
				string equipmentUid = reader.ReadString();
				if (equipmentUid != null)
				{
					message.EquipmentUid = equipmentUid;
				}
				continue;
			}
			case 2:
			{
				if ((object)message == null)
				{
					PurchaseEquipment purchaseEquipment = new PurchaseEquipment();
					global::ProtoBuf.ProtoReader.NoteObject(purchaseEquipment, reader);
					message = purchaseEquipment;
				}
				int equipmentAmount = reader.ReadInt32();
				message.EquipmentAmount = equipmentAmount;
				continue;
			}
			case 101:
			{
				if ((object)message == null)
				{
					PurchaseEquipment purchaseEquipment = new PurchaseEquipment();
					global::ProtoBuf.ProtoReader.NoteObject(purchaseEquipment, reader);
					message = purchaseEquipment;
				}
				// Entries merge into the WalletUpdate already on the message, and a new wallet is
				// made only when there is none.
				global::PBGame.Wallet wallet = message.WalletUpdate;
				if (wallet == null)
				{
					wallet = new global::PBGame.Wallet();
				}
				do
				{
					string key = "";
					global::PBGame.PBWalletCurrency pbwalletCurrency = default(global::PBGame.PBWalletCurrency);
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					while ((fieldNumber = reader.ReadFieldHeader()) > 0)
					{
						switch (fieldNumber)
						{
						case 0:
							break;
						case 1:
							key = reader.ReadString();
							continue;
						case 2:
						{
							global::PBGame.PBWalletCurrency walletCurrency = pbwalletCurrency;
							global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
							global::PBGame.PBWalletCurrency readCurrency = Read(walletCurrency, reader);
							global::ProtoBuf.ProtoReader.EndSubItem(token2, reader);
							pbwalletCurrency = readCurrency;
							continue;
						}
						}
						reader.SkipField();
					}
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					// As in the other readers, a repeated key overwrites the earlier currency for
					// that key.
					wallet[key] = pbwalletCurrency;
				}
				while (reader.TryReadFieldHeader(101));
				global::PBGame.Wallet wallet2 = wallet;
				if (wallet2 != null)
				{
					message.WalletUpdate = wallet2;
				}
				continue;
			}
			case 102:
			{
				if ((object)message == null)
				{
					PurchaseEquipment purchaseEquipment = new PurchaseEquipment();
					global::ProtoBuf.ProtoReader.NoteObject(purchaseEquipment, reader);
					message = purchaseEquipment;
				}
				int boughtAmount = reader.ReadInt32();
				message.BoughtAmount = boughtAmount;
				continue;
			}
			case 103:
			{
				if ((object)message == null)
				{
					PurchaseEquipment purchaseEquipment = new PurchaseEquipment();
					global::ProtoBuf.ProtoReader.NoteObject(purchaseEquipment, reader);
					message = purchaseEquipment;
				}
				string boughtId = reader.ReadString();
				if (boughtId != null)
				{
					message.BoughtId = boughtId;
				}
				continue;
			}
			case 104:
			{
				if ((object)message == null)
				{
					PurchaseEquipment purchaseEquipment = new PurchaseEquipment();
					global::ProtoBuf.ProtoReader.NoteObject(purchaseEquipment, reader);
					message = purchaseEquipment;
				}
				// The error is cast from the raw int without validation, just as in the other
				// readers.
				global::RPC.Equipment.PurchaseEquipmentError error = (global::RPC.Equipment.PurchaseEquipmentError)reader.ReadInt32();
				message.Error = error;
				continue;
			}
			}
			if ((object)message == null)
			{
				PurchaseEquipment purchaseEquipment = new PurchaseEquipment();
				global::ProtoBuf.ProtoReader.NoteObject(purchaseEquipment, reader);
				message = purchaseEquipment;
			}
			reader.SkipField();
		}
		if ((object)message == null)
		{
			PurchaseEquipment purchaseEquipment = new PurchaseEquipment();
			global::ProtoBuf.ProtoReader.NoteObject(purchaseEquipment, reader);
			message = purchaseEquipment;
		}
		return message;
	}
	/// <summary>
	/// Writes the character uid and attribute type, then the attribute state, wallet, start and end
	/// times, price and error. The attribute state, each wallet entry and the price are nested as
	/// length-delimited sub-items.
	/// </summary>
	private static void Write(StartUpgradeCharacterAttribute message, global::ProtoBuf.ProtoWriter writer)
	{
		if (((object)message).GetType() != typeof(StartUpgradeCharacterAttribute))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(StartUpgradeCharacterAttribute), ((object)message).GetType());
		}
		string characterUid = message.CharacterUid;
		if (characterUid != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(characterUid, writer);
		}
		global::RPC.Character.CharacterAttributeType attributeType = message.AttributeType;
		// The attribute type is sent as its int value and omitted when it is 0.
		if (attributeType != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)attributeType, writer);
		}
		global::PBGame.CharacterAttributesState attributeResponse = message.AttributeResponse;
		if (attributeResponse != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(100, global::ProtoBuf.WireType.String, writer);
			// The state object is written by its own Write overload between the paired
			// StartSubItem and EndSubItem calls.
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(attributeResponse, writer);
			Write(attributeResponse, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		global::PBGame.Wallet walletUpdate = message.WalletUpdate;
		if (walletUpdate != null)
		{
			foreach (KeyValuePair<string, global::PBGame.PBWalletCurrency> entry in (Dictionary<string, global::PBGame.PBWalletCurrency>)walletUpdate)
			{
				string key = entry.Key;
				global::PBGame.PBWalletCurrency value = entry.Value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
				// Each wallet entry is framed exactly as in PurchaseEquipment, with the key as
				// field 1 and the currency as field 2.
				global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
				if (key != null)
				{
					if (key != "")
					{
						global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
						global::ProtoBuf.ProtoWriter.WriteString(key, writer);
					}
				}
				if (value != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
					Write(value, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token3, writer);
				}
				global::ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
			}
		}
		double startTime = message.StartTime;
		// Times are written as 8-byte Fixed64 doubles and omitted at exactly 0.0, so a time of 0.0
		// cannot be told apart from an absent one on read.
		if (startTime != 0.0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(102, global::ProtoBuf.WireType.Fixed64, writer);
			global::ProtoBuf.ProtoWriter.WriteDouble(startTime, writer);
		}
		double endTime = message.EndTime;
		if (endTime != 0.0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(103, global::ProtoBuf.WireType.Fixed64, writer);
			global::ProtoBuf.ProtoWriter.WriteDouble(endTime, writer);
		}
		global::PBConfig.Price price = message.Price;
		if (price != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(104, global::ProtoBuf.WireType.String, writer);
			// The price is written as a nested sub-item through its own Write overload.
			global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoWriter.StartSubItem(price, writer);
			Write(price, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token4, writer);
		}
		global::RPC.Character.Attributes.StartUpgradeAttributeError error = message.Error;
		if (error != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(105, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)error, writer);
		}
	}
	/// <summary>
	/// Reads StartUpgradeCharacterAttribute, merging the nested attribute state, wallet and price
	/// into the objects already on message when one is passed.
	/// </summary>
	private static StartUpgradeCharacterAttribute Read(StartUpgradeCharacterAttribute message, global::ProtoBuf.ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
			{
				if ((object)message == null)
				{
					StartUpgradeCharacterAttribute startUpgradeCharacterAttribute = new StartUpgradeCharacterAttribute();
					global::ProtoBuf.ProtoReader.NoteObject(startUpgradeCharacterAttribute, reader);
					message = startUpgradeCharacterAttribute;
				}
				string characterUid = reader.ReadString();
				if (characterUid != null)
				{
					message.CharacterUid = characterUid;
				}
				continue;
			}
			case 2:
			{
				if ((object)message == null)
				{
					StartUpgradeCharacterAttribute startUpgradeCharacterAttribute = new StartUpgradeCharacterAttribute();
					global::ProtoBuf.ProtoReader.NoteObject(startUpgradeCharacterAttribute, reader);
					message = startUpgradeCharacterAttribute;
				}
				global::RPC.Character.CharacterAttributeType attributeType = (global::RPC.Character.CharacterAttributeType)reader.ReadInt32();
				message.AttributeType = attributeType;
				continue;
			}
			case 100:
			{
				if ((object)message == null)
				{
					StartUpgradeCharacterAttribute startUpgradeCharacterAttribute = new StartUpgradeCharacterAttribute();
					global::ProtoBuf.ProtoReader.NoteObject(startUpgradeCharacterAttribute, reader);
					message = startUpgradeCharacterAttribute;
				}
				// The existing state is handed to the nested Read so its fields merge, and a null
				// result keeps the current AttributeResponse.
				global::PBGame.CharacterAttributesState attributeResponse = message.AttributeResponse;
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				global::PBGame.CharacterAttributesState readState = Read(attributeResponse, reader);
				global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				global::PBGame.CharacterAttributesState characterAttributesState = readState;
				if (characterAttributesState != null)
				{
					message.AttributeResponse = characterAttributesState;
				}
				continue;
			}
			case 101:
			{
				if ((object)message == null)
				{
					StartUpgradeCharacterAttribute startUpgradeCharacterAttribute = new StartUpgradeCharacterAttribute();
					global::ProtoBuf.ProtoReader.NoteObject(startUpgradeCharacterAttribute, reader);
					message = startUpgradeCharacterAttribute;
				}
				// The same entry loop as the other readers, this time repeated for as long as
				// field 101 follows.
				global::PBGame.Wallet wallet = message.WalletUpdate;
				if (wallet == null)
				{
					wallet = new global::PBGame.Wallet();
				}
				do
				{
					string key = "";
					global::PBGame.PBWalletCurrency pbwalletCurrency = default(global::PBGame.PBWalletCurrency);
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					while ((fieldNumber = reader.ReadFieldHeader()) > 0)
					{
						switch (fieldNumber)
						{
						case 0:
							break;
						case 1:
							key = reader.ReadString();
							continue;
						case 2:
						{
							global::PBGame.PBWalletCurrency walletCurrency = pbwalletCurrency;
							global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
							global::PBGame.PBWalletCurrency readCurrency = Read(walletCurrency, reader);
							global::ProtoBuf.ProtoReader.EndSubItem(token2, reader);
							pbwalletCurrency = readCurrency;
							continue;
						}
						}
						reader.SkipField();
					}
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					wallet[key] = pbwalletCurrency;
				}
				while (reader.TryReadFieldHeader(101));
				global::PBGame.Wallet wallet2 = wallet;
				if (wallet2 != null)
				{
					message.WalletUpdate = wallet2;
				}
				continue;
			}
			case 102:
			{
				if ((object)message == null)
				{
					StartUpgradeCharacterAttribute startUpgradeCharacterAttribute = new StartUpgradeCharacterAttribute();
					global::ProtoBuf.ProtoReader.NoteObject(startUpgradeCharacterAttribute, reader);
					message = startUpgradeCharacterAttribute;
				}
				// ReadDouble takes the 8 bytes written under Fixed64 for this field.
				double startTime = reader.ReadDouble();
				message.StartTime = startTime;
				continue;
			}
			case 103:
			{
				if ((object)message == null)
				{
					StartUpgradeCharacterAttribute startUpgradeCharacterAttribute = new StartUpgradeCharacterAttribute();
					global::ProtoBuf.ProtoReader.NoteObject(startUpgradeCharacterAttribute, reader);
					message = startUpgradeCharacterAttribute;
				}
				double endTime = reader.ReadDouble();
				message.EndTime = endTime;
				continue;
			}
			case 104:
			{
				if ((object)message == null)
				{
					StartUpgradeCharacterAttribute startUpgradeCharacterAttribute = new StartUpgradeCharacterAttribute();
					global::ProtoBuf.ProtoReader.NoteObject(startUpgradeCharacterAttribute, reader);
					message = startUpgradeCharacterAttribute;
				}
				// The existing Price is merged into, and a null result leaves it unchanged.
				global::PBConfig.Price price = message.Price;
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				global::PBConfig.Price readPrice = Read(price, reader);
				global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				global::PBConfig.Price price2 = readPrice;
				if (price2 != null)
				{
					message.Price = price2;
				}
				continue;
			}
			case 105:
			{
				if ((object)message == null)
				{
					StartUpgradeCharacterAttribute startUpgradeCharacterAttribute = new StartUpgradeCharacterAttribute();
					global::ProtoBuf.ProtoReader.NoteObject(startUpgradeCharacterAttribute, reader);
					message = startUpgradeCharacterAttribute;
				}
				// An unknown error number is stored as given, because the cast does not check it.
				global::RPC.Character.Attributes.StartUpgradeAttributeError error = (global::RPC.Character.Attributes.StartUpgradeAttributeError)reader.ReadInt32();
				message.Error = error;
				continue;
			}
			}
			if ((object)message == null)
			{
				StartUpgradeCharacterAttribute startUpgradeCharacterAttribute = new StartUpgradeCharacterAttribute();
				global::ProtoBuf.ProtoReader.NoteObject(startUpgradeCharacterAttribute, reader);
				message = startUpgradeCharacterAttribute;
			}
			reader.SkipField();
		}
		if ((object)message == null)
		{
			StartUpgradeCharacterAttribute startUpgradeCharacterAttribute = new StartUpgradeCharacterAttribute();
			global::ProtoBuf.ProtoReader.NoteObject(startUpgradeCharacterAttribute, reader);
			message = startUpgradeCharacterAttribute;
		}
		return message;
	}
	/// <summary>
	/// Writes the skin uid, character uid and character family as fields 1, 2 and 5. It then writes
	/// the wallet entries as field 101, the error as 102, and the bought skin uid and family as 103
	/// and 104.
	/// </summary>
	private static void Write(PurchaseSkin message, global::ProtoBuf.ProtoWriter writer)
	{
		if (((object)message).GetType() != typeof(PurchaseSkin))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PurchaseSkin), ((object)message).GetType());
		}
		string skinUid = message.SkinUid;
		if (skinUid != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(skinUid, writer);
		}
		string characterUid = message.CharacterUid;
		if (characterUid != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(characterUid, writer);
		}
		string characterFamily = message.CharacterFamily;
		if (characterFamily != null)
		{
			// The character family goes out as field 5, so a reader must match that number, not
			// the next in sequence.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(characterFamily, writer);
		}
		global::PBGame.Wallet walletUpdate = message.WalletUpdate;
		if (walletUpdate != null)
		{
			foreach (KeyValuePair<string, global::PBGame.PBWalletCurrency> entry in (Dictionary<string, global::PBGame.PBWalletCurrency>)walletUpdate)
			{
				string key = entry.Key;
				global::PBGame.PBWalletCurrency value = entry.Value;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
				if (key != null)
				{
					if (key != "")
					{
						global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
						global::ProtoBuf.ProtoWriter.WriteString(key, writer);
					}
				}
				if (value != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
					Write(value, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
				}
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		// Here the error is written before the bought fields. Readers identify each value by its
		// field number, not its position.
		global::RPC.Character.PurchaseSkinError error = message.Error;
		if (error != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(102, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)error, writer);
		}
		// The bought skin uid and family are written whenever they are non-null, independent of
		// the error value.
		string boughtSkinUid = message.BoughtSkinUid;
		if (boughtSkinUid != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(103, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(boughtSkinUid, writer);
		}
		string boughtCharacterFamily = message.BoughtCharacterFamily;
		if (boughtCharacterFamily != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(104, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(boughtCharacterFamily, writer);
		}
	}
}
