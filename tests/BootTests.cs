using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using GameServerStandIn;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static GameSession;

// The Unity stand-in is static: the tests that use it share one collection, so they never run at once.
[Collection("UnityEngine stand-in")]
public class BootTests
{
    // Boots as the start does: the server stand-in on free loopback ports, the start's Boot on a data folder.
    [Fact]
    public void FirstRunShowsTheTutorialAndTheNextRunTheMainScreen()
    {
        string root = SourceRoot();
        string temp = Path.Combine(Path.GetTempPath(), "boot-test-" + Guid.NewGuid().ToString("N"));
        string data = Path.Combine(temp, "data"), state = Path.Combine(temp, "state");
        Engine.ConsoleLog = false;
        try
        {
            using (var server = (ServerHandle)ServerProgram.Start(0, 0, Path.Combine(root, "SOLVEDEX", "Data"), state))
            {
                PlayFrom(root, data, server.Url, "TutorialGameScreen(Clone)");
                Assert.Contains("TutorialGameScreen(Clone)", ScreenDump.Render());
                Quit();
                PlayFrom(root, data, server.Url, "MainScreen(Clone)");
                Assert.Contains("MainScreen(Clone)", ScreenDump.Render());
            }
        }
        finally
        {
            Engine.ConsoleLog = true;
            Directory.Delete(temp, true);
        }
    }
}
