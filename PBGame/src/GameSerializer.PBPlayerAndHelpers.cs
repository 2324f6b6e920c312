/*
 * GameSerializer, second piece: PBPlayer and the records it holds, then the field helpers that every
 * Write/Read of this model shares. A map is written as one entry per pair under the map's field number,
 * each entry a sub-message with the key as field 1 and the value as field 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using PBGame;

public sealed partial class GameSerializer : TypeModel
{
    private static void Write(PBPlayer obj, ProtoWriter dest)
    {
        Map(1, obj.Wallet, Key, (v, w) => Message(2, v, Write, w), dest);
        Repeated(2, obj.CharactersOwned, Field, dest);
        Map(3, obj.EquippableItems, Key, (v, w) => Message(2, v, Write, w), dest);
        Field(4, obj.Level, dest);
        Field(5, obj.ExtraXP, dest);
        Map(6, obj.LastEquippedItems, Key, Value, dest);
        Repeated(7, obj.RoomsOwned, Field, dest);
        Map(8, obj.CharacterStates, Key, (v, w) => Message(2, v, Write, w), dest);
        Repeated(9, obj.QuotePacksOwned, Field, dest);
        Message(10, obj.RewardsSet, Write, dest);
        Map(11, obj.RoomStates, Key, (v, w) => Message(2, v, Write, w), dest);
        Map(12, obj.TimelineProcessStates, Key, (v, w) => Message(2, v, Write, w), dest);
        Map(13, obj.ItemInventory, Key, Value, dest);
        Repeated(14, obj.VisualThemesOwned, Field, dest);
        Field(15, obj.LastBronzeTicketTimestamp, dest);
        Field(16, obj.LastAdTimestamp, dest);
        Message(17, obj.Popcorn, Write, dest);
        Field(18, obj.AdsPendingToProcess, dest);
        Map(19, obj.CharacterFamilyStates, Key, (v, w) => Message(2, v, Write, w), dest);
        Message(20, obj.Gacha, Write, dest);
        Map(21, obj.ArenaSequenceIndex, Key, Value, dest);
        Repeated(22, obj.IAPHistory, (f, v, w) => Message(f, v, Write, w), dest);
        Field(23, obj.TotalIAPUSD, dest);
        Field(24, obj.MaxIAPUSD, dest);
        Field(25, obj.MaxIAPBought, dest);
    }

    private static PBPlayer Read(PBPlayer obj, ProtoReader source)
    {
        obj = Create(obj, source);
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
            case 1: Entry(obj.Wallet ?? (obj.Wallet = new Wallet()), "", null, Read, (v, r) => Message(v, Read, r), source); break;
            case 2: (obj.CharactersOwned ?? (obj.CharactersOwned = new List<string>())).Add(source.ReadString()); break;
            case 3: obj.EquippableItems = Entry(obj.EquippableItems, 0, null, Read, (v, r) => Message(v, Read, r), source); break;
            case 4: obj.Level = source.ReadSingle(); break;
            case 5: obj.ExtraXP = source.ReadInt64(); break;
            case 6: obj.LastEquippedItems = Entry(obj.LastEquippedItems, 0, "", Read, Read, source); break;
            case 7: (obj.RoomsOwned ?? (obj.RoomsOwned = new List<string>())).Add(source.ReadString()); break;
            case 8: obj.CharacterStates = Entry(obj.CharacterStates, "", null, Read, (v, r) => Message(v, Read, r), source); break;
            case 9: (obj.QuotePacksOwned ?? (obj.QuotePacksOwned = new List<string>())).Add(source.ReadString()); break;
            case 10: obj.RewardsSet = Message(obj.RewardsSet, Read, source); break;
            case 11: obj.RoomStates = Entry(obj.RoomStates, "", null, Read, (v, r) => Message(v, Read, r), source); break;
            case 12: obj.TimelineProcessStates = Entry(obj.TimelineProcessStates, "", null, Read, (v, r) => Message(v, Read, r), source); break;
            case 13: obj.ItemInventory = Entry(obj.ItemInventory, "", 0, Read, Read, source); break;
            case 14: (obj.VisualThemesOwned ?? (obj.VisualThemesOwned = new List<string>())).Add(source.ReadString()); break;
            case 15: obj.LastBronzeTicketTimestamp = source.ReadInt32(); break;
            case 16: obj.LastAdTimestamp = source.ReadInt32(); break;
            case 17: obj.Popcorn = Message(obj.Popcorn, Read, source); break;
            case 18: obj.AdsPendingToProcess = source.ReadInt32(); break;
            case 19: obj.CharacterFamilyStates = Entry(obj.CharacterFamilyStates, "", null, Read, (v, r) => Message(v, Read, r), source); break;
            case 20: obj.Gacha = Message(obj.Gacha, Read, source); break;
            case 21: obj.ArenaSequenceIndex = Entry(obj.ArenaSequenceIndex, "", 0, Read, Read, source); break;
            case 22: (obj.IAPHistory ?? (obj.IAPHistory = new List<PBIAPRecord>())).Add(Message((PBIAPRecord)null, Read, source)); break;
            case 23: obj.TotalIAPUSD = source.ReadDouble(); break;
            case 24: obj.MaxIAPUSD = source.ReadDouble(); break;
            case 25: obj.MaxIAPBought = source.ReadString(); break;
            default: source.SkipField(); break;
            }
        }
        return obj;
    }

    private static void Write(Wallet obj, ProtoWriter dest)
    {
        Map(1, obj, Key, (v, w) => Message(2, v, Write, w), dest);
    }

    private static Wallet Read(Wallet obj, ProtoReader source)
    {
        obj = Create(obj, source);
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (field == 1) Entry(obj, "", null, Read, (v, r) => Message(v, Read, r), source);
            else source.SkipField();
        }
        return obj;
    }

    private static void Write(KeyValuePair<string, PBWalletCurrency> obj, ProtoWriter dest)
    {
        Key(obj.Key, dest);
        Message(2, obj.Value, Write, dest);
    }

    private static KeyValuePair<string, PBWalletCurrency> Read(KeyValuePair<string, PBWalletCurrency> obj, ProtoReader source)
    {
        string key = obj.Key ?? "";
        PBWalletCurrency value = obj.Value;
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
            case 1: key = source.ReadString(); break;
            case 2: value = Message(value, Read, source); break;
            default: source.SkipField(); break;
            }
        }
        return new KeyValuePair<string, PBWalletCurrency>(key, value);
    }

    private static void Write(PBWalletCurrency obj, ProtoWriter dest)
    {
        Field(1, obj.Bought, dest);
        Field(2, obj.Earned, dest);
        Field(3, obj.Spent, dest);
    }

    private static PBWalletCurrency Read(PBWalletCurrency obj, ProtoReader source)
    {
        obj = Create(obj, source);
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
            case 1: obj.Bought = source.ReadInt64(); break;
            case 2: obj.Earned = source.ReadInt64(); break;
            case 3: obj.Spent = source.ReadInt64(); break;
            default: source.SkipField(); break;
            }
        }
        return obj;
    }

    private static void Write(PBEquipmentItem obj, ProtoWriter dest)
    {
        Field(1, obj.Uid, dest);
    }

    private static PBEquipmentItem Read(PBEquipmentItem obj, ProtoReader source)
    {
        obj = Create(obj, source);
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (field == 1) obj.Uid = source.ReadString();
            else source.SkipField();
        }
        return obj;
    }

    private static void Write(CharacterState obj, ProtoWriter dest)
    {
        Field(1, obj.CharacterUid, dest);
        Field(2, obj.Cxp, dest);
        Message(3, obj.Attributes, Write, dest);
        Field(4, obj.SpecialAbilityUnlocked, dest);
        Field(5, obj.SkinOverride, dest);
        Field(6, obj.LastTimeAdWatched, dest);
        Field(7, obj.AdsWatched, dest);
        Field(8, obj.IsRented, dest);
        Field(9, obj.NextTimeAdAvailable, dest);
        Field(10, obj.HasClaimedRetiredBonus, dest);
        Field(11, obj.HasClaimedCompletionBonus, dest);
    }

    private static CharacterState Read(CharacterState obj, ProtoReader source)
    {
        obj = Create(obj, source);
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
            case 1: obj.CharacterUid = source.ReadString(); break;
            case 2: obj.Cxp = source.ReadInt32(); break;
            case 3: obj.Attributes = Message(obj.Attributes, Read, source); break;
            case 4: obj.SpecialAbilityUnlocked = source.ReadBoolean(); break;
            case 5: obj.SkinOverride = source.ReadString(); break;
            case 6: obj.LastTimeAdWatched = source.ReadDouble(); break;
            case 7: obj.AdsWatched = source.ReadInt32(); break;
            case 8: obj.IsRented = source.ReadBoolean(); break;
            case 9: obj.NextTimeAdAvailable = source.ReadDouble(); break;
            case 10: obj.HasClaimedRetiredBonus = source.ReadBoolean(); break;
            case 11: obj.HasClaimedCompletionBonus = source.ReadBoolean(); break;
            default: source.SkipField(); break;
            }
        }
        return obj;
    }

    private static void Write(CharacterAttributesState obj, ProtoWriter dest)
    {
        Field(1, obj.SpeedAttributeLevel, dest);
        Field(2, obj.InvulnerabilityAttributeLevel, dest);
        Field(3, obj.CooldownTimeAttributeLevel, dest);
        Field(4, obj.LookTierAttributeLevel, dest);
    }

    private static CharacterAttributesState Read(CharacterAttributesState obj, ProtoReader source)
    {
        obj = Create(obj, source);
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
            case 1: obj.SpeedAttributeLevel = source.ReadInt32(); break;
            case 2: obj.InvulnerabilityAttributeLevel = source.ReadInt32(); break;
            case 3: obj.CooldownTimeAttributeLevel = source.ReadInt32(); break;
            case 4: obj.LookTierAttributeLevel = source.ReadInt32(); break;
            default: source.SkipField(); break;
            }
        }
        return obj;
    }

    private static void Write(Rewards obj, ProtoWriter dest)
    {
        Map(1, obj.RewardsCollection, Key, Value, dest);
    }

    private static Rewards Read(Rewards obj, ProtoReader source)
    {
        obj = Create(obj, source);
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (field == 1) obj.RewardsCollection = Entry(obj.RewardsCollection, "", false, Read, Read, source);
            else source.SkipField();
        }
        return obj;
    }

    private static void Write(RoomState obj, ProtoWriter dest)
    {
        Field(1, obj.RoomUid, dest);
        Field(2, obj.WinStreak, dest);
        Field(3, obj.SessionCoinsEarned, dest);
        Field(4, obj.isClaimRewardCollected, dest);
        Field(5, obj.LastClaimRewardTimeStamp, dest);
        Field(6, obj.RemainingTime, dest);
        Field(7, obj.EndTime, dest);
    }

    private static RoomState Read(RoomState obj, ProtoReader source)
    {
        obj = Create(obj, source);
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
            case 1: obj.RoomUid = source.ReadString(); break;
            case 2: obj.WinStreak = source.ReadInt32(); break;
            case 3: obj.SessionCoinsEarned = source.ReadInt32(); break;
            case 4: obj.isClaimRewardCollected = source.ReadBoolean(); break;
            case 5: obj.LastClaimRewardTimeStamp = source.ReadDouble(); break;
            case 6: obj.RemainingTime = source.ReadDouble(); break;
            case 7: obj.EndTime = source.ReadDouble(); break;
            default: source.SkipField(); break;
            }
        }
        return obj;
    }

    private static void Write(TimelineProcessState obj, ProtoWriter dest)
    {
        Field(1, obj.Uid, dest);
        Field(2, obj.Type, dest);
        Field(3, obj.TargetUid, dest);
        Field(4, obj.StartTime, dest);
        Field(5, obj.EndTime, dest);
    }

    private static TimelineProcessState Read(TimelineProcessState obj, ProtoReader source)
    {
        obj = Create(obj, source);
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
            case 1: obj.Uid = source.ReadString(); break;
            case 2: obj.Type = source.ReadInt32(); break;
            case 3: obj.TargetUid = source.ReadString(); break;
            case 4: obj.StartTime = source.ReadDouble(); break;
            case 5: obj.EndTime = source.ReadDouble(); break;
            default: source.SkipField(); break;
            }
        }
        return obj;
    }

    private static void Write(PBPopcorn obj, ProtoWriter dest)
    {
        Field(1, obj.IsActive, dest);
        Field(2, obj.NumStepsCompleted, dest);
        Repeated(3, obj.StepsReward, (f, v, w) => Message(f, v, Write, w), dest);
        Field(4, obj.EndTime, dest);
        Field(5, obj.Ended, dest);
        Field(6, obj.FirstEventStarted, dest);
        Field(7, obj.PayerPriorToFirstEvent, dest);
    }

    private static PBPopcorn Read(PBPopcorn obj, ProtoReader source)
    {
        obj = Create(obj, source);
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
            case 1: obj.IsActive = source.ReadBoolean(); break;
            case 2: obj.NumStepsCompleted = source.ReadInt32(); break;
            case 3: (obj.StepsReward ?? (obj.StepsReward = new List<PBPopcornPrize>())).Add(Message((PBPopcornPrize)null, Read, source)); break;
            case 4: obj.EndTime = source.ReadDouble(); break;
            case 5: obj.Ended = source.ReadBoolean(); break;
            case 6: obj.FirstEventStarted = source.ReadBoolean(); break;
            case 7: obj.PayerPriorToFirstEvent = source.ReadBoolean(); break;
            default: source.SkipField(); break;
            }
        }
        return obj;
    }

    private static void Write(PBPopcornPrize obj, ProtoWriter dest)
    {
        Field(1, obj.Currency, dest);
        Field(2, obj.Amount, dest);
    }

    private static PBPopcornPrize Read(PBPopcornPrize obj, ProtoReader source)
    {
        obj = Create(obj, source);
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
            case 1: obj.Currency = source.ReadString(); break;
            case 2: obj.Amount = source.ReadInt32(); break;
            default: source.SkipField(); break;
            }
        }
        return obj;
    }

    private static void Write(CharacterFamilyState obj, ProtoWriter dest)
    {
        Field(1, obj.FamilyUid, dest);
        Repeated(2, obj.OwnedSkinsList, Field, dest);
    }

    private static CharacterFamilyState Read(CharacterFamilyState obj, ProtoReader source)
    {
        obj = Create(obj, source);
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
            case 1: obj.FamilyUid = source.ReadString(); break;
            case 2: (obj.OwnedSkinsList ?? (obj.OwnedSkinsList = new List<string>())).Add(source.ReadString()); break;
            default: source.SkipField(); break;
            }
        }
        return obj;
    }

    private static void Write(PBGacha obj, ProtoWriter dest)
    {
        Field(1, obj.RouletteRandomSeed, dest);
        Field(2, obj.NextFreeRollTime, dest);
        Field(5, obj.TotalBronzeRolls, dest);
        Field(6, obj.TotalSilverRolls, dest);
        Field(7, obj.TotalGoldenRolls, dest);
        Field(8, obj.LastTimeAdsWatched, dest);
        Field(9, obj.FreeRollsEarnedByAds, dest);
        Field(10, obj.LastFreeRollTimestamp, dest);
        Field(11, obj.NextAdsTimestamp, dest);
        Field(12, obj.FreeRollsEarned, dest);
    }

    private static PBGacha Read(PBGacha obj, ProtoReader source)
    {
        obj = Create(obj, source);
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
            case 1: obj.RouletteRandomSeed = source.ReadInt32(); break;
            case 2: obj.NextFreeRollTime = source.ReadDouble(); break;
            case 5: obj.TotalBronzeRolls = source.ReadInt32(); break;
            case 6: obj.TotalSilverRolls = source.ReadInt32(); break;
            case 7: obj.TotalGoldenRolls = source.ReadInt32(); break;
            case 8: obj.LastTimeAdsWatched = source.ReadDouble(); break;
            case 9: obj.FreeRollsEarnedByAds = source.ReadInt32(); break;
            case 10: obj.LastFreeRollTimestamp = source.ReadDouble(); break;
            case 11: obj.NextAdsTimestamp = source.ReadDouble(); break;
            case 12: obj.FreeRollsEarned = source.ReadInt32(); break;
            default: source.SkipField(); break;
            }
        }
        return obj;
    }

    private static void Write(PBIAPRecord obj, ProtoWriter dest)
    {
        Field(1, obj.Uid, dest);
        Field(2, obj.PriceUSD, dest);
        Field(3, obj.Timestamp, dest);
    }

    private static PBIAPRecord Read(PBIAPRecord obj, ProtoReader source)
    {
        obj = Create(obj, source);
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
            case 1: obj.Uid = source.ReadString(); break;
            case 2: obj.PriceUSD = source.ReadDouble(); break;
            case 3: obj.Timestamp = source.ReadDouble(); break;
            default: source.SkipField(); break;
            }
        }
        return obj;
    }

    // Scalar fields: a string is written unless null, a number or bool unless zero/false.
    private static void Field(int field, string value, ProtoWriter dest)
    {
        if (value == null) return;
        ProtoWriter.WriteFieldHeader(field, WireType.String, dest);
        ProtoWriter.WriteString(value, dest);
    }

    private static void Field(int field, int value, ProtoWriter dest)
    {
        if (value == 0) return;
        ProtoWriter.WriteFieldHeader(field, WireType.Variant, dest);
        ProtoWriter.WriteInt32(value, dest);
    }

    private static void Field(int field, long value, ProtoWriter dest)
    {
        if (value == 0L) return;
        ProtoWriter.WriteFieldHeader(field, WireType.Variant, dest);
        ProtoWriter.WriteInt64(value, dest);
    }

    private static void Field(int field, bool value, ProtoWriter dest)
    {
        if (!value) return;
        ProtoWriter.WriteFieldHeader(field, WireType.Variant, dest);
        ProtoWriter.WriteBoolean(value, dest);
    }

    private static void Field(int field, float value, ProtoWriter dest)
    {
        if (value == 0f) return;
        ProtoWriter.WriteFieldHeader(field, WireType.Fixed32, dest);
        ProtoWriter.WriteSingle(value, dest);
    }

    private static void Field(int field, double value, ProtoWriter dest)
    {
        if (value == 0d) return;
        ProtoWriter.WriteFieldHeader(field, WireType.Fixed64, dest);
        ProtoWriter.WriteDouble(value, dest);
    }

    // A nested record: length-prefixed sub-message, left out when null.
    private static void Message<T>(int field, T value, Action<T, ProtoWriter> write, ProtoWriter dest) where T : class
    {
        if (value == null) return;
        ProtoWriter.WriteFieldHeader(field, WireType.String, dest);
        SubItemToken token = ProtoWriter.StartSubItem(value, dest);
        write(value, dest);
        ProtoWriter.EndSubItem(token, dest);
    }

    private static T Message<T>(T value, Func<T, ProtoReader, T> read, ProtoReader source)
    {
        SubItemToken token = ProtoReader.StartSubItem(source);
        value = read(value, source);
        ProtoReader.EndSubItem(token, source);
        return value;
    }

    private static void Repeated<T>(int field, IEnumerable<T> items, Action<int, T, ProtoWriter> write, ProtoWriter dest)
    {
        if (items == null) return;
        foreach (T item in items) write(field, item, dest);
    }

    // Map entries leave out a default key or value.
    private static void Map<TKey, TValue>(int field, IEnumerable<KeyValuePair<TKey, TValue>> map,
        Action<TKey, ProtoWriter> key, Action<TValue, ProtoWriter> value, ProtoWriter dest)
    {
        if (map == null) return;
        foreach (KeyValuePair<TKey, TValue> pair in map)
        {
            ProtoWriter.WriteFieldHeader(field, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(null, dest);
            key(pair.Key, dest);
            value(pair.Value, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
    }

    private static void Key(string key, ProtoWriter dest) { if (key != "") Field(1, key, dest); }
    private static void Key(int key, ProtoWriter dest) { Field(1, key, dest); }
    private static void Value(string value, ProtoWriter dest) { if (value != "") Field(2, value, dest); }
    private static void Value(int value, ProtoWriter dest) { Field(2, value, dest); }
    private static void Value(bool value, ProtoWriter dest) { Field(2, value, dest); }

    // Reads one map entry into the map (made when missing); key and value start from the given defaults.
    private static Dictionary<TKey, TValue> Entry<TKey, TValue>(Dictionary<TKey, TValue> map, TKey key, TValue value,
        Func<TKey, ProtoReader, TKey> readKey, Func<TValue, ProtoReader, TValue> readValue, ProtoReader source)
    {
        if (map == null) map = new Dictionary<TKey, TValue>();
        SubItemToken token = ProtoReader.StartSubItem(source);
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (field == 1) key = readKey(key, source);
            else if (field == 2) value = readValue(value, source);
            else source.SkipField();
        }
        ProtoReader.EndSubItem(token, source);
        map[key] = value;
        return map;
    }

    private static string Read(string value, ProtoReader source) { return source.ReadString(); }
    private static int Read(int value, ProtoReader source) { return source.ReadInt32(); }
    private static bool Read(bool value, ProtoReader source) { return source.ReadBoolean(); }

    private static T Create<T>(T obj, ProtoReader source) where T : class, new()
    {
        if (obj != null) return obj;
        obj = new T();
        ProtoReader.NoteObject(obj, source);
        return obj;
    }
}
