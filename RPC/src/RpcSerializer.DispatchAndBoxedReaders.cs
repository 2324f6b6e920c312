/*
 * Maps each supported .NET type to a fixed integer key and uses that key to send values to
 * hand-written protobuf-net writers and readers, so the model needs no reflection when it runs.
 * GetKeyImpl looks the type up in the shared knownTypes table, and the base TypeModel then passes
 * the key it gets back into Serialize or Deserialize. Those two switches must use the same
 * key-to-type pairing as knownTypes, or a value would be cast to the wrong type. Enum and
 * KeyValuePair keys are read through small ReadBoxed helpers, because a null object cannot be
 * unboxed into a value type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class RpcSerializer : TypeModel
{
	/// <summary>
	/// Gives the base TypeModel the key for a type, taken from the static knownTypes table. That
	/// key picks the case in Serialize and Deserialize below.
	/// </summary>
	protected override int GetKeyImpl(Type type)
	{
		int result;
		// An exact Type lookup, so a subclass of a registered type does not match unless it has
		// its own entry.
		if (RpcSerializer.knownTypes.TryGetValue(type, out result))
		{
			return result;
		}
		// -1 tells the base model that this model does not handle the type.
		return -1;
	}

	/// <summary>
	/// Tells the base protobuf-net model not to write DateTimeKind alongside DateTime values.
	/// </summary>
	protected override bool SerializeDateTimeKind()
	{
		return false;
	}
	/// <summary>
	/// Writes one value whose key came from GetKeyImpl. Each case unboxes or casts the object to
	/// the type tied to that key and calls the matching static Write overload, which writes the
	/// fields into dest.
	/// </summary>
	protected override void Serialize(int key, object value, ProtoWriter dest)
	{
		// Keys run from 0 to 84 and must match both knownTypes and the Deserialize switch. If a
		// type is added in one place and not the others, the cast in that case throws
		// InvalidCastException or writes the wrong message.
		switch (key)
		{
		case 0:
			RpcSerializer.Write((RPC.Character.Attributes.InstantFinishCharacterAttribute)value, dest);
			return;
		case 1:
			RpcSerializer.Write((RPC.Character.GetFullPlayerState)value, dest);
			return;
		case 2:
			RpcSerializer.Write((RPC.Debug.PlayerProgressDebug)value, dest);
			return;
		case 3:
			RpcSerializer.Write((RPC.Debug.CharacterDebug)value, dest);
			return;
		case 4:
			RpcSerializer.Write((RPC.Character.SelectSkin)value, dest);
			return;
		case 5:
			RpcSerializer.Write((RPC.Character.GetRewardCompleteCharacter)value, dest);
			return;
		case 6:
			RpcSerializer.Write((RPC.Character.GetRewardRetireCharacter)value, dest);
			return;
		case 7:
			RpcSerializer.Write((RPC.Gacha.StartGachaEvent)value, dest);
			return;
		case 8:
			RpcSerializer.Write((RPC.Debug.DebugPopcorn)value, dest);
			return;
		case 9:
			RpcSerializer.Write((RPC.Match.GetOfflineMatchResult)value, dest);
			return;
		case 10:
			RpcSerializer.Write((RPC.Match.GetMatchResult)value, dest);
			return;
		case 11:
			RpcSerializer.Write((RPC.Debug.GachaDebug)value, dest);
			return;
		case 12:
			RpcSerializer.Write((RPC.Gacha.WatchGachaVideo)value, dest);
			return;
		case 13:
			RpcSerializer.Write((RPC.Popcorn.WatchPopcornVideo)value, dest);
			return;
		case 14:
			RpcSerializer.Write((RPC.Popcorn.StartPopcornEvent)value, dest);
			return;
		case 15:
			RpcSerializer.Write((RPC.Social.ClaimSocialReward)value, dest);
			return;
		case 16:
			RpcSerializer.Write((RPC.Character.Attributes.InstantUpgradeCharacterAttribute)value, dest);
			return;
		case 17:
			RpcSerializer.Write((RPC.Debug.WalletChange)value, dest);
			return;
		case 18:
			RpcSerializer.Write((RPC.Character.Attributes.RefreshCharacterAttribute)value, dest);
			return;
		case 19:
			RpcSerializer.Write((RPC.Rooms.RoomClaimReward)value, dest);
			return;
		case 20:
			RpcSerializer.Write((RPC.Gacha.ClaimFreeRolls)value, dest);
			return;
		case 21:
			RpcSerializer.Write((RPC.Gacha.RollGacha)value, dest);
			return;
		case 22:
			RpcSerializer.Write((RPC.Character.RentCharacter)value, dest);
			return;
		case 23:
			RpcSerializer.Write((RPC.Character.BuyCharacterByAds)value, dest);
			return;
		case 24:
			RpcSerializer.Write((RPC.Rooms.PurchaseTheme)value, dest);
			return;
		case 25:
			RpcSerializer.Write((RPC.Equipment.PurchaseQuotesPack)value, dest);
			return;
		case 26:
			RpcSerializer.Write((RPC.Rooms.RoomEntryFee)value, dest);
			return;
		case 27:
			RpcSerializer.Write((RPC.Equipment.EquipEquipment)value, dest);
			return;
		case 28:
			RpcSerializer.Write((RPC.Equipment.PurchaseEquipment)value, dest);
			return;
		case 29:
			RpcSerializer.Write((RPC.Character.Attributes.StartUpgradeCharacterAttribute)value, dest);
			return;
		case 30:
			RpcSerializer.Write((RPC.Character.PurchaseSkin)value, dest);
			return;
		case 31:
			RpcSerializer.Write((RPC.Character.PurchaseCharacter)value, dest);
			return;
		case 32:
			RpcSerializer.Write((RPC.Command.CommandBase)value, dest);
			return;
		case 33:
			RpcSerializer.Write((PBGame.Wallet)value, dest);
			return;
		case 34:
			RpcSerializer.Write((PBGame.PBWalletCurrency)value, dest);
			return;
		case 35:
			RpcSerializer.Write((RPC.Command.Response)value, dest);
			return;
		case 36:
			RpcSerializer.Write((RPC.Match.InGameStatsTestimony)value, dest);
			return;
		case 37:
			RpcSerializer.Write((RPC.Match.InPlayerMatchStats)value, dest);
			return;
		case 38:
			RpcSerializer.Write((RPC.Match.OutMatchResult)value, dest);
			return;
		case 39:
			RpcSerializer.Write((RPC.Match.OutPlayerMatchResult)value, dest);
			return;
		case 40:
			RpcSerializer.Write((RPC.Match.ServerMatchResult)value, dest);
			return;
		case 41:
			RpcSerializer.Write((RPC.Match.ServerPlayerMatchResult)value, dest);
			return;
		case 42:
			RpcSerializer.Write((RPC.Character.CharacterAttributeType)value, dest);
			return;
		case 43:
			RpcSerializer.Write((PBGame.CharacterAttributesState)value, dest);
			return;
		case 44:
			RpcSerializer.Write((PBGame.Rewards)value, dest);
			return;
		case 45:
			RpcSerializer.Write((PBConfig.Price)value, dest);
			return;
		case 46:
			RpcSerializer.Write((RPC.Character.Attributes.InstantFinishCharacterAttributeError)value, dest);
			return;
		case 47:
			RpcSerializer.Write((PBGame.CharacterState)value, dest);
			return;
		case 48:
			RpcSerializer.Write((RPC.Character.PurchaseCharacterError)value, dest);
			return;
		case 49:
			RpcSerializer.Write((RPC.Character.PurchaseSkinError)value, dest);
			return;
		case 50:
			RpcSerializer.Write((RPC.Character.Attributes.StartUpgradeAttributeError)value, dest);
			return;
		case 51:
			RpcSerializer.Write((RPC.Equipment.PurchaseEquipmentError)value, dest);
			return;
		case 52:
			RpcSerializer.Write((RPC.Equipment.EquipEquipmentError)value, dest);
			return;
		case 53:
			RpcSerializer.Write((RPC.Rooms.RoomEntryFeeError)value, dest);
			return;
		case 54:
			RpcSerializer.Write((RPC.Equipment.PurchaseQuotesPackError)value, dest);
			return;
		case 55:
			RpcSerializer.Write((RPC.Rooms.PurchaseThemeError)value, dest);
			return;
		case 56:
			RpcSerializer.Write((RPC.Character.BuyCharacterByAdsError)value, dest);
			return;
		case 57:
			RpcSerializer.Write((RPC.Character.RentCharacterError)value, dest);
			return;
		case 58:
			RpcSerializer.Write((RPC.Gacha.RollGachaError)value, dest);
			return;
		case 59:
			RpcSerializer.Write((RPC.Gacha.ClaimFreeRollsError)value, dest);
			return;
		case 60:
			RpcSerializer.Write((RPC.Rooms.RoomClaimRewardError)value, dest);
			return;
		case 61:
			RpcSerializer.Write((RPC.Character.Attributes.RefreshCharacterAttributeError)value, dest);
			return;
		case 62:
			RpcSerializer.Write((RPC.Character.Attributes.InstantUpgradeAttributeError)value, dest);
			return;
		case 63:
			RpcSerializer.Write((RPC.Social.ClaimSocialRewardResult)value, dest);
			return;
		case 64:
			RpcSerializer.Write((RPC.Social.SocialRewardError)value, dest);
			return;
		case 65:
			RpcSerializer.Write((PBGame.PBPopcornPrize)value, dest);
			return;
		case 66:
			RpcSerializer.Write((RPC.Popcorn.StartPopcornEventError)value, dest);
			return;
		case 67:
			RpcSerializer.Write((RPC.Popcorn.WatchPopcornVideoError)value, dest);
			return;
		case 68:
			RpcSerializer.Write((RPC.Gacha.WatchGachaVideoError)value, dest);
			return;
		case 69:
			RpcSerializer.Write((PBGame.PBGacha)value, dest);
			return;
		case 70:
			RpcSerializer.Write((RPC.Match.GetMatchResultError)value, dest);
			return;
		case 71:
			RpcSerializer.Write((PBGame.PBPopcorn)value, dest);
			return;
		case 72:
			RpcSerializer.Write((RPC.Gacha.StartGachaEventError)value, dest);
			return;
		case 73:
			RpcSerializer.Write((RPC.Character.GetRewardRetireCharacterError)value, dest);
			return;
		case 74:
			RpcSerializer.Write((RPC.Character.GetRewardCompleteCharacterError)value, dest);
			return;
		case 75:
			RpcSerializer.Write((RPC.Character.SelectSkinError)value, dest);
			return;
		case 76:
			RpcSerializer.Write((PBGame.PBPlayer)value, dest);
			return;
		case 77:
			RpcSerializer.Write((PBGame.PBEquipmentItem)value, dest);
			return;
		case 78:
			RpcSerializer.Write((PBGame.RoomState)value, dest);
			return;
		case 79:
			RpcSerializer.Write((PBGame.TimelineProcessState)value, dest);
			return;
		case 80:
			RpcSerializer.Write((PBGame.CharacterFamilyState)value, dest);
			return;
		case 81:
			// KeyValuePair is a struct, so this is an unbox. It writes the pair as a two-field
			// message: field 1 is the key and field 2 is the nested currency.
			RpcSerializer.Write((KeyValuePair<string, PBGame.PBWalletCurrency>)value, dest);
			return;
		case 82:
			RpcSerializer.Write((RPC.Command.ResultType)value, dest);
			return;
		case 83:
			RpcSerializer.Write((RPC.Command.ServerError)value, dest);
			return;
		case 84:
			RpcSerializer.Write((PBGame.PBIAPRecord)value, dest);
			return;
		// An unknown key writes nothing and raises no error, so the caller gets an empty payload
		// with no warning.
		default:
			return;
		}
	}

	/// <summary>
	/// Reads one value for a key from GetKeyImpl. A non-null value is passed on so that the fields
	/// read are merged into that existing instance, while null lets the reader create a new one.
	/// The result goes back boxed as object.
	/// </summary>
	protected override object Deserialize(int key, object value, ProtoReader source)
	{
		switch (key)
		{
		// Reference types can be cast straight from a null object, so their cases call Read
		// directly and the reader builds a fresh instance when value is null.
		case 0:
			return RpcSerializer.Read((RPC.Character.Attributes.InstantFinishCharacterAttribute)value, source);
		case 1:
			return RpcSerializer.Read((RPC.Character.GetFullPlayerState)value, source);
		case 2:
			return RpcSerializer.Read((RPC.Debug.PlayerProgressDebug)value, source);
		case 3:
			return RpcSerializer.Read((RPC.Debug.CharacterDebug)value, source);
		case 4:
			return RpcSerializer.Read((RPC.Character.SelectSkin)value, source);
		case 5:
			return RpcSerializer.Read((RPC.Character.GetRewardCompleteCharacter)value, source);
		case 6:
			return RpcSerializer.Read((RPC.Character.GetRewardRetireCharacter)value, source);
		case 7:
			return RpcSerializer.Read((RPC.Gacha.StartGachaEvent)value, source);
		case 8:
			return RpcSerializer.Read((RPC.Debug.DebugPopcorn)value, source);
		case 9:
			return RpcSerializer.Read((RPC.Match.GetOfflineMatchResult)value, source);
		case 10:
			return RpcSerializer.Read((RPC.Match.GetMatchResult)value, source);
		case 11:
			return RpcSerializer.Read((RPC.Debug.GachaDebug)value, source);
		case 12:
			return RpcSerializer.Read((RPC.Gacha.WatchGachaVideo)value, source);
		case 13:
			return RpcSerializer.Read((RPC.Popcorn.WatchPopcornVideo)value, source);
		case 14:
			return RpcSerializer.Read((RPC.Popcorn.StartPopcornEvent)value, source);
		case 15:
			return RpcSerializer.Read((RPC.Social.ClaimSocialReward)value, source);
		case 16:
			return RpcSerializer.Read((RPC.Character.Attributes.InstantUpgradeCharacterAttribute)value, source);
		case 17:
			return RpcSerializer.Read((RPC.Debug.WalletChange)value, source);
		case 18:
			return RpcSerializer.Read((RPC.Character.Attributes.RefreshCharacterAttribute)value, source);
		case 19:
			return RpcSerializer.Read((RPC.Rooms.RoomClaimReward)value, source);
		case 20:
			return RpcSerializer.Read((RPC.Gacha.ClaimFreeRolls)value, source);
		case 21:
			return RpcSerializer.Read((RPC.Gacha.RollGacha)value, source);
		case 22:
			return RpcSerializer.Read((RPC.Character.RentCharacter)value, source);
		case 23:
			return RpcSerializer.Read((RPC.Character.BuyCharacterByAds)value, source);
		case 24:
			return RpcSerializer.Read((RPC.Rooms.PurchaseTheme)value, source);
		case 25:
			return RpcSerializer.Read((RPC.Equipment.PurchaseQuotesPack)value, source);
		case 26:
			return RpcSerializer.Read((RPC.Rooms.RoomEntryFee)value, source);
		case 27:
			return RpcSerializer.Read((RPC.Equipment.EquipEquipment)value, source);
		case 28:
			return RpcSerializer.Read((RPC.Equipment.PurchaseEquipment)value, source);
		case 29:
			return RpcSerializer.Read((RPC.Character.Attributes.StartUpgradeCharacterAttribute)value, source);
		case 30:
			return RpcSerializer.Read((RPC.Character.PurchaseSkin)value, source);
		case 31:
			return RpcSerializer.Read((RPC.Character.PurchaseCharacter)value, source);
		case 32:
			return RpcSerializer.Read((RPC.Command.CommandBase)value, source);
		case 33:
			return RpcSerializer.Read((PBGame.Wallet)value, source);
		case 34:
			return RpcSerializer.Read((PBGame.PBWalletCurrency)value, source);
		case 35:
			return RpcSerializer.Read((RPC.Command.Response)value, source);
		case 36:
			return RpcSerializer.Read((RPC.Match.InGameStatsTestimony)value, source);
		case 37:
			return RpcSerializer.Read((RPC.Match.InPlayerMatchStats)value, source);
		case 38:
			return RpcSerializer.Read((RPC.Match.OutMatchResult)value, source);
		case 39:
			return RpcSerializer.Read((RPC.Match.OutPlayerMatchResult)value, source);
		case 40:
			return RpcSerializer.Read((RPC.Match.ServerMatchResult)value, source);
		case 41:
			return RpcSerializer.Read((RPC.Match.ServerPlayerMatchResult)value, source);
		case 42:
			// Enums and KeyValuePair go through a ReadBoxed helper, because casting a null object
			// to a value type throws NullReferenceException. The helper uses default(T) in that
			// case.
			return RpcSerializer.ReadBoxedCharacterAttributeType(value, source);
		case 43:
			return RpcSerializer.Read((PBGame.CharacterAttributesState)value, source);
		case 44:
			return RpcSerializer.Read((PBGame.Rewards)value, source);
		case 45:
			return RpcSerializer.Read((PBConfig.Price)value, source);
		case 46:
			return RpcSerializer.ReadBoxedInstantFinishCharacterAttributeError(value, source);
		case 47:
			return RpcSerializer.Read((PBGame.CharacterState)value, source);
		case 48:
			return RpcSerializer.ReadBoxedPurchaseCharacterError(value, source);
		case 49:
			return RpcSerializer.ReadBoxedPurchaseSkinError(value, source);
		case 50:
			return RpcSerializer.ReadBoxedStartUpgradeAttributeError(value, source);
		case 51:
			return RpcSerializer.ReadBoxedPurchaseEquipmentError(value, source);
		case 52:
			return RpcSerializer.ReadBoxedEquipEquipmentError(value, source);
		case 53:
			return RpcSerializer.ReadBoxedRoomEntryFeeError(value, source);
		case 54:
			return RpcSerializer.ReadBoxedPurchaseQuotesPackError(value, source);
		case 55:
			return RpcSerializer.ReadBoxedPurchaseThemeError(value, source);
		case 56:
			return RpcSerializer.ReadBoxedBuyCharacterByAdsError(value, source);
		case 57:
			return RpcSerializer.ReadBoxedRentCharacterError(value, source);
		case 58:
			return RpcSerializer.ReadBoxedRollGachaError(value, source);
		case 59:
			return RpcSerializer.ReadBoxedClaimFreeRollsError(value, source);
		case 60:
			return RpcSerializer.ReadBoxedRoomClaimRewardError(value, source);
		case 61:
			return RpcSerializer.ReadBoxedRefreshCharacterAttributeError(value, source);
		case 62:
			return RpcSerializer.ReadBoxedInstantUpgradeAttributeError(value, source);
		case 63:
			return RpcSerializer.ReadBoxedClaimSocialRewardResult(value, source);
		case 64:
			return RpcSerializer.ReadBoxedSocialRewardError(value, source);
		case 65:
			return RpcSerializer.Read((PBGame.PBPopcornPrize)value, source);
		case 66:
			return RpcSerializer.ReadBoxedStartPopcornEventError(value, source);
		case 67:
			return RpcSerializer.ReadBoxedWatchPopcornVideoError(value, source);
		case 68:
			return RpcSerializer.ReadBoxedWatchGachaVideoError(value, source);
		case 69:
			return RpcSerializer.Read((PBGame.PBGacha)value, source);
		case 70:
			return RpcSerializer.ReadBoxedGetMatchResultError(value, source);
		case 71:
			return RpcSerializer.Read((PBGame.PBPopcorn)value, source);
		case 72:
			return RpcSerializer.ReadBoxedStartGachaEventError(value, source);
		case 73:
			return RpcSerializer.ReadBoxedGetRewardRetireCharacterError(value, source);
		case 74:
			return RpcSerializer.ReadBoxedGetRewardCompleteCharacterError(value, source);
		case 75:
			return RpcSerializer.ReadBoxedSelectSkinError(value, source);
		case 76:
			return RpcSerializer.Read((PBGame.PBPlayer)value, source);
		case 77:
			return RpcSerializer.Read((PBGame.PBEquipmentItem)value, source);
		case 78:
			return RpcSerializer.Read((PBGame.RoomState)value, source);
		case 79:
			return RpcSerializer.Read((PBGame.TimelineProcessState)value, source);
		case 80:
			return RpcSerializer.Read((PBGame.CharacterFamilyState)value, source);
		case 81:
			return RpcSerializer.ReadBoxedWalletCurrencyPair(value, source);
		case 82:
			return RpcSerializer.ReadBoxedResultType(value, source);
		case 83:
			return RpcSerializer.ReadBoxedServerError(value, source);
		case 84:
			return RpcSerializer.Read((PBGame.PBIAPRecord)value, source);
		// An unknown key reads nothing from source and returns null.
		default:
			return null;
		}
	}

	/// <summary>
	/// Writes the two fields of a family state. A null FamilyUid or a null OwnedSkinsList is left
	/// out of the output entirely.
	/// </summary>
	private static void Write(PBGame.CharacterFamilyState obj, ProtoWriter writer)
	{
		// Only the exact type is accepted. If a derived instance reaches this point,
		// ThrowUnexpectedSubtype raises an error, because its extra fields would otherwise be lost
		// without notice.
		if (obj.GetType() != typeof(PBGame.CharacterFamilyState))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PBGame.CharacterFamilyState), obj.GetType());
		}
		string familyUid = obj.FamilyUid;
		if (familyUid != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(familyUid, writer);
		}
		IList<string> ownedSkinsList = obj.OwnedSkinsList;
		if (ownedSkinsList != null)
		{
			IList<string> list = ownedSkinsList;
			// Each skin is written as its own field-2 entry with its own header, not as one packed
			// block. For example, ["x","y"] becomes two field-2 strings, and an empty list writes
			// no bytes at all.
			foreach (string text in list)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				ProtoWriter.WriteString(text, writer);
			}
		}
	}

	/// <summary>
	/// Reads field headers until the end of the current message (0). Field 1 sets FamilyUid, field
	/// 2 adds skin strings, and any other field is skipped. When obj is passed in, values are
	/// merged into it and no new object is made.
	/// </summary>
	private static PBGame.CharacterFamilyState Read(PBGame.CharacterFamilyState obj, ProtoReader reader)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the message or sub-message, and that ends the
		// loop.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					// The object is created only when the first field arrives. NoteObject
					// registers it with the reader so reference tracking can resolve it.
					if (obj == null)
					{
						PBGame.CharacterFamilyState o = new PBGame.CharacterFamilyState();
						ProtoReader.NoteObject(o, reader);
						obj = o;
					}
					// Unknown field numbers are skipped, so data written with extra fields still
					// loads, and those extra values are dropped.
					reader.SkipField();
				}
				else
				{
					if (obj == null)
					{
						PBGame.CharacterFamilyState o2 = new PBGame.CharacterFamilyState();
						ProtoReader.NoteObject(o2, reader);
						obj = o2;
					}
					// list2 keeps the list the object had before reading. The comparison after the
					// loop uses it to decide whether the property needs to be assigned.
					IList<string> list = obj.OwnedSkinsList;
					IList<string> list2 = list;
					// If the object has no list yet, a new List<string> is used. Otherwise new
					// strings are appended to the existing list in place.
					if (list == null)
					{
						list = new List<string>();
					}
					// Consecutive repeats of the same field number are read in one pass.
					// TryReadFieldHeader consumes the next header only if it matches, and
					// otherwise leaves it for the outer loop.
					int fieldNumber = reader.FieldNumber;
					do
					{
						list.Add(reader.ReadString());
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					// The property is assigned only when a new list was made. For example, an
					// existing ["a"] that reads "b" and "c" becomes ["a","b","c"] in the same
					// instance, with no assignment. A null list that reads "b" gets a new ["b"]
					// assigned.
					list2 = ((list2 == list) ? null : list);
					if (list2 != null)
					{
						obj.OwnedSkinsList = list2;
					}
				}
			}
			else
			{
				if (obj == null)
				{
					PBGame.CharacterFamilyState o3 = new PBGame.CharacterFamilyState();
					ProtoReader.NoteObject(o3, reader);
					obj = o3;
				}
				// A null result from ReadString leaves any existing FamilyUid unchanged, and a
				// later field-1 entry overwrites an earlier one.
				string familyUid = reader.ReadString();
				if (familyUid != null)
				{
					obj.FamilyUid = familyUid;
				}
			}
		}
		// Input with no fields, or only unknown fields, still yields a new default object rather
		// than null.
		if (obj == null)
		{
			PBGame.CharacterFamilyState o4 = new PBGame.CharacterFamilyState();
			ProtoReader.NoteObject(o4, reader);
			obj = o4;
		}
		return obj;
	}

	/// <summary>
	/// Writes a wallet dictionary entry as a small message. The key is field 1 as a string, and the
	/// currency is field 2 as a length-delimited sub-message. A null key or null value is left out.
	/// There is no subtype check, since a struct cannot be subclassed.
	/// </summary>
	private static void Write(KeyValuePair<string, PBGame.PBWalletCurrency> obj, ProtoWriter writer)
	{
		string key = obj.Key;
		if (key != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		PBGame.PBWalletCurrency value = obj.Value;
		if (value != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			// StartSubItem and EndSubItem wrap the nested write so the writer can record the
			// length prefix for field 2. The two calls must stay paired around the inner Write.
			SubItemToken token = ProtoWriter.StartSubItem(value, writer);
			RpcSerializer.Write(value, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}

	/// <summary>
	/// Starts from the key and value of the pair that was passed in, and replaces each one as its
	/// field arrives. KeyValuePair cannot be changed in place, so a new pair is built at the end.
	/// An empty message gives back the incoming pair's contents, which is (null, null) for default.
	/// </summary>
	private static KeyValuePair<string, PBGame.PBWalletCurrency> Read(KeyValuePair<string, PBGame.PBWalletCurrency> obj, ProtoReader reader)
	{
		string text = obj.Key;
		PBGame.PBWalletCurrency value = obj.Value;
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				string key = reader.ReadString();
				if (key != null)
				{
					text = key;
				}
				break;
			}
			case 2:
			{
				// The existing value is handed to the inner Read, so a repeated field 2 merges
				// into the currency read before it instead of replacing it.
				PBGame.PBWalletCurrency obj2 = value;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				// This call must sit between StartSubItem and EndSubItem so the reader stays
				// inside the nested message's length.
				PBGame.PBWalletCurrency obj3 = RpcSerializer.Read(obj2, reader);
				ProtoReader.EndSubItem(token, reader);
				PBGame.PBWalletCurrency pbwalletCurrency = obj3;
				if (pbwalletCurrency != null)
				{
					value = pbwalletCurrency;
				}
				break;
			}
			// Unknown fields inside the pair are skipped, leaving the key and value as they were.
			default:
				reader.SkipField();
				break;
			}
		}
		obj = new KeyValuePair<string, PBGame.PBWalletCurrency>(text, value);
		return obj;
	}

	/// <summary>
	/// Writes the enum's underlying int as field 1 with the varint wire type.
	/// </summary>
	private static void Write(RPC.Command.ResultType obj, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32((int)obj, writer);
	}

	/// <summary>
	/// The value passed in is ignored. The result is the int32 that the reader yields at its
	/// current position, cast to the enum.
	/// </summary>
	private static RPC.Command.ResultType Read(RPC.Command.ResultType obj, ProtoReader reader)
	{
		// A cast from int to an enum in C# does no range check, so a number with no named member
		// is kept as that raw value.
		return (RPC.Command.ResultType)reader.ReadInt32();
	}

	/// <summary>
	/// Writes the enum's underlying int as field 1, using the varint wire type, in the same way as
	/// ResultType.
	/// </summary>
	private static void Write(RPC.Command.ServerError obj, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32((int)obj, writer);
	}

	/// <summary>
	/// Like the ResultType reader: the argument is ignored and the int32 that is read is cast with
	/// no range check.
	/// </summary>
	private static RPC.Command.ServerError Read(RPC.Command.ServerError obj, ProtoReader reader)
	{
		return (RPC.Command.ServerError)reader.ReadInt32();
	}

	/// <summary>
	/// Writes a purchase record. Uid is field 1 as a string, and PriceUSD and Timestamp are fields
	/// 2 and 3 as 8-byte doubles. Default values are not written, so a reader gets them back only
	/// from its own object's defaults.
	/// </summary>
	private static void Write(PBGame.PBIAPRecord obj, ProtoWriter writer)
	{
		// Only the exact type is accepted, and a derived instance raises an unexpected-subtype
		// error.
		if (obj.GetType() != typeof(PBGame.PBIAPRecord))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PBGame.PBIAPRecord), obj.GetType());
		}
		string uid = obj.Uid;
		if (uid != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(uid, writer);
		}
		double priceUSD = obj.PriceUSD;
		// In C#, -0.0 compares equal to 0.0, so it is also left out, while NaN compares unequal
		// and is written. A price of 0.0 never appears on the wire.
		if (priceUSD != 0.0)
		{
			// The Fixed64 wire type stores the double as 8 raw bytes. The reader's ReadDouble must
			// see this same wire type for field 2.
			ProtoWriter.WriteFieldHeader(2, WireType.Fixed64, writer);
			ProtoWriter.WriteDouble(priceUSD, writer);
		}
		double timestamp = obj.Timestamp;
		if (timestamp != 0.0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Fixed64, writer);
			ProtoWriter.WriteDouble(timestamp, writer);
		}
	}

	/// <summary>
	/// Reads fields until the end of the message. Field 1 sets Uid, field 2 sets PriceUSD, field 3
	/// sets Timestamp, and all other fields are skipped. A field that does not appear keeps the
	/// value it already has in obj, or the new instance's default. If a field appears twice, the
	/// last one wins.
	/// </summary>
	private static PBGame.PBIAPRecord Read(PBGame.PBIAPRecord obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						// The record is created only on the first field and registered with
						// NoteObject, in the same way as the family-state reader.
						if (obj == null)
						{
							PBGame.PBIAPRecord pbiaprecord = new PBGame.PBIAPRecord();
							ProtoReader.NoteObject(pbiaprecord, reader);
							obj = pbiaprecord;
						}
						reader.SkipField();
					}
					else
					{
						if (obj == null)
						{
							PBGame.PBIAPRecord pbiaprecord2 = new PBGame.PBIAPRecord();
							ProtoReader.NoteObject(pbiaprecord2, reader);
							obj = pbiaprecord2;
						}
						// A double is assigned directly with no null check, so a field-3 entry on
						// the wire always overwrites Timestamp.
						obj.Timestamp = reader.ReadDouble();
					}
				}
				else
				{
					if (obj == null)
					{
						PBGame.PBIAPRecord pbiaprecord3 = new PBGame.PBIAPRecord();
						ProtoReader.NoteObject(pbiaprecord3, reader);
						obj = pbiaprecord3;
					}
					obj.PriceUSD = reader.ReadDouble();
				}
			}
			else
			{
				if (obj == null)
				{
					PBGame.PBIAPRecord pbiaprecord4 = new PBGame.PBIAPRecord();
					ProtoReader.NoteObject(pbiaprecord4, reader);
					obj = pbiaprecord4;
				}
				// Uid is assigned only for a non-null string, which keeps an existing Uid when
				// ReadString returns null.
				string uid = reader.ReadString();
				if (uid != null)
				{
					obj.Uid = uid;
				}
			}
		}
		// An empty message still returns a new record instead of null.
		if (obj == null)
		{
			PBGame.PBIAPRecord pbiaprecord5 = new PBGame.PBIAPRecord();
			ProtoReader.NoteObject(pbiaprecord5, reader);
			obj = pbiaprecord5;
		}
		return obj;
	}

	/// <summary>
	/// Unboxes a supplied enum value, or uses default(CharacterAttributeType) (underlying value 0)
	/// when value is null, then returns the result boxed. The other ReadBoxed helpers below follow
	/// the same pattern for their own types.
	/// </summary>
	internal static object ReadBoxedCharacterAttributeType(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return RpcSerializer.Read((RPC.Character.CharacterAttributeType)value, reader);
		}
		// default(T) for an enum is the zero value, whether or not the enum names a member 0.
		return RpcSerializer.Read(default(RPC.Character.CharacterAttributeType), reader);
	}

	/// <summary>
	/// Same null-to-default pattern for this error enum. The typed Read overload it calls is the
	/// one for this enum type.
	/// </summary>
	internal static object ReadBoxedInstantFinishCharacterAttributeError(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return RpcSerializer.Read((RPC.Character.Attributes.InstantFinishCharacterAttributeError)value, reader);
		}
		return RpcSerializer.Read(default(RPC.Character.Attributes.InstantFinishCharacterAttributeError), reader);
	}

	/// <summary>
	/// Unboxes the supplied error, or uses default when null, then returns the result boxed as
	/// object.
	/// </summary>
	internal static object ReadBoxedPurchaseCharacterError(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return RpcSerializer.Read((RPC.Character.PurchaseCharacterError)value, reader);
		}
		return RpcSerializer.Read(default(RPC.Character.PurchaseCharacterError), reader);
	}

	internal static object ReadBoxedPurchaseSkinError(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return RpcSerializer.Read((RPC.Character.PurchaseSkinError)value, reader);
		}
		return RpcSerializer.Read(default(RPC.Character.PurchaseSkinError), reader);
	}

	internal static object ReadBoxedStartUpgradeAttributeError(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return RpcSerializer.Read((RPC.Character.Attributes.StartUpgradeAttributeError)value, reader);
		}
		return RpcSerializer.Read(default(RPC.Character.Attributes.StartUpgradeAttributeError), reader);
	}

	internal static object ReadBoxedPurchaseEquipmentError(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return RpcSerializer.Read((RPC.Equipment.PurchaseEquipmentError)value, reader);
		}
		return RpcSerializer.Read(default(RPC.Equipment.PurchaseEquipmentError), reader);
	}

	internal static object ReadBoxedEquipEquipmentError(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return RpcSerializer.Read((RPC.Equipment.EquipEquipmentError)value, reader);
		}
		return RpcSerializer.Read(default(RPC.Equipment.EquipEquipmentError), reader);
	}

	/// <summary>
	/// Same pattern. A boxed value of a different enum type would throw InvalidCastException when
	/// unboxed here, so the Deserialize key and this type must match.
	/// </summary>
	internal static object ReadBoxedRoomEntryFeeError(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return RpcSerializer.Read((RPC.Rooms.RoomEntryFeeError)value, reader);
		}
		return RpcSerializer.Read(default(RPC.Rooms.RoomEntryFeeError), reader);
	}

	internal static object ReadBoxedPurchaseQuotesPackError(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return RpcSerializer.Read((RPC.Equipment.PurchaseQuotesPackError)value, reader);
		}
		return RpcSerializer.Read(default(RPC.Equipment.PurchaseQuotesPackError), reader);
	}

	internal static object ReadBoxedPurchaseThemeError(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return RpcSerializer.Read((RPC.Rooms.PurchaseThemeError)value, reader);
		}
		return RpcSerializer.Read(default(RPC.Rooms.PurchaseThemeError), reader);
	}

	internal static object ReadBoxedBuyCharacterByAdsError(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return RpcSerializer.Read((RPC.Character.BuyCharacterByAdsError)value, reader);
		}
		return RpcSerializer.Read(default(RPC.Character.BuyCharacterByAdsError), reader);
	}

	internal static object ReadBoxedRentCharacterError(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return RpcSerializer.Read((RPC.Character.RentCharacterError)value, reader);
		}
		return RpcSerializer.Read(default(RPC.Character.RentCharacterError), reader);
	}

	internal static object ReadBoxedRollGachaError(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return RpcSerializer.Read((RPC.Gacha.RollGachaError)value, reader);
		}
		return RpcSerializer.Read(default(RPC.Gacha.RollGachaError), reader);
	}

	internal static object ReadBoxedClaimFreeRollsError(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return RpcSerializer.Read((RPC.Gacha.ClaimFreeRollsError)value, reader);
		}
		return RpcSerializer.Read(default(RPC.Gacha.ClaimFreeRollsError), reader);
	}

	internal static object ReadBoxedRoomClaimRewardError(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return RpcSerializer.Read((RPC.Rooms.RoomClaimRewardError)value, reader);
		}
		return RpcSerializer.Read(default(RPC.Rooms.RoomClaimRewardError), reader);
	}

	internal static object ReadBoxedRefreshCharacterAttributeError(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return RpcSerializer.Read((RPC.Character.Attributes.RefreshCharacterAttributeError)value, reader);
		}
		return RpcSerializer.Read(default(RPC.Character.Attributes.RefreshCharacterAttributeError), reader);
	}

	internal static object ReadBoxedInstantUpgradeAttributeError(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return RpcSerializer.Read((RPC.Character.Attributes.InstantUpgradeAttributeError)value, reader);
		}
		return RpcSerializer.Read(default(RPC.Character.Attributes.InstantUpgradeAttributeError), reader);
	}

	/// <summary>
	/// Same null-to-default pattern for the social reward result value.
	/// </summary>
	internal static object ReadBoxedClaimSocialRewardResult(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return RpcSerializer.Read((RPC.Social.ClaimSocialRewardResult)value, reader);
		}
		return RpcSerializer.Read(default(RPC.Social.ClaimSocialRewardResult), reader);
	}

	internal static object ReadBoxedSocialRewardError(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return RpcSerializer.Read((RPC.Social.SocialRewardError)value, reader);
		}
		return RpcSerializer.Read(default(RPC.Social.SocialRewardError), reader);
	}

	internal static object ReadBoxedStartPopcornEventError(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return RpcSerializer.Read((RPC.Popcorn.StartPopcornEventError)value, reader);
		}
		return RpcSerializer.Read(default(RPC.Popcorn.StartPopcornEventError), reader);
	}

	internal static object ReadBoxedWatchPopcornVideoError(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return RpcSerializer.Read((RPC.Popcorn.WatchPopcornVideoError)value, reader);
		}
		return RpcSerializer.Read(default(RPC.Popcorn.WatchPopcornVideoError), reader);
	}

	internal static object ReadBoxedWatchGachaVideoError(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return RpcSerializer.Read((RPC.Gacha.WatchGachaVideoError)value, reader);
		}
		return RpcSerializer.Read(default(RPC.Gacha.WatchGachaVideoError), reader);
	}

	internal static object ReadBoxedGetMatchResultError(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return RpcSerializer.Read((RPC.Match.GetMatchResultError)value, reader);
		}
		return RpcSerializer.Read(default(RPC.Match.GetMatchResultError), reader);
	}

	internal static object ReadBoxedStartGachaEventError(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return RpcSerializer.Read((RPC.Gacha.StartGachaEventError)value, reader);
		}
		return RpcSerializer.Read(default(RPC.Gacha.StartGachaEventError), reader);
	}

	internal static object ReadBoxedGetRewardRetireCharacterError(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return RpcSerializer.Read((RPC.Character.GetRewardRetireCharacterError)value, reader);
		}
		return RpcSerializer.Read(default(RPC.Character.GetRewardRetireCharacterError), reader);
	}

	internal static object ReadBoxedGetRewardCompleteCharacterError(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return RpcSerializer.Read((RPC.Character.GetRewardCompleteCharacterError)value, reader);
		}
		return RpcSerializer.Read(default(RPC.Character.GetRewardCompleteCharacterError), reader);
	}

	internal static object ReadBoxedSelectSkinError(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return RpcSerializer.Read((RPC.Character.SelectSkinError)value, reader);
		}
		return RpcSerializer.Read(default(RPC.Character.SelectSkinError), reader);
	}

	/// <summary>
	/// Unboxes a supplied entry, or starts from default, which is a pair whose key and value are
	/// both null. Fields read from the message then fill in the new pair that is returned.
	/// </summary>
	internal static object ReadBoxedWalletCurrencyPair(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return RpcSerializer.Read((KeyValuePair<string, PBGame.PBWalletCurrency>)value, reader);
		}
		return RpcSerializer.Read(default(KeyValuePair<string, PBGame.PBWalletCurrency>), reader);
	}

	/// <summary>
	/// Null becomes default(ResultType) (underlying 0). Either way, the returned enum comes only
	/// from the int32 that Read reads.
	/// </summary>
	internal static object ReadBoxedResultType(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return RpcSerializer.Read((RPC.Command.ResultType)value, reader);
		}
		return RpcSerializer.Read(default(RPC.Command.ResultType), reader);
	}

	/// <summary>
	/// Same as the ResultType helper: the supplied value is unboxed only to pick the overload, and
	/// the result comes from the reader.
	/// </summary>
	internal static object ReadBoxedServerError(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return RpcSerializer.Read((RPC.Command.ServerError)value, reader);
		}
		return RpcSerializer.Read(default(RPC.Command.ServerError), reader);
	}
}
