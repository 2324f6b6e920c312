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

// Online play (I2, I3, J2, J4): two players on this machine meet in a room through the Photon relay and play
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
            using (var server = (ServerHandle)ServerProgram.Start(0, 0, Path.Combine(root, "006_SOLVEDEX", "Data"), state))
            {
                // Both players' first sessions play the tutorial.
                using (var b = new SecondPlayer(root, server, Path.Combine(temp, "b")))
                {
                    // (the device's Google sign-in may start it before Play is clicked)
                    b.Until("click FirstScreen/PlayButton\nscreen", "TutorialGameScreen(Clone)", 90);
                }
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

                    Assert.True(RealTime(() => ScreenDump.Render().Contains("PvpEndGameScreen(Clone)"), 240), ScreenDump.Render());
                    string podium = Podium(ScreenDump.Render());
                    Assert.Equal(2, Count(podium, "PlayerName \""));
                    Assert.Contains("CoinsText \"+7\"", ScreenDump.Render());
                    Assert.Equal(coins + 7, app.PlayerGameManager.GetPlayerGame().Wallet.GetAmount(WalletManager.REGULAR_CURRENCY));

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

    // Runs frames at the device's pace (the relay's clock runs in real time), until done() or the seconds have passed.
    private static bool RealTime(Func<bool> done, double seconds)
    {
        var clock = Stopwatch.StartNew();
        while (clock.Elapsed.TotalSeconds < seconds)
        {
            Engine.Frame();
            if (done()) return true;
            Thread.Sleep(16);
        }
        return false;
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
    private sealed class SecondPlayer : IDisposable
    {
        private readonly Process _process;
        private readonly StringBuilder _output = new StringBuilder();

        public SecondPlayer(string root, ServerHandle server, string data)
        {
            var start = new ProcessStartInfo("dotnet")
            {
                WorkingDirectory = root,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                UseShellExecute = false
            };
            foreach (string arg in new[] { Path.Combine(AppContext.BaseDirectory, "start.dll"), "--server", server.Url, "--data", data })
                start.ArgumentList.Add(arg);
            start.Environment["PHOTON_RELAY_PORT"] = server.RelayPort.ToString();
            _process = Process.Start(start);
            _process.OutputDataReceived += (_, e) => { lock (_output) _output.AppendLine(e.Data); };
            _process.BeginOutputReadLine();
        }

        // Types the command once a second until what the program prints after it contains the text; returns that output.
        public string Until(string command, string expected, double seconds)
        {
            var clock = Stopwatch.StartNew();
            while (clock.Elapsed.TotalSeconds < seconds)
            {
                int mark;
                lock (_output) mark = _output.Length;
                _process.StandardInput.WriteLine(command);
                Thread.Sleep(1000);
                string since;
                lock (_output) since = _output.ToString(mark, _output.Length - mark);
                if (since.Contains(expected)) return since;
            }
            string all;
            lock (_output) all = _output.ToString();
            throw new Xunit.Sdk.XunitException("second player: no \"" + expected + "\" after \"" + command + "\"\n" + all.Substring(System.Math.Max(0, all.Length - 4000)));
        }

        // Quits as the device does (end of input) and waits for the program to end.
        public void Dispose()
        {
            _process.StandardInput.Close();
            if (!_process.WaitForExit(30000)) _process.Kill();
            _process.Dispose();
        }
    }
}
