namespace SOLVEDEX
{
    /// <summary>
    /// Loadout slots; the int value is the key of PBPlayer.LastEquippedItems.
    /// </summary>
    public enum EquipmentItemType
    {
        JumpPowerUp,
        ActionPowerUp,
        PassivePowerUp
    }
}
