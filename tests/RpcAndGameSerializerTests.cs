using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using PBConfig;
using PBGame;
using ProtoBuf.Meta;
using RPC.Character;
using RPC.Command;
using Xunit;

public class RpcAndGameSerializerTests
{
    static readonly JsonSerializerOptions Json = new JsonSerializerOptions { IncludeFields = true };

    static string Dump(object o) => JsonSerializer.Serialize(o, o.GetType(), Json);

    static byte[] Bytes(TypeModel model, object o)
    {
        using (var ms = new MemoryStream()) { model.Serialize(ms, o); return ms.ToArray(); }
    }

    static object Back(TypeModel model, byte[] bytes, System.Type type) =>
        model.Deserialize(new MemoryStream(bytes), null, type);

    static CharacterState Character(string uid) => new CharacterState
    {
        CharacterUid = uid, Cxp = 120, SpecialAbilityUnlocked = true, SkinOverride = "skin_red", LastTimeAdWatched = 1.5,
        AdsWatched = 2, IsRented = true, NextTimeAdAvailable = 99.25, HasClaimedRetiredBonus = true, HasClaimedCompletionBonus = true,
        Attributes = new CharacterAttributesState { SpeedAttributeLevel = 1, InvulnerabilityAttributeLevel = 2, CooldownTimeAttributeLevel = 3, LookTierAttributeLevel = 4 },
    };

    static Wallet Wallet()
    {
        var w = new Wallet();
        w["coins"] = new PBWalletCurrency { Bought = 10, Earned = 1000, Spent = 500 };
        w["tickets"] = new PBWalletCurrency { Earned = 3 };
        return w;
    }

    static PBPlayer Player() => new PBPlayer
    {
        Wallet = Wallet(), CharactersOwned = new List<string> { "ninja", "pirate" }, Level = 4.5f, ExtraXP = 300,
        EquippableItems = new Dictionary<int, PBEquipmentItem> { { 0, new PBEquipmentItem { Uid = "shield" } }, { 2, new PBEquipmentItem { Uid = "jump" } } },
        LastEquippedItems = new Dictionary<int, string> { { 1, "shield" }, { 2, "" } }, RoomsOwned = new List<string> { "room_1" },
        CharacterStates = new Dictionary<string, CharacterState> { { "ninja", Character("ninja") }, { "pirate", new CharacterState { CharacterUid = "pirate" } } },
        QuotePacksOwned = new List<string> { "q1" }, RewardsSet = new Rewards { RewardsCollection = { { "fb", true }, { "tw", false } } },
        RoomStates = new Dictionary<string, RoomState> { { "room_1", new RoomState { RoomUid = "room_1", WinStreak = 3, SessionCoinsEarned = 40, isClaimRewardCollected = true, LastClaimRewardTimeStamp = 5, RemainingTime = 6, EndTime = 7 } } },
        TimelineProcessStates = new Dictionary<string, TimelineProcessState> { { "t1", new TimelineProcessState { Uid = "t1", Type = 2, TargetUid = "ninja", StartTime = 10, EndTime = 20 } } },
        ItemInventory = new Dictionary<string, int> { { "shield", 3 }, { "bomb", 0 } }, VisualThemesOwned = new List<string> { "dark" },
        LastBronzeTicketTimestamp = 1700000000, LastAdTimestamp = -5, AdsPendingToProcess = 1,
        Popcorn = new PBPopcorn { IsActive = true, NumStepsCompleted = 2, EndTime = 50, Ended = true, FirstEventStarted = true, PayerPriorToFirstEvent = true,
            StepsReward = new List<PBPopcornPrize> { new PBPopcornPrize { Currency = "coins", Amount = 25 }, new PBPopcornPrize { Currency = "gems" } } },
        CharacterFamilyStates = new Dictionary<string, CharacterFamilyState> { { "ninja", new CharacterFamilyState { FamilyUid = "ninja", OwnedSkinsList = new List<string> { "a", "b" } } } },
        Gacha = new PBGacha { RouletteRandomSeed = 42, NextFreeRollTime = 1.25, TotalBronzeRolls = 5, TotalSilverRolls = 6, TotalGoldenRolls = 7,
            LastTimeAdsWatched = 8, FreeRollsEarnedByAds = 9, LastFreeRollTimestamp = 10, NextAdsTimestamp = 11, FreeRollsEarned = 12 },
        ArenaSequenceIndex = new Dictionary<string, int> { { "arena_1", 2 } },
        IAPHistory = new List<PBIAPRecord> { new PBIAPRecord { Uid = "pack", PriceUSD = 4.99, Timestamp = 123 } },
        TotalIAPUSD = 4.99, MaxIAPUSD = 4.99, MaxIAPBought = "pack",
    };

    static PBPlayerGame Game() => new PBPlayerGame
    {
        SaveTime = 1700000000.5, SaveNumber = 12, Gang = new List<string> { "friend_1", "friend_2" }, AdsEnabled = true, HasPlayedTutorial = true, HasShownSocialColletModal = true,
        PlayerValues = new PlayerValues { PlayerMatches = 30, CTFConsecutiveWins = 2, SessionNumber = 8, DaySessionNumber = 2, DayOfSessionNumber = 19000, IsAppRated = true,
            IsAppLikeFB = true, WinsTotal = 14, HotPotatoWinsWithFiendsTotalCounter = 1, FlagsCollectedCounter = 21, StunPlayerWithPotatoCounter = 26, ChickenRideKillingCounter = 30,
            RopeSwingingCounter = 3.5f, GamesSinceGachaCharacterCounter = 40, LastCharacterFromGacha = "pirate", FriendsInviteCounter = 43 },
        Promotions = new Dictionary<string, PBPromotionInfo> { { "starter", new PBPromotionInfo { Start = 100.5, Count = 2, ActionCounter = 1 } } },
        AchievementsStates = new List<AchievementsState> { new AchievementsState { AchievementUid = "first_win", StateCode = 2, AccomplishedTimeStamp = 77, StateData = "{}" } },
        MainMenuNotifiers = new NotifierStates { Notifiers = { { 0, new NotifierState { ModuleMenuOpened = true } }, { 3, new NotifierState { ModuleUpdatesCount = 4 } } } },
    };

    [Fact]
    public void RpcCommandTravelsAsCommandBaseAndComesBackAsItsSubtype()
    {
        var serializer = new RpcSerializer();
        ICommand sent = new PurchaseCharacter
        {
            Id = 7, TimeCreated = 1700000000123, CharacterUid = "ninja",
            ResponseStatus = new Response { Status = ResultType.Success, Message = "ok", ServerTime = 1700000001 },
            CharacterResponse = Character("ninja"), Price = new Price { Currencies = new Dictionary<string, long> { { "coins", 500 } } },
            WalletUpdate = Wallet(), Error = PurchaseCharacterError.PurchaseCharacterNotEnoughMoney,
        };

        // RpcCommandManager: Serialize(stream, ICommand); on the answer Deserialize(stream, null, command.GetDtoType()).
        object back = Back(serializer, Bytes(serializer, sent), typeof(PurchaseCharacter));

        var got = Assert.IsType<PurchaseCharacter>(back);
        Assert.Equal(ResultType.Success, got.ResponseStatus.Status);
        Assert.Equal(Dump(sent), Dump(got));
    }

    [Fact]
    public void SavedGameAndPlayerRoundTripThroughGameSerializer()
    {
        var serializer = new GameSerializer();
        PBPlayerGame game = Game();
        PBPlayer player = Player();

        var gameBack = Assert.IsType<PBPlayerGame>(Back(serializer, Bytes(serializer, game), typeof(PBPlayerGame)));
        var playerBack = Assert.IsType<PBPlayer>(Back(serializer, Bytes(serializer, player), typeof(PBPlayer)));

        Assert.Equal(Dump(game), Dump(gameBack));
        Assert.Equal(Dump(player), Dump(playerBack));
        Assert.Equal(4.5f, playerBack.Level);
        Assert.Equal(1000, playerBack.Wallet["coins"].Earned);
    }

    [Fact]
    public void GameSerializerWritesTheSameBytesAsTheAttributeModel()
    {
        var attributes = RuntimeTypeModel.Create();
        var serializer = new GameSerializer();

        Assert.Equal(Bytes(attributes, Player()), Bytes(serializer, Player()));
        Assert.Equal(Bytes(attributes, Game()), Bytes(serializer, Game()));
        var state = new PBGameState { Player = Player(), Game = Game() };
        Assert.Equal(Bytes(attributes, state), Bytes(serializer, state));
    }
}
