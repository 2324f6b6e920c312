namespace SOLVEDEX
{
    /// <summary>
    /// Loadout slots; the int value is the equipment type of EquipmentItemConfig and the key of
    /// PBPlayer.LastEquippedItems (0 jump, 1 passive, 2 action).
    /// </summary>
    public enum EquipmentItemType
    {
        JumpPowerUp = 0,
        PassivePowerUp = 1,
        ActionPowerUp = 2
    }
}
