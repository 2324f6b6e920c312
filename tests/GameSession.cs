using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using GameServerStandIn;
using SOLVEDEX;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

// What the tests that boot the program share: booting as the start does and running its frames.
internal static class GameSession
{
    // A job's run: the device's data folder, the server stand-in (serving its own copy of the game's data, which a job
    // may change) and its state folder, and the AppController of the last boot.
    public sealed class Run
    {
        public string Root, Data, State, ServerData;
        public ServerHandle Server;
        public AppController App;

        // Quits and boots again to the main screen, its welcome popup closed.
        public void Restart()
        {
            Quit();
            App = PlayFrom(Root, Data, Server.Url, "MainScreen(Clone)").GetComponent<AppController>();
            CloseWelcome();
        }
    }

    public static string SourceRoot([CallerFilePath] string path = "") { return Path.GetDirectoryName(Path.GetDirectoryName(path)); }

    // Runs frames (letting the server's replies come in) until done() or the seconds have passed.
    public static bool RunUntil(Func<bool> done, double seconds)
    {
        var clock = Stopwatch.StartNew();
        while (clock.Elapsed.TotalSeconds < seconds)
        {
            Engine.Frame();
            if (done()) return true;
            Thread.Sleep(2);
        }
        return false;
    }

    // Runs frames at the device's pace (the relay's clock runs in real time), until done() or the seconds have passed.
    public static bool RealTime(Func<bool> done, double seconds)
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

    // Boots, presses the loading screen's Play button and waits for the screen named; returns the AppController object.
    public static GameObject PlayFrom(string root, string data, string url, string screen)
    {
        var app = Start.Boot(root, data, url);
        // A new player's Google sign-in (the device's own) may start play before the Play button is clicked.
        Assert.True(RunUntil(() => InputDevice.Click("FirstScreen/PlayButton") || ScreenDump.Render().Contains(screen), 60), ScreenDump.Render());
        Assert.True(RunUntil(() => ScreenDump.Render().Contains(screen), 30), ScreenDump.Render());
        return app;
    }

    // Closes the welcome promotion that opens on a returning player's first main screen, if it is there.
    public static void CloseWelcome()
    {
        RunUntil(() => InputDevice.Click("GenericPopup_P(Clone)/Window/Exit"), 2);
    }

    // Quits as the device does (to the background, which saves, then closed) and lets the save reach the server.
    public static void Quit()
    {
        Application.Quit();
        RunUntil(() => false, 1);
    }

    public static AppController App() { return GameObject.Find("AppController").GetComponent<AppController>(); }

    public static IPlayerGame Player() { return App().PlayerGameManager.GetPlayerGame(); }

    // Clicks the named object (once it is there) and runs frames until the screen shows the text.
    public static void Click(string name, string shows, double seconds = 10)
    {
        Assert.True(InputDevice.Click(name) || RunUntil(() => InputDevice.Click(name), 10), name + " not clickable:\n" + ScreenDump.Render());
        Assert.True(RunUntil(() => shows == null || ScreenDump.Render().Contains(shows), seconds), ScreenDump.Render());
    }

    // One JSON-RPC call to the server stand-in, as another device (or the server's own side of a friendship) makes it.
    public static void Post(string url, string method, string parameters, string uid)
    {
        using (var http = new HttpClient())
            http.PostAsync(url, new StringContent("[{\"jsonrpc\":\"2.0\",\"id\":1,\"method\":\"" + method + "\",\"params\":" + parameters
                + ",\"uid\":\"" + uid + "\",\"session_id\":\"\"}]")).Result.EnsureSuccessStatusCode();
    }

    // A new player plays the tutorial run; the next run reaches the main screen (its welcome popup closed unless kept),
    // where the job runs, then quits. beforeBoot and afterTutorial act at the server; afterQuit checks what quitting
    // left; afterRestart checks, in a third run, what the saved game kept.
    public static void FromMainScreen(Action<Run> job, bool keepWelcome = false, Action<Run> beforeBoot = null,
        Action<Run> afterTutorial = null, Action afterQuit = null, Action afterRestart = null)
    {
        string root = SourceRoot(), gameData = Path.Combine(root, "SOLVEDEX", "Data");
        string temp = Path.Combine(Path.GetTempPath(), "job-test-" + Guid.NewGuid().ToString("N"));
        var run = new Run { Root = root, Data = Path.Combine(temp, "data"), State = Path.Combine(temp, "state"), ServerData = Path.Combine(temp, "serverdata") };
        foreach (string file in Directory.GetFiles(gameData, "*", SearchOption.AllDirectories))
        {
            string copy = Path.Combine(run.ServerData, Path.GetRelativePath(gameData, file));
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.Copy(file, copy);
        }
        Engine.ConsoleLog = false;
        run.Server = (ServerHandle)ServerProgram.Start(0, 0, run.ServerData, run.State);
        try
        {
            beforeBoot?.Invoke(run);
            PlayFrom(root, run.Data, run.Server.Url, "TutorialGameScreen(Clone)");
            afterTutorial?.Invoke(run);
            CloseWelcome();
            Quit();
            run.App = PlayFrom(root, run.Data, run.Server.Url, "MainScreen(Clone)").GetComponent<AppController>();
            RunUntil(() => ScreenDump.Render().Contains("Welcome!"), 20);
            if (!keepWelcome) CloseWelcome();
            job(run);
            Quit();
            afterQuit?.Invoke();
            if (afterRestart != null)
            {
                PlayFrom(root, run.Data, run.Server.Url, "MainScreen(Clone)");
                afterRestart();
                Quit();
            }
        }
        finally
        {
            run.Server.Dispose();
            foreach (var key in new[] { KeyCode.RightArrow, KeyCode.LeftShift, KeyCode.LeftControl, KeyCode.W }) InputDevice.Release(key);
            Time.timeScale = 1f;
            Engine.ConsoleLog = true;
            Directory.Delete(temp, true);
        }
    }
}
