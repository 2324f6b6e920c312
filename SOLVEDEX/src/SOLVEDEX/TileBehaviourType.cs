namespace SOLVEDEX
{
    public enum TileBehaviourType
    {
        EMPTY,
        SOLID,
        LIQUID,
        SLIPPERY,
        KILLS,
        ONE_WAY,
        DAMPS_JUMPS,
        SOLID_QUARTER_1,
        SOLID_QUARTER_2,
        SOLID_QUARTER_3,
        ONE_WAY_QUARTER_1,
        ONE_WAY_QUARTER_2,
        ONE_WAY_QUARTER_3,
        EXPLOSIVE,
        HOT,
        OVERRIDE_QUARTER,
        BREAKABLE_BY_TEAM
    }
}
