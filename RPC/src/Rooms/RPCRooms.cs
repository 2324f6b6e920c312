/*
 * Error codes for buying room themes, claiming room rewards and paying room entry fees, each using
 * zero for success.
 */
using ProtoBuf;
using RPC.Command;
using PBGame;

namespace RPC.Rooms
{
    public enum PurchaseThemeError
    {
        PurchaseThemeNoError = 0,
        PurchaseThemeNotEnoughMoney,
        PurchaseThemeUnknownTheme,
    }

    public enum RoomClaimRewardError
    {
        RoomClaimRewardNoError = 0,
        RoomClaimRewardUnavailable,
        RoomClaimRewardRoomDoesNotExist,
        RoomClaimRewardRoomNotActiveAnymore,
    }

    /// <summary>
    /// RoomEntryRoomNotActiveAnymore drops the Fee prefix but is still code 4 of this enum.
    /// </summary>
    public enum RoomEntryFeeError
    {
        RoomEntryFeeNoError = 0,
        RoomEntryFeeDoesNotExist,
        RoomEntryFeeNotOwned,
        RoomEntryFeeNotEnoughMoney,
        RoomEntryRoomNotActiveAnymore,
    }
}
