/*
 * Converts a set of game enums and three message classes (a popcorn prize, a gacha state and a
 * popcorn event state) to and from protobuf bytes for a protobuf-net TypeModel. Every enum has a
 * Write/Read pair: Write emits a field-1 varint, and Read only converts the varint the reader is
 * already positioned on. The message writers skip fields that hold default values. The message
 * readers loop over field headers, create the target object lazily and register it with the
 * reader, and skip field numbers they do not know. The popcorn event nests its list of prizes by
 * calling the prize Write and Read inside length-delimited sub-items.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class RpcSerializer : TypeModel
{
    /// <summary>
    /// Reads only the value and no field header, so the caller must already have consumed the
    /// header. The cast does not check the range: a wire number with no named member, for example
    /// 42, comes back as (StartUpgradeAttributeError)42 and does not fail.
    /// </summary>
    private static RPC.Character.Attributes.StartUpgradeAttributeError Read(RPC.Character.Attributes.StartUpgradeAttributeError a, ProtoReader b)
        {
            return (RPC.Character.Attributes.StartUpgradeAttributeError)b.ReadInt32();
        }


        /// <summary>
        /// Writes the enum's underlying int as field 1 with varint wire type. The header byte is (1
        /// &lt;&lt; 3) | 0 = 0x08, so a value of 3 is sent as 0x08 0x03. A value of 0 is still
        /// written here, unlike the message writers further down, which leave out zero fields.
        /// </summary>
        private static void Write(RPC.Equipment.PurchaseEquipmentError a, ProtoWriter b)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            // Under the protobuf int32 rule a negative value is sign-extended to ten varint bytes,
            // so -1 takes eleven bytes once the header is counted.
            ProtoWriter.WriteInt32((int)a, b);
        }

        /// <summary>
        /// Matches the writer only for the value bytes. The pair round-trips only when the caller
        /// reads the field-1 header before calling this method.
        /// </summary>
        private static RPC.Equipment.PurchaseEquipmentError Read(RPC.Equipment.PurchaseEquipmentError a, ProtoReader b)
        {
            return (RPC.Equipment.PurchaseEquipmentError)b.ReadInt32();
        }


        /// <summary>
        /// Each enum type has its own overload pair, so the static type picks the right cast. The
        /// bytes depend only on the number, so two different enums with the same numeric value
        /// encode the same way.
        /// </summary>
        private static void Write(RPC.Equipment.EquipEquipmentError a, ProtoWriter b)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32((int)a, b);
        }

        private static RPC.Equipment.EquipEquipmentError Read(RPC.Equipment.EquipEquipmentError a, ProtoReader b)
        {
            return (RPC.Equipment.EquipEquipmentError)b.ReadInt32();
        }


        /// <summary>
        /// Only the number goes on the wire, so renumbering this enum's members changes what
        /// earlier payloads decode to.
        /// </summary>
        private static void Write(RPC.Rooms.RoomEntryFeeError a, ProtoWriter b)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32((int)a, b);
        }

        private static RPC.Rooms.RoomEntryFeeError Read(RPC.Rooms.RoomEntryFeeError a, ProtoReader b)
        {
            return (RPC.Rooms.RoomEntryFeeError)b.ReadInt32();
        }


        private static void Write(RPC.Equipment.PurchaseQuotesPackError a, ProtoWriter b)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32((int)a, b);
        }

        private static RPC.Equipment.PurchaseQuotesPackError Read(RPC.Equipment.PurchaseQuotesPackError a, ProtoReader b)
        {
            return (RPC.Equipment.PurchaseQuotesPackError)b.ReadInt32();
        }


        private static void Write(RPC.Rooms.PurchaseThemeError a, ProtoWriter b)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32((int)a, b);
        }

        private static RPC.Rooms.PurchaseThemeError Read(RPC.Rooms.PurchaseThemeError a, ProtoReader b)
        {
            return (RPC.Rooms.PurchaseThemeError)b.ReadInt32();
        }


        private static void Write(RPC.Character.BuyCharacterByAdsError a, ProtoWriter b)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32((int)a, b);
        }

        private static RPC.Character.BuyCharacterByAdsError Read(RPC.Character.BuyCharacterByAdsError a, ProtoReader b)
        {
            return (RPC.Character.BuyCharacterByAdsError)b.ReadInt32();
        }


        private static void Write(RPC.Character.RentCharacterError a, ProtoWriter b)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32((int)a, b);
        }

        private static RPC.Character.RentCharacterError Read(RPC.Character.RentCharacterError a, ProtoReader b)
        {
            return (RPC.Character.RentCharacterError)b.ReadInt32();
        }


        private static void Write(RPC.Gacha.RollGachaError a, ProtoWriter b)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32((int)a, b);
        }

        private static RPC.Gacha.RollGachaError Read(RPC.Gacha.RollGachaError a, ProtoReader b)
        {
            return (RPC.Gacha.RollGachaError)b.ReadInt32();
        }


        private static void Write(RPC.Gacha.ClaimFreeRollsError a, ProtoWriter b)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32((int)a, b);
        }

        private static RPC.Gacha.ClaimFreeRollsError Read(RPC.Gacha.ClaimFreeRollsError a, ProtoReader b)
        {
            return (RPC.Gacha.ClaimFreeRollsError)b.ReadInt32();
        }


        private static void Write(RPC.Rooms.RoomClaimRewardError a, ProtoWriter b)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32((int)a, b);
        }

        private static RPC.Rooms.RoomClaimRewardError Read(RPC.Rooms.RoomClaimRewardError a, ProtoReader b)
        {
            return (RPC.Rooms.RoomClaimRewardError)b.ReadInt32();
        }


        private static void Write(RPC.Character.Attributes.RefreshCharacterAttributeError a, ProtoWriter b)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32((int)a, b);
        }

        private static RPC.Character.Attributes.RefreshCharacterAttributeError Read(RPC.Character.Attributes.RefreshCharacterAttributeError a, ProtoReader b)
        {
            return (RPC.Character.Attributes.RefreshCharacterAttributeError)b.ReadInt32();
        }


        private static void Write(RPC.Character.Attributes.InstantUpgradeAttributeError a, ProtoWriter b)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32((int)a, b);
        }

        private static RPC.Character.Attributes.InstantUpgradeAttributeError Read(RPC.Character.Attributes.InstantUpgradeAttributeError a, ProtoReader b)
        {
            return (RPC.Character.Attributes.InstantUpgradeAttributeError)b.ReadInt32();
        }


        /// <summary>
        /// Although the name says result rather than error, it uses the same field-1 varint layout,
        /// and a value of 0 is still written.
        /// </summary>
        private static void Write(RPC.Social.ClaimSocialRewardResult a, ProtoWriter b)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32((int)a, b);
        }

        private static RPC.Social.ClaimSocialRewardResult Read(RPC.Social.ClaimSocialRewardResult a, ProtoReader b)
        {
            return (RPC.Social.ClaimSocialRewardResult)b.ReadInt32();
        }


        private static void Write(RPC.Social.SocialRewardError a, ProtoWriter b)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32((int)a, b);
        }

        private static RPC.Social.SocialRewardError Read(RPC.Social.SocialRewardError a, ProtoReader b)
        {
            return (RPC.Social.SocialRewardError)b.ReadInt32();
        }


        /// <summary>
        /// Writes the prize's two fields in ascending field-number order. PBPopcorn's writer calls
        /// this method for each list element, inside a sub-item it has already opened.
        /// </summary>
        private static void Write(PBGame.PBPopcornPrize a, ProtoWriter b)
        {
            // Compares the exact runtime type, so any subclass instance is rejected by
            // ThrowUnexpectedSubtype and is not written with only the base fields.
            if (a.GetType() != typeof(PBGame.PBPopcornPrize))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(PBGame.PBPopcornPrize), a.GetType());
            }
            // A null Currency leaves field 1 out completely. Any non-null string is written
            // length-delimited, and a reader that starts from a new object then leaves Currency at
            // its default.
            string value = a.Currency;
            if (value != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                ProtoWriter.WriteString(value, b);
            }
            // An Amount of 0 is not written. An Amount of 5 becomes header 0x10 ((2 << 3) | 0)
            // followed by 0x05.
            int value2 = a.Amount;
            if (value2 != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
                ProtoWriter.WriteInt32(value2, b);
            }
        }

        /// <summary>
        /// Fills the object passed in, or a new one when it is null. Fields missing from the data
        /// keep their current values, so passing an existing prize merges into it rather than
        /// replacing it.
        /// </summary>
        private static PBGame.PBPopcornPrize Read(PBGame.PBPopcornPrize a, ProtoReader b)
        {
            int num;
            // ReadFieldHeader returns 0 at the end of the current message or sub-item, and the
            // loop stops there.
            while ((num = b.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        // Creates the instance only when the first field arrives. NoteObject
                        // registers it with the reader before any field is stored.
                        if (a == null)
                        {
                            object v = new PBGame.PBPopcornPrize();
                            ProtoReader.NoteObject(v, b);
                            a = (PBGame.PBPopcornPrize)v;
                        }
                        {
                            string currency = b.ReadString();
                            // Replaces Currency only when a non-null string was read, so an
                            // existing value is not cleared.
                            if (currency != null)
                            {
                                a.Currency = currency;
                            }
                        }
                        continue;
                    case 2:
                        if (a == null)
                        {
                            object v = new PBGame.PBPopcornPrize();
                            ProtoReader.NoteObject(v, b);
                            a = (PBGame.PBPopcornPrize)v;
                        }
                        a.Amount = (int)b.ReadInt32();
                        continue;
                }
                // An unknown field number still forces an instance to exist. SkipField then
                // discards its payload, so data with extra fields still decodes.
                if (a == null)
                {
                    object v = new PBGame.PBPopcornPrize();
                    ProtoReader.NoteObject(v, b);
                    a = (PBGame.PBPopcornPrize)v;
                }
                b.SkipField();
            }
            // A message with no fields still yields a new prize, so this method never returns
            // null. PBPopcorn's list reader relies on this because it passes null for every
            // element.
            if (a == null)
            {
                object v = new PBGame.PBPopcornPrize();
                ProtoReader.NoteObject(v, b);
                a = (PBGame.PBPopcornPrize)v;
            }
            return a;
        }


        private static void Write(RPC.Popcorn.StartPopcornEventError a, ProtoWriter b)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32((int)a, b);
        }

        private static RPC.Popcorn.StartPopcornEventError Read(RPC.Popcorn.StartPopcornEventError a, ProtoReader b)
        {
            return (RPC.Popcorn.StartPopcornEventError)b.ReadInt32();
        }


        private static void Write(RPC.Popcorn.WatchPopcornVideoError a, ProtoWriter b)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32((int)a, b);
        }

        private static RPC.Popcorn.WatchPopcornVideoError Read(RPC.Popcorn.WatchPopcornVideoError a, ProtoReader b)
        {
            return (RPC.Popcorn.WatchPopcornVideoError)b.ReadInt32();
        }


        private static void Write(RPC.Gacha.WatchGachaVideoError a, ProtoWriter b)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32((int)a, b);
        }

        private static RPC.Gacha.WatchGachaVideoError Read(RPC.Gacha.WatchGachaVideoError a, ProtoReader b)
        {
            return (RPC.Gacha.WatchGachaVideoError)b.ReadInt32();
        }


        /// <summary>
        /// Writes fields 1, 2 and 5 through 12. Numbers 3 and 4 are never produced here, and the
        /// reader skips them like any other unknown field.
        /// </summary>
        private static void Write(PBGame.PBGacha a, ProtoWriter b)
        {
            if (a.GetType() != typeof(PBGame.PBGacha))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(PBGame.PBGacha), a.GetType());
            }
            int value = a.RouletteRandomSeed;
            if (value != 0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
                ProtoWriter.WriteInt32(value, b);
            }
            // Doubles use Fixed64 and take eight bytes whatever their value. The != 0.0 test also
            // skips -0.0, because -0.0 == 0.0, while NaN compares unequal and is written.
            double value2 = a.NextFreeRollTime;
            if (value2 != 0.0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Fixed64, b);
                ProtoWriter.WriteDouble(value2, b);
            }
            // The roll counters follow the zero-omitting rule, so a player with no bronze rolls
            // adds no bytes for field 5.
            int value3 = a.TotalBronzeRolls;
            if (value3 != 0)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
                ProtoWriter.WriteInt32(value3, b);
            }
            int value4 = a.TotalSilverRolls;
            if (value4 != 0)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
                ProtoWriter.WriteInt32(value4, b);
            }
            int value5 = a.TotalGoldenRolls;
            if (value5 != 0)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
                ProtoWriter.WriteInt32(value5, b);
            }
            double value6 = a.LastTimeAdsWatched;
            if (value6 != 0.0)
            {
                ProtoWriter.WriteFieldHeader(8, WireType.Fixed64, b);
                ProtoWriter.WriteDouble(value6, b);
            }
            int value7 = a.FreeRollsEarnedByAds;
            if (value7 != 0)
            {
                ProtoWriter.WriteFieldHeader(9, WireType.Variant, b);
                ProtoWriter.WriteInt32(value7, b);
            }
            double value8 = a.LastFreeRollTimestamp;
            if (value8 != 0.0)
            {
                ProtoWriter.WriteFieldHeader(10, WireType.Fixed64, b);
                ProtoWriter.WriteDouble(value8, b);
            }
            double value9 = a.NextAdsTimestamp;
            if (value9 != 0.0)
            {
                ProtoWriter.WriteFieldHeader(11, WireType.Fixed64, b);
                ProtoWriter.WriteDouble(value9, b);
            }
            int value10 = a.FreeRollsEarned;
            if (value10 != 0)
            {
                ProtoWriter.WriteFieldHeader(12, WireType.Variant, b);
                ProtoWriter.WriteInt32(value10, b);
            }
        }

        /// <summary>
        /// Reads into an existing gacha state or a new one. Each recognised field overwrites its
        /// property, and properties that are absent from the data are left as they were.
        /// </summary>
        private static PBGame.PBGacha Read(PBGame.PBGacha a, ProtoReader b)
        {
            int num;
            while ((num = b.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (a == null)
                        {
                            object v = new PBGame.PBGacha();
                            ProtoReader.NoteObject(v, b);
                            a = (PBGame.PBGacha)v;
                        }
                        a.RouletteRandomSeed = (int)b.ReadInt32();
                        continue;
                    case 2:
                        if (a == null)
                        {
                            object v = new PBGame.PBGacha();
                            ProtoReader.NoteObject(v, b);
                            a = (PBGame.PBGacha)v;
                        }
                        // Field 2 arrives with header 0x11 ((2 << 3) | 1). ReadDouble takes the
                        // eight raw bytes that WriteDouble produced.
                        a.NextFreeRollTime = b.ReadDouble();
                        continue;
                    case 5:
                        if (a == null)
                        {
                            object v = new PBGame.PBGacha();
                            ProtoReader.NoteObject(v, b);
                            a = (PBGame.PBGacha)v;
                        }
                        a.TotalBronzeRolls = (int)b.ReadInt32();
                        continue;
                    case 6:
                        if (a == null)
                        {
                            object v = new PBGame.PBGacha();
                            ProtoReader.NoteObject(v, b);
                            a = (PBGame.PBGacha)v;
                        }
                        a.TotalSilverRolls = (int)b.ReadInt32();
                        continue;
                    case 7:
                        if (a == null)
                        {
                            object v = new PBGame.PBGacha();
                            ProtoReader.NoteObject(v, b);
                            a = (PBGame.PBGacha)v;
                        }
                        a.TotalGoldenRolls = (int)b.ReadInt32();
                        continue;
                    case 8:
                        if (a == null)
                        {
                            object v = new PBGame.PBGacha();
                            ProtoReader.NoteObject(v, b);
                            a = (PBGame.PBGacha)v;
                        }
                        a.LastTimeAdsWatched = b.ReadDouble();
                        continue;
                    case 9:
                        if (a == null)
                        {
                            object v = new PBGame.PBGacha();
                            ProtoReader.NoteObject(v, b);
                            a = (PBGame.PBGacha)v;
                        }
                        a.FreeRollsEarnedByAds = (int)b.ReadInt32();
                        continue;
                    case 10:
                        if (a == null)
                        {
                            object v = new PBGame.PBGacha();
                            ProtoReader.NoteObject(v, b);
                            a = (PBGame.PBGacha)v;
                        }
                        a.LastFreeRollTimestamp = b.ReadDouble();
                        continue;
                    case 11:
                        if (a == null)
                        {
                            object v = new PBGame.PBGacha();
                            ProtoReader.NoteObject(v, b);
                            a = (PBGame.PBGacha)v;
                        }
                        a.NextAdsTimestamp = b.ReadDouble();
                        continue;
                    case 12:
                        if (a == null)
                        {
                            object v = new PBGame.PBGacha();
                            ProtoReader.NoteObject(v, b);
                            a = (PBGame.PBGacha)v;
                        }
                        a.FreeRollsEarned = (int)b.ReadInt32();
                        continue;
                }
                // Field numbers 3 and 4 and any other unknown numbers end up here and are skipped
                // after an instance is made.
                if (a == null)
                {
                    object v = new PBGame.PBGacha();
                    ProtoReader.NoteObject(v, b);
                    a = (PBGame.PBGacha)v;
                }
                b.SkipField();
            }
            // An empty message returns a new default gacha object, not null.
            if (a == null)
            {
                object v = new PBGame.PBGacha();
                ProtoReader.NoteObject(v, b);
                a = (PBGame.PBGacha)v;
            }
            return a;
        }


        private static void Write(RPC.Match.GetMatchResultError a, ProtoWriter b)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32((int)a, b);
        }

        private static RPC.Match.GetMatchResultError Read(RPC.Match.GetMatchResultError a, ProtoReader b)
        {
            return (RPC.Match.GetMatchResultError)b.ReadInt32();
        }


        /// <summary>
        /// Writes the popcorn event state after the same exact-type check the other message writers
        /// use. Prize elements are delegated to the PBPopcornPrize writer.
        /// </summary>
        private static void Write(PBGame.PBPopcorn a, ProtoWriter b)
        {
            if (a.GetType() != typeof(PBGame.PBPopcorn))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(PBGame.PBPopcorn), a.GetType());
            }
            // The flags are written only when true. A false value is left out, and a reader that
            // starts from a new object decodes it as false.
            bool value = a.IsActive;
            if (value)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
                ProtoWriter.WriteBoolean(value, b);
            }
            int value2 = a.NumStepsCompleted;
            if (value2 != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
                ProtoWriter.WriteInt32(value2, b);
            }
            // Each prize becomes its own field-3 record. A null list and an empty list both write
            // nothing, so the reader cannot tell them apart.
            List<PBGame.PBPopcornPrize> stepsRewards = a.StepsReward;
            if (stepsRewards != null)
            {
                List<PBGame.PBPopcornPrize> list = stepsRewards;
                foreach (PBGame.PBPopcornPrize item in list)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, b);
                    // StartSubItem returns a token that EndSubItem uses to close the
                    // length-delimited block around the prize's bytes. The two calls must pair,
                    // with the nested Write in between.
                    SubItemToken token = ProtoWriter.StartSubItem(item, b);
                    Write(item, b);
                    ProtoWriter.EndSubItem(token, b);
                }
            }
            // An EndTime of 0.0 is left out. Any other value takes header 0x21 ((4 << 3) | 1) plus
            // eight bytes.
            double value3 = a.EndTime;
            if (value3 != 0.0)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Fixed64, b);
                ProtoWriter.WriteDouble(value3, b);
            }
            bool value4 = a.Ended;
            if (value4)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
                ProtoWriter.WriteBoolean(value4, b);
            }
            bool value5 = a.FirstEventStarted;
            if (value5)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
                ProtoWriter.WriteBoolean(value5, b);
            }
            bool value6 = a.PayerPriorToFirstEvent;
            if (value6)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
                ProtoWriter.WriteBoolean(value6, b);
            }
        }

        /// <summary>
        /// Reads the popcorn event state, merging into the passed object when there is one. Prize
        /// list entries are appended, not replaced.
        /// </summary>
        private static PBGame.PBPopcorn Read(PBGame.PBPopcorn a, ProtoReader b)
        {
            int num;
            while ((num = b.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (a == null)
                        {
                            object v = new PBGame.PBPopcorn();
                            ProtoReader.NoteObject(v, b);
                            a = (PBGame.PBPopcorn)v;
                        }
                        a.IsActive = b.ReadBoolean();
                        continue;
                    case 2:
                        if (a == null)
                        {
                            object v = new PBGame.PBPopcorn();
                            ProtoReader.NoteObject(v, b);
                            a = (PBGame.PBPopcorn)v;
                        }
                        a.NumStepsCompleted = (int)b.ReadInt32();
                        continue;
                    case 3:
                        if (a == null)
                        {
                            object v = new PBGame.PBPopcorn();
                            ProtoReader.NoteObject(v, b);
                            a = (PBGame.PBPopcorn)v;
                        }
                        {
                            // Reuses the existing StepsReward list when there is one. obj keeps
                            // the original reference so the code can tell later whether a new list
                            // was created.
                            List<PBGame.PBPopcornPrize> value2 = a.StepsReward;
                            List<PBGame.PBPopcornPrize> obj = value2;
                            if (value2 == null)
                            {
                                value2 = new List<PBGame.PBPopcornPrize>();
                            }
                            // Saves the current field number so the loop below keeps reading
                            // elements while the next header carries the same number.
                            int fieldNumber = b.FieldNumber;
                            do
                            {
                                List<PBGame.PBPopcornPrize> obj2 = value2;
                                SubItemToken token = ProtoReader.StartSubItem(b);
                                // Each element is read with a null target, so every prize is a
                                // fresh object. An empty sub-item still adds a prize with default
                                // values.
                                PBGame.PBPopcornPrize value3 = Read((PBGame.PBPopcornPrize)null, b);
                                ProtoReader.EndSubItem(token, b);
                                obj2.Add(value3);
                            } while (b.TryReadFieldHeader(fieldNumber));
                            // If the original list was reused, it has already been filled in place
                            // and is not assigned again. Only a list created here is stored into
                            // StepsReward.
                            obj = ((obj == value2) ? null : value2);
                            if (obj != null)
                            {
                                a.StepsReward = obj;
                            }
                        }
                        continue;
                    case 4:
                        if (a == null)
                        {
                            object v = new PBGame.PBPopcorn();
                            ProtoReader.NoteObject(v, b);
                            a = (PBGame.PBPopcorn)v;
                        }
                        // Reads the eight raw bytes into EndTime. A zero EndTime never arrives
                        // from the writer above, so a new object keeps its default.
                        a.EndTime = b.ReadDouble();
                        continue;
                    case 5:
                        if (a == null)
                        {
                            object v = new PBGame.PBPopcorn();
                            ProtoReader.NoteObject(v, b);
                            a = (PBGame.PBPopcorn)v;
                        }
                        a.Ended = b.ReadBoolean();
                        continue;
                    case 6:
                        if (a == null)
                        {
                            object v = new PBGame.PBPopcorn();
                            ProtoReader.NoteObject(v, b);
                            a = (PBGame.PBPopcorn)v;
                        }
                        a.FirstEventStarted = b.ReadBoolean();
                        continue;
                    case 7:
                        if (a == null)
                        {
                            object v = new PBGame.PBPopcorn();
                            ProtoReader.NoteObject(v, b);
                            a = (PBGame.PBPopcorn)v;
                        }
                        a.PayerPriorToFirstEvent = b.ReadBoolean();
                        continue;
                }
                if (a == null)
                {
                    object v = new PBGame.PBPopcorn();
                    ProtoReader.NoteObject(v, b);
                    a = (PBGame.PBPopcorn)v;
                }
                b.SkipField();
            }
            if (a == null)
            {
                object v = new PBGame.PBPopcorn();
                ProtoReader.NoteObject(v, b);
                a = (PBGame.PBPopcorn)v;
            }
            return a;
        }


        /// <summary>
        /// Encodes the gacha event start error as field 1 varint, the same single-field layout used
        /// by every enum in this class.
        /// </summary>
        private static void Write(RPC.Gacha.StartGachaEventError a, ProtoWriter b)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32((int)a, b);
        }

        private static RPC.Gacha.StartGachaEventError Read(RPC.Gacha.StartGachaEventError a, ProtoReader b)
        {
            return (RPC.Gacha.StartGachaEventError)b.ReadInt32();
        }


        /// <summary>
        /// Both character reward errors below also travel as a bare number, so their meaning on the
        /// receiving side depends only on the enum's numbering.
        /// </summary>
        private static void Write(RPC.Character.GetRewardRetireCharacterError a, ProtoWriter b)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32((int)a, b);
        }

        private static RPC.Character.GetRewardRetireCharacterError Read(RPC.Character.GetRewardRetireCharacterError a, ProtoReader b)
        {
            return (RPC.Character.GetRewardRetireCharacterError)b.ReadInt32();
        }


        private static void Write(RPC.Character.GetRewardCompleteCharacterError a, ProtoWriter b)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32((int)a, b);
        }

        private static RPC.Character.GetRewardCompleteCharacterError Read(RPC.Character.GetRewardCompleteCharacterError a, ProtoReader b)
        {
            return (RPC.Character.GetRewardCompleteCharacterError)b.ReadInt32();
        }


        /// <summary>
        /// Writes the skin selection error's number as field 1. Its reader below expects the header
        /// to be read already, as with every other enum pair here.
        /// </summary>
        private static void Write(RPC.Character.SelectSkinError a, ProtoWriter b)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32((int)a, b);
        }

        /// <summary>
        /// Returns the cast value directly. Any int32 the reader yields is accepted as a
        /// SelectSkinError, whether or not it names a member.
        /// </summary>
        private static RPC.Character.SelectSkinError Read(RPC.Character.SelectSkinError a, ProtoReader b)
        {
            return (RPC.Character.SelectSkinError)b.ReadInt32();
        }
}
