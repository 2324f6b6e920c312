namespace SOLVEDEX
{
    public enum GameMode
    {
        None = 0,
        LastManStanding,
        HotPotato,
        Deathmatch,
        CollectItems,
        TeamCaptureTheFlag,
        TeamFootball,
        Tutorial
    }
}
