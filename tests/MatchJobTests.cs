using System;
using System.Reflection;
using SOLVEDEX;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static GameSession;

// Arena and room selection, an offline match against bots and its end, driven as a
// returning player would from the main screen, against the server stand-in and its Photon relay.
[Collection("UnityEngine stand-in")]
public class MatchJobTests
{
    [Fact]
    public void RoomSelection_ClaimsTheRoomRewardAndPaysTheEntryFeeOnTheWayToTheLobby()
    {
        FromMainScreen(run =>
        {
            OpenArena("arena_pvp");
            Click("room_pvp_hp/ClaimButton");
            Assert.Equal(1100, Coins());
            Assert.DoesNotContain("ClaimButton", Section(ScreenDump.Render(), "room_pvp_hp", "room_pvp_ci"));

            // Entered again, the arena lists all its rooms; the city room is played once its theme is bought.
            GameSession.Click("BackButton", "ArenaSelectionScreen(Clone)");
            GameSession.Click("arena_pvp/Button", "room_city_pvp_dm");
            Assert.False(InputDevice.Click("room_city_pvp_dm/PlayButton"));
            Player().Wallet.IncEarnedAmount(WalletManager.REGULAR_CURRENCY, 420);
            GameSession.Click("BackButton", "ArenaSelectionScreen(Clone)");
            GameSession.Click("BackButton", "MainScreen(Clone)");
            GameSession.Click("ShopButton", "ShopScreen(Clone)");
            GameSession.Click("ThemesTab", "UNLOCK ALL");
            GameSession.Click("ThemeCell(Clone)/BtnBuy", "BtnOwned");
            GameSession.Click("BackButton", "MainScreen(Clone)");
            OpenArena("arena_pvp");
            Click("room_city_pvp_dm/PlayButton");
            Assert.True(RunUntil(() => ScreenDump.Render().Contains("PvpLobbyScreen(Clone)"), 30), ScreenDump.Render());
            Assert.Equal(0, Coins());
            Assert.Equal("room_city_pvp_dm", run.App.LevelManager.SelectedRoomConfig.Uid);
        }, keepWelcome: true);
    }

    [Fact]
    public void OfflineMatch_AgainstBotsEndsOnTheEndScreenWithTheRewardsAndGoesBackToTheMainScreen()
    {
        FromMainScreen(run =>
        {
            run.App.UserSettings.ControlType = TouchControlsController.ControlType.ClassicRight;
            OpenArena("arena_pvp");
            Click("room_pvp_hp/PlayButton");
            // Nobody else comes to the room: bots join the lobby and the match is played offline.
            Assert.True(RunUntil(() => ScreenDump.Render().Contains("OfflineGameScreen(Clone)"), 60), ScreenDump.Render());
            var state = (GameState)typeof(OfflineGameScreenController).GetField("_gameState", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(UnityEngine.Object.FindObjectOfType<OfflineGameScreenController>());
            Assert.IsType<BasicTouchInputController>(UnityEngine.Object.FindObjectOfType<BaseTouchInput>());
            InputDevice.Press(KeyCode.RightArrow);
            Assert.True(RunUntil(() => ScreenDump.Render().Contains("PvpEndGameScreen(Clone)"), 120), ScreenDump.Render());
            InputDevice.Release(KeyCode.RightArrow);

            string end = ScreenDump.Render();
            // the first place's podium holds the local player just when it won
            string first = Section(end, "Podium0", "Podium1");
            Assert.Contains("Place \"1ST\"", first);
            Assert.Equal(state.IsWinner(state.GetLocalPlayer()), first.Contains("PlayerName \"" + state.GetLocalPlayer().Name + "\""));
            Assert.Contains("CoinsText \"+7\"", end);
            Assert.Equal(1007, Coins());
            Assert.Equal(7, run.App.PlayerGameManager.CurrentXP);

            Assert.True(RunUntil(() => InputDevice.Click("MainButton"), 10), ScreenDump.Render());
            Assert.True(RunUntil(() => { InputDevice.Click("RejectButton"); return ScreenDump.Render().Contains("MainScreen(Clone)"); }, 20), ScreenDump.Render());
            Assert.True(RunUntil(() => ScreenDump.Render().Contains("CoinsText \"1,007\""), 5), ScreenDump.Render());
        }, keepWelcome: true);
    }

    private static void OpenArena(string arena)
    {
        Click("MainScreen(Clone)/PlayButton");
        Assert.True(RunUntil(() => InputDevice.Click(arena + "/Button"), 10), ScreenDump.Render());
        Assert.True(RunUntil(() => ScreenDump.Render().Contains("ArenaRoomSelectionScreen(Clone)"), 10), ScreenDump.Render());
    }

    private static void Click(string path)
    {
        Assert.True(InputDevice.Click(path), ScreenDump.Render());
        RunUntil(() => false, 0.2);
    }

    private static long Coins() { return Player().Wallet.GetAmount(WalletManager.REGULAR_CURRENCY); }

    private static string Section(string dump, string from, string to)
    {
        int start = dump.IndexOf(from, StringComparison.Ordinal);
        return dump.Substring(start, dump.IndexOf(to, start, StringComparison.Ordinal) - start);
    }
}
