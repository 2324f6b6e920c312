/*
 * Error codes for purchasing equipment, equipping it and purchasing quotes packs.
 */
using ProtoBuf;

namespace RPC.Equipment
{
    /// <summary>
    /// All three enums share one layout, so equal numbers mean the same thing in each. For example,
    /// 4 is not enough money and 5 is already owned.
    /// </summary>
    public enum EquipEquipmentError
    {
        EquipEquipmentNoError = 0,
        EquipEquipmentDoesNotExist,
        EquipEquipmentLockedByLevel,
        EquipEquipmentWrongCount,
        EquipEquipmentNotEnoughMoney,
        EquipEquipmentAlreadyOwned,
    }

    public enum PurchaseEquipmentError
    {
        PurchaseEquipmentNoError = 0,
        PurchaseEquipmentDoesNotExist,
        PurchaseEquipmentLockedByLevel,
        PurchaseEquipmentWrongCount,
        PurchaseEquipmentNotEnoughMoney,
        PurchaseEquipmentAlreadyOwned,
    }

    public enum PurchaseQuotesPackError
    {
        PurchaseQuotesPackNoError = 0,
        PurchaseQuotesPackDoesNotExist,
        PurchaseQuotesPackLockedByLevel,
        PurchaseQuotesPackWrongCount,
        PurchaseQuotesPackNotEnoughMoney,
        PurchaseQuotesPackAlreadyOwned,
    }
}
