namespace SOLVEDEX
{
    /// <summary>
    /// Equipment types as EquipmentItemConfig.EquipmentType holds them; EquipmentTypeCount stands for "all".
    /// </summary>
    public enum EquipmentType
    {
        EquipmentJump = 0,
        EquipmentDefence = 1,
        EquipmentAttack = 2,
        EquipmentTypeCount = 3
    }
}
