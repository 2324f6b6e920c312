/*
 * Encodes and decodes several RPC reply messages in the protobuf wire format, using protobuf-net's
 * low-level ProtoReader and ProtoWriter as members of the RpcSerializer type model. Each Write
 * emits only fields that differ from their defaults, tagged with fixed field numbers. Each Read
 * walks field headers until the current message ends and dispatches on those same numbers, so a
 * Write and its matching Read must keep identical numbers and wire types. Nested messages such as
 * CharacterState, Price and PBWalletCurrency go to the other Read and Write overloads of
 * RpcSerializer, bracketed by StartSubItem and EndSubItem. Wallets travel as repeated entry
 * messages, with the string key in field 1 and the currency in field 2, and are rebuilt entry by
 * entry on read.
 */
using System.Collections.Generic;

public sealed partial class RpcSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Decodes a RentCharacter from the reader's current message. It merges into message when one
    /// is passed in, and otherwise creates one when the first field arrives. Fields 1, 100, 101,
    /// 102 and 103 carry the uid, the character state, the rent price, wallet entries and the error
    /// code. Any other field number is skipped, so extra fields from a sender do not stop decoding.
    /// </summary>
    private static global::RPC.Character.RentCharacter Read(global::RPC.Character.RentCharacter message, ProtoBuf.ProtoReader reader)
    {
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop; each case uses continue to fetch the next header.
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            // Scratch string shared by the cases; the wallet case reuses it for each entry's key.
            string text;
            switch (num)
            {
                case 1:
                {
                    // NoteObject registers the new instance with the reader as soon as it exists,
                    // before any nested data is read. The same lazy creation is repeated in every
                    // case, so whichever field arrives first builds the object.
                    if (message == null) global::ProtoBuf.ProtoReader.NoteObject(message = new global::RPC.Character.RentCharacter(), reader);
                    text = reader.ReadString();
                    // A null string leaves the existing uid in place rather than clearing it.
                    if (text != null) message.CharacterUid = text;
                    continue;
                }
                case 100:
                {
                    if (message == null) global::ProtoBuf.ProtoReader.NoteObject(message = new global::RPC.Character.RentCharacter(), reader);
                    // The current CharacterResponse, possibly null, is handed to the nested Read,
                    // so a repeated field 100 merges into the state already held instead of
                    // replacing it.
                    global::PBGame.CharacterState pBGame_CharacterState = message.CharacterResponse;
                    // StartSubItem limits the reader to the length-prefixed nested message, so the
                    // nested Read stops at its end. EndSubItem must follow to move past it;
                    // without it the next header would be read from the wrong position.
                    global::ProtoBuf.SubItemToken __pb__t100 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    global::PBGame.CharacterState characterState = global::RpcSerializer.Read(pBGame_CharacterState, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(__pb__t100, reader);
                    global::PBGame.CharacterState pBGame_CharacterState2 = characterState;
                    // Only a non-null result replaces the property, so this case never clears an
                    // existing state.
                    if (pBGame_CharacterState2 != null) message.CharacterResponse = pBGame_CharacterState2;
                    continue;
                }
                case 101:
                {
                    if (message == null) global::ProtoBuf.ProtoReader.NoteObject(message = new global::RPC.Character.RentCharacter(), reader);
                    // Same merge pattern as field 100, applied to the Price sub-message.
                    global::PBConfig.Price rentPrice = message.RentPrice;
                    global::ProtoBuf.SubItemToken __pb__t101 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    global::PBConfig.Price price = global::RpcSerializer.Read(rentPrice, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(__pb__t101, reader);
                    global::PBConfig.Price pBConfig_Price = price;
                    if (pBConfig_Price != null) message.RentPrice = pBConfig_Price;
                    continue;
                }
                case 102:
                {
                    if (message == null) global::ProtoBuf.ProtoReader.NoteObject(message = new global::RPC.Character.RentCharacter(), reader);
                    // Entries merge into any wallet the message already has, so field 102 entries
                    // that are not adjacent on the wire still end up in one wallet. A new Wallet
                    // is created only when none exists.
                    global::PBGame.Wallet walletUpdate = message.WalletUpdate;
                    if (walletUpdate == null) walletUpdate = new global::PBGame.Wallet();
                    do
                    {
                        // Each entry starts from an empty key and a default currency. An entry
                        // sent without field 1 is therefore stored under the empty-string key, and
                        // one without field 2 stores the default currency. This mirrors Write,
                        // which omits empty keys and null values.
                        text = "";
                        global::PBGame.PBWalletCurrency value = default(global::PBGame.PBWalletCurrency);
                        global::ProtoBuf.SubItemToken __pb__t102 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        int num2;
                        // Reads the entry's own fields until the entry sub-item ends; unknown
                        // entry fields are skipped.
                        while ((num2 = reader.ReadFieldHeader()) > 0)
                        {
                            switch (num2)
                            {
                                case 1:
                                {
                                    text = reader.ReadString();
                                    break;
                                }
                                case 2:
                                {
                                    global::PBGame.PBWalletCurrency value2 = value;
                                    global::ProtoBuf.SubItemToken @__pb__t = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                    // Read receives the currency read so far, so a second field 2
                                    // inside one entry merges into the first instead of starting
                                    // over.
                                    value = global::RpcSerializer.Read(value2, reader);
                                    global::ProtoBuf.ProtoReader.EndSubItem(@__pb__t, reader);
                                    break;
                                }
                                default:
                                {
                                    reader.SkipField();
                                    break;
                                }
                            }
                        }
                        global::ProtoBuf.ProtoReader.EndSubItem(__pb__t102, reader);
                        // Indexer assignment means a duplicate key overwrites the earlier value.
                        // For example, entries ("gold", A) then ("gold", B) leave only B under
                        // "gold".
                        walletUpdate[text] = value;
                    }
                    while (reader.TryReadFieldHeader(102));
                    global::PBGame.Wallet pBGame_Wallet = walletUpdate;
                    if (pBGame_Wallet != null) message.WalletUpdate = pBGame_Wallet;
                    continue;
                }
                case 103:
                {
                    if (message == null) global::ProtoBuf.ProtoReader.NoteObject(message = new global::RPC.Character.RentCharacter(), reader);
                    // The raw int is cast to the enum without a range check, so an error code with
                    // no named member is kept as its numeric value.
                    global::RPC.Character.RentCharacterError error = (global::RPC.Character.RentCharacterError)reader.ReadInt32();
                    message.Error = error;
                    continue;
                }
                default:
                {
                    // Unknown fields still create the message, so input made only of unrecognised
                    // fields yields an empty instance rather than null.
                    if (message == null) global::ProtoBuf.ProtoReader.NoteObject(message = new global::RPC.Character.RentCharacter(), reader);
                    reader.SkipField();
                    continue;
                }
            }
        }
        // With no fields at all and no message passed in, message is still null here, so a default
        // instance is created. The method therefore never returns null.
        if (message == null) global::ProtoBuf.ProtoReader.NoteObject(message = new global::RPC.Character.RentCharacter(), reader);
        return message;
    }

    /// <summary>
    /// Encodes a BuyCharacterByAds with field 1 for the uid, 100 for the character state, 101 for
    /// the bought flag, 102 for wallet entries and 103 for the error, matching its Read. Each field
    /// is written only when it differs from its default, so null, false and the no-error code
    /// produce no bytes.
    /// </summary>
    private static void Write(global::RPC.Character.BuyCharacterByAds message, ProtoBuf.ProtoWriter writer)
    {
        // Exact type check: an instance of a subclass throws through ThrowUnexpectedSubtype
        // instead of being written with only this type's fields.
        if (message.GetType() != typeof(global::RPC.Character.BuyCharacterByAds)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::RPC.Character.BuyCharacterByAds), message.GetType());
        string characterUid = message.CharacterUid;
        if (characterUid != null)
        {
            // Wire type String means a length-delimited payload. For uid "ab" this writes header
            // byte 10 (1 shifted left by 3, plus wire type 2), then length 2, then the two bytes.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(characterUid, writer);
        }

        global::PBGame.CharacterState characterResponse = message.CharacterResponse;
        if (characterResponse != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(100, global::ProtoBuf.WireType.String, writer);
            // The nested state is length-prefixed between StartSubItem and EndSubItem; its fields
            // come from the CharacterState overload of Write.
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(characterResponse, writer);
            global::RpcSerializer.Write(characterResponse, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }

        bool bought = message.Bought;
        // False is the default and is omitted, so reading into a fresh message gives false. Field
        // numbers above 15 need a two-byte varint header; 101 with wire type 0 gives 808.
        if (bought)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(bought, writer);
        }

        global::PBGame.Wallet walletUpdate = message.WalletUpdate;
        if (walletUpdate != null)
        {
            // Each wallet pair becomes its own field 102 entry message, with the key in field 1
            // and the currency in field 2, in the wallet's enumeration order. An empty wallet
            // writes nothing.
            foreach (KeyValuePair<string, global::PBGame.PBWalletCurrency> keyValuePair in walletUpdate)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(102, global::ProtoBuf.WireType.String, writer);
                // The entry wrapper has no object of its own, so no instance is passed to
                // StartSubItem.
                ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                string key = keyValuePair.Key;
                // A null or empty key is omitted, and Read restores either one as the empty
                // string.
                if (key != null && key != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(key, writer);
                }

                global::PBGame.PBWalletCurrency value2 = keyValuePair.Value;
                // A null currency is omitted, leaving the entry with only its key; Read then
                // stores the default currency under that key.
                if (value2 != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(value2, writer);
                    global::RpcSerializer.Write(value2, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
                }

                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }

        global::RPC.Character.BuyCharacterByAdsError error = message.Error;
        // The no-error value is the default and is not written; any other code goes out as a
        // varint Int32 under field 103.
        if (error != global::RPC.Character.BuyCharacterByAdsError.BuyCharacterByAdsNoError)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(103, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32((int)error, writer);
        }
    }

    /// <summary>
    /// Decodes a BuyCharacterByAds with the same lazy creation, merging and skipping as the
    /// RentCharacter Read. Field 101 is the bought flag here rather than a price, and the field
    /// numbers match the Write above.
    /// </summary>
    private static global::RPC.Character.BuyCharacterByAds Read(global::RPC.Character.BuyCharacterByAds message, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            string text;
            switch (num)
            {
                case 1:
                {
                    if (message == null) global::ProtoBuf.ProtoReader.NoteObject(message = new global::RPC.Character.BuyCharacterByAds(), reader);
                    text = reader.ReadString();
                    if (text != null) message.CharacterUid = text;
                    continue;
                }
                case 100:
                {
                    if (message == null) global::ProtoBuf.ProtoReader.NoteObject(message = new global::RPC.Character.BuyCharacterByAds(), reader);
                    global::PBGame.CharacterState pBGame_CharacterState = message.CharacterResponse;
                    global::ProtoBuf.SubItemToken __pb__t100 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Merges into the existing CharacterResponse, as in the RentCharacter Read.
                    global::PBGame.CharacterState characterState = global::RpcSerializer.Read(pBGame_CharacterState, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(__pb__t100, reader);
                    global::PBGame.CharacterState pBGame_CharacterState2 = characterState;
                    if (pBGame_CharacterState2 != null) message.CharacterResponse = pBGame_CharacterState2;
                    continue;
                }
                case 101:
                {
                    if (message == null) global::ProtoBuf.ProtoReader.NoteObject(message = new global::RPC.Character.BuyCharacterByAds(), reader);
                    // The varint is read as a boolean and always assigned, so an explicit false on
                    // the wire overwrites a true already in the message.
                    bool bought = reader.ReadBoolean();
                    message.Bought = bought;
                    continue;
                }
                case 102:
                {
                    if (message == null) global::ProtoBuf.ProtoReader.NoteObject(message = new global::RPC.Character.BuyCharacterByAds(), reader);
                    global::PBGame.Wallet walletUpdate = message.WalletUpdate;
                    // Reuses the message's wallet, so non-adjacent field 102 runs accumulate into
                    // one wallet.
                    if (walletUpdate == null) walletUpdate = new global::PBGame.Wallet();
                    do
                    {
                        // Defaults for an entry missing its key or value: the empty-string key and
                        // the default currency.
                        text = "";
                        global::PBGame.PBWalletCurrency value = default(global::PBGame.PBWalletCurrency);
                        global::ProtoBuf.SubItemToken __pb__t102 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        int num2;
                        while ((num2 = reader.ReadFieldHeader()) > 0)
                        {
                            switch (num2)
                            {
                                case 1:
                                {
                                    text = reader.ReadString();
                                    break;
                                }
                                case 2:
                                {
                                    global::PBGame.PBWalletCurrency value2 = value;
                                    global::ProtoBuf.SubItemToken @__pb__t = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                    value = global::RpcSerializer.Read(value2, reader);
                                    global::ProtoBuf.ProtoReader.EndSubItem(@__pb__t, reader);
                                    break;
                                }
                                default:
                                {
                                    reader.SkipField();
                                    break;
                                }
                            }
                        }
                        global::ProtoBuf.ProtoReader.EndSubItem(__pb__t102, reader);
                        // Last entry wins for a repeated key.
                        walletUpdate[text] = value;
                    }
                    while (reader.TryReadFieldHeader(102));
                    global::PBGame.Wallet pBGame_Wallet = walletUpdate;
                    if (pBGame_Wallet != null) message.WalletUpdate = pBGame_Wallet;
                    continue;
                }
                case 103:
                {
                    if (message == null) global::ProtoBuf.ProtoReader.NoteObject(message = new global::RPC.Character.BuyCharacterByAds(), reader);
                    // Unnamed codes survive the cast as raw numbers.
                    global::RPC.Character.BuyCharacterByAdsError error = (global::RPC.Character.BuyCharacterByAdsError)reader.ReadInt32();
                    message.Error = error;
                    continue;
                }
                default:
                {
                    if (message == null) global::ProtoBuf.ProtoReader.NoteObject(message = new global::RPC.Character.BuyCharacterByAds(), reader);
                    reader.SkipField();
                    continue;
                }
            }
        }
        // Guarantees a non-null result even for an empty payload.
        if (message == null) global::ProtoBuf.ProtoReader.NoteObject(message = new global::RPC.Character.BuyCharacterByAds(), reader);
        return message;
    }

    /// <summary>
    /// Encodes a PurchaseTheme with field 1 for the theme id, 2 for the unlock-all flag, 100 for
    /// one string per purchased room, 101 for wallet entries and 110 for the error. This numbering
    /// differs from the character messages and must stay in step with the PurchaseTheme Read.
    /// </summary>
    private static void Write(global::RPC.Rooms.PurchaseTheme message, ProtoBuf.ProtoWriter writer)
    {
        if (message.GetType() != typeof(global::RPC.Rooms.PurchaseTheme)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::RPC.Rooms.PurchaseTheme), message.GetType());
        string themeId = message.ThemeId;
        if (themeId != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(themeId, writer);
        }

        bool unlockAll = message.UnlockAll;
        // Only true is written; false is the default and produces no bytes.
        if (unlockAll)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(unlockAll, writer);
        }

        List<string> purchasedRooms = message.PurchasedRooms;
        if (purchasedRooms != null)
        {
            List<string> list = purchasedRooms;
            // Each room id is written as a separate field 100 string, in list order, rather than
            // as one packed block. An empty list writes nothing, so a reader leaves its
            // PurchasedRooms untouched.
            foreach (string text in list)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(100, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(text, writer);
            }
        }

        global::PBGame.Wallet walletUpdate = message.WalletUpdate;
        if (walletUpdate != null)
        {
            // Wallet entries use field 101 in this message, with the same key-1, value-2 entry
            // layout as elsewhere.
            foreach (KeyValuePair<string, global::PBGame.PBWalletCurrency> keyValuePair in walletUpdate)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                string key = keyValuePair.Key;
                // An empty or null key is left out and read back as the empty string.
                if (key != null && key != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(key, writer);
                }

                global::PBGame.PBWalletCurrency value = keyValuePair.Value;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    global::RpcSerializer.Write(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
                }

                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }

        global::RPC.Rooms.PurchaseThemeError error = message.Error;
        // The error sits at field 110, apart from the others; PurchaseThemeNoError is omitted.
        if (error != global::RPC.Rooms.PurchaseThemeError.PurchaseThemeNoError)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(110, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32((int)error, writer);
        }
    }

    /// <summary>
    /// Decodes a PurchaseTheme, merging into a passed-in message or creating one lazily, with the
    /// same field numbers as its Write. Room ids are appended to any list already present, and
    /// unknown fields are skipped.
    /// </summary>
    private static global::RPC.Rooms.PurchaseTheme Read(global::RPC.Rooms.PurchaseTheme message, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            string text;
            switch (num)
            {
                case 1:
                {
                    if (message == null) global::ProtoBuf.ProtoReader.NoteObject(message = new global::RPC.Rooms.PurchaseTheme(), reader);
                    text = reader.ReadString();
                    if (text != null) message.ThemeId = text;
                    continue;
                }
                case 2:
                {
                    if (message == null) global::ProtoBuf.ProtoReader.NoteObject(message = new global::RPC.Rooms.PurchaseTheme(), reader);
                    // Always assigned, so a false on the wire clears a true already in the
                    // message.
                    bool unlockAll = reader.ReadBoolean();
                    message.UnlockAll = unlockAll;
                    continue;
                }
                case 100:
                {
                    if (message == null) global::ProtoBuf.ProtoReader.NoteObject(message = new global::RPC.Rooms.PurchaseTheme(), reader);
                    // list keeps the original reference. When the message already has a list, ids
                    // are appended to it in place; a new list is created only when it was null.
                    List<string> purchasedRooms = message.PurchasedRooms;
                    List<string> list = purchasedRooms;
                    if (purchasedRooms == null)
                    {
                        purchasedRooms = new List<string>();
                    }

                    // The current field number, 100 here, is captured so the do-while keeps
                    // reading while the next header repeats it.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        // Strings are appended in arrival order. For example, field 100 "a"
                        // followed by field 100 "b" appends a, then b, after any ids already
                        // present.
                        purchasedRooms.Add(reader.ReadString());
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    // pBWalletUpdate is non-null only when a new list was created, so the property
                    // is assigned only in that case. An existing list was already filled in place.
                    List<string> pBWalletUpdate = (List<string>)((list == purchasedRooms) ? null : purchasedRooms);
                    if (pBWalletUpdate != null) message.PurchasedRooms = pBWalletUpdate;
                    continue;
                }
                case 101:
                {
                    if (message == null) global::ProtoBuf.ProtoReader.NoteObject(message = new global::RPC.Rooms.PurchaseTheme(), reader);
                    // Wallet entries arrive at field 101 in this message and merge into any
                    // existing wallet.
                    global::PBGame.Wallet walletUpdate = message.WalletUpdate;
                    if (walletUpdate == null) walletUpdate = new global::PBGame.Wallet();
                    do
                    {
                        // Missing key or value in an entry falls back to the empty string and the
                        // default currency.
                        text = "";
                        global::PBGame.PBWalletCurrency value = default(global::PBGame.PBWalletCurrency);
                        global::ProtoBuf.SubItemToken __pb__t101 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        int num2;
                        while ((num2 = reader.ReadFieldHeader()) > 0)
                        {
                            switch (num2)
                            {
                                case 1:
                                {
                                    text = reader.ReadString();
                                    break;
                                }
                                case 2:
                                {
                                    global::PBGame.PBWalletCurrency value2 = value;
                                    global::ProtoBuf.SubItemToken @__pb__t = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                    value = global::RpcSerializer.Read(value2, reader);
                                    global::ProtoBuf.ProtoReader.EndSubItem(@__pb__t, reader);
                                    break;
                                }
                                default:
                                {
                                    reader.SkipField();
                                    break;
                                }
                            }
                        }
                        global::ProtoBuf.ProtoReader.EndSubItem(__pb__t101, reader);
                        // A repeated key overwrites the earlier value.
                        walletUpdate[text] = value;
                    }
                    while (reader.TryReadFieldHeader(101));
                    global::PBGame.Wallet pBGame_Wallet = walletUpdate;
                    if (pBGame_Wallet != null) message.WalletUpdate = pBGame_Wallet;
                    continue;
                }
                case 110:
                {
                    if (message == null) global::ProtoBuf.ProtoReader.NoteObject(message = new global::RPC.Rooms.PurchaseTheme(), reader);
                    // The cast keeps unnamed codes as raw numbers.
                    global::RPC.Rooms.PurchaseThemeError error = (global::RPC.Rooms.PurchaseThemeError)reader.ReadInt32();
                    message.Error = error;
                    continue;
                }
                default:
                {
                    if (message == null) global::ProtoBuf.ProtoReader.NoteObject(message = new global::RPC.Rooms.PurchaseTheme(), reader);
                    reader.SkipField();
                    continue;
                }
            }
        }
        // An empty payload with no message passed in still yields a fresh instance.
        if (message == null) global::ProtoBuf.ProtoReader.NoteObject(message = new global::RPC.Rooms.PurchaseTheme(), reader);
        return message;
    }

    /// <summary>
    /// Encodes a PurchaseQuotesPack with field 1 for the pack uid, 100 for the bought id, 101 for
    /// wallet entries and 102 for the error. Each is omitted when null or no-error, and the numbers
    /// match the PurchaseQuotesPack Read.
    /// </summary>
    private static void Write(global::RPC.Equipment.PurchaseQuotesPack message, ProtoBuf.ProtoWriter writer)
    {
        if (message.GetType() != typeof(global::RPC.Equipment.PurchaseQuotesPack)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::RPC.Equipment.PurchaseQuotesPack), message.GetType());
        string packUid = message.PackUid;
        if (packUid != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(packUid, writer);
        }

        string boughtId = message.BoughtId;
        if (boughtId != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(100, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(boughtId, writer);
        }

        global::PBGame.Wallet walletUpdate = message.WalletUpdate;
        if (walletUpdate != null)
        {
            // One field 101 entry message per wallet pair; an empty wallet writes nothing.
            foreach (KeyValuePair<string, global::PBGame.PBWalletCurrency> keyValuePair in walletUpdate)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                string key = keyValuePair.Key;
                // An empty or null key is omitted; Read treats a missing key as the empty string.
                if (key != null && key != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(key, writer);
                }

                global::PBGame.PBWalletCurrency value = keyValuePair.Value;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    global::RpcSerializer.Write(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
                }

                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }

        global::RPC.Equipment.PurchaseQuotesPackError error = message.Error;
        // PurchaseQuotesPackNoError is the default and is not written.
        if (error != global::RPC.Equipment.PurchaseQuotesPackError.PurchaseQuotesPackNoError)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(102, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32((int)error, writer);
        }
    }

    /// <summary>
    /// Decodes a PurchaseQuotesPack with the same field numbers as its Write. A null string read
    /// for either string field leaves the old value, wallet entries merge into the existing wallet,
    /// and unknown fields are skipped.
    /// </summary>
    private static global::RPC.Equipment.PurchaseQuotesPack Read(global::RPC.Equipment.PurchaseQuotesPack message, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            string text;
            switch (num)
            {
                case 1:
                {
                    if (message == null) global::ProtoBuf.ProtoReader.NoteObject(message = new global::RPC.Equipment.PurchaseQuotesPack(), reader);
                    text = reader.ReadString();
                    if (text != null) message.PackUid = text;
                    continue;
                }
                case 100:
                {
                    if (message == null) global::ProtoBuf.ProtoReader.NoteObject(message = new global::RPC.Equipment.PurchaseQuotesPack(), reader);
                    text = reader.ReadString();
                    // Same null guard as the pack uid: the bought id is replaced only by a
                    // non-null string.
                    if (text != null) message.BoughtId = text;
                    continue;
                }
                case 101:
                {
                    if (message == null) global::ProtoBuf.ProtoReader.NoteObject(message = new global::RPC.Equipment.PurchaseQuotesPack(), reader);
                    global::PBGame.Wallet walletUpdate = message.WalletUpdate;
                    // A new Wallet is made only when the message has none; otherwise entries are
                    // added to the existing one.
                    if (walletUpdate == null) walletUpdate = new global::PBGame.Wallet();
                    do
                    {
                        text = "";
                        // Starting values for an entry that omits its key or its currency.
                        global::PBGame.PBWalletCurrency value = default(global::PBGame.PBWalletCurrency);
                        global::ProtoBuf.SubItemToken __pb__t101 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        int num2;
                        while ((num2 = reader.ReadFieldHeader()) > 0)
                        {
                            switch (num2)
                            {
                                case 1:
                                {
                                    text = reader.ReadString();
                                    break;
                                }
                                case 2:
                                {
                                    global::PBGame.PBWalletCurrency value2 = value;
                                    global::ProtoBuf.SubItemToken @__pb__t = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                    value = global::RpcSerializer.Read(value2, reader);
                                    global::ProtoBuf.ProtoReader.EndSubItem(@__pb__t, reader);
                                    break;
                                }
                                default:
                                {
                                    reader.SkipField();
                                    break;
                                }
                            }
                        }
                        global::ProtoBuf.ProtoReader.EndSubItem(__pb__t101, reader);
                        // Last value wins for a duplicate key.
                        walletUpdate[text] = value;
                    }
                    while (reader.TryReadFieldHeader(101));
                    global::PBGame.Wallet pBGame_Wallet = walletUpdate;
                    if (pBGame_Wallet != null) message.WalletUpdate = pBGame_Wallet;
                    continue;
                }
                case 102:
                {
                    if (message == null) global::ProtoBuf.ProtoReader.NoteObject(message = new global::RPC.Equipment.PurchaseQuotesPack(), reader);
                    // The int is cast to the enum without a range check.
                    global::RPC.Equipment.PurchaseQuotesPackError error = (global::RPC.Equipment.PurchaseQuotesPackError)reader.ReadInt32();
                    message.Error = error;
                    continue;
                }
                default:
                {
                    if (message == null) global::ProtoBuf.ProtoReader.NoteObject(message = new global::RPC.Equipment.PurchaseQuotesPack(), reader);
                    reader.SkipField();
                    continue;
                }
            }
        }
        // Returns a fresh instance for an empty payload, so the result is never null.
        if (message == null) global::ProtoBuf.ProtoReader.NoteObject(message = new global::RPC.Equipment.PurchaseQuotesPack(), reader);
        return message;
    }

    /// <summary>
    /// Encodes a RoomEntryFee with field 1 for the room id, 2 for the queue id, 3 for the index,
    /// 100 for wallet entries, 101 for the entered room, 102 for the price and 110 for the error.
    /// In this message the wallet property is UpdatedWallet and sits at field 100.
    /// </summary>
    private static void Write(global::RPC.Rooms.RoomEntryFee message, ProtoBuf.ProtoWriter writer)
    {
        if (message.GetType() != typeof(global::RPC.Rooms.RoomEntryFee)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::RPC.Rooms.RoomEntryFee), message.GetType());
        string roomId = message.RoomId;
        if (roomId != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(roomId, writer);
        }

        string queueId = message.QueueId;
        if (queueId != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(queueId, writer);
        }

        int index = message.Index;
        // Index 0 is the default and is omitted, so an absent field means 0. Index 2 is written as
        // header byte 24 (3 shifted left by 3, wire type 0), then 2. A negative index is still
        // written, taking ten bytes as a protobuf int32 varint.
        if (index != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(index, writer);
        }

        global::PBGame.Wallet updatedWallet = message.UpdatedWallet;
        if (updatedWallet != null)
        {
            // Each UpdatedWallet pair becomes a field 100 entry message with the key in field 1
            // and the currency in field 2.
            foreach (KeyValuePair<string, global::PBGame.PBWalletCurrency> keyValuePair in updatedWallet)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(100, global::ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                string key = keyValuePair.Key;
                // An empty or null key is left out, so it reads back as the empty string.
                if (key != null && key != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(key, writer);
                }

                global::PBGame.PBWalletCurrency value = keyValuePair.Value;
                // A null currency is omitted and reads back as the default currency.
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    global::RpcSerializer.Write(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
                }

                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }

        string roomEntered = message.RoomEntered;
        // Written only when non-null; field 101 here carries this string, not a wallet.
        if (roomEntered != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(roomEntered, writer);
        }

        global::PBConfig.Price price = message.Price;
        if (price != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(102, global::ProtoBuf.WireType.String, writer);
            // The price is a length-prefixed sub-message at field 102, filled in by the Price
            // overload of Write.
            global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoWriter.StartSubItem(price, writer);
            global::RpcSerializer.Write(price, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token3, writer);
        }

        global::RPC.Rooms.RoomEntryFeeError error = message.Error;
        // RoomEntryFeeNoError is omitted; other codes go out as a varint at field 110.
        if (error != global::RPC.Rooms.RoomEntryFeeError.RoomEntryFeeNoError)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(110, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32((int)error, writer);
        }
    }
}
