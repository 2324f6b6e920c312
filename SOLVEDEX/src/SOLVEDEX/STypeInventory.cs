namespace SOLVEDEX
{
    /// <summary>
    /// Inventory slots by equipment type int (see EquipmentType).
    /// </summary>
    public static class STypeInventory
    {
        public const int Midjump = 0;
        public const int Shield = 1;
        public const int Attack = 2;
    }
}
