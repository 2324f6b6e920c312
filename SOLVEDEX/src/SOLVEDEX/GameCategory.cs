namespace SOLVEDEX
{
    public enum GameCategory
    {
        None = 0,
        OneVsOne,
        PlayerVsPlayer,
        TeamVsTeam
    }
}
