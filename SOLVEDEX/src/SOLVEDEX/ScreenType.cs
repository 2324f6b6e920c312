namespace SOLVEDEX
{
    /// <summary>
    /// Every screen; the name is also the prefab path under Resources/Screens.
    /// </summary>
    public enum ScreenType
    {
        None,
        LoadingScreen,
        MainScreen,
        TutorialGameScreen,
        TutorialEndScreen,
        OfflineGameScreen,
        NetGameScreen,
        PvpEndGameScreen,
        TvtEndGameScreen,
        OneVsOneLobbyScreen,
        PvpLobbyScreen,
        TvtLobbyScreen,
        DevModeLobbyScreen,
        DevModeScreen,
        OneVsOneFakeLobbyScreen,
        PvpFakeLobbyScreen,
        AiLabGameScreen,
        AiLabLevelSelectionScreen,
        ArenaSelectionScreen,
        ArenaRoomSelectionScreen,
        CharacterSelectionScreen,
        CharacterManagementScreen,
        PowerUpSelectionScreen,
        GachaScreen,
        PopcornScreen,
        ShopScreen,
        SocialScreen,
        MyProfileScreen,
        LeaderboardScreen,
        RankingsScreen,
        AchievementsScreen,
        DebugScreen
    }
}
