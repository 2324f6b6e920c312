using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

// What the tests that boot the program share: booting as the start does and running its frames.
internal static class GameSession
{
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

    // Boots, presses the loading screen's Play button and waits for the screen named; returns the AppController object.
    public static GameObject PlayFrom(string root, string data, string url, string screen)
    {
        var app = Start.Boot(root, data, url);
        Assert.True(RunUntil(() => InputDevice.Click("FirstScreen/PlayButton"), 60), ScreenDump.Render());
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
}
