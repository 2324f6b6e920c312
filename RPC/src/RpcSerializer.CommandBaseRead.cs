public sealed partial class RpcSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Builds one command object from a CommandBase message. Fields 1 to 3 fill the base values
    /// shared by every command. Each of fields 100 to 131 names one concrete command kind, whose
    /// own values sit in a nested message. The object passed in, or created when first needed, is
    /// replaced by an instance of that kind when its field arrives. Callers must therefore use the
    /// returned object, not the one they passed in. Fields may come in any order: base values read
    /// before the kind field are carried into the new instance, and those read after it are set on
    /// it directly.
    /// </summary>
    private static RPC.Command.CommandBase Read(RPC.Command.CommandBase @__type, ProtoBuf.ProtoReader source)
    {
        // Holds the field number of the field just read; a positive number means a field is
        // waiting to be consumed.
        int num;
        // ReadFieldHeader returns 0 at the end of the current message or nested sub-item, which
        // ends the loop. Each pass must consume exactly one field, either by reading its value or
        // by skipping it; otherwise the next header would be read from the middle of a value.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            // These field numbers are the wire contract with the sender. Renumbering a case, or
            // reusing a number for another kind, makes both sides decode the same bytes into
            // different commands. Field numbers are scoped to this message, so numbers inside each
            // kind's nested message do not clash with these.
            switch (num)
            {
                // Field 1 is the command Id. Like fields 2 and 3, it creates a plain CommandBase
                // only when nothing exists yet. If a kind field has already produced a subtype,
                // the value lands on that subtype, so the order of base and kind fields does not
                // change the result.
                case 1:
                    {
                        // Only the first field of a message finds @__type null, unless the caller
                        // passed in an existing command to merge into.
                        if (@__type == null)
                        {
                            // NoteObject registers the fresh instance with the reader before any
                            // value goes into it, which protobuf-net uses for object tracking.
                            // Every path in this method that constructs an instance does this
                            // right after construction.
                            ProtoBuf.ProtoReader.NoteObject(@__type = new RPC.Command.CommandBase(), source);
                        }
                        int fieldValue = ((int)(source.ReadInt32()));
                        // A repeated field 1 overwrites the earlier Id; the last value in the
                        // stream wins.
                        @__type.Id = fieldValue;
                        continue;
                    }
                case 2:
                    {
                        if (@__type == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(@__type = new RPC.Command.CommandBase(), source);
                        }
                        // TimeCreated is stored exactly as sent, as a 64-bit integer; nothing here
                        // applies a unit or an epoch.
                        long fieldValue = source.ReadInt64();
                        // As with Id, a later field 2 overwrites an earlier one.
                        @__type.TimeCreated = fieldValue;
                        continue;
                    }
                case 3:
                    {
                        if (@__type == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(@__type = new RPC.Command.CommandBase(), source);
                        }
                        // The nested Response is read into the existing ResponseStatus when there
                        // is one, so a repeated field 3 merges into the same object rather than
                        // starting over.
                        RPC.Command.Response current = @__type.ResponseStatus;
                        // StartSubItem limits the reader to the length-prefixed nested message.
                        // The token it returns must be handed back to EndSubItem in matching
                        // order, or the reader's position is off and every following field decodes
                        // wrongly.
                        ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        // The Response overload does the nested decoding; when current is null it
                        // gets null and its return value decides what is kept.
                        RPC.Command.Response newObj = RpcSerializer.Read(current, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        // A null result leaves the existing status untouched instead of clearing
                        // it.
                        if (newObj != null)
                        {
                            @__type.ResponseStatus = newObj;
                        }
                        continue;
                    }
                // Field 100 selects PurchaseCharacter and shows the handling every kind field
                // shares. If the instance is null (this field came first), conversion is skipped
                // and null goes to the subtype reader, whose result is kept. If the instance is
                // already a PurchaseCharacter (a repeated field), the nested message is read into
                // that same object. If it is any other type, it is converted first.
                case 100:
                    // The type test also catches a different kind read earlier in the same
                    // message; that earlier instance is converted like a plain CommandBase.
                    if (@__type != null && !(@__type is RPC.Character.PurchaseCharacter))
                    {
                        // Conversion: a new subtype instance is created and noted with the reader
                        // before values are copied into it.
                        RPC.Character.PurchaseCharacter subType = new RPC.Character.PurchaseCharacter();
                        ProtoBuf.ProtoReader.NoteObject(subType, source);
                        // Merge copies the values already read on the old instance (such as Id and
                        // TimeCreated) into the new subtype and returns it. From here on @__type
                        // refers to the subtype; the old object is no longer used.
                        @__type = (RPC.Command.CommandBase)ProtoBuf.ProtoReader.Merge(source, @__type, subType);
                    }
                    {
                        // This cast cannot fail: after the conversion above, @__type is either
                        // null or already this subtype.
                        RPC.Character.PurchaseCharacter current = (RPC.Character.PurchaseCharacter)@__type;
                        // The nested message holds only this kind's own fields; its length prefix
                        // bounds what the subtype reader consumes.
                        ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        // The subtype reader's result replaces @__type, so a null input becomes
                        // whatever instance that reader returns.
                        @__type = RpcSerializer.Read(current, source);
                        // After EndSubItem the loop continues with the outer message, so base
                        // fields may still follow the kind field.
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        continue;
                    }
                // Field 101 maps to PurchaseSkin. Each kind field only ever converts to its own
                // type, never to a sibling.
                case 101:
                    if (@__type != null && !(@__type is RPC.Character.PurchaseSkin))
                    {
                        RPC.Character.PurchaseSkin subType = new RPC.Character.PurchaseSkin();
                        ProtoBuf.ProtoReader.NoteObject(subType, source);
                        @__type = (RPC.Command.CommandBase)ProtoBuf.ProtoReader.Merge(source, @__type, subType);
                    }
                    {
                        RPC.Character.PurchaseSkin current = (RPC.Character.PurchaseSkin)@__type;
                        ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        @__type = RpcSerializer.Read(current, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        continue;
                    }
                // Fields 102, 103, 114 and 116 all map to types in RPC.Character.Attributes. Which
                // attribute action is meant is chosen by the number alone, so these numbers must
                // not be swapped.
                case 102:
                    if (@__type != null && !(@__type is RPC.Character.Attributes.StartUpgradeCharacterAttribute))
                    {
                        RPC.Character.Attributes.StartUpgradeCharacterAttribute subType = new RPC.Character.Attributes.StartUpgradeCharacterAttribute();
                        ProtoBuf.ProtoReader.NoteObject(subType, source);
                        @__type = (RPC.Command.CommandBase)ProtoBuf.ProtoReader.Merge(source, @__type, subType);
                    }
                    {
                        RPC.Character.Attributes.StartUpgradeCharacterAttribute current = (RPC.Character.Attributes.StartUpgradeCharacterAttribute)@__type;
                        ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        @__type = RpcSerializer.Read(current, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        continue;
                    }
                case 103:
                    if (@__type != null && !(@__type is RPC.Character.Attributes.InstantFinishCharacterAttribute))
                    {
                        RPC.Character.Attributes.InstantFinishCharacterAttribute subType = new RPC.Character.Attributes.InstantFinishCharacterAttribute();
                        ProtoBuf.ProtoReader.NoteObject(subType, source);
                        @__type = (RPC.Command.CommandBase)ProtoBuf.ProtoReader.Merge(source, @__type, subType);
                    }
                    {
                        RPC.Character.Attributes.InstantFinishCharacterAttribute current = (RPC.Character.Attributes.InstantFinishCharacterAttribute)@__type;
                        ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        @__type = RpcSerializer.Read(current, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        continue;
                    }
                // Field 106 maps to a type in RPC.Rooms, between two equipment kinds; numbering
                // follows no grouping by namespace, so the order of cases carries no meaning.
                case 104:
                    if (@__type != null && !(@__type is RPC.Equipment.PurchaseEquipment))
                    {
                        RPC.Equipment.PurchaseEquipment subType = new RPC.Equipment.PurchaseEquipment();
                        ProtoBuf.ProtoReader.NoteObject(subType, source);
                        @__type = (RPC.Command.CommandBase)ProtoBuf.ProtoReader.Merge(source, @__type, subType);
                    }
                    {
                        RPC.Equipment.PurchaseEquipment current = (RPC.Equipment.PurchaseEquipment)@__type;
                        ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        @__type = RpcSerializer.Read(current, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        continue;
                    }
                case 105:
                    if (@__type != null && !(@__type is RPC.Equipment.EquipEquipment))
                    {
                        RPC.Equipment.EquipEquipment subType = new RPC.Equipment.EquipEquipment();
                        ProtoBuf.ProtoReader.NoteObject(subType, source);
                        @__type = (RPC.Command.CommandBase)ProtoBuf.ProtoReader.Merge(source, @__type, subType);
                    }
                    {
                        RPC.Equipment.EquipEquipment current = (RPC.Equipment.EquipEquipment)@__type;
                        ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        @__type = RpcSerializer.Read(current, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        continue;
                    }
                case 106:
                    if (@__type != null && !(@__type is RPC.Rooms.RoomEntryFee))
                    {
                        RPC.Rooms.RoomEntryFee subType = new RPC.Rooms.RoomEntryFee();
                        ProtoBuf.ProtoReader.NoteObject(subType, source);
                        @__type = (RPC.Command.CommandBase)ProtoBuf.ProtoReader.Merge(source, @__type, subType);
                    }
                    {
                        RPC.Rooms.RoomEntryFee current = (RPC.Rooms.RoomEntryFee)@__type;
                        ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        @__type = RpcSerializer.Read(current, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        continue;
                    }
                case 107:
                    if (@__type != null && !(@__type is RPC.Equipment.PurchaseQuotesPack))
                    {
                        RPC.Equipment.PurchaseQuotesPack subType = new RPC.Equipment.PurchaseQuotesPack();
                        ProtoBuf.ProtoReader.NoteObject(subType, source);
                        @__type = (RPC.Command.CommandBase)ProtoBuf.ProtoReader.Merge(source, @__type, subType);
                    }
                    {
                        RPC.Equipment.PurchaseQuotesPack current = (RPC.Equipment.PurchaseQuotesPack)@__type;
                        ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        @__type = RpcSerializer.Read(current, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        continue;
                    }
                case 108:
                    if (@__type != null && !(@__type is RPC.Rooms.PurchaseTheme))
                    {
                        RPC.Rooms.PurchaseTheme subType = new RPC.Rooms.PurchaseTheme();
                        ProtoBuf.ProtoReader.NoteObject(subType, source);
                        @__type = (RPC.Command.CommandBase)ProtoBuf.ProtoReader.Merge(source, @__type, subType);
                    }
                    {
                        RPC.Rooms.PurchaseTheme current = (RPC.Rooms.PurchaseTheme)@__type;
                        ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        @__type = RpcSerializer.Read(current, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        continue;
                    }
                case 109:
                    if (@__type != null && !(@__type is RPC.Character.BuyCharacterByAds))
                    {
                        RPC.Character.BuyCharacterByAds subType = new RPC.Character.BuyCharacterByAds();
                        ProtoBuf.ProtoReader.NoteObject(subType, source);
                        @__type = (RPC.Command.CommandBase)ProtoBuf.ProtoReader.Merge(source, @__type, subType);
                    }
                    {
                        RPC.Character.BuyCharacterByAds current = (RPC.Character.BuyCharacterByAds)@__type;
                        ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        @__type = RpcSerializer.Read(current, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        continue;
                    }
                case 110:
                    if (@__type != null && !(@__type is RPC.Character.RentCharacter))
                    {
                        RPC.Character.RentCharacter subType = new RPC.Character.RentCharacter();
                        ProtoBuf.ProtoReader.NoteObject(subType, source);
                        @__type = (RPC.Command.CommandBase)ProtoBuf.ProtoReader.Merge(source, @__type, subType);
                    }
                    {
                        RPC.Character.RentCharacter current = (RPC.Character.RentCharacter)@__type;
                        ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        @__type = RpcSerializer.Read(current, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        continue;
                    }
                // Trace for field 111: given field 1 = 7, then field 2 = T, then field 111 with a
                // nested body. Field 1 creates a CommandBase with Id 7, and field 2 sets
                // TimeCreated to T. Field 111 finds a CommandBase that is not a RollGacha, so it
                // creates a RollGacha, and Merge carries Id 7 and T into it. The nested body then
                // fills RollGacha's own values, and the method returns that RollGacha.
                case 111:
                    // If field 111 arrived first, @__type is null and this test is false. The
                    // RollGacha reader receives null and its instance is kept, so a later field 1
                    // = 7 sets Id 7 on it directly.
                    if (@__type != null && !(@__type is RPC.Gacha.RollGacha))
                    {
                        RPC.Gacha.RollGacha subType = new RPC.Gacha.RollGacha();
                        ProtoBuf.ProtoReader.NoteObject(subType, source);
                        @__type = (RPC.Command.CommandBase)ProtoBuf.ProtoReader.Merge(source, @__type, subType);
                    }
                    {
                        RPC.Gacha.RollGacha current = (RPC.Gacha.RollGacha)@__type;
                        ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        @__type = RpcSerializer.Read(current, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        continue;
                    }
                case 112:
                    if (@__type != null && !(@__type is RPC.Gacha.ClaimFreeRolls))
                    {
                        RPC.Gacha.ClaimFreeRolls subType = new RPC.Gacha.ClaimFreeRolls();
                        ProtoBuf.ProtoReader.NoteObject(subType, source);
                        @__type = (RPC.Command.CommandBase)ProtoBuf.ProtoReader.Merge(source, @__type, subType);
                    }
                    {
                        RPC.Gacha.ClaimFreeRolls current = (RPC.Gacha.ClaimFreeRolls)@__type;
                        ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        @__type = RpcSerializer.Read(current, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        continue;
                    }
                case 113:
                    if (@__type != null && !(@__type is RPC.Rooms.RoomClaimReward))
                    {
                        RPC.Rooms.RoomClaimReward subType = new RPC.Rooms.RoomClaimReward();
                        ProtoBuf.ProtoReader.NoteObject(subType, source);
                        @__type = (RPC.Command.CommandBase)ProtoBuf.ProtoReader.Merge(source, @__type, subType);
                    }
                    {
                        RPC.Rooms.RoomClaimReward current = (RPC.Rooms.RoomClaimReward)@__type;
                        ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        @__type = RpcSerializer.Read(current, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        continue;
                    }
                case 114:
                    if (@__type != null && !(@__type is RPC.Character.Attributes.RefreshCharacterAttribute))
                    {
                        RPC.Character.Attributes.RefreshCharacterAttribute subType = new RPC.Character.Attributes.RefreshCharacterAttribute();
                        ProtoBuf.ProtoReader.NoteObject(subType, source);
                        @__type = (RPC.Command.CommandBase)ProtoBuf.ProtoReader.Merge(source, @__type, subType);
                    }
                    {
                        RPC.Character.Attributes.RefreshCharacterAttribute current = (RPC.Character.Attributes.RefreshCharacterAttribute)@__type;
                        ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        @__type = RpcSerializer.Read(current, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        continue;
                    }
                // Field 115 maps to a type in RPC.Debug; fields 121, 124, 129 and 130 also do. All
                // are decoded like any other kind: nothing here filters them out.
                case 115:
                    if (@__type != null && !(@__type is RPC.Debug.WalletChange))
                    {
                        RPC.Debug.WalletChange subType = new RPC.Debug.WalletChange();
                        ProtoBuf.ProtoReader.NoteObject(subType, source);
                        @__type = (RPC.Command.CommandBase)ProtoBuf.ProtoReader.Merge(source, @__type, subType);
                    }
                    {
                        RPC.Debug.WalletChange current = (RPC.Debug.WalletChange)@__type;
                        ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        @__type = RpcSerializer.Read(current, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        continue;
                    }
                case 116:
                    if (@__type != null && !(@__type is RPC.Character.Attributes.InstantUpgradeCharacterAttribute))
                    {
                        RPC.Character.Attributes.InstantUpgradeCharacterAttribute subType = new RPC.Character.Attributes.InstantUpgradeCharacterAttribute();
                        ProtoBuf.ProtoReader.NoteObject(subType, source);
                        @__type = (RPC.Command.CommandBase)ProtoBuf.ProtoReader.Merge(source, @__type, subType);
                    }
                    {
                        RPC.Character.Attributes.InstantUpgradeCharacterAttribute current = (RPC.Character.Attributes.InstantUpgradeCharacterAttribute)@__type;
                        ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        @__type = RpcSerializer.Read(current, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        continue;
                    }
                case 117:
                    if (@__type != null && !(@__type is RPC.Social.ClaimSocialReward))
                    {
                        RPC.Social.ClaimSocialReward subType = new RPC.Social.ClaimSocialReward();
                        ProtoBuf.ProtoReader.NoteObject(subType, source);
                        @__type = (RPC.Command.CommandBase)ProtoBuf.ProtoReader.Merge(source, @__type, subType);
                    }
                    {
                        RPC.Social.ClaimSocialReward current = (RPC.Social.ClaimSocialReward)@__type;
                        ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        @__type = RpcSerializer.Read(current, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        continue;
                    }
                // Fields 118 and 119 map to RPC.Popcorn types, and field 124 to a related
                // RPC.Debug type.
                case 118:
                    if (@__type != null && !(@__type is RPC.Popcorn.StartPopcornEvent))
                    {
                        RPC.Popcorn.StartPopcornEvent subType = new RPC.Popcorn.StartPopcornEvent();
                        ProtoBuf.ProtoReader.NoteObject(subType, source);
                        @__type = (RPC.Command.CommandBase)ProtoBuf.ProtoReader.Merge(source, @__type, subType);
                    }
                    {
                        RPC.Popcorn.StartPopcornEvent current = (RPC.Popcorn.StartPopcornEvent)@__type;
                        ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        @__type = RpcSerializer.Read(current, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        continue;
                    }
                case 119:
                    if (@__type != null && !(@__type is RPC.Popcorn.WatchPopcornVideo))
                    {
                        RPC.Popcorn.WatchPopcornVideo subType = new RPC.Popcorn.WatchPopcornVideo();
                        ProtoBuf.ProtoReader.NoteObject(subType, source);
                        @__type = (RPC.Command.CommandBase)ProtoBuf.ProtoReader.Merge(source, @__type, subType);
                    }
                    {
                        RPC.Popcorn.WatchPopcornVideo current = (RPC.Popcorn.WatchPopcornVideo)@__type;
                        ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        @__type = RpcSerializer.Read(current, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        continue;
                    }
                case 120:
                    if (@__type != null && !(@__type is RPC.Gacha.WatchGachaVideo))
                    {
                        RPC.Gacha.WatchGachaVideo subType = new RPC.Gacha.WatchGachaVideo();
                        ProtoBuf.ProtoReader.NoteObject(subType, source);
                        @__type = (RPC.Command.CommandBase)ProtoBuf.ProtoReader.Merge(source, @__type, subType);
                    }
                    {
                        RPC.Gacha.WatchGachaVideo current = (RPC.Gacha.WatchGachaVideo)@__type;
                        ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        @__type = RpcSerializer.Read(current, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        continue;
                    }
                case 121:
                    if (@__type != null && !(@__type is RPC.Debug.GachaDebug))
                    {
                        RPC.Debug.GachaDebug subType = new RPC.Debug.GachaDebug();
                        ProtoBuf.ProtoReader.NoteObject(subType, source);
                        @__type = (RPC.Command.CommandBase)ProtoBuf.ProtoReader.Merge(source, @__type, subType);
                    }
                    {
                        RPC.Debug.GachaDebug current = (RPC.Debug.GachaDebug)@__type;
                        ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        @__type = RpcSerializer.Read(current, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        continue;
                    }
                // Fields 122 and 123 are separate kinds even though their names differ by one
                // word, so the field number alone tells which result type is built.
                case 122:
                    if (@__type != null && !(@__type is RPC.Match.GetMatchResult))
                    {
                        RPC.Match.GetMatchResult subType = new RPC.Match.GetMatchResult();
                        ProtoBuf.ProtoReader.NoteObject(subType, source);
                        @__type = (RPC.Command.CommandBase)ProtoBuf.ProtoReader.Merge(source, @__type, subType);
                    }
                    {
                        RPC.Match.GetMatchResult current = (RPC.Match.GetMatchResult)@__type;
                        ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        @__type = RpcSerializer.Read(current, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        continue;
                    }
                case 123:
                    if (@__type != null && !(@__type is RPC.Match.GetOfflineMatchResult))
                    {
                        RPC.Match.GetOfflineMatchResult subType = new RPC.Match.GetOfflineMatchResult();
                        ProtoBuf.ProtoReader.NoteObject(subType, source);
                        @__type = (RPC.Command.CommandBase)ProtoBuf.ProtoReader.Merge(source, @__type, subType);
                    }
                    {
                        RPC.Match.GetOfflineMatchResult current = (RPC.Match.GetOfflineMatchResult)@__type;
                        ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        @__type = RpcSerializer.Read(current, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        continue;
                    }
                case 124:
                    if (@__type != null && !(@__type is RPC.Debug.DebugPopcorn))
                    {
                        RPC.Debug.DebugPopcorn subType = new RPC.Debug.DebugPopcorn();
                        ProtoBuf.ProtoReader.NoteObject(subType, source);
                        @__type = (RPC.Command.CommandBase)ProtoBuf.ProtoReader.Merge(source, @__type, subType);
                    }
                    {
                        RPC.Debug.DebugPopcorn current = (RPC.Debug.DebugPopcorn)@__type;
                        ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        @__type = RpcSerializer.Read(current, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        continue;
                    }
                case 125:
                    if (@__type != null && !(@__type is RPC.Gacha.StartGachaEvent))
                    {
                        RPC.Gacha.StartGachaEvent subType = new RPC.Gacha.StartGachaEvent();
                        ProtoBuf.ProtoReader.NoteObject(subType, source);
                        @__type = (RPC.Command.CommandBase)ProtoBuf.ProtoReader.Merge(source, @__type, subType);
                    }
                    {
                        RPC.Gacha.StartGachaEvent current = (RPC.Gacha.StartGachaEvent)@__type;
                        ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        @__type = RpcSerializer.Read(current, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        continue;
                    }
                // Fields 126 and 127 follow the same conversion; each yields its own reward type
                // from RPC.Character.
                case 126:
                    if (@__type != null && !(@__type is RPC.Character.GetRewardRetireCharacter))
                    {
                        RPC.Character.GetRewardRetireCharacter subType = new RPC.Character.GetRewardRetireCharacter();
                        ProtoBuf.ProtoReader.NoteObject(subType, source);
                        @__type = (RPC.Command.CommandBase)ProtoBuf.ProtoReader.Merge(source, @__type, subType);
                    }
                    {
                        RPC.Character.GetRewardRetireCharacter current = (RPC.Character.GetRewardRetireCharacter)@__type;
                        ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        @__type = RpcSerializer.Read(current, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        continue;
                    }
                case 127:
                    if (@__type != null && !(@__type is RPC.Character.GetRewardCompleteCharacter))
                    {
                        RPC.Character.GetRewardCompleteCharacter subType = new RPC.Character.GetRewardCompleteCharacter();
                        ProtoBuf.ProtoReader.NoteObject(subType, source);
                        @__type = (RPC.Command.CommandBase)ProtoBuf.ProtoReader.Merge(source, @__type, subType);
                    }
                    {
                        RPC.Character.GetRewardCompleteCharacter current = (RPC.Character.GetRewardCompleteCharacter)@__type;
                        ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        @__type = RpcSerializer.Read(current, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        continue;
                    }
                case 128:
                    if (@__type != null && !(@__type is RPC.Character.SelectSkin))
                    {
                        RPC.Character.SelectSkin subType = new RPC.Character.SelectSkin();
                        ProtoBuf.ProtoReader.NoteObject(subType, source);
                        @__type = (RPC.Command.CommandBase)ProtoBuf.ProtoReader.Merge(source, @__type, subType);
                    }
                    {
                        RPC.Character.SelectSkin current = (RPC.Character.SelectSkin)@__type;
                        ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        @__type = RpcSerializer.Read(current, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        continue;
                    }
                case 129:
                    if (@__type != null && !(@__type is RPC.Debug.CharacterDebug))
                    {
                        RPC.Debug.CharacterDebug subType = new RPC.Debug.CharacterDebug();
                        ProtoBuf.ProtoReader.NoteObject(subType, source);
                        @__type = (RPC.Command.CommandBase)ProtoBuf.ProtoReader.Merge(source, @__type, subType);
                    }
                    {
                        RPC.Debug.CharacterDebug current = (RPC.Debug.CharacterDebug)@__type;
                        ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        @__type = RpcSerializer.Read(current, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        continue;
                    }
                case 130:
                    if (@__type != null && !(@__type is RPC.Debug.PlayerProgressDebug))
                    {
                        RPC.Debug.PlayerProgressDebug subType = new RPC.Debug.PlayerProgressDebug();
                        ProtoBuf.ProtoReader.NoteObject(subType, source);
                        @__type = (RPC.Command.CommandBase)ProtoBuf.ProtoReader.Merge(source, @__type, subType);
                    }
                    {
                        RPC.Debug.PlayerProgressDebug current = (RPC.Debug.PlayerProgressDebug)@__type;
                        ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        @__type = RpcSerializer.Read(current, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        continue;
                    }
                // Field 131 maps to GetFullPlayerState. Its nested body is the one the Write
                // method below produces, with the player state under its own field 100.
                case 131:
                    if (@__type != null && !(@__type is RPC.Character.GetFullPlayerState))
                    {
                        RPC.Character.GetFullPlayerState subType = new RPC.Character.GetFullPlayerState();
                        ProtoBuf.ProtoReader.NoteObject(subType, source);
                        @__type = (RPC.Command.CommandBase)ProtoBuf.ProtoReader.Merge(source, @__type, subType);
                    }
                    {
                        RPC.Character.GetFullPlayerState current = (RPC.Character.GetFullPlayerState)@__type;
                        ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        @__type = RpcSerializer.Read(current, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        continue;
                    }
                // Any other number, such as 4 to 99 or above 131, is not a kind this reader knows.
                // A plain CommandBase is still created when none exists, so base fields that
                // follow have a target and the result is not null.
                default:
                    if (@__type == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(@__type = new RPC.Command.CommandBase(), source);
                    }
                    // SkipField consumes the value according to its wire type, so an unknown
                    // field, even a nested message, is passed over and decoding goes on with the
                    // next header.
                    source.SkipField();
                    break;
            }
        }
        // An empty message, with no fields at all, still yields a plain CommandBase holding
        // whatever its constructor sets, so callers always get an object back.
        if (@__type == null)
        {
            ProtoBuf.ProtoReader.NoteObject(@__type = new RPC.Command.CommandBase(), source);
        }
        // The returned object may be a subtype and a different instance from the argument, so
        // callers must keep this reference.
        return @__type;
    }

    /// <summary>
    /// Writes the nested body of a GetFullPlayerState, whose only content here is the player state.
    /// Its field 100 is scoped to this nested message and is separate from CommandBase's field 100,
    /// which selects PurchaseCharacter.
    /// </summary>
    private static void Write(RPC.Character.GetFullPlayerState @__type, ProtoBuf.ProtoWriter dest)
    {
        // The exact type comparison rejects classes derived from GetFullPlayerState. Their extra
        // values would not be written here, so ThrowUnexpectedSubtype raises an error instead of
        // silently writing a partial object.
        if (@__type.GetType() != typeof(RPC.Character.GetFullPlayerState))
        {
            ThrowUnexpectedSubtype(typeof(RPC.Character.GetFullPlayerState), @__type.GetType());
        }
        // Reading the property once keeps the null check and the value written in step, even if
        // the getter builds its result on each call.
        PBGame.PBPlayer __fieldValue = @__type.PlayerState;
        // A null PlayerState means the field is omitted and the nested message stays empty; no
        // error is raised.
        if (__fieldValue == null)
        {
            return;
        }
        // WireType.String is protobuf's length-delimited type, used for nested messages as well as
        // text. The header must be written before StartSubItem so that the length prefix follows
        // it.
        ProtoBuf.ProtoWriter.WriteFieldHeader(100, ProtoBuf.WireType.String, dest);
        // StartSubItem reserves room for the length prefix, since the player's encoded size is not
        // known until it has been written.
        ProtoBuf.SubItemToken __token_fieldValue = ProtoBuf.ProtoWriter.StartSubItem(__fieldValue, dest);
        // Because __fieldValue is declared as PBGame.PBPlayer, this call resolves to the overload
        // that writes a player, not back to this method.
        Write(__fieldValue, dest);
        // EndSubItem fills in the reserved length. Each token must be closed in order, or the
        // reader decoding field 131 would find the nested message misaligned.
        ProtoBuf.ProtoWriter.EndSubItem(__token_fieldValue, dest);
    }
}
