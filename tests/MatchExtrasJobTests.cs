using System;
using System.Linq;
using System.Reflection;
using SOLVEDEX;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static GameSession;

// The offline match's side jobs, driven from the main screen against the server stand-in: the AI lab from the
// debug screen; power-ups carried into the match, quick chat, bots that act, the result's trophies, the win-streak
// reward, the level-up popup and leaving a match in the middle.
[Collection("UnityEngine stand-in")]
public class MatchExtrasJobTests
{
    [Fact]
    public void AiLab_OpensFromTheDebugScreenOnALevelBuildsItsGraphAndLeavesToTheMainScreen()
    {
        FromMainScreen(run =>
        {
            run.App.UserSettings.ControlType = TouchControlsController.ControlType.DynamicLeft;
            Click("DebugButton", "DebugScreen(Clone)");
            Click("AiLabButton", "AiLabLevelSelectionScreen(Clone)");
            Click("LevelList/dm_arena", "AiLabGameScreen(Clone)");
            Assert.IsType<DynamicTouchInputController>(UnityEngine.Object.FindObjectOfType<BaseTouchInput>());
            Click("GraphButton", "AiLabGameScreen(Clone)");
            Assert.NotNull(run.App.AIManager.CommonNavGraph);
            Click("AddBotButton", "Bots count:1");
            var lab = UnityEngine.Object.FindObjectOfType<AiLabGameScreenController>();
            var labState = (GameState)typeof(AiLabGameScreenController).GetField("_gameState", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lab);
            double played = labState.MainStateTimer, botX = labState.players.Last().pos.x, botY = labState.players.Last().pos.y;
            string thrown = ThrownWhile(() => RunUntil(() => false, 1));
            Assert.True(labState.MainStateTimer > played);
            Assert.True(labState.players.Last().pos.x != botX || labState.players.Last().pos.y != botY);
            Assert.Null(thrown);
            Click("ExitButton", "YesButton");
            Click("YesButton", "MainScreen(Clone)");
        });
    }

    [Fact]
    public void OfflineMatch_CarriesThePowerUpChatsWinsTheStreakAndLevelRewardsThenLeavesAMatchMidway()
    {
        FromMainScreen(run =>
        {
            IPlayerGame player = run.App.PlayerGameManager.GetPlayerGame();
            player.SetConsecutiveWins(GameCategory.PlayerVsPlayer, GameMode.HotPotato, 2);
            ((PlayerGameImpl)player).ExtraXP = 95;
            run.App.UserSettings.ControlType = TouchControlsController.ControlType.DynamicRight;

            // The loadout's jetpack goes into the match and leaves the loadout.
            Click("MainScreen(Clone)/PlayButton", "ArenaSelectionScreen(Clone)");
            Click("PowerupsSidebar(Clone)", "<jetpack>");
            Click("jetpack(Clone)", "EquippedMarkGo");
            Click("BackButton", "ArenaSelectionScreen(Clone)");
            Click("arena_pvp/Button", "ArenaRoomSelectionScreen(Clone)");
            Click("room_pvp_hp/PlayButton", "OfflineGameScreen(Clone)", 60);
            GameState state = MatchState();
            Assert.IsType<DynamicBTouchInputController>(UnityEngine.Object.FindObjectOfType<BaseTouchInput>());
            Assert.Equal(SOLVEDEX.Player.JumpPowerUp.Jetpack, state.GetLocalPlayer().PlayerJumpPowerUp);
            Assert.Null(player.GetEquipped(0));

            // A quick message shows over the player; the bots move on their own.
            var botsAt = state.players.Skip(1).Select(p => p.pos.x).ToArray();
            Click("OpenMessagesButton", "Message1");
            Click("Message1", "messageText \"Watch out!\"");
            Assert.Equal(3, state.smartBots.Count);
            Assert.True(RunUntil(() => !state.players.Skip(1).Select(p => p.pos.x).SequenceEqual(botsAt), 5));

            // The debug build's win (Shift+Ctrl+W): trophies, a streak of 3 with its reward, level 2.
            long coins = Coins(player);
            WinAtOnce();
            Assert.True(RunUntil(() => ScreenDump.Render().Contains("StreakBonusPopupContent_P(Clone)"), 30), ScreenDump.Render());
            string end = ScreenDump.Render();
            Assert.Contains("TrophiesText \"+7\"", end);
            Assert.Contains("CxpGainedText \"+7 XP\"", end);
            Assert.Equal(7, run.App.AccountManager.JKOProfile.trophies);
            Assert.Contains("TitleText \"Win streak\"", end);
            Assert.Contains("ContentText \"You are on a win streak!\"", end);
            Assert.Equal(3, player.GetConsecutiveWins(GameCategory.PlayerVsPlayer, GameMode.HotPotato));
            Assert.InRange(Coins(player) - coins, 7 + 50, 7 + 100);
            Assert.Contains("TitleText \"Level up!\"", end);
            Assert.Contains("Level 2", end);
            Assert.Equal(2, player.CurrentLevel);
            Click("StreakBonusPopupContent_P(Clone)/ButtonsAnchor/GenericPopup_SingleButton_P(Clone)", "PvpEndGameScreen(Clone)");
            long gems = player.Wallet.GetAmount("premium");
            Click("LevelUpContent_P(Clone)/ButtonsAnchor/GenericPopup_SingleButton_P(Clone)", "PvpEndGameScreen(Clone)");
            Assert.Equal(gems + 2, player.Wallet.GetAmount("premium"));
            Assert.DoesNotContain("GenericPopup_P(Clone)", ScreenDump.Render());

            // Back to a match, then leave it from the exit button's popup: back on the main screen, no match counted.
            Assert.True(RunUntil(() => InputDevice.Click("MainButton"), 10), ScreenDump.Render());
            Assert.True(RunUntil(() => { InputDevice.Click("RejectButton"); return ScreenDump.Render().Contains("MainScreen(Clone)"); }, 20), ScreenDump.Render());
            long matches = ((PlayerGameImpl)player).PlayerMatches;
            Click("MainScreen(Clone)/PlayButton", "ArenaSelectionScreen(Clone)");
            Click("arena_pvp/Button", "ArenaRoomSelectionScreen(Clone)");
            Click("room_pvp_hp/PlayButton", "OfflineGameScreen(Clone)", 60);
            Click("ExitBtn(Clone)/Btn", "TitleText \"Disconnect\"");
            Click("Button1", "MainScreen(Clone)");
            Assert.Equal(matches, ((PlayerGameImpl)player).PlayerMatches);
            Assert.False(run.App.PlayerGameManager.DisableSaving);

            // A lost streak's popup says so.
            var streak = (PBConfig.StreakRewardConfig)run.App.Config.Get<PBConfig.StreakRewardConfig>()["playervsplayer_hotpotato"];
            run.App.PopupManager.ShowStreakPopup(new StreakChangeInfoOnLose(null, 3, streak), null);
            Assert.True(RunUntil(() => ScreenDump.Render().Contains("ContentText \"Your win streak is lost.\""), 5), ScreenDump.Render());
        });
    }

    // The character's level-up at the end of a won match: its animation's clip events show the bar and the
    // claim button; Claim gives the level's reward and takes the character and its bar back to the podium.
    [Fact]
    public void OfflineMatch_ACharactersLevelUpIsClaimedOnTheEndScreen()
    {
        FromMainScreen(run =>
        {
            IPlayerGame player = run.App.PlayerGameManager.GetPlayerGame();
            Click("DebugButton", "DebugScreen(Clone)");
            Click("ChampionsButton", "DebugCharacterCell(Clone)");
            Assert.True(InputDevice.Set("DebugCharacterCell(Clone)[0]/inputExp", "49"));
            Click("DebugCharacterCell(Clone)[0]/SendButton", null);
            Click("BackButton", null);
            Click("BackButton", "MainScreen(Clone)");
            Click("MainScreen(Clone)/PlayButton", "ArenaSelectionScreen(Clone)");
            Click("arena_1v1/Button", "ArenaRoomSelectionScreen(Clone)");
            Click("room_1v1_dm/PlayButton", "OfflineGameScreen(Clone)", 60);
            string thrown = ThrownWhile(() =>
            {
                WinAtOnce();
                Assert.True(RunUntil(() => ScreenDump.Render().Contains("ClaimButton [button]"), 30), ScreenDump.Render());
                string end = ScreenDump.Render();
                Assert.Contains("TopBarGreetingsText \"Level up!\"", end);
                Assert.Contains("Amount \"+50\"", end);
                long coins = Coins(player);
                Click("ClaimButton", null);
                Assert.Equal(coins + 50, Coins(player));
                Assert.True(RunUntil(() => ScreenDump.Render().Contains("ProgressBarAnchorTop"), 10), ScreenDump.Render());
                var jack = run.App.CharactersManager.GetCharacter("jack");
                Assert.True(RunUntil(() => System.Math.Abs(UnityEngine.Object.FindObjectOfType<CharacterLevelProgressBar>().GetComponentInChildren<ProgressBar>().Percent - jack.CurrentLevelCxpProgress.CurrentLevelCxpProgressNorm) < 1e-3, 10));
            });
            Assert.Null(thrown);
            Click("PlayAgainButton", null);
            Assert.True(RunUntil(() => { InputDevice.Click("RejectButton"); return ScreenDump.Render().Contains("ArenaRoomSelectionScreen(Clone)"); }, 20), ScreenDump.Render());
        });
    }

    // The debug build's win at once: Shift+Ctrl+W.
    private static void WinAtOnce()
    {
        foreach (var key in new[] { KeyCode.LeftShift, KeyCode.LeftControl, KeyCode.W }) InputDevice.Press(key);
        RunUntil(() => false, 0.3);
        foreach (var key in new[] { KeyCode.LeftShift, KeyCode.LeftControl, KeyCode.W }) InputDevice.Release(key);
    }

    // Runs the steps; returns the last exception logged meanwhile (null: none).
    private static string ThrownWhile(Action steps)
    {
        string thrown = null;
        Application.LogCallback log = (text, stack, type) => { if (type == LogType.Exception) thrown = text; };
        Application.logMessageReceived += log;
        try { steps(); }
        finally { Application.logMessageReceived -= log; }
        return thrown;
    }

    private static long Coins(IPlayerGame player) { return player.Wallet.GetAmount(WalletManager.REGULAR_CURRENCY); }

    private static GameState MatchState()
    {
        var screen = UnityEngine.Object.FindObjectOfType<OfflineGameScreenController>();
        return (GameState)typeof(OfflineGameScreenController).GetField("_gameState", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);
    }
}
