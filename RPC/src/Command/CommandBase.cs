/*
 * Defines the root message that every RPC command derives from, and the status block that travels
 * with it. protobuf-net serializes a command through the base type: each ProtoInclude maps a
 * subclass to a field number, so the receiver can rebuild the exact command type from the wire.
 * The base carries an id, a creation time and a Response slot that holds the outcome of the call.
 */
using System.Collections.Concurrent;
using ProtoBuf;
using RPC.Social;
using RPC.Match;
using RPC.Debug;
using PBGame;
using RPC.Character.Attributes;
using RPC.Gacha;
using RPC.Character;
using RPC.Equipment;
using RPC.Rooms;
using RPC.Popcorn;



namespace RPC.Command
{
    // Numbers 100 to 131 identify the subtype on the wire. Changing one makes stored or peer
    // messages decode as the wrong command, and a new command needs its own unused number here.
    // These numbers do not clash with the subclasses' own tags, because each subtype is written as
    // its own nested message.
    [ProtoContract]
    [ProtoInclude(100, typeof(PurchaseCharacter))]
    [ProtoInclude(101, typeof(PurchaseSkin))]
    [ProtoInclude(102, typeof(StartUpgradeCharacterAttribute))]
    [ProtoInclude(103, typeof(InstantFinishCharacterAttribute))]
    [ProtoInclude(104, typeof(PurchaseEquipment))]
    [ProtoInclude(105, typeof(EquipEquipment))]
    [ProtoInclude(106, typeof(RoomEntryFee))]
    [ProtoInclude(107, typeof(PurchaseQuotesPack))]
    [ProtoInclude(108, typeof(PurchaseTheme))]
    [ProtoInclude(109, typeof(BuyCharacterByAds))]
    [ProtoInclude(110, typeof(RentCharacter))]
    [ProtoInclude(111, typeof(RollGacha))]
    [ProtoInclude(112, typeof(ClaimFreeRolls))]
    [ProtoInclude(113, typeof(RoomClaimReward))]
    [ProtoInclude(114, typeof(RefreshCharacterAttribute))]
    [ProtoInclude(115, typeof(WalletChange))]
    [ProtoInclude(116, typeof(InstantUpgradeCharacterAttribute))]
    [ProtoInclude(117, typeof(ClaimSocialReward))]
    [ProtoInclude(118, typeof(StartPopcornEvent))]
    [ProtoInclude(119, typeof(WatchPopcornVideo))]
    [ProtoInclude(120, typeof(WatchGachaVideo))]
    [ProtoInclude(121, typeof(GachaDebug))]
    [ProtoInclude(122, typeof(GetMatchResult))]
    [ProtoInclude(123, typeof(GetOfflineMatchResult))]
    [ProtoInclude(124, typeof(DebugPopcorn))]
    [ProtoInclude(125, typeof(StartGachaEvent))]
    [ProtoInclude(126, typeof(GetRewardRetireCharacter))]
    [ProtoInclude(127, typeof(GetRewardCompleteCharacter))]
    [ProtoInclude(128, typeof(SelectSkin))]
    [ProtoInclude(129, typeof(CharacterDebug))]
    [ProtoInclude(130, typeof(PlayerProgressDebug))]
    [ProtoInclude(131, typeof(GetFullPlayerState))]

    public class CommandBase : ICommand
    {
        [ProtoMember(1)]
        public int Id { get; set; }

        [ProtoMember(2)]
        public long TimeCreated { get; set; }

        // This is a separate nested message, so the status, text, error code and server time
        // travel together. It stays null when no status was set.
        [ProtoMember(3)]
        public Response ResponseStatus { get; set; }
    }

    [ProtoContract]
    public class Response
    {
        [ProtoMember(1)]
        public ResultType Status { get; set; }

        [ProtoMember(2)]
        public string Message { get; set; }

        [ProtoMember(3)]
        public ServerError ErrorCode { get; set; }   

        [ProtoMember(4)]
        public long ServerTime { get; set; }   
    }
}
