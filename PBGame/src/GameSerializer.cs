/*
 * The precompiled protobuf-net model of the PBGame save data: PBPlayerGame, PBPlayer and PBGameState with
 * every record they hold. Same shape as RpcSerializer and ConfigSerializer: each known type has a key,
 * Serialize/Deserialize switch on it to the static Write/Read of that type. Field numbers are the
 * [ProtoMember] numbers of OpenClosePropertyItem.cs. As in the attribute model, zero numbers and null
 * references are left out, and a map entry leaves out a default key or value.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using PBGame;

public sealed partial class GameSerializer : TypeModel
{
    public GameSerializer()
    {}

    private static readonly Dictionary<Type, int> knownTypes = new Dictionary<Type, int>(22);
    static GameSerializer()
    {
        knownTypes.Add(typeof(PBGame.PBGameState), 0);
        knownTypes.Add(typeof(PBGame.PBPlayerGame), 1);
        knownTypes.Add(typeof(PBGame.PlayerValues), 2);
        knownTypes.Add(typeof(PBGame.PBPromotionInfo), 3);
        knownTypes.Add(typeof(PBGame.AchievementsState), 4);
        knownTypes.Add(typeof(PBGame.NotifierStates), 5);
        knownTypes.Add(typeof(PBGame.NotifierState), 6);
        knownTypes.Add(typeof(PBGame.PBPlayer), 7);
        knownTypes.Add(typeof(PBGame.Wallet), 8);
        knownTypes.Add(typeof(KeyValuePair<string, PBGame.PBWalletCurrency>), 9);
        knownTypes.Add(typeof(PBGame.PBWalletCurrency), 10);
        knownTypes.Add(typeof(PBGame.PBEquipmentItem), 11);
        knownTypes.Add(typeof(PBGame.CharacterState), 12);
        knownTypes.Add(typeof(PBGame.CharacterAttributesState), 13);
        knownTypes.Add(typeof(PBGame.Rewards), 14);
        knownTypes.Add(typeof(PBGame.RoomState), 15);
        knownTypes.Add(typeof(PBGame.TimelineProcessState), 16);
        knownTypes.Add(typeof(PBGame.PBPopcorn), 17);
        knownTypes.Add(typeof(PBGame.PBPopcornPrize), 18);
        knownTypes.Add(typeof(PBGame.CharacterFamilyState), 19);
        knownTypes.Add(typeof(PBGame.PBGacha), 20);
        knownTypes.Add(typeof(PBGame.PBIAPRecord), 21);
    }

    protected override int GetKeyImpl(Type type)
    {
        int result;
        if (GameSerializer.knownTypes.TryGetValue(type, out result))
        {
            return result;
        }
        return -1;
    }

    protected override void Serialize(int key, object value, ProtoWriter dest)
    {
        switch (key)
        {
        case 0: Write((PBGameState)value, dest); return;
        case 1: Write((PBPlayerGame)value, dest); return;
        case 2: Write((PlayerValues)value, dest); return;
        case 3: Write((PBPromotionInfo)value, dest); return;
        case 4: Write((AchievementsState)value, dest); return;
        case 5: Write((NotifierStates)value, dest); return;
        case 6: Write((NotifierState)value, dest); return;
        case 7: Write((PBPlayer)value, dest); return;
        case 8: Write((Wallet)value, dest); return;
        case 9: Write((KeyValuePair<string, PBWalletCurrency>)value, dest); return;
        case 10: Write((PBWalletCurrency)value, dest); return;
        case 11: Write((PBEquipmentItem)value, dest); return;
        case 12: Write((CharacterState)value, dest); return;
        case 13: Write((CharacterAttributesState)value, dest); return;
        case 14: Write((Rewards)value, dest); return;
        case 15: Write((RoomState)value, dest); return;
        case 16: Write((TimelineProcessState)value, dest); return;
        case 17: Write((PBPopcorn)value, dest); return;
        case 18: Write((PBPopcornPrize)value, dest); return;
        case 19: Write((CharacterFamilyState)value, dest); return;
        case 20: Write((PBGacha)value, dest); return;
        case 21: Write((PBIAPRecord)value, dest); return;
        default: return;
        }
    }

    protected override object Deserialize(int key, object value, ProtoReader source)
    {
        switch (key)
        {
        case 0: return Read((PBGameState)value, source);
        case 1: return Read((PBPlayerGame)value, source);
        case 2: return Read((PlayerValues)value, source);
        case 3: return Read((PBPromotionInfo)value, source);
        case 4: return Read((AchievementsState)value, source);
        case 5: return Read((NotifierStates)value, source);
        case 6: return Read((NotifierState)value, source);
        case 7: return Read((PBPlayer)value, source);
        case 8: return Read((Wallet)value, source);
        case 9: return Read(value == null ? default(KeyValuePair<string, PBWalletCurrency>) : (KeyValuePair<string, PBWalletCurrency>)value, source);
        case 10: return Read((PBWalletCurrency)value, source);
        case 11: return Read((PBEquipmentItem)value, source);
        case 12: return Read((CharacterState)value, source);
        case 13: return Read((CharacterAttributesState)value, source);
        case 14: return Read((Rewards)value, source);
        case 15: return Read((RoomState)value, source);
        case 16: return Read((TimelineProcessState)value, source);
        case 17: return Read((PBPopcorn)value, source);
        case 18: return Read((PBPopcornPrize)value, source);
        case 19: return Read((CharacterFamilyState)value, source);
        case 20: return Read((PBGacha)value, source);
        case 21: return Read((PBIAPRecord)value, source);
        default: return null;
        }
    }

    private static void Write(PBGameState obj, ProtoWriter dest)
    {
        Message(1, obj.Player, Write, dest);
        Message(2, obj.Game, Write, dest);
    }

    private static PBGameState Read(PBGameState obj, ProtoReader source)
    {
        obj = Create(obj, source);
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
            case 1: obj.Player = Message(obj.Player, Read, source); break;
            case 2: obj.Game = Message(obj.Game, Read, source); break;
            default: source.SkipField(); break;
            }
        }
        return obj;
    }

    private static void Write(PBPlayerGame obj, ProtoWriter dest)
    {
        Field(1, obj.SaveTime, dest);
        Field(2, obj.SaveNumber, dest);
        Repeated(3, obj.Gang, Field, dest);
        Message(4, obj.PlayerValues, Write, dest);
        Map(5, obj.Promotions, Key, (v, w) => Message(2, v, Write, w), dest);
        Field(6, obj.AdsEnabled, dest);
        Repeated(7, obj.AchievementsStates, (f, v, w) => Message(f, v, Write, w), dest);
        Message(8, obj.MainMenuNotifiers, Write, dest);
        Field(9, obj.HasPlayedTutorial, dest);
        Field(10, obj.HasShownSocialColletModal, dest);
    }

    private static PBPlayerGame Read(PBPlayerGame obj, ProtoReader source)
    {
        obj = Create(obj, source);
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
            case 1: obj.SaveTime = source.ReadDouble(); break;
            case 2: obj.SaveNumber = source.ReadInt32(); break;
            case 3: (obj.Gang ?? (obj.Gang = new List<string>())).Add(source.ReadString()); break;
            case 4: obj.PlayerValues = Message(obj.PlayerValues, Read, source); break;
            case 5: obj.Promotions = Entry(obj.Promotions, "", null, Read, (v, r) => Message(v, Read, r), source); break;
            case 6: obj.AdsEnabled = source.ReadBoolean(); break;
            case 7: (obj.AchievementsStates ?? (obj.AchievementsStates = new List<AchievementsState>())).Add(Message((AchievementsState)null, Read, source)); break;
            case 8: obj.MainMenuNotifiers = Message(obj.MainMenuNotifiers, Read, source); break;
            case 9: obj.HasPlayedTutorial = source.ReadBoolean(); break;
            case 10: obj.HasShownSocialColletModal = source.ReadBoolean(); break;
            default: source.SkipField(); break;
            }
        }
        return obj;
    }

    private static void Write(PlayerValues obj, ProtoWriter dest)
    {
        Field(1, obj.PlayerMatches, dest);
        Field(2, obj.OneVsOneDeathMatchConsecutiveWins, dest);
        Field(3, obj.FourPlayersDeathMatchConsecutiveWins, dest);
        Field(4, obj.OneVsOneHotPotatoConsecutiveWins, dest);
        Field(5, obj.FourPlayersHotPotatoConsecutiveWins, dest);
        Field(6, obj.CTFConsecutiveWins, dest);
        Field(7, obj.SessionNumber, dest);
        Field(8, obj.DaySessionNumber, dest);
        Field(9, obj.DayOfSessionNumber, dest);
        Field(10, obj.IsAppRated, dest);
        Field(11, obj.IsAppLikeFB, dest);
        Field(12, obj.WinsTotal, dest);
        Field(13, obj.DeathmatchWinsTotalCounter, dest);
        Field(14, obj.PerfectWinsCounter, dest);
        Field(15, obj.CTFWinsTotalCounter, dest);
        Field(16, obj.CTFWinsWithFriendsTotalCounter, dest);
        Field(17, obj.HotPotatoWinsTotalCounter, dest);
        Field(18, obj.HotPotatoWinsWithFiendsTotalCounter, dest);
        Field(21, obj.FlagsCollectedCounter, dest);
        Field(22, obj.FlagsRecapturedCounter, dest);
        Field(23, obj.KillWithFlagCarryCounter, dest);
        Field(24, obj.ConsecutiveAvoidReceivingPotatoCounter, dest);
        Field(25, obj.StunsTotalCounter, dest);
        Field(26, obj.StunPlayerWithPotatoCounter, dest);
        Field(30, obj.ChickenRideKillingCounter, dest);
        Field(31, obj.ChickenRiderRipperCounter, dest);
        Field(32, obj.EndGameOnChickenCounter, dest);
        Field(33, obj.NoDoubleJumpKillingCounter, dest);
        Field(34, obj.RopeSwingingCounter, dest);
        Field(35, obj.MatchesWOHazardDeathCounter, dest);
        Field(36, obj.MatchesWOChickenRideCounter, dest);
        Field(37, obj.DoubleKillCounterCounter, dest);
        Field(38, obj.TrippleKillCounterCounter, dest);
        Field(39, obj.SuccessfulTauntCounter, dest);
        Field(40, obj.GamesSinceGachaCharacterCounter, dest);
        Field(41, obj.LastCharacterFromGacha, dest);
        Field(43, obj.FriendsInviteCounter, dest);
    }

    private static PlayerValues Read(PlayerValues obj, ProtoReader source)
    {
        obj = Create(obj, source);
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
            case 1: obj.PlayerMatches = source.ReadInt64(); break;
            case 2: obj.OneVsOneDeathMatchConsecutiveWins = source.ReadInt64(); break;
            case 3: obj.FourPlayersDeathMatchConsecutiveWins = source.ReadInt64(); break;
            case 4: obj.OneVsOneHotPotatoConsecutiveWins = source.ReadInt64(); break;
            case 5: obj.FourPlayersHotPotatoConsecutiveWins = source.ReadInt64(); break;
            case 6: obj.CTFConsecutiveWins = source.ReadInt64(); break;
            case 7: obj.SessionNumber = source.ReadInt32(); break;
            case 8: obj.DaySessionNumber = source.ReadInt32(); break;
            case 9: obj.DayOfSessionNumber = source.ReadInt32(); break;
            case 10: obj.IsAppRated = source.ReadBoolean(); break;
            case 11: obj.IsAppLikeFB = source.ReadBoolean(); break;
            case 12: obj.WinsTotal = source.ReadInt64(); break;
            case 13: obj.DeathmatchWinsTotalCounter = source.ReadInt64(); break;
            case 14: obj.PerfectWinsCounter = source.ReadInt64(); break;
            case 15: obj.CTFWinsTotalCounter = source.ReadInt64(); break;
            case 16: obj.CTFWinsWithFriendsTotalCounter = source.ReadInt64(); break;
            case 17: obj.HotPotatoWinsTotalCounter = source.ReadInt64(); break;
            case 18: obj.HotPotatoWinsWithFiendsTotalCounter = source.ReadInt64(); break;
            case 21: obj.FlagsCollectedCounter = source.ReadInt64(); break;
            case 22: obj.FlagsRecapturedCounter = source.ReadInt64(); break;
            case 23: obj.KillWithFlagCarryCounter = source.ReadInt64(); break;
            case 24: obj.ConsecutiveAvoidReceivingPotatoCounter = source.ReadInt64(); break;
            case 25: obj.StunsTotalCounter = source.ReadInt64(); break;
            case 26: obj.StunPlayerWithPotatoCounter = source.ReadInt64(); break;
            case 30: obj.ChickenRideKillingCounter = source.ReadInt64(); break;
            case 31: obj.ChickenRiderRipperCounter = source.ReadInt64(); break;
            case 32: obj.EndGameOnChickenCounter = source.ReadInt64(); break;
            case 33: obj.NoDoubleJumpKillingCounter = source.ReadInt64(); break;
            case 34: obj.RopeSwingingCounter = source.ReadSingle(); break;
            case 35: obj.MatchesWOHazardDeathCounter = source.ReadInt64(); break;
            case 36: obj.MatchesWOChickenRideCounter = source.ReadInt64(); break;
            case 37: obj.DoubleKillCounterCounter = source.ReadInt64(); break;
            case 38: obj.TrippleKillCounterCounter = source.ReadInt64(); break;
            case 39: obj.SuccessfulTauntCounter = source.ReadInt64(); break;
            case 40: obj.GamesSinceGachaCharacterCounter = source.ReadInt64(); break;
            case 41: obj.LastCharacterFromGacha = source.ReadString(); break;
            case 43: obj.FriendsInviteCounter = source.ReadInt64(); break;
            default: source.SkipField(); break;
            }
        }
        return obj;
    }

    private static void Write(PBPromotionInfo obj, ProtoWriter dest)
    {
        Field(1, obj.Start, dest);
        Field(2, obj.Count, dest);
        Field(3, obj.ActionCounter, dest);
    }

    private static PBPromotionInfo Read(PBPromotionInfo obj, ProtoReader source)
    {
        obj = Create(obj, source);
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
            case 1: obj.Start = source.ReadDouble(); break;
            case 2: obj.Count = source.ReadInt64(); break;
            case 3: obj.ActionCounter = source.ReadInt64(); break;
            default: source.SkipField(); break;
            }
        }
        return obj;
    }

    private static void Write(AchievementsState obj, ProtoWriter dest)
    {
        Field(1, obj.AchievementUid, dest);
        Field(2, obj.StateCode, dest);
        Field(3, obj.AccomplishedTimeStamp, dest);
        Field(4, obj.StateData, dest);
    }

    private static AchievementsState Read(AchievementsState obj, ProtoReader source)
    {
        obj = Create(obj, source);
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
            case 1: obj.AchievementUid = source.ReadString(); break;
            case 2: obj.StateCode = source.ReadInt32(); break;
            case 3: obj.AccomplishedTimeStamp = source.ReadDouble(); break;
            case 4: obj.StateData = source.ReadString(); break;
            default: source.SkipField(); break;
            }
        }
        return obj;
    }

    private static void Write(NotifierStates obj, ProtoWriter dest)
    {
        Map(1, obj.Notifiers, Key, (v, w) => Message(2, v, Write, w), dest);
    }

    private static NotifierStates Read(NotifierStates obj, ProtoReader source)
    {
        obj = Create(obj, source);
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            if (field == 1) obj.Notifiers = Entry(obj.Notifiers, 0, null, Read, (v, r) => Message(v, Read, r), source);
            else source.SkipField();
        }
        return obj;
    }

    private static void Write(NotifierState obj, ProtoWriter dest)
    {
        Field(1, obj.ModuleMenuOpened, dest);
        Field(2, obj.ModuleUpdatesCount, dest);
    }

    private static NotifierState Read(NotifierState obj, ProtoReader source)
    {
        obj = Create(obj, source);
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
            case 1: obj.ModuleMenuOpened = source.ReadBoolean(); break;
            case 2: obj.ModuleUpdatesCount = source.ReadInt32(); break;
            default: source.SkipField(); break;
            }
        }
        return obj;
    }
}
