public sealed partial class RpcSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Encodes a command as protobuf fields in two parts. First comes one length-delimited field
    /// whose number, from 100 to 131, names the concrete subclass and whose payload holds what that
    /// subclass's overload writes. Then come the base fields Id (1), TimeCreated (2) and
    /// ResponseStatus (3). Only fields are written here, with no outer length or tag for the
    /// command itself. A reader must map each number back to the same subclass, so the numbers act
    /// as the wire contract and must not be reused or renumbered.
    /// </summary>
    private static void Write(RPC.Command.CommandBase command, ProtoBuf.ProtoWriter writer)
    {
        // The as cast gives null for any other runtime type. The variable is read only inside the
        // branch below, where the is test has already proved the match, so it is never null there.
        RPC.Character.PurchaseCharacter purchaseCharacter = command as RPC.Character.PurchaseCharacter;
        // The subtype tests run in a fixed order and the first match wins. If a class derived from
        // a type tested earlier, it would be written under that earlier field number and never
        // reach its own test, so where a new test goes matters as much as which number it gets.
        if (command is RPC.Character.PurchaseCharacter)
        {
            // Wire type String is protobuf's length-delimited type 2. The key is (100 << 3) | 2 =
            // 802, which as a varint is the two bytes 0xA2 0x06. Every field number from 100 to
            // 131, and indeed up to 2047, needs exactly two key bytes.
            ProtoBuf.ProtoWriter.WriteFieldHeader(100, global::ProtoBuf.WireType.String, writer);
            // Each branch declares its own token in its own block, so the repeated name does not
            // clash. The token must go to the EndSubItem call on the same writer.
            ProtoBuf.SubItemToken ss;

            // Opens the length-delimited payload before its size is known. The first argument is
            // null here, whereas the ResponseStatus field further down passes its object.
            ss = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            // The overload is chosen at compile time from the declared type of purchaseCharacter,
            // not the runtime type, so the call binds to the most specific Write that accepts a
            // PurchaseCharacter.
            Write(purchaseCharacter, writer);
            // Closing the sub-item here, before the base fields, keeps Id, TimeCreated and
            // ResponseStatus at the outer level rather than inside the subtype payload. If the
            // nested Write adds nothing, the field still appears with a zero length, as in 0xA2
            // 0x06 0x00, so the reader still learns the subtype.
            ProtoBuf.ProtoWriter.EndSubItem(ss, writer);
        }

        else
        {
            // Reached only when the command is not a PurchaseCharacter. Each else level adds one
            // more as-and-is pair, so a command matched at the bottom of the chain,
            // GetFullPlayerState, passes through 32 is tests before it is written.
            RPC.Character.PurchaseSkin purchaseSkin = command as RPC.Character.PurchaseSkin;
            if (command is RPC.Character.PurchaseSkin)
            {
                // Field 101 gives key (101 << 3) | 2 = 810, written as 0xAA 0x06.
                ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken ss;

                ss = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                // The bytes inside this payload come only from the PurchaseSkin overload. This
                // method adds nothing to them apart from the surrounding length-delimited framing.
                Write(purchaseSkin, writer);
                ProtoBuf.ProtoWriter.EndSubItem(ss, writer);
            }

            else
            {
                // Field numbers follow the order of these tests, not the namespaces. The
                // Character.Attributes types sit at 102, 103, 114 and 116, interleaved with
                // Equipment, Rooms and Gacha types.
                RPC.Character.Attributes.StartUpgradeCharacterAttribute startUpgradeAttribute = command as RPC.Character.Attributes.StartUpgradeCharacterAttribute;
                if (command is RPC.Character.Attributes.StartUpgradeCharacterAttribute)
                {
                    // Field 102 gives key 818, written as 0xB2 0x06.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(102, global::ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken ss;

                    // Same framing as the branches above. Opening and closing must stay paired
                    // within this block, because an unclosed sub-item would swallow the base
                    // fields written after the chain.
                    ss = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                    Write(startUpgradeAttribute, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(ss, writer);
                }

                else
                {
                    // Tested only after StartUpgradeCharacterAttribute. The two classes are
                    // checked separately and get neighbouring field numbers, 102 and 103.
                    RPC.Character.Attributes.InstantFinishCharacterAttribute instantFinishAttribute = command as RPC.Character.Attributes.InstantFinishCharacterAttribute;
                    if (command is RPC.Character.Attributes.InstantFinishCharacterAttribute)
                    {
                        // Field 103 gives key 826, written as 0xBA 0x06.
                        ProtoBuf.ProtoWriter.WriteFieldHeader(103, global::ProtoBuf.WireType.String, writer);
                        ProtoBuf.SubItemToken ss;

                        ss = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                        Write(instantFinishAttribute, writer);
                        ProtoBuf.ProtoWriter.EndSubItem(ss, writer);
                    }

                    else
                    {
                        // Equipment types are written at 104, 105 and 107, with Rooms.RoomEntryFee
                        // at 106 between them. A decoder has to use this exact mapping, not a
                        // grouping by namespace.
                        RPC.Equipment.PurchaseEquipment purchaseEquipment = command as RPC.Equipment.PurchaseEquipment;
                        if (command is RPC.Equipment.PurchaseEquipment)
                        {
                            // Field 104 gives key 834, written as 0xC2 0x06.
                            ProtoBuf.ProtoWriter.WriteFieldHeader(104, global::ProtoBuf.WireType.String, writer);
                            ProtoBuf.SubItemToken ss;

                            ss = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                            Write(purchaseEquipment, writer);
                            ProtoBuf.ProtoWriter.EndSubItem(ss, writer);
                        }

                        else
                        {
                            // Reached only after every earlier test has failed. EquipEquipment has
                            // its own number, 105, separate from PurchaseEquipment's 104.
                            RPC.Equipment.EquipEquipment equipEquipment = command as RPC.Equipment.EquipEquipment;
                            if (command is RPC.Equipment.EquipEquipment)
                            {
                                // Field 105 gives key 842, written as 0xCA 0x06.
                                ProtoBuf.ProtoWriter.WriteFieldHeader(105, global::ProtoBuf.WireType.String, writer);
                                ProtoBuf.SubItemToken ss;

                                ss = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                                Write(equipEquipment, writer);
                                ProtoBuf.ProtoWriter.EndSubItem(ss, writer);
                            }

                            else
                            {
                                // The first Rooms type in the chain. Rooms types use the
                                // non-adjacent numbers 106, 108 and 113.
                                RPC.Rooms.RoomEntryFee roomEntryFee = command as RPC.Rooms.RoomEntryFee;
                                if (command is RPC.Rooms.RoomEntryFee)
                                {
                                    // Field 106 gives key 850, written as 0xD2 0x06.
                                    ProtoBuf.ProtoWriter.WriteFieldHeader(106, global::ProtoBuf.WireType.String, writer);
                                    ProtoBuf.SubItemToken ss;

                                    ss = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                                    Write(roomEntryFee, writer);
                                    ProtoBuf.ProtoWriter.EndSubItem(ss, writer);
                                }

                                else
                                {
                                    // PurchaseQuotesPack is in the Equipment namespace but comes
                                    // after RoomEntryFee in the chain, which is why it gets 107.
                                    RPC.Equipment.PurchaseQuotesPack purchaseQuotesPack = command as RPC.Equipment.PurchaseQuotesPack;
                                    if (command is RPC.Equipment.PurchaseQuotesPack)
                                    {
                                        // Field 107 gives key 858, written as 0xDA 0x06.
                                        ProtoBuf.ProtoWriter.WriteFieldHeader(107, global::ProtoBuf.WireType.String, writer);
                                        ProtoBuf.SubItemToken ss;

                                        ss = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                                        Write(purchaseQuotesPack, writer);
                                        ProtoBuf.ProtoWriter.EndSubItem(ss, writer);
                                    }

                                    else
                                    {
                                        // The second Rooms type, at 108.
                                        RPC.Rooms.PurchaseTheme purchaseTheme = command as RPC.Rooms.PurchaseTheme;
                                        if (command is RPC.Rooms.PurchaseTheme)
                                        {
                                            // Field 108 gives key 866, written as 0xE2 0x06.
                                            ProtoBuf.ProtoWriter.WriteFieldHeader(108, global::ProtoBuf.WireType.String, writer);
                                            ProtoBuf.SubItemToken ss;

                                            ss = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                                            Write(purchaseTheme, writer);
                                            ProtoBuf.ProtoWriter.EndSubItem(ss, writer);
                                        }

                                        else
                                        {
                                            // BuyCharacterByAds is a separate class from
                                            // PurchaseCharacter and is tested long after it. It is
                                            // written at 109, not 100, unless it derives from
                                            // PurchaseCharacter, in which case the earlier test
                                            // catches it.
                                            RPC.Character.BuyCharacterByAds buyCharacterByAds = command as RPC.Character.BuyCharacterByAds;
                                            if (command is RPC.Character.BuyCharacterByAds)
                                            {
                                                // Field 109 gives key 874, written as 0xEA 0x06.
                                                ProtoBuf.ProtoWriter.WriteFieldHeader(109, global::ProtoBuf.WireType.String, writer);
                                                ProtoBuf.SubItemToken ss;

                                                ss = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                                                Write(buyCharacterByAds, writer);
                                                ProtoBuf.ProtoWriter.EndSubItem(ss, writer);
                                            }

                                            else
                                            {
                                                // RentCharacter is a further Character-namespace
                                                // type, written at 110.
                                                RPC.Character.RentCharacter rentCharacter = command as RPC.Character.RentCharacter;
                                                if (command is RPC.Character.RentCharacter)
                                                {
                                                    // Field 110 gives key 882, written as 0xF2 0x06.
                                                    ProtoBuf.ProtoWriter.WriteFieldHeader(110, global::ProtoBuf.WireType.String, writer);
                                                    ProtoBuf.SubItemToken ss;

                                                    ss = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                                                    Write(rentCharacter, writer);
                                                    ProtoBuf.ProtoWriter.EndSubItem(ss, writer);
                                                }

                                                else
                                                {
                                                    // Gacha types are spread through the chain at 111,
                                                    // 112, 120 and 125.
                                                    RPC.Gacha.RollGacha rollGacha = command as RPC.Gacha.RollGacha;
                                                    if (command is RPC.Gacha.RollGacha)
                                                    {
                                                        // Field 111 gives key 890, written as 0xFA 0x06, the
                                                        // last key in this range whose second byte is 0x06.
                                                        ProtoBuf.ProtoWriter.WriteFieldHeader(111, global::ProtoBuf.WireType.String, writer);
                                                        ProtoBuf.SubItemToken ss;

                                                        ss = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                                                        Write(rollGacha, writer);
                                                        ProtoBuf.ProtoWriter.EndSubItem(ss, writer);
                                                    }

                                                    else
                                                    {
                                                        // ClaimFreeRolls is the second Gacha type, at 112.
                                                        RPC.Gacha.ClaimFreeRolls claimFreeRolls = command as RPC.Gacha.ClaimFreeRolls;
                                                        if (command is RPC.Gacha.ClaimFreeRolls)
                                                        {
                                                            // Field 112 gives key 898. Since 898 = 7 × 128 + 2,
                                                            // the varint is 0x82 0x07, so the second key byte
                                                            // moves from 0x06 to 0x07 here.
                                                            ProtoBuf.ProtoWriter.WriteFieldHeader(112, global::ProtoBuf.WireType.String, writer);
                                                            ProtoBuf.SubItemToken ss;

                                                            ss = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                                                            Write(claimFreeRolls, writer);
                                                            ProtoBuf.ProtoWriter.EndSubItem(ss, writer);
                                                        }

                                                        else
                                                        {
                                                            // RoomClaimReward is the third Rooms type, at 113.
                                                            RPC.Rooms.RoomClaimReward roomClaimReward = command as RPC.Rooms.RoomClaimReward;
                                                            if (command is RPC.Rooms.RoomClaimReward)
                                                            {
                                                                // Field 113 gives key 906, written as 0x8A 0x07.
                                                                ProtoBuf.ProtoWriter.WriteFieldHeader(113, global::ProtoBuf.WireType.String, writer);
                                                                ProtoBuf.SubItemToken ss;

                                                                ss = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                                                                Write(roomClaimReward, writer);
                                                                ProtoBuf.ProtoWriter.EndSubItem(ss, writer);
                                                            }

                                                            else
                                                            {
                                                                // RefreshCharacterAttribute is the third Attributes
                                                                // type, at 114, well after the other two at 102 and
                                                                // 103.
                                                                RPC.Character.Attributes.RefreshCharacterAttribute refreshAttribute = command as RPC.Character.Attributes.RefreshCharacterAttribute;
                                                                if (command is RPC.Character.Attributes.RefreshCharacterAttribute)
                                                                {
                                                                    // Field 114 gives key 914, written as 0x92 0x07.
                                                                    ProtoBuf.ProtoWriter.WriteFieldHeader(114, global::ProtoBuf.WireType.String, writer);
                                                                    ProtoBuf.SubItemToken ss;

                                                                    ss = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                                                                    Write(refreshAttribute, writer);
                                                                    ProtoBuf.ProtoWriter.EndSubItem(ss, writer);
                                                                }

                                                                else
                                                                {
                                                                    // Debug-namespace types (WalletChange, GachaDebug,
                                                                    // DebugPopcorn, CharacterDebug, PlayerProgressDebug)
                                                                    // get no special handling here. They are framed and
                                                                    // numbered like every other command.
                                                                    RPC.Debug.WalletChange walletChange = command as RPC.Debug.WalletChange;
                                                                    if (command is RPC.Debug.WalletChange)
                                                                    {
                                                                        // Field 115 gives key 922, written as 0x9A 0x07.
                                                                        ProtoBuf.ProtoWriter.WriteFieldHeader(115, global::ProtoBuf.WireType.String, writer);
                                                                        ProtoBuf.SubItemToken ss;

                                                                        ss = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                                                                        Write(walletChange, writer);
                                                                        ProtoBuf.ProtoWriter.EndSubItem(ss, writer);
                                                                    }

                                                                    else
                                                                    {
                                                                        // InstantUpgradeCharacterAttribute is the fourth
                                                                        // Attributes type, at 116. It is tested separately
                                                                        // from InstantFinishCharacterAttribute at 103.
                                                                        RPC.Character.Attributes.InstantUpgradeCharacterAttribute instantUpgradeAttribute = command as RPC.Character.Attributes.InstantUpgradeCharacterAttribute;
                                                                        if (command is RPC.Character.Attributes.InstantUpgradeCharacterAttribute)
                                                                        {
                                                                            // Field 116 gives key 930, written as 0xA2 0x07. The
                                                                            // first byte matches field 100's key, and only the
                                                                            // second byte tells them apart.
                                                                            ProtoBuf.ProtoWriter.WriteFieldHeader(116, global::ProtoBuf.WireType.String, writer);
                                                                            ProtoBuf.SubItemToken ss;

                                                                            ss = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                                                                            Write(instantUpgradeAttribute, writer);
                                                                            ProtoBuf.ProtoWriter.EndSubItem(ss, writer);
                                                                        }

                                                                        else
                                                                        {
                                                                            // ClaimSocialReward is the only Social type in the
                                                                            // chain, at 117.
                                                                            RPC.Social.ClaimSocialReward claimSocialReward = command as RPC.Social.ClaimSocialReward;
                                                                            if (command is RPC.Social.ClaimSocialReward)
                                                                            {
                                                                                // Field 117 gives key 938, written as 0xAA 0x07.
                                                                                ProtoBuf.ProtoWriter.WriteFieldHeader(117, global::ProtoBuf.WireType.String, writer);
                                                                                ProtoBuf.SubItemToken ss;

                                                                                ss = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                                                                                Write(claimSocialReward, writer);
                                                                                ProtoBuf.ProtoWriter.EndSubItem(ss, writer);
                                                                            }

                                                                            else
                                                                            {
                                                                                // The Popcorn types take 118 and 119. The related
                                                                                // DebugPopcorn sits further down at 124.
                                                                                RPC.Popcorn.StartPopcornEvent startPopcornEvent = command as RPC.Popcorn.StartPopcornEvent;
                                                                                if (command is RPC.Popcorn.StartPopcornEvent)
                                                                                {
                                                                                    // Field 118 gives key 946, written as 0xB2 0x07.
                                                                                    ProtoBuf.ProtoWriter.WriteFieldHeader(118, global::ProtoBuf.WireType.String, writer);
                                                                                    ProtoBuf.SubItemToken ss;

                                                                                    ss = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                                                                                    Write(startPopcornEvent, writer);
                                                                                    ProtoBuf.ProtoWriter.EndSubItem(ss, writer);
                                                                                }

                                                                                else
                                                                                {
                                                                                    // WatchPopcornVideo takes 119, right after
                                                                                    // StartPopcornEvent.
                                                                                    RPC.Popcorn.WatchPopcornVideo watchPopcornVideo = command as RPC.Popcorn.WatchPopcornVideo;
                                                                                    if (command is RPC.Popcorn.WatchPopcornVideo)
                                                                                    {
                                                                                        // Field 119 gives key 954, written as 0xBA 0x07.
                                                                                        ProtoBuf.ProtoWriter.WriteFieldHeader(119, global::ProtoBuf.WireType.String, writer);
                                                                                        ProtoBuf.SubItemToken ss;

                                                                                        ss = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                                                                                        Write(watchPopcornVideo, writer);
                                                                                        ProtoBuf.ProtoWriter.EndSubItem(ss, writer);
                                                                                    }

                                                                                    else
                                                                                    {
                                                                                        // WatchGachaVideo is written at 120, not next to the
                                                                                        // other Gacha types at 111 and 112.
                                                                                        RPC.Gacha.WatchGachaVideo watchGachaVideo = command as RPC.Gacha.WatchGachaVideo;
                                                                                        if (command is RPC.Gacha.WatchGachaVideo)
                                                                                        {
                                                                                            // Field 120 gives key 962, written as 0xC2 0x07.
                                                                                            ProtoBuf.ProtoWriter.WriteFieldHeader(120, global::ProtoBuf.WireType.String, writer);
                                                                                            ProtoBuf.SubItemToken ss;

                                                                                            ss = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                                                                                            Write(watchGachaVideo, writer);
                                                                                            ProtoBuf.ProtoWriter.EndSubItem(ss, writer);
                                                                                        }

                                                                                        else
                                                                                        {
                                                                                            // GachaDebug takes 121.
                                                                                            RPC.Debug.GachaDebug gachaDebug = command as RPC.Debug.GachaDebug;
                                                                                            if (command is RPC.Debug.GachaDebug)
                                                                                            {
                                                                                                // Field 121 gives key 970, written as 0xCA 0x07.
                                                                                                ProtoBuf.ProtoWriter.WriteFieldHeader(121, global::ProtoBuf.WireType.String, writer);
                                                                                                ProtoBuf.SubItemToken ss;

                                                                                                ss = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                                                                                                Write(gachaDebug, writer);
                                                                                                ProtoBuf.ProtoWriter.EndSubItem(ss, writer);
                                                                                            }

                                                                                            else
                                                                                            {
                                                                                                // The Match types take 122 and 123.
                                                                                                RPC.Match.GetMatchResult getMatchResult = command as RPC.Match.GetMatchResult;
                                                                                                if (command is RPC.Match.GetMatchResult)
                                                                                                {
                                                                                                    // Field 122 gives key 978, written as 0xD2 0x07.
                                                                                                    ProtoBuf.ProtoWriter.WriteFieldHeader(122, global::ProtoBuf.WireType.String, writer);
                                                                                                    ProtoBuf.SubItemToken ss;

                                                                                                    ss = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                                                                                                    Write(getMatchResult, writer);
                                                                                                    ProtoBuf.ProtoWriter.EndSubItem(ss, writer);
                                                                                                }

                                                                                                else
                                                                                                {
                                                                                                    // GetOfflineMatchResult is tested separately from
                                                                                                    // GetMatchResult and takes 123.
                                                                                                    RPC.Match.GetOfflineMatchResult getOfflineMatchResult = command as RPC.Match.GetOfflineMatchResult;
                                                                                                    if (command is RPC.Match.GetOfflineMatchResult)
                                                                                                    {
                                                                                                        // Field 123 gives key 986, written as 0xDA 0x07.
                                                                                                        ProtoBuf.ProtoWriter.WriteFieldHeader(123, global::ProtoBuf.WireType.String, writer);
                                                                                                        ProtoBuf.SubItemToken ss;

                                                                                                        ss = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                                                                                                        Write(getOfflineMatchResult, writer);
                                                                                                        ProtoBuf.ProtoWriter.EndSubItem(ss, writer);
                                                                                                    }

                                                                                                    else
                                                                                                    {
                                                                                                        // DebugPopcorn takes 124.
                                                                                                        RPC.Debug.DebugPopcorn debugPopcorn = command as RPC.Debug.DebugPopcorn;
                                                                                                        if (command is RPC.Debug.DebugPopcorn)
                                                                                                        {
                                                                                                            // Field 124 gives key 994, written as 0xE2 0x07.
                                                                                                            ProtoBuf.ProtoWriter.WriteFieldHeader(124, global::ProtoBuf.WireType.String, writer);
                                                                                                            ProtoBuf.SubItemToken ss;

                                                                                                            ss = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                                                                                                            Write(debugPopcorn, writer);
                                                                                                            ProtoBuf.ProtoWriter.EndSubItem(ss, writer);
                                                                                                        }

                                                                                                        else
                                                                                                        {
                                                                                                            // StartGachaEvent takes 125, the last Gacha number
                                                                                                            // in the chain.
                                                                                                            RPC.Gacha.StartGachaEvent startGachaEvent = command as RPC.Gacha.StartGachaEvent;
                                                                                                            if (command is RPC.Gacha.StartGachaEvent)
                                                                                                            {
                                                                                                                // Field 125 gives key 1002, written as 0xEA 0x07.
                                                                                                                ProtoBuf.ProtoWriter.WriteFieldHeader(125, global::ProtoBuf.WireType.String, writer);
                                                                                                                ProtoBuf.SubItemToken ss;

                                                                                                                ss = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                                                                                                                Write(startGachaEvent, writer);
                                                                                                                ProtoBuf.ProtoWriter.EndSubItem(ss, writer);
                                                                                                            }

                                                                                                            else
                                                                                                            {
                                                                                                                // GetRewardRetireCharacter and
                                                                                                                // GetRewardCompleteCharacter are separate classes at
                                                                                                                // 126 and 127.
                                                                                                                RPC.Character.GetRewardRetireCharacter rewardRetireCharacter = command as RPC.Character.GetRewardRetireCharacter;
                                                                                                                if (command is RPC.Character.GetRewardRetireCharacter)
                                                                                                                {
                                                                                                                    // Field 126 gives key 1010, written as 0xF2 0x07.
                                                                                                                    ProtoBuf.ProtoWriter.WriteFieldHeader(126, global::ProtoBuf.WireType.String, writer);
                                                                                                                    ProtoBuf.SubItemToken ss;

                                                                                                                    ss = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                                                                                                                    Write(rewardRetireCharacter, writer);
                                                                                                                    ProtoBuf.ProtoWriter.EndSubItem(ss, writer);
                                                                                                                }

                                                                                                                else
                                                                                                                {
                                                                                                                    // GetRewardCompleteCharacter is tested only after
                                                                                                                    // GetRewardRetireCharacter has failed.
                                                                                                                    RPC.Character.GetRewardCompleteCharacter rewardCompleteCharacter = command as RPC.Character.GetRewardCompleteCharacter;
                                                                                                                    if (command is RPC.Character.GetRewardCompleteCharacter)
                                                                                                                    {
                                                                                                                        // Field 127 gives key 1018, written as 0xFA 0x07,
                                                                                                                        // the last key in this range whose second byte is
                                                                                                                        // 0x07.
                                                                                                                        ProtoBuf.ProtoWriter.WriteFieldHeader(127, global::ProtoBuf.WireType.String, writer);
                                                                                                                        ProtoBuf.SubItemToken ss;

                                                                                                                        ss = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                                                                                                                        Write(rewardCompleteCharacter, writer);
                                                                                                                        ProtoBuf.ProtoWriter.EndSubItem(ss, writer);
                                                                                                                    }

                                                                                                                    else
                                                                                                                    {
                                                                                                                        // SelectSkin takes 128, apart from PurchaseSkin at
                                                                                                                        // 101.
                                                                                                                        RPC.Character.SelectSkin selectSkin = command as RPC.Character.SelectSkin;
                                                                                                                        if (command is RPC.Character.SelectSkin)
                                                                                                                        {
                                                                                                                            // Field 128 gives key 1026. Since 1026 = 8 × 128 +
                                                                                                                            // 2, the varint is 0x82 0x08.
                                                                                                                            ProtoBuf.ProtoWriter.WriteFieldHeader(128, global::ProtoBuf.WireType.String, writer);
                                                                                                                            ProtoBuf.SubItemToken ss;

                                                                                                                            ss = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                                                                                                                            Write(selectSkin, writer);
                                                                                                                            ProtoBuf.ProtoWriter.EndSubItem(ss, writer);
                                                                                                                        }

                                                                                                                        else
                                                                                                                        {
                                                                                                                            // CharacterDebug takes 129.
                                                                                                                            RPC.Debug.CharacterDebug characterDebug = command as RPC.Debug.CharacterDebug;
                                                                                                                            if (command is RPC.Debug.CharacterDebug)
                                                                                                                            {
                                                                                                                                // Field 129 gives key 1034, written as 0x8A 0x08.
                                                                                                                                ProtoBuf.ProtoWriter.WriteFieldHeader(129, global::ProtoBuf.WireType.String, writer);
                                                                                                                                ProtoBuf.SubItemToken ss;

                                                                                                                                ss = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                                                                                                                                Write(characterDebug, writer);
                                                                                                                                ProtoBuf.ProtoWriter.EndSubItem(ss, writer);
                                                                                                                            }

                                                                                                                            else
                                                                                                                            {
                                                                                                                                // PlayerProgressDebug takes 130.
                                                                                                                                RPC.Debug.PlayerProgressDebug playerProgressDebug = command as RPC.Debug.PlayerProgressDebug;
                                                                                                                                if (command is RPC.Debug.PlayerProgressDebug)
                                                                                                                                {
                                                                                                                                    // Field 130 gives key 1042, written as 0x92 0x08.
                                                                                                                                    ProtoBuf.ProtoWriter.WriteFieldHeader(130, global::ProtoBuf.WireType.String, writer);
                                                                                                                                    ProtoBuf.SubItemToken ss;

                                                                                                                                    ss = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                                                                                                                                    Write(playerProgressDebug, writer);
                                                                                                                                    ProtoBuf.ProtoWriter.EndSubItem(ss, writer);
                                                                                                                                }

                                                                                                                                else
                                                                                                                                {
                                                                                                                                    // GetFullPlayerState is the last of the 32 subtypes
                                                                                                                                    // tested. A new subtype needs its own test and an
                                                                                                                                    // unused number, such as 132, added before the final
                                                                                                                                    // else.
                                                                                                                                    RPC.Character.GetFullPlayerState fullPlayerState = command as RPC.Character.GetFullPlayerState;
                                                                                                                                    if (command is RPC.Character.GetFullPlayerState)
                                                                                                                                    {
                                                                                                                                        // Field 131, the highest here, gives key 1050,
                                                                                                                                        // written as 0x9A 0x08.
                                                                                                                                        ProtoBuf.ProtoWriter.WriteFieldHeader(131, global::ProtoBuf.WireType.String, writer);
                                                                                                                                        ProtoBuf.SubItemToken ss;

                                                                                                                                        ss = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                                                                                                                                        Write(fullPlayerState, writer);
                                                                                                                                        ProtoBuf.ProtoWriter.EndSubItem(ss, writer);
                                                                                                                                    }

                                                                                                                                    else
                                                                                                                                    {
                                                                                                                                        // Reached when no subtype test matched. A plain
                                                                                                                                        // CommandBase passes through with no subtype field,
                                                                                                                                        // so only fields 1 to 3 follow. Any other runtime
                                                                                                                                        // type goes to ThrowUnexpectedSubtype, and the base
                                                                                                                                        // fields are then never written. A null command also
                                                                                                                                        // fails every is test and reaches this line, where
                                                                                                                                        // GetType() throws a NullReferenceException.
                                                                                                                                        if (command.GetType() != typeof(RPC.Command.CommandBase))
                                                                                                                                            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(RPC.Command.CommandBase), command.GetType());
                                                                                                                                    }
                                                                                                                                }
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        // Base fields are written after the subtype field. Zero is treated as the default and
        // omitted, so a reader that sees no field 1 must take Id as 0. For example, a
        // PurchaseCharacter with an empty payload and Id 5, TimeCreated 0 and no ResponseStatus
        // encodes as 0xA2 0x06 0x00 0x08 0x05.
        int id = command.Id;
        if (id != 0)
        {
            // Field 1 with wire type Variant gives key (1 << 3) | 0 = 8, a single byte 0x08.
            // Fields 1 to 15 need only one key byte.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            // Written as a standard protobuf varint int32. An Id of 5 is one byte, 0x05, while a
            // negative Id is sign-extended to ten bytes.
            ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        }

        // TimeCreated follows the same rule as Id: the value 0 is skipped, and the reader must
        // treat a missing field 2 as 0.
        long timeCreated = command.TimeCreated;
        if (timeCreated != 0L)
        {
            // Field 2 with wire type Variant gives key (2 << 3) | 0 = 16, the byte 0x10.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            // A 64-bit varint: 300 = 2 × 128 + 44 is written as 0xAC 0x02, so the whole field is
            // 0x10 0xAC 0x02. Larger values take up to ten bytes.
            ProtoBuf.ProtoWriter.WriteInt64(timeCreated, writer);
        }

        // A null ResponseStatus writes nothing, so the reader sees no field 3. This is the only
        // base field whose absence depends on null rather than zero.
        RPC.Command.Response responseStatus = command.ResponseStatus;
        if (responseStatus != null)
        {
            // Field 3 with wire type String gives key (3 << 3) | 2 = 26, the byte 0x1A, followed
            // by the nested message's length.
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken ss;
            // Unlike the subtype branches above, StartSubItem receives the response object itself,
            // not null.
            ss = ProtoBuf.ProtoWriter.StartSubItem(responseStatus, writer);
            // Compile-time overload resolution on the Response type selects the overload that
            // writes the response's own fields inside this length-delimited block.
            Write(responseStatus, writer);
            // Closes the response payload. It is the last thing written, so the command's encoding
            // ends with field 3 whenever a response is present.
            ProtoBuf.ProtoWriter.EndSubItem(ss, writer);
        }

    }
}
