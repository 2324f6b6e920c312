namespace SOLVEDEX
{
    public enum BattleAward
    {
        FirstBlood,
        DoubleKill,
        TripleKill,
        Revenge,
        FlawlessVictory,
        CloseCall
    }
}
