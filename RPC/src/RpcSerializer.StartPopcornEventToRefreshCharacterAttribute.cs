/*
 * Serializes and deserializes five RPC message types with protobuf-net, as part of the partial
 * RpcSerializer type model: StartPopcornEvent (read only), ClaimSocialReward,
 * InstantUpgradeCharacterAttribute, WalletChange and RefreshCharacterAttribute. Each Write emits
 * only fields that differ from their default. Nested messages go between StartSubItem and
 * EndSubItem, which length-prefix them, and call the matching Write overload for the nested type.
 * Each Read loops over field headers, creates its instance lazily on the first field, registers it
 * with NoteObject, and merges incoming data into any instance it was given. Wallet dictionaries
 * travel as repeated map-entry sub-messages with key at field 1 and value at field 2, so Read and
 * Write must agree on every field number and wire type.
 */
using System;
using System.Collections.Generic;
using PBGame;
using PBConfig;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class RpcSerializer : TypeModel
{

	/// <summary>
	/// Merges a StartPopcornEvent from the reader into the given instance, or into a new one when
	/// it is null; it returns a non-null object even for an empty message. Field 100 holds repeated
	/// prizes, 101 is a double end time and 102 is an error enum carried as int32.
	/// </summary>
	private static RPC.Popcorn.StartPopcornEvent Read(RPC.Popcorn.StartPopcornEvent instance, ProtoReader reader)
	{
		int field;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
		// loop.
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			// An unknown field still forces the instance into existence and registration before
			// the field is skipped, so unrecognised data is dropped rather than failing the read.
			default:
				if (instance == null)
				{
					instance = new RPC.Popcorn.StartPopcornEvent();
					ProtoReader.NoteObject(instance, reader);
				}
				reader.SkipField();
				continue;
			case 100:
				{
					if (instance == null)
					{
						instance = new RPC.Popcorn.StartPopcornEvent();
						ProtoReader.NoteObject(instance, reader);
					}
					// The existing StepsReward list is kept, so merging into an instance appends
					// to its prizes instead of replacing them; list2 remembers the original to
					// detect whether a new list had to be created.
					List<PBPopcornPrize> list = instance.StepsReward;
					List<PBPopcornPrize> list2 = list;
					if (list == null)
					{
						list = new List<PBPopcornPrize>();
					}
					// Each prize is a length-delimited sub-message. TryReadFieldHeader consumes
					// the next header only if it carries the same number, so a run of three
					// consecutive field-100 entries is read in one pass of this do-while.
					int fieldNumber = reader.FieldNumber;
					do
					{
						List<PBPopcornPrize> list3 = list;
						SubItemToken token = ProtoReader.StartSubItem(reader);
						// Passing null makes the prize Read overload build a fresh object for each
						// element.
						PBPopcornPrize pBPopcornPrize = Read((PBPopcornPrize)null, reader);
						ProtoReader.EndSubItem(token, reader);
						list3.Add(pBPopcornPrize);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					// The property is assigned only when a new list was created; an existing list
					// was already filled in place.
					if (list2 != list)
					{
						instance.StepsReward = list;
					}
					continue;
				}
			case 101:
				if (instance == null)
				{
					instance = new RPC.Popcorn.StartPopcornEvent();
					ProtoReader.NoteObject(instance, reader);
				}
				instance.EndTime = reader.ReadDouble();
				continue;
			case 102:
				if (instance == null)
				{
					instance = new RPC.Popcorn.StartPopcornEvent();
					ProtoReader.NoteObject(instance, reader);
				}
				// Casting int32 to an enum does not validate the value, so numbers outside the
				// declared members are kept as raw enum values.
				instance.Error = (RPC.Popcorn.StartPopcornEventError)reader.ReadInt32();
				continue;
			}
		}
		// Reached when the message has no fields at all; a default instance is still created and
		// registered.
		if (instance == null)
		{
			instance = new RPC.Popcorn.StartPopcornEvent();
			ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}
	/// <summary>
	/// Writes ClaimSocialReward as fields 100 to 103. The exact-type check throws through
	/// ThrowUnexpectedSubtype when a derived type is passed in.
	/// </summary>
	private static void Write(RPC.Social.ClaimSocialReward instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(RPC.Social.ClaimSocialReward))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RPC.Social.ClaimSocialReward), instance.GetType());
		}
		RPC.Social.ClaimSocialRewardResult rewardResult = instance.RewardResult;
		// A zero enum is not written; on read the property then keeps its default, which is also
		// zero, so the value round-trips.
		if (rewardResult != 0)
		{
			ProtoWriter.WriteFieldHeader(100, WireType.Variant, writer);
			ProtoWriter.WriteInt32((int)rewardResult, writer);
		}
		Wallet updatedWallet = instance.UpdatedWallet;
		if (updatedWallet != null)
		{
			// The wallet is enumerated as Dictionary<string, PBWalletCurrency>, and every entry
			// becomes its own field-101 sub-message. StartSubItem gets null because the entry is
			// not an object the writer tracks.
			Dictionary<string, PBWalletCurrency> dictionary = updatedWallet;
			foreach (KeyValuePair<string, PBWalletCurrency> item in dictionary)
			{
				ProtoWriter.WriteFieldHeader(101, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(null, writer);
				string key = item.Key;
				// A null or empty key is omitted. The reader defaults a missing key to "", so an
				// entry with key "" still comes back under "".
				if (key != null)
				{
					if (key != "")
					{
						ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
						ProtoWriter.WriteString(key, writer);
					}
				}
				PBWalletCurrency value = item.Value;
				// A null currency is omitted, and the reader then stores
				// default(PBWalletCurrency), which is null, under the key.
				if (value != null)
				{
					ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
					SubItemToken token2 = ProtoWriter.StartSubItem(value, writer);
					Write(value, writer);
					ProtoWriter.EndSubItem(token2, writer);
				}
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		string characterReward = instance.CharacterReward;
		// Only null is skipped here, so an empty CharacterReward is still written as a zero-length
		// string.
		if (characterReward != null)
		{
			ProtoWriter.WriteFieldHeader(102, WireType.String, writer);
			ProtoWriter.WriteString(characterReward, writer);
		}
		RPC.Social.SocialRewardError error = instance.Error;
		if (error != 0)
		{
			ProtoWriter.WriteFieldHeader(103, WireType.Variant, writer);
			ProtoWriter.WriteInt32((int)error, writer);
		}
	}

	/// <summary>
	/// Merges a ClaimSocialReward into the given or a newly created instance, reading the wallet
	/// map from repeated field-101 entries.
	/// </summary>
	private static RPC.Social.ClaimSocialReward Read(RPC.Social.ClaimSocialReward instance, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			default:
				if (instance == null)
				{
					instance = new RPC.Social.ClaimSocialReward();
					ProtoReader.NoteObject(instance, reader);
				}
				reader.SkipField();
				continue;
			case 100:
				if (instance == null)
				{
					instance = new RPC.Social.ClaimSocialReward();
					ProtoReader.NoteObject(instance, reader);
				}
				instance.RewardResult = (RPC.Social.ClaimSocialRewardResult)reader.ReadInt32();
				continue;
			case 101:
			{
				if (instance == null)
				{
					instance = new RPC.Social.ClaimSocialReward();
					ProtoReader.NoteObject(instance, reader);
				}
				// An existing UpdatedWallet is reused, so decoded entries are merged into it
				// rather than replacing it.
				Wallet wallet = instance.UpdatedWallet;
				if (wallet == null)
				{
					wallet = new Wallet();
				}
				do
				{
					// These defaults apply when an entry lacks field 1 or field 2, giving key ""
					// and a null value.
					string key = "";
					PBWalletCurrency value = default(PBWalletCurrency);
					SubItemToken token = ProtoReader.StartSubItem(reader);
					int field2;
					// Inside an entry, field numbers are scoped to that sub-message, so its fields
					// 1 and 2 do not clash with the outer message's numbers.
					while ((field2 = reader.ReadFieldHeader()) > 0)
					{
						switch (field2)
						{
						default:
							reader.SkipField();
							break;
						case 1:
							key = reader.ReadString();
							break;
						case 2:
						{
							// Any value already read for this entry is passed in, so a repeated
							// field 2 within one entry merges into the same currency object.
							PBWalletCurrency instance2 = value;
							SubItemToken token2 = ProtoReader.StartSubItem(reader);
							PBWalletCurrency result = Read(instance2, reader);
							ProtoReader.EndSubItem(token2, reader);
							value = result;
							break;
						}
						}
					}
					ProtoReader.EndSubItem(token, reader);
					// The indexer is used instead of Add, so a duplicate key does not throw; the
					// later entry wins. For example, two entries both keyed "gold" leave only the
					// second value.
					wallet[key] = value;
				}
				while (reader.TryReadFieldHeader(101));
				if (wallet != null)
				{
					instance.UpdatedWallet = wallet;
				}
				continue;
			}
			case 102:
				if (instance == null)
				{
					instance = new RPC.Social.ClaimSocialReward();
					ProtoReader.NoteObject(instance, reader);
				}
				{
					// A null string is not assigned, so CharacterReward keeps its earlier value in
					// that case.
					string text = reader.ReadString();
					if (text != null)
					{
						instance.CharacterReward = text;
					}
					continue;
				}
			case 103:
				if (instance == null)
				{
					instance = new RPC.Social.ClaimSocialReward();
					ProtoReader.NoteObject(instance, reader);
				}
				instance.Error = (RPC.Social.SocialRewardError)reader.ReadInt32();
				continue;
			}
		}
		if (instance == null)
		{
			instance = new RPC.Social.ClaimSocialReward();
			ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}
	/// <summary>
	/// Writes InstantUpgradeCharacterAttribute. Fields 1 and 2 hold the character uid and attribute
	/// type, and fields 100 to 104 hold the nested state, wallet map, completion bonus, price and
	/// error.
	/// </summary>
	private static void Write(RPC.Character.Attributes.InstantUpgradeCharacterAttribute instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(RPC.Character.Attributes.InstantUpgradeCharacterAttribute))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RPC.Character.Attributes.InstantUpgradeCharacterAttribute), instance.GetType());
		}
		string characterUid = instance.CharacterUid;
		if (characterUid != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(characterUid, writer);
		}
		RPC.Character.CharacterAttributeType attributeType = instance.AttributeType;
		if (attributeType != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32((int)attributeType, writer);
		}
		// The nested state is length-prefixed by the sub-item tokens and filled in by the
		// CharacterAttributesState Write overload.
		CharacterAttributesState attributeResponse = instance.AttributeResponse;
		if (attributeResponse != null)
		{
			ProtoWriter.WriteFieldHeader(100, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(attributeResponse, writer);
			Write(attributeResponse, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		Wallet walletUpdate = instance.WalletUpdate;
		if (walletUpdate != null)
		{
			Dictionary<string, PBWalletCurrency> dictionary = walletUpdate;
			foreach (KeyValuePair<string, PBWalletCurrency> item in dictionary)
			{
				ProtoWriter.WriteFieldHeader(101, WireType.String, writer);
				SubItemToken token2 = ProtoWriter.StartSubItem(null, writer);
				string key = item.Key;
				if (key != null)
				{
					if (key != "")
					{
						ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
						ProtoWriter.WriteString(key, writer);
					}
				}
				PBWalletCurrency value = item.Value;
				if (value != null)
				{
					ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
					SubItemToken token3 = ProtoWriter.StartSubItem(value, writer);
					Write(value, writer);
					ProtoWriter.EndSubItem(token3, writer);
				}
				ProtoWriter.EndSubItem(token2, writer);
			}
		}
		// Rewards and Price follow the same nested pattern, each written only when it is non-null.
		Rewards completionBonus = instance.CompletionBonus;
		if (completionBonus != null)
		{
			ProtoWriter.WriteFieldHeader(102, WireType.String, writer);
			SubItemToken token4 = ProtoWriter.StartSubItem(completionBonus, writer);
			Write(completionBonus, writer);
			ProtoWriter.EndSubItem(token4, writer);
		}
		Price price = instance.Price;
		if (price != null)
		{
			ProtoWriter.WriteFieldHeader(103, WireType.String, writer);
			SubItemToken token5 = ProtoWriter.StartSubItem(price, writer);
			Write(price, writer);
			ProtoWriter.EndSubItem(token5, writer);
		}
		RPC.Character.Attributes.InstantUpgradeAttributeError error = instance.Error;
		if (error != 0)
		{
			ProtoWriter.WriteFieldHeader(104, WireType.Variant, writer);
			ProtoWriter.WriteInt32((int)error, writer);
		}
	}

	/// <summary>
	/// Merges an InstantUpgradeCharacterAttribute, field by field, into the given or a newly
	/// created instance.
	/// </summary>
	private static RPC.Character.Attributes.InstantUpgradeCharacterAttribute Read(RPC.Character.Attributes.InstantUpgradeCharacterAttribute instance, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			default:
				if (instance == null)
				{
					instance = new RPC.Character.Attributes.InstantUpgradeCharacterAttribute();
					ProtoReader.NoteObject(instance, reader);
				}
				reader.SkipField();
				continue;
			case 1:
				if (instance == null)
				{
					instance = new RPC.Character.Attributes.InstantUpgradeCharacterAttribute();
					ProtoReader.NoteObject(instance, reader);
				}
				{
					string text = reader.ReadString();
					if (text != null)
					{
						instance.CharacterUid = text;
					}
					continue;
				}
			case 2:
				if (instance == null)
				{
					instance = new RPC.Character.Attributes.InstantUpgradeCharacterAttribute();
					ProtoReader.NoteObject(instance, reader);
				}
				instance.AttributeType = (RPC.Character.CharacterAttributeType)reader.ReadInt32();
				continue;
			case 100:
			{
				if (instance == null)
				{
					instance = new RPC.Character.Attributes.InstantUpgradeCharacterAttribute();
					ProtoReader.NoteObject(instance, reader);
				}
				// The current AttributeResponse is passed to the nested Read, so incoming fields
				// merge into an existing object; when it is null, the nested Read creates one.
				CharacterAttributesState characterAttributesState = instance.AttributeResponse;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				CharacterAttributesState result = Read(characterAttributesState, reader);
				ProtoReader.EndSubItem(token, reader);
				characterAttributesState = result;
				if (characterAttributesState != null)
				{
					instance.AttributeResponse = characterAttributesState;
				}
				continue;
			}
			case 101:
			{
				if (instance == null)
				{
					instance = new RPC.Character.Attributes.InstantUpgradeCharacterAttribute();
					ProtoReader.NoteObject(instance, reader);
				}
				// The wallet map here works like the ClaimSocialReward map, with merge into an
				// existing WalletUpdate and last-wins on duplicate keys.
				Wallet wallet = instance.WalletUpdate;
				if (wallet == null)
				{
					wallet = new Wallet();
				}
				do
				{
					string key = "";
					PBWalletCurrency value = default(PBWalletCurrency);
					SubItemToken token2 = ProtoReader.StartSubItem(reader);
					int field2;
					while ((field2 = reader.ReadFieldHeader()) > 0)
					{
						switch (field2)
						{
						default:
							reader.SkipField();
							break;
						case 1:
							key = reader.ReadString();
							break;
						case 2:
						{
							PBWalletCurrency instance2 = value;
							SubItemToken token3 = ProtoReader.StartSubItem(reader);
							PBWalletCurrency result2 = Read(instance2, reader);
							ProtoReader.EndSubItem(token3, reader);
							value = result2;
							break;
						}
						}
					}
					ProtoReader.EndSubItem(token2, reader);
					wallet[key] = value;
				}
				while (reader.TryReadFieldHeader(101));
				if (wallet != null)
				{
					instance.WalletUpdate = wallet;
				}
				continue;
			}
			case 102:
			{
				if (instance == null)
				{
					instance = new RPC.Character.Attributes.InstantUpgradeCharacterAttribute();
					ProtoReader.NoteObject(instance, reader);
				}
				// CompletionBonus and Price below use the same merge-into-existing pattern as
				// AttributeResponse.
				Rewards completionBonus = instance.CompletionBonus;
				SubItemToken token4 = ProtoReader.StartSubItem(reader);
				Rewards result3 = Read(completionBonus, reader);
				ProtoReader.EndSubItem(token4, reader);
				completionBonus = result3;
				if (completionBonus != null)
				{
					instance.CompletionBonus = completionBonus;
				}
				continue;
			}
			case 103:
			{
				if (instance == null)
				{
					instance = new RPC.Character.Attributes.InstantUpgradeCharacterAttribute();
					ProtoReader.NoteObject(instance, reader);
				}
				Price price = instance.Price;
				SubItemToken token5 = ProtoReader.StartSubItem(reader);
				Price result4 = Read(price, reader);
				ProtoReader.EndSubItem(token5, reader);
				price = result4;
				if (price != null)
				{
					instance.Price = price;
				}
				continue;
			}
			case 104:
				if (instance == null)
				{
					instance = new RPC.Character.Attributes.InstantUpgradeCharacterAttribute();
					ProtoReader.NoteObject(instance, reader);
				}
				instance.Error = (RPC.Character.Attributes.InstantUpgradeAttributeError)reader.ReadInt32();
				continue;
			}
		}
		if (instance == null)
		{
			instance = new RPC.Character.Attributes.InstantUpgradeCharacterAttribute();
			ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}
	/// <summary>
	/// Writes WalletChange, whose only field is the wallet map at field 1. Each entry again uses 1
	/// for the key and 2 for the value, inside its own sub-message.
	/// </summary>
	private static void Write(RPC.Debug.WalletChange instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(RPC.Debug.WalletChange))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RPC.Debug.WalletChange), instance.GetType());
		}
		Wallet newWallet = instance.NewWallet;
		if (newWallet != null)
		{
			Dictionary<string, PBWalletCurrency> dictionary = newWallet;
			foreach (KeyValuePair<string, PBWalletCurrency> item in dictionary)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(null, writer);
				string key = item.Key;
				if (key != null)
				{
					if (key != "")
					{
						ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
						ProtoWriter.WriteString(key, writer);
					}
				}
				PBWalletCurrency value = item.Value;
				if (value != null)
				{
					ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
					SubItemToken token2 = ProtoWriter.StartSubItem(value, writer);
					Write(value, writer);
					ProtoWriter.EndSubItem(token2, writer);
				}
				ProtoWriter.EndSubItem(token, writer);
			}
		}
	}

	/// <summary>
	/// Reads WalletChange. Only field 1 is handled inside the switch, and every other field falls
	/// through to the skip code after it.
	/// </summary>
	private static RPC.Debug.WalletChange Read(RPC.Debug.WalletChange instance, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (instance == null)
				{
					instance = new RPC.Debug.WalletChange();
					ProtoReader.NoteObject(instance, reader);
				}
				Wallet wallet = instance.NewWallet;
				if (wallet == null)
				{
					wallet = new Wallet();
				}
				do
				{
					string key = "";
					PBWalletCurrency value = default(PBWalletCurrency);
					SubItemToken token = ProtoReader.StartSubItem(reader);
					int field2;
					while ((field2 = reader.ReadFieldHeader()) > 0)
					{
						switch (field2)
						{
						default:
							reader.SkipField();
							break;
						case 1:
							key = reader.ReadString();
							break;
						case 2:
						{
							PBWalletCurrency instance2 = value;
							SubItemToken token2 = ProtoReader.StartSubItem(reader);
							PBWalletCurrency result = Read(instance2, reader);
							ProtoReader.EndSubItem(token2, reader);
							value = result;
							break;
						}
						}
					}
					ProtoReader.EndSubItem(token, reader);
					wallet[key] = value;
				}
				while (reader.TryReadFieldHeader(1));
				if (wallet != null)
				{
					instance.NewWallet = wallet;
				}
				continue;
			}
			}
			// Unrecognised fields arrive here after the switch; the instance is still created and
			// registered before the field is skipped.
			if (instance == null)
			{
				instance = new RPC.Debug.WalletChange();
				ProtoReader.NoteObject(instance, reader);
			}
			reader.SkipField();
		}
		if (instance == null)
		{
			instance = new RPC.Debug.WalletChange();
			ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}
	/// <summary>
	/// Writes RefreshCharacterAttribute as uid and attribute type at fields 1 and 2, nested
	/// CharacterState at 100, an upgrade flag at 101, a completion bonus at 102 and an error at
	/// 103.
	/// </summary>
	private static void Write(RPC.Character.Attributes.RefreshCharacterAttribute instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(RPC.Character.Attributes.RefreshCharacterAttribute))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RPC.Character.Attributes.RefreshCharacterAttribute), instance.GetType());
		}
		string characterUid = instance.CharacterUid;
		if (characterUid != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(characterUid, writer);
		}
		RPC.Character.CharacterAttributeType attributeType = instance.AttributeType;
		if (attributeType != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32((int)attributeType, writer);
		}
		CharacterState characterState = instance.CharacterState;
		if (characterState != null)
		{
			ProtoWriter.WriteFieldHeader(100, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(characterState, writer);
			Write(characterState, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		// Only true is written. A false flag is absent from the data, and the reader leaves
		// HasAttributeUpgraded at its default false.
		bool hasAttributeUpgraded = instance.HasAttributeUpgraded;
		if (hasAttributeUpgraded)
		{
			ProtoWriter.WriteFieldHeader(101, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(hasAttributeUpgraded, writer);
		}
		Rewards completionBonus = instance.CompletionBonus;
		if (completionBonus != null)
		{
			ProtoWriter.WriteFieldHeader(102, WireType.String, writer);
			SubItemToken token2 = ProtoWriter.StartSubItem(completionBonus, writer);
			Write(completionBonus, writer);
			ProtoWriter.EndSubItem(token2, writer);
		}
		RPC.Character.Attributes.RefreshCharacterAttributeError error = instance.Error;
		if (error != 0)
		{
			ProtoWriter.WriteFieldHeader(103, WireType.Variant, writer);
			ProtoWriter.WriteInt32((int)error, writer);
		}
	}

	/// <summary>
	/// Merges a RefreshCharacterAttribute into the given or a newly created instance; unknown
	/// fields are skipped.
	/// </summary>
	private static RPC.Character.Attributes.RefreshCharacterAttribute Read(RPC.Character.Attributes.RefreshCharacterAttribute instance, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			default:
				if (instance == null)
				{
					instance = new RPC.Character.Attributes.RefreshCharacterAttribute();
					ProtoReader.NoteObject(instance, reader);
				}
				reader.SkipField();
				continue;
			case 1:
				if (instance == null)
				{
					instance = new RPC.Character.Attributes.RefreshCharacterAttribute();
					ProtoReader.NoteObject(instance, reader);
				}
				{
					string text = reader.ReadString();
					if (text != null)
					{
						instance.CharacterUid = text;
					}
					continue;
				}
			case 2:
				if (instance == null)
				{
					instance = new RPC.Character.Attributes.RefreshCharacterAttribute();
					ProtoReader.NoteObject(instance, reader);
				}
				instance.AttributeType = (RPC.Character.CharacterAttributeType)reader.ReadInt32();
				continue;
			case 100:
			{
				if (instance == null)
				{
					instance = new RPC.Character.Attributes.RefreshCharacterAttribute();
					ProtoReader.NoteObject(instance, reader);
				}
				// The existing CharacterState is handed to the nested Read so that new fields
				// merge into it.
				CharacterState characterState = instance.CharacterState;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				CharacterState result = Read(characterState, reader);
				ProtoReader.EndSubItem(token, reader);
				characterState = result;
				if (characterState != null)
				{
					instance.CharacterState = characterState;
				}
				continue;
			}
			case 101:
				if (instance == null)
				{
					instance = new RPC.Character.Attributes.RefreshCharacterAttribute();
					ProtoReader.NoteObject(instance, reader);
				}
				// The flag is read as a varint boolean, matching the Variant wire type the writer
				// uses for field 101.
				instance.HasAttributeUpgraded = reader.ReadBoolean();
				continue;
			case 102:
			{
				if (instance == null)
				{
					instance = new RPC.Character.Attributes.RefreshCharacterAttribute();
					ProtoReader.NoteObject(instance, reader);
				}
				Rewards completionBonus = instance.CompletionBonus;
				SubItemToken token2 = ProtoReader.StartSubItem(reader);
				Rewards result2 = Read(completionBonus, reader);
				ProtoReader.EndSubItem(token2, reader);
				completionBonus = result2;
				if (completionBonus != null)
				{
					instance.CompletionBonus = completionBonus;
				}
				continue;
			}
			case 103:
				if (instance == null)
				{
					instance = new RPC.Character.Attributes.RefreshCharacterAttribute();
					ProtoReader.NoteObject(instance, reader);
				}
				// The error is cast from int32 without range checks, like the other enum fields.
				instance.Error = (RPC.Character.Attributes.RefreshCharacterAttributeError)reader.ReadInt32();
				continue;
			}
		}
		if (instance == null)
		{
			instance = new RPC.Character.Attributes.RefreshCharacterAttribute();
			ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}
}
