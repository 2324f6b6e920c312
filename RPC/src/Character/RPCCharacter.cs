/*
 * Integer error codes for character commands, plus the selector naming which attribute the
 * attribute commands act on. These values travel as plain numbers, so each member's number is part
 * of the contract and must stay fixed.
 */
using ProtoBuf;
using RPC.Command;
using PBConfig;
using PBGame;

namespace RPC.Character
{
    public enum BuyCharacterByAdsError
    {
        BuyCharacterByAdsNoError = 0,
        BuyCharacterByAdsDoesNotExists,
        BuyCharacterByAdsAlreadyBought,
        BuyCharacterByAdsVideoWatchedAlready,
        BuyCharacterByAdsUndefinedError,
    }

    /// <summary>
    /// Speed is pinned to 0 and the rest follow in order, so InvulnerabilityTime is 1, CooldownTime
    /// is 2 and Tier is 3.
    /// </summary>
    public enum CharacterAttributeType
    {
        CharacterAttributeSpeed = 0,
        CharacterAttributeInvulnerabilityTime,
        CharacterAttributeCooldownTime,
        CharacterAttributeTier,
    }

    public enum GetRewardCompleteCharacterError
    {
        GetRewardCompleteCharacterNoError = 0,
        GetRewardCompleteCharacterDoesNotExist,
        GetRewardCompleteCharacterAlreadyComplete,
        GetRewardCompleteCharacterUndefinedError,
        /// <summary>
        /// NotOwned comes after UndefinedError, so its code is 4, not 3.
        /// </summary>
        GetRewardCompleteCharacterNotOwned,
    }

    public enum GetRewardRetireCharacterError
    {
        GetRewardRetireCharacterNoError = 0,
        GetRewardRetireCharacterDoesNotExist,
        GetRewardRetireCharacterAlreadyRetired,
        GetRewardRetireCharacterUndefinedError,
        GetRewardRetireCharacterNotOwned,
    }

    public enum PurchaseCharacterError
    {
        PurchaseCharacterNoError = 0,
        PurchaseCharacterDoesNotExist,
        PurchaseCharacterAlreadyOwned,
        /// <summary>
        /// NotOwned is pinned to 4, leaving 3 unused, so GradeDoesNotExist becomes 5 and
        /// NotEnoughMoney becomes 6.
        /// </summary>
        PurchaseCharacterNotOwned = 4,
        PurchaseCharacterGradeDoesNotExist,
        PurchaseCharacterNotEnoughMoney,
    }

    public enum PurchaseSkinError
    {
        PurchaseSkinNoError = 0,
        /// <summary>
        /// Codes 1 and 2 are unused in this enum, while DoesNotExist and NotEnoughMoney keep fixed
        /// values 3 and 4.
        /// </summary>
        PurchaseSkinDoesNotExist = 3,
        PurchaseSkinNotEnoughMoney = 4,
    }

    public enum RentCharacterError
    {
        RentCharacterNoError = 0,
        RentCharacterDoesNotExists ,
        RentCharacterAlreadyRented ,
        RentCharacterGradeDoesNotExist,
        RentCharacterNotEnoughMoney,
    }

    public enum SelectSkinError
    {
        SelectSkinNoError = 0,
        SelectSkinDoesNotExist,
        SelectSkinNotOwned,
        SelectSkinCharacterNotExist,
        SelectSkinCharacterNotOwned,
    }
}
