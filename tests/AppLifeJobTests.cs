using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using GameServerStandIn;
using SOLVEDEX;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static GameSession;

// Jobs A (app life: background, update prompt, lost session or connection), U (config cache) and V (debug
// panels), each driven by typed input from the main screen of a returning player, booted as the start does
// against the game server stand-in on its own copy of the game's data.
[Collection("UnityEngine stand-in")]
public class AppLifeJobTests
{
    private sealed class Run
    {
        public string Root, Data, State, ServerData;
        public ServerHandle Server;

        public void Restart() { Quit(); PlayFrom(Root, Data, Server.Url, "MainScreen(Clone)"); }
    }

    [Fact]
    public void InTheBackgroundTheGameSavesAndAfterFiveMinutesOrAClockSetBackItRestarts()
    {
        FromMainScreen(run =>
        {
            var app = App();
            int saves = Player().GetSaveNumber;
            Assert.Contains("back after 60", InputDevice.Execute("background 60"));
            RunUntil(() => false, 1);
            Assert.Same(app, App());
            Assert.True(Player().GetSaveNumber > saves);
            Assert.Contains("MainScreen(Clone)", ScreenDump.Render());

            InputDevice.Execute("background 300");
            Assert.True(RunUntil(() => InputDevice.Click("FirstScreen/PlayButton"), 30), ScreenDump.Render());
            Assert.NotSame(app, App());
            Assert.True(RunUntil(() => ScreenDump.Render().Contains("MainScreen(Clone)"), 30), ScreenDump.Render());

            app = App();
            InputDevice.Execute("background -120");
            Assert.True(RunUntil(() => ScreenDump.Render().Contains("FirstScreen"), 30), ScreenDump.Render());
            Assert.NotSame(app, App());
        });
    }

    [Fact]
    public void OnlyAChangedConfigComesBackAndANewerVersionAsksForAnUpdate()
    {
        FromMainScreen(run =>
        {
            string cache = Path.Combine(run.Data, "persistent");
            var before = Directory.GetFiles(cache).ToDictionary(f => f, File.GetLastWriteTimeUtc);
            SetVersions(run, "1.0", "1.1");
            Quit();
            PlayFrom(run.Root, run.Data, run.Server.Url, "MainScreen(Clone)");
            var written = Directory.GetFiles(cache).Where(f => !before.ContainsKey(f) || File.GetLastWriteTimeUtc(f) != before[f]).ToList();
            Assert.Equal(new[] { "GameUpdateConfig" }, written.Select(f => Regex.Match(Path.GetFileName(f), "^(\\w+)-[0-9a-f]{40}\\.bin$").Groups[1].Value).Where(n => n != ""));

            Assert.True(RunUntil(() => ScreenDump.Render().Contains("A new version is available."), 10), ScreenDump.Render());
            string opened = null;
            Application.LogCallback log = (text, stack, type) => { if (text.StartsWith("Application.OpenURL")) opened = text; };
            Application.logMessageReceived += log;
            try
            {
                Click("Button2", null); // later
                Assert.DoesNotContain("A new version is available.", ScreenDump.Render());
                Assert.Null(opened);

                SetVersions(run, "1.1", "1.1");
                Quit();
                PlayFrom(run.Root, run.Data, run.Server.Url, "MainScreen(Clone)");
                Assert.True(RunUntil(() => ScreenDump.Render().Contains("Please update to keep playing."), 10), ScreenDump.Render());
                Assert.DoesNotContain("Later", ScreenDump.Render());
                Click("GenericPopup_SingleButton_P(Clone)", null);
                Assert.Equal("Application.OpenURL: http://127.0.0.1/update", opened);
            }
            finally
            {
                Application.logMessageReceived -= log;
            }
        });
    }

    [Fact]
    public void ALostSessionRestartsAsANewGuestAndALostConnectionIsRetried()
    {
        FromMainScreen(run =>
        {
            // The same user logs in on another device: the server ends this device's session.
            string uid = MultiDevice.GetUserId();
            using (var http = new HttpClient())
            {
                string login = "[{\"jsonrpc\":\"2.0\",\"id\":1,\"method\":\"login\",\"params\":{},\"uid\":\"" + uid + "\",\"session_id\":\"\"}]";
                Assert.Contains("session_id", http.PostAsync(run.Server.Url, new StringContent(login, Encoding.UTF8, "application/json")).Result.Content.ReadAsStringAsync().Result);
            }
            InputDevice.Execute("background 10");
            Assert.True(RunUntil(() => ScreenDump.Render().Contains("Session lost"), 20), ScreenDump.Render());
            Assert.True(RunUntil(() => Time.timeScale == 0f, 5));
            Click("GenericPopup_SingleButton_P(Clone)", null);
            Assert.True(RunUntil(() => ScreenDump.Render().Contains("FirstScreen"), 30), ScreenDump.Render());
            Assert.Equal(1f, Time.timeScale);
            Assert.NotEqual(uid, MultiDevice.GetUserId());

            // The server goes away: the popup's button sends the request again, once the server is back.
            int port = run.Server.Port;
            run.Server.Dispose();
            InputDevice.Execute("background 10");
            Assert.True(RunUntil(() => ScreenDump.Render().Contains("Connection lost"), 20), ScreenDump.Render());
            run.Server = (ServerHandle)ServerProgram.Start(port, 0, run.ServerData, run.State);
            Click("GenericPopup_SingleButton_P(Clone)", null);
            RunUntil(() => false, 2);
            Assert.DoesNotContain("Connection lost", ScreenDump.Render());
            Assert.True(InputDevice.Click("FirstScreen/PlayButton"));
        });
    }

    private static void SetVersions(Run run, string minRequired, string last)
    {
        string file = Path.Combine(run.ServerData, "config", "GameUpdateConfig.json");
        string json = File.ReadAllText(file);
        json = Regex.Replace(json, "\"MinRequiredVersion\": \"[^\"]*\"", "\"MinRequiredVersion\": \"" + minRequired + "\"");
        json = Regex.Replace(json, "\"LastVersion\": \"[^\"]*\"", "\"LastVersion\": \"" + last + "\"");
        File.WriteAllText(file, json);
    }

    private static AppController App() { return GameObject.Find("AppController").GetComponent<AppController>(); }

    private static IPlayerGame Player() { return App().PlayerGameManager.GetPlayerGame(); }

    // Clicks the named object and runs frames until the screen shows the text.
    private static void Click(string name, string shows)
    {
        Assert.True(InputDevice.Click(name), name + " not clickable:\n" + ScreenDump.Render());
        Assert.True(RunUntil(() => shows == null || ScreenDump.Render().Contains(shows), 10), ScreenDump.Render());
    }

    // A new player plays the tutorial run; the next run reaches the main screen, where the job runs. The
    // server stand-in serves its own copy of the game's data, which a job may change.
    private static void FromMainScreen(Action<Run> job)
    {
        string root = SourceRoot();
        string temp = Path.Combine(Path.GetTempPath(), "applife-test-" + Guid.NewGuid().ToString("N"));
        var run = new Run { Root = root, Data = Path.Combine(temp, "data"), State = Path.Combine(temp, "state"), ServerData = Path.Combine(temp, "serverdata") };
        foreach (string file in Directory.GetFiles(Path.Combine(root, "006_SOLVEDEX", "Data"), "*", SearchOption.AllDirectories))
        {
            string copy = Path.Combine(run.ServerData, Path.GetRelativePath(Path.Combine(root, "006_SOLVEDEX", "Data"), file));
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.Copy(file, copy);
        }
        Engine.ConsoleLog = false;
        run.Server = (ServerHandle)ServerProgram.Start(0, 0, run.ServerData, run.State);
        try
        {
            PlayFrom(root, run.Data, run.Server.Url, "TutorialGameScreen(Clone)");
            CloseWelcome();
            Quit();
            PlayFrom(root, run.Data, run.Server.Url, "MainScreen(Clone)");
            CloseWelcome();
            job(run);
            Quit();
        }
        finally
        {
            run.Server.Dispose();
            Time.timeScale = 1f;
            Engine.ConsoleLog = true;
            Directory.Delete(temp, true);
        }
    }
}
