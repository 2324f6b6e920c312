using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using GameServerStandIn;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

// The Unity stand-in is static: the tests that use it share one collection, so they never run at once.
[Collection("UnityEngine stand-in")]
public class BootTests
{
    // Boots as the start does: the server stand-in on free loopback ports, the start's Boot on a data folder.
    [Fact]
    public void FirstRunShowsTheTutorialAndTheNextRunTheMainScreen()
    {
        string root = Path.GetDirectoryName(Path.GetDirectoryName(SourceFile()));
        string temp = Path.Combine(Path.GetTempPath(), "boot-test-" + Guid.NewGuid().ToString("N"));
        string data = Path.Combine(temp, "data"), state = Path.Combine(temp, "state");
        Engine.ConsoleLog = false;
        try
        {
            using (var server = (ServerHandle)ServerProgram.Start(0, 0, Path.Combine(root, "006_SOLVEDEX", "Data"), state))
            {
                Assert.Contains("TutorialGameScreen(Clone)", PlayFrom(root, data, server.Url, "TutorialGameScreen(Clone)"));
                Application.Quit();
                RunUntil(() => false, 1);
                Assert.Contains("MainScreen(Clone)", PlayFrom(root, data, server.Url, "MainScreen(Clone)"));
            }
        }
        finally
        {
            Engine.ConsoleLog = true;
            Directory.Delete(temp, true);
        }
    }

    private static string SourceFile([CallerFilePath] string path = "") { return path; }

    // Boots, waits for the loading screen's Play button, presses it and waits for the screen named.
    private static string PlayFrom(string root, string data, string url, string screen)
    {
        Start.Boot(root, data, url);
        Assert.True(RunUntil(() => InputDevice.Click("FirstScreen/PlayButton"), 60), ScreenDump.Render());
        RunUntil(() => ScreenDump.Render().Contains(screen), 30);
        return ScreenDump.Render();
    }

    // Runs frames (letting the server's replies come in) until done() or the seconds have passed.
    private static bool RunUntil(Func<bool> done, double seconds)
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
}
