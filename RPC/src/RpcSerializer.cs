/*
 * Serializes one RPC command type, InstantFinishCharacterAttribute, to protobuf fields and back,
 * on top of a protobuf-net TypeModel subclass, alongside a static table that maps message, enum
 * and state types to integer keys. Write emits each member under a fixed field number (1, 2 and
 * 100 to 104), skipping nulls and default enum values. It nests child messages by calling the
 * RpcSerializer overload for their type between StartSubItem and EndSubItem. Read accepts fields
 * in any order, creates its target lazily, merges nested messages into values already present and
 * skips numbers it does not know.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using PBGame;
using RPC.Command;
using RPC.Character;
using RPC.Match;
using PBConfig;
using RPC.Debug;
using RPC.Equipment;
using RPC.Rooms;
using RPC.Gacha;
using RPC.Social;
using RPC.Popcorn;

public sealed partial class RpcSerializer : TypeModel
{
    public RpcSerializer()
    {}

    /// <summary>
    /// The capacity of 85 equals the number of Add calls in the static constructor, so filling the
    /// table needs no resize. The 33 command types from InstantFinishCharacterAttribute through
    /// CommandBase all share the value 32, and each remaining type gets its own value, from 33 up
    /// to 84 in order.
    /// </summary>
    private static readonly Dictionary<Type, int> knownTypes = new Dictionary<Type, int>(85);
    /// <summary>
    /// Runs once before the class is first used; Dictionary.Add throws on a repeated key, so
    /// listing a type twice here would make type initialization fail.
    /// </summary>
    static RpcSerializer()
    {
        knownTypes.Add(typeof(RPC.Character.Attributes.InstantFinishCharacterAttribute), 32);
        knownTypes.Add(typeof(RPC.Character.GetFullPlayerState), 32);
        knownTypes.Add(typeof(RPC.Debug.PlayerProgressDebug), 32);
        knownTypes.Add(typeof(RPC.Debug.CharacterDebug), 32);
        knownTypes.Add(typeof(RPC.Character.SelectSkin), 32);
        knownTypes.Add(typeof(RPC.Character.GetRewardCompleteCharacter), 32);
        knownTypes.Add(typeof(RPC.Character.GetRewardRetireCharacter), 32);
        knownTypes.Add(typeof(RPC.Gacha.StartGachaEvent), 32);
        knownTypes.Add(typeof(RPC.Debug.DebugPopcorn), 32);
        knownTypes.Add(typeof(RPC.Match.GetOfflineMatchResult), 32);
        knownTypes.Add(typeof(RPC.Match.GetMatchResult), 32);
        knownTypes.Add(typeof(RPC.Debug.GachaDebug), 32);
        knownTypes.Add(typeof(RPC.Gacha.WatchGachaVideo), 32);
        knownTypes.Add(typeof(RPC.Popcorn.WatchPopcornVideo), 32);
        knownTypes.Add(typeof(RPC.Popcorn.StartPopcornEvent), 32);
        knownTypes.Add(typeof(RPC.Social.ClaimSocialReward), 32);
        knownTypes.Add(typeof(RPC.Character.Attributes.InstantUpgradeCharacterAttribute), 32);
        knownTypes.Add(typeof(RPC.Debug.WalletChange), 32);
        knownTypes.Add(typeof(RPC.Character.Attributes.RefreshCharacterAttribute), 32);
        knownTypes.Add(typeof(RPC.Rooms.RoomClaimReward), 32);
        knownTypes.Add(typeof(RPC.Gacha.ClaimFreeRolls), 32);
        knownTypes.Add(typeof(RPC.Gacha.RollGacha), 32);
        knownTypes.Add(typeof(RPC.Character.RentCharacter), 32);
        knownTypes.Add(typeof(RPC.Character.BuyCharacterByAds), 32);
        knownTypes.Add(typeof(RPC.Rooms.PurchaseTheme), 32);
        knownTypes.Add(typeof(RPC.Equipment.PurchaseQuotesPack), 32);
        knownTypes.Add(typeof(RPC.Rooms.RoomEntryFee), 32);
        knownTypes.Add(typeof(RPC.Equipment.EquipEquipment), 32);
        knownTypes.Add(typeof(RPC.Equipment.PurchaseEquipment), 32);
        knownTypes.Add(typeof(RPC.Character.Attributes.StartUpgradeCharacterAttribute), 32);
        knownTypes.Add(typeof(RPC.Character.PurchaseSkin), 32);
        knownTypes.Add(typeof(RPC.Character.PurchaseCharacter), 32);
        knownTypes.Add(typeof(RPC.Command.CommandBase), 32);
        knownTypes.Add(typeof(PBGame.Wallet), 33);
        knownTypes.Add(typeof(PBGame.PBWalletCurrency), 34);
        knownTypes.Add(typeof(RPC.Command.Response), 35);
        knownTypes.Add(typeof(RPC.Match.InGameStatsTestimony), 36);
        knownTypes.Add(typeof(RPC.Match.InPlayerMatchStats), 37);
        knownTypes.Add(typeof(RPC.Match.OutMatchResult), 38);
        knownTypes.Add(typeof(RPC.Match.OutPlayerMatchResult), 39);
        knownTypes.Add(typeof(RPC.Match.ServerMatchResult), 40);
        knownTypes.Add(typeof(RPC.Match.ServerPlayerMatchResult), 41);
        knownTypes.Add(typeof(RPC.Character.CharacterAttributeType), 42);
        knownTypes.Add(typeof(PBGame.CharacterAttributesState), 43);
        knownTypes.Add(typeof(PBGame.Rewards), 44);
        knownTypes.Add(typeof(PBConfig.Price), 45);
        knownTypes.Add(typeof(RPC.Character.Attributes.InstantFinishCharacterAttributeError), 46);
        knownTypes.Add(typeof(PBGame.CharacterState), 47);
        knownTypes.Add(typeof(RPC.Character.PurchaseCharacterError), 48);
        knownTypes.Add(typeof(RPC.Character.PurchaseSkinError), 49);
        knownTypes.Add(typeof(RPC.Character.Attributes.StartUpgradeAttributeError), 50);
        knownTypes.Add(typeof(RPC.Equipment.PurchaseEquipmentError), 51);
        knownTypes.Add(typeof(RPC.Equipment.EquipEquipmentError), 52);
        knownTypes.Add(typeof(RPC.Rooms.RoomEntryFeeError), 53);
        knownTypes.Add(typeof(RPC.Equipment.PurchaseQuotesPackError), 54);
        knownTypes.Add(typeof(RPC.Rooms.PurchaseThemeError), 55);
        knownTypes.Add(typeof(RPC.Character.BuyCharacterByAdsError), 56);
        knownTypes.Add(typeof(RPC.Character.RentCharacterError), 57);
        knownTypes.Add(typeof(RPC.Gacha.RollGachaError), 58);
        knownTypes.Add(typeof(RPC.Gacha.ClaimFreeRollsError), 59);
        knownTypes.Add(typeof(RPC.Rooms.RoomClaimRewardError), 60);
        knownTypes.Add(typeof(RPC.Character.Attributes.RefreshCharacterAttributeError), 61);
        knownTypes.Add(typeof(RPC.Character.Attributes.InstantUpgradeAttributeError), 62);
        knownTypes.Add(typeof(RPC.Social.ClaimSocialRewardResult), 63);
        knownTypes.Add(typeof(RPC.Social.SocialRewardError), 64);
        knownTypes.Add(typeof(PBGame.PBPopcornPrize), 65);
        knownTypes.Add(typeof(RPC.Popcorn.StartPopcornEventError), 66);
        knownTypes.Add(typeof(RPC.Popcorn.WatchPopcornVideoError), 67);
        knownTypes.Add(typeof(RPC.Gacha.WatchGachaVideoError), 68);
        knownTypes.Add(typeof(PBGame.PBGacha), 69);
        knownTypes.Add(typeof(RPC.Match.GetMatchResultError), 70);
        knownTypes.Add(typeof(PBGame.PBPopcorn), 71);
        knownTypes.Add(typeof(RPC.Gacha.StartGachaEventError), 72);
        knownTypes.Add(typeof(RPC.Character.GetRewardRetireCharacterError), 73);
        knownTypes.Add(typeof(RPC.Character.GetRewardCompleteCharacterError), 74);
        knownTypes.Add(typeof(RPC.Character.SelectSkinError), 75);
        knownTypes.Add(typeof(PBGame.PBPlayer), 76);
        knownTypes.Add(typeof(PBGame.PBEquipmentItem), 77);
        knownTypes.Add(typeof(PBGame.RoomState), 78);
        knownTypes.Add(typeof(PBGame.TimelineProcessState), 79);
        knownTypes.Add(typeof(PBGame.CharacterFamilyState), 80);
        // The wallet's key/value pair is registered as a type of its own, the same pair shape that
        // Write and Read use for each WalletUpdate entry.
        knownTypes.Add(typeof(KeyValuePair<string, PBGame.PBWalletCurrency>), 81);
        knownTypes.Add(typeof(RPC.Command.ResultType), 82);
        knownTypes.Add(typeof(RPC.Command.ServerError), 83);
        knownTypes.Add(typeof(PBGame.PBIAPRecord), 84);
    }

    /// <summary>
    /// Emits the fields in ascending field-number order. obj must be non-null, because its runtime
    /// type is checked before anything is written.
    /// </summary>
    private static void Write(RPC.Character.Attributes.InstantFinishCharacterAttribute obj, ProtoWriter writer)
    {
        Type type = obj.GetType();
        // Only the exact type is accepted; a derived instance goes to ThrowUnexpectedSubtype
        // instead of being written with this layout.
        if (type != typeof(RPC.Character.Attributes.InstantFinishCharacterAttribute))
            TypeModel.ThrowUnexpectedSubtype(typeof(RPC.Character.Attributes.InstantFinishCharacterAttribute), type);

        { // CharacterUid = 1
            string characterUid = obj.CharacterUid;
            // A null uid writes nothing, so a reader merging into an existing object keeps that
            // object's CharacterUid.
            if (characterUid != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(characterUid, writer);
            }
        }

        { // AttributeType = 2
            RPC.Character.CharacterAttributeType attributeType = obj.AttributeType;
            // CharacterAttributeSpeed counts as the default and is left out, so a reader that sees
            // no field 2 keeps whatever AttributeType its object already has.
            if (attributeType != RPC.Character.CharacterAttributeType.CharacterAttributeSpeed)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32((Int32)attributeType, writer);
            }
        }

        { // AttributeResponse = 100
            PBGame.CharacterAttributesState attributeResponse = obj.AttributeResponse;
            if (attributeResponse != null)
            {
                ProtoWriter.WriteFieldHeader(100, WireType.String, writer);
                // A nested message goes out as a length-delimited String field; the token from
                // StartSubItem must reach the matching EndSubItem so the writer can close that
                // block.
                SubItemToken responseToken = ProtoWriter.StartSubItem(attributeResponse, writer);
                RpcSerializer.Write(attributeResponse, writer);
                ProtoWriter.EndSubItem(responseToken, writer);
            }
        }

        { // WalletUpdate = 101
            PBGame.Wallet wallet = obj.WalletUpdate;
            if (wallet != null)
            {
                // The wallet is written as a protobuf map, one field-101 submessage per entry,
                // with the key as field 1 and the currency as field 2. For example, entries "gold"
                // and "gems" give two separate field-101 blocks in enumeration order, while an
                // empty wallet writes no field at all, exactly as null does.
                foreach (KeyValuePair<string, PBGame.PBWalletCurrency> entry in wallet)
                {
                    ProtoWriter.WriteFieldHeader(101, WireType.String, writer);
                    SubItemToken entryToken = ProtoWriter.StartSubItem(null, writer);
                    string key = entry.Key;
                    // Null and empty keys are both left out; Read turns either one back into the
                    // empty string.
                    if (key != null && key != "")
                    {
                        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                        ProtoWriter.WriteString(key, writer);
                    }
                    PBGame.PBWalletCurrency currency = entry.Value;
                    if (currency != null)
                    {
                        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                        SubItemToken currencyToken = ProtoWriter.StartSubItem(currency, writer);
                        RpcSerializer.Write(currency, writer);
                        ProtoWriter.EndSubItem(currencyToken, writer);
                    }
                    ProtoWriter.EndSubItem(entryToken, writer);
                }
            }
        }

        { // CompletionBonus = 102
            PBGame.Rewards completionBonus = obj.CompletionBonus;
            if (completionBonus != null)
            {
                ProtoWriter.WriteFieldHeader(102, WireType.String, writer);
                SubItemToken bonusToken = ProtoWriter.StartSubItem(completionBonus, writer);
                RpcSerializer.Write(completionBonus, writer);
                ProtoWriter.EndSubItem(bonusToken, writer);
            }
        }

        { // Price = 103
            PBConfig.Price price = obj.Price;
            if (price != null)
            {
                ProtoWriter.WriteFieldHeader(103, WireType.String, writer);
                SubItemToken priceToken = ProtoWriter.StartSubItem(price, writer);
                RpcSerializer.Write(price, writer);
                ProtoWriter.EndSubItem(priceToken, writer);
            }
        }

        { // Error = 104
            RPC.Character.Attributes.InstantFinishCharacterAttributeError error = obj.Error;
            // InstantFinishAttrNoError is the omitted default, so a result carrying that value
            // sends no field 104.
            if (error != RPC.Character.Attributes.InstantFinishCharacterAttributeError.InstantFinishAttrNoError)
            {
                ProtoWriter.WriteFieldHeader(104, WireType.Variant, writer);
                ProtoWriter.WriteInt32((Int32)error, writer);
            }
        }
    }

    /// <summary>
    /// Reads until ReadFieldHeader returns 0 at the end of the current message or submessage. When
    /// the caller passes an instance, fields are merged into it; when it passes null, a new
    /// instance is made at the first field, or at the end if there were none. The return value is
    /// therefore never null.
    /// </summary>
    private static RPC.Character.Attributes.InstantFinishCharacterAttribute Read(RPC.Character.Attributes.InstantFinishCharacterAttribute obj, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            // Field numbers are shifted down by one, so case 0 handles field 1, case 99 handles
            // field 100, and a header of 104 lands in case 103.
            switch (fieldNumber - 1) {
                // An unknown number breaks out of the switch and falls through to the skip code
                // below it; every known case ends with continue, so it never reaches that code.
                default:
                    break;

                case 0: { // CharacterUid = 1
                    if (obj == null) {
                        RPC.Character.Attributes.InstantFinishCharacterAttribute created = new RPC.Character.Attributes.InstantFinishCharacterAttribute();
                        // The new instance is registered with the reader through NoteObject before
                        // any of its contents are read.
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    string characterUid = reader.ReadString();
                    if (characterUid != null) {
                        obj.CharacterUid = characterUid;
                    }
                    continue;
                }

                case 1: { // AttributeType = 2
                    if (obj == null) {
                        RPC.Character.Attributes.InstantFinishCharacterAttribute created = new RPC.Character.Attributes.InstantFinishCharacterAttribute();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    RPC.Character.CharacterAttributeType attributeType;
                    // The raw int is cast to the enum exactly as read, so a number with no named
                    // member is stored unchanged.
                    attributeType = (RPC.Character.CharacterAttributeType)reader.ReadInt32();
                    obj.AttributeType = attributeType;
                    continue;
                }

                case 99: { // AttributeResponse = 100
                    if (obj == null) {
                        RPC.Character.Attributes.InstantFinishCharacterAttribute created = new RPC.Character.Attributes.InstantFinishCharacterAttribute();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    // Passing the current value lets a repeated field 100 merge into the object
                    // read earlier rather than replace it.
                    PBGame.CharacterAttributesState currentResponse = obj.AttributeResponse;
                    SubItemToken responseToken = ProtoReader.StartSubItem(reader);
                    PBGame.CharacterAttributesState attributeResponse = RpcSerializer.Read(currentResponse, reader);
                    ProtoReader.EndSubItem(responseToken, reader);
                    if (attributeResponse != null) {
                        obj.AttributeResponse = attributeResponse;
                    }
                    continue;
                }

                case 100: { // WalletUpdate = 101
                    if (obj == null) {
                        RPC.Character.Attributes.InstantFinishCharacterAttribute created = new RPC.Character.Attributes.InstantFinishCharacterAttribute();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    // Entries are added to the wallet already on obj, so map entries spread over
                    // several runs of field 101 all end up in one Wallet.
                    PBGame.Wallet wallet = obj.WalletUpdate;
                    if (wallet == null) {
                        wallet = new PBGame.Wallet();
                    }
                    // The first field-101 header has already been consumed, so the first entry is
                    // read at once. TryReadFieldHeader(101) then consumes each further adjacent
                    // field-101 header and stops at any other field without consuming its header.
                    do {
                        // These are the fallbacks for an entry that lacks a part: with no key
                        // field the key is the empty string, and with no value field the currency
                        // is null.
                        string key = "";
                        PBGame.PBWalletCurrency currency = default(PBGame.PBWalletCurrency);
                        SubItemToken entryToken = ProtoReader.StartSubItem(reader);
                        int entryFieldNumber;
                        while ((entryFieldNumber = reader.ReadFieldHeader()) > 0) {
                            // Unlike the outer switch, entry fields are matched without the shift,
                            // and unknown ones are skipped right here, because break only leaves
                            // the switch.
                            switch (entryFieldNumber) {
                                default:
                                    reader.SkipField();
                                    break;

                                case 1: {
                                    key = reader.ReadString();
                                    break;
                                }

                                case 2: {
                                    PBGame.PBWalletCurrency existingCurrency = currency;
                                    SubItemToken currencyToken = ProtoReader.StartSubItem(reader);
                                    // A second value field inside the same entry merges into the
                                    // currency read from the first one.
                                    currency = RpcSerializer.Read(existingCurrency, reader);
                                    ProtoReader.EndSubItem(currencyToken, reader);
                                    break;
                                }
                            }
                        }
                        ProtoReader.EndSubItem(entryToken, reader);
                        // Each entry is stored through the wallet's indexer under its key; an
                        // entry that had no key field is stored under the empty string.
                        wallet[key] = currency;
                    } while (reader.TryReadFieldHeader(101));
                    if (wallet != null) {
                        obj.WalletUpdate = wallet;
                    }
                    continue;
                }

                // Same merge pattern as field 100: the incoming Rewards is read into the current
                // CompletionBonus.
                case 101: { // CompletionBonus = 102
                    if (obj == null) {
                        RPC.Character.Attributes.InstantFinishCharacterAttribute created = new RPC.Character.Attributes.InstantFinishCharacterAttribute();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    PBGame.Rewards currentBonus = obj.CompletionBonus;
                    SubItemToken bonusToken = ProtoReader.StartSubItem(reader);
                    PBGame.Rewards completionBonus = RpcSerializer.Read(currentBonus, reader);
                    ProtoReader.EndSubItem(bonusToken, reader);
                    if (completionBonus != null) {
                        obj.CompletionBonus = completionBonus;
                    }
                    continue;
                }

                case 102: { // Price = 103
                    if (obj == null) {
                        RPC.Character.Attributes.InstantFinishCharacterAttribute created = new RPC.Character.Attributes.InstantFinishCharacterAttribute();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    PBConfig.Price currentPrice = obj.Price;
                    SubItemToken priceToken = ProtoReader.StartSubItem(reader);
                    PBConfig.Price price = RpcSerializer.Read(currentPrice, reader);
                    ProtoReader.EndSubItem(priceToken, reader);
                    if (price != null) {
                        obj.Price = price;
                    }
                    continue;
                }

                case 103: { // Error = 104
                    if (obj == null) {
                        RPC.Character.Attributes.InstantFinishCharacterAttribute created = new RPC.Character.Attributes.InstantFinishCharacterAttribute();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    RPC.Character.Attributes.InstantFinishCharacterAttributeError error;
                    error = (RPC.Character.Attributes.InstantFinishCharacterAttributeError)reader.ReadInt32();
                    obj.Error = error;
                    continue;
                }
            }
            // Reached only for unknown field numbers. The object is still created, so a message
            // holding only unrecognized fields yields an instance, and then that field's payload
            // is discarded.
            if (obj == null) {
                RPC.Character.Attributes.InstantFinishCharacterAttribute created = new RPC.Character.Attributes.InstantFinishCharacterAttribute();
                ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            reader.SkipField();
        }
        // A message with no fields at all still returns a fresh instance instead of null.
        if (obj == null) {
            RPC.Character.Attributes.InstantFinishCharacterAttribute created = new RPC.Character.Attributes.InstantFinishCharacterAttribute();
            ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
}
