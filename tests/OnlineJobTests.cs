using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using GameServerStandIn;
using SOLVEDEX;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static GameSession;

// Online play: two players on this machine meet in a room through the Photon relay and play
// one match to its end. Player A is booted in the test process as the start does, with the server stand-in
// and its relay; player B is a second start process against A's server, fed typed commands on its stdin.
[Collection("UnityEngine stand-in")]
public class OnlineJobTests
{
    [Fact]
    public void TwoPlayersMeetInARoomPlayTheMatchOnlineAndBothSeeTheSameResult()
    {
        string root = SourceRoot();
        string temp = Path.Combine(Path.GetTempPath(), "online-test-" + Guid.NewGuid().ToString("N"));
        string data = Path.Combine(temp, "a"), state = Path.Combine(temp, "state");
        Engine.ConsoleLog = false;
        try
        {
            using (var server = (ServerHandle)ServerProgram.Start(0, 0, Path.Combine(root, "SOLVEDEX", "Data"), state))
            {
                // Both players' first sessions play the tutorial.
                using (var b = new SecondPlayer(root, server, Path.Combine(temp, "b")))
                    b.Reach("TutorialGameScreen(Clone)");
                PlayFrom(root, data, server.Url, "TutorialGameScreen(Clone)");
                Quit();

                var app = PlayFrom(root, data, server.Url, "MainScreen(Clone)").GetComponent<AppController>();
                using (var b = new SecondPlayer(root, server, Path.Combine(temp, "b")))
                {
                    b.Until("click FirstScreen/PlayButton", "clicked", 60);
                    b.Until("screen", "MainScreen(Clone)", 30);
                    b.Until("click GenericPopup_P(Clone)/Window/Exit", "clicked", 5);
                    b.Until("click MainScreen(Clone)/PlayButton", "clicked", 10);
                    b.Until("click arena_pvp/Button", "clicked", 10);
                    b.Until("screen", "ArenaRoomSelectionScreen(Clone)", 10);

                    // A opens the room first; B comes to it before bots are offered.
                    CloseWelcome();
                    Click("MainScreen(Clone)/PlayButton");
                    Click("arena_pvp/Button");
                    Click("room_pvp_hp/PlayButton");
                    Assert.True(RealTime(() => ScreenDump.Render().Contains("PvpLobbyScreen(Clone)"), 30), ScreenDump.Render());
                    b.Until("click room_pvp_hp/PlayButton", "clicked", 5);

                    Assert.True(RealTime(() => ScreenDump.Render().Contains("NetGameScreen(Clone)"), 30), ScreenDump.Render());
                    Assert.Equal(2, Count(ScreenDump.Render(), "PlayerCharacter(Clone)"));
                    long coins = app.PlayerGameManager.GetPlayerGame().Wallet.GetAmount(WalletManager.REGULAR_CURRENCY);
                    int trophies = app.AccountManager.JKOProfile.trophies;

                    Assert.True(RealTime(() => ScreenDump.Render().Contains("PvpEndGameScreen(Clone)"), 240), ScreenDump.Render());
                    string podium = Podium(ScreenDump.Render());
                    Assert.Equal(2, Count(podium, "PlayerName \""));
                    Assert.Contains("CoinsText \"+7\"", ScreenDump.Render());
                    Assert.Equal(coins + 7, app.PlayerGameManager.GetPlayerGame().Wallet.GetAmount(WalletManager.REGULAR_CURRENCY));
                    Assert.Equal(trophies + 7, app.AccountManager.JKOProfile.trophies);

                    string other = b.Until("screen", "PvpEndGameScreen(Clone)", 30);
                    Assert.Equal(podium, Podium(other.Substring(other.LastIndexOf("PvpEndGameScreen(Clone)", StringComparison.Ordinal))));
                }
                Quit();
            }
        }
        finally
        {
            Engine.ConsoleLog = true;
            Directory.Delete(temp, true);
        }
    }


    private static void Click(string path)
    {
        Assert.True(RunUntil(() => InputDevice.Click(path), 10), ScreenDump.Render());
        RunUntil(() => false, 0.2);
    }

    private static int Count(string text, string part)
    {
        return text.Split(part).Length - 1;
    }

    // The podium's places and names, as the end screen shows them.
    private static string Podium(string dump)
    {
        return string.Join("\n", dump.Split('\n').Select(l => l.Trim())
            .TakeWhile(l => !l.StartsWith("Rewards")).Where(l => l.StartsWith("Place \"") || l.StartsWith("PlayerName \"")));
    }

    // The second player: the start program against the first one's server and relay, driven on its stdin.
}
