using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using GameServerStandIn;
using SOLVEDEX;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static GameSession;

// Dev mode: two players meet in a custom room by its name through the Photon relay; the first one picks the
// physics, a level and a game mode, starts, and both play that match to its end. Player A is booted in the test
// process as the start does, with the server stand-in and its relay; player B is a second start process.
[Collection("UnityEngine stand-in")]
public class DevModeJobTests
{
    [Fact]
    public void TwoPlayersPlayADevModeMatchOnTheChosenLevelModeAndPhysics()
    {
        string root = SourceRoot();
        string temp = Path.Combine(Path.GetTempPath(), "devmode-test-" + Guid.NewGuid().ToString("N"));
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

                PlayFrom(root, data, server.Url, "MainScreen(Clone)");
                using (var b = new SecondPlayer(root, server, Path.Combine(temp, "b")))
                {
                    b.Reach("MainScreen(Clone)");
                    b.Until("click DevModeButton", "clicked", 10);
                    b.Until("set RoomNameField dev-room", "set DevModeScreen(Clone)/RoomNameField", 10);

                    CloseWelcome();
                    Click("MainScreen(Clone)/DebugButtons/DevModeButton");
                    Assert.True(InputDevice.Set("RoomNameField", "dev-room"));
                    Click("DevModeScreen(Clone)/ConnectBtn");
                    Assert.True(RealTime(() => ScreenDump.Render().Contains("DevModeLobbyScreen(Clone)"), 30), ScreenDump.Render());
                    b.Until("click ConnectBtn", "clicked", 5);

                    // Both lobbies list both players.
                    Assert.True(RealTime(() => ScreenDump.Render().Contains("Slot1"), 30), ScreenDump.Render());
                    string lobby = b.Until("screen", "Slot1", 30);
                    string names = Shown(ScreenDump.Render(), "PlayerName \"");
                    Assert.Equal(2, names.Split('\n', StringSplitOptions.RemoveEmptyEntries).Length);
                    Assert.Equal(names, Shown(Last(lobby, "DevModeLobbyScreen(Clone)"), "PlayerName \""));

                    // A opens the start config: physics, then hp_arena (the 5th level) and Hot Potato (the 3rd mode).
                    Click("StartButton");
                    Assert.True(InputDevice.Set("PhysicsField", "maxXSpeed=0.2"));
                    Click("LevelBtn");
                    Click("LevelSelectButton(Clone)[4]");
                    Click("ModeBtn");
                    Click("LevelSelectButton(Clone)[2]");
                    Assert.Contains("LevelLabel \"Level: hp_arena\"", ScreenDump.Render());
                    Assert.Contains("GamemodeLabel \"HotPotato\"", ScreenDump.Render());
                    Click("DevModeLobbyScreen(Clone)/StartButton");

                    // The match starts on both, on that map, mode and physics.
                    Assert.True(RealTime(() => ScreenDump.Render().Contains("NetGameScreen(Clone)"), 30), ScreenDump.Render());
                    Assert.Contains("GameModeNameText \"Hot Potato\"", ScreenDump.Render());
                    Assert.Contains("GameModeNameText \"Hot Potato\"", b.Until("screen", "NetGameScreen(Clone)", 30));
                    GameState match = UnityEngine.Object.FindObjectOfType<NetLogic>().GetBaseState();
                    TileMap chosen = TileMap.Parse(File.ReadAllText(Path.Combine(root, "SOLVEDEX", "Data", "levels", "hp_arena.lvl")), GameMode.HotPotato);
                    Assert.Equal(GameMode.HotPotato, match.gameMode.GetGameMode());
                    Assert.Equal(chosen.width * chosen.height, match.tilemap.width * match.tilemap.height);
                    for (int i = 0; i < chosen.width * chosen.height; i++) Assert.Equal(chosen.GetTile(i), match.tilemap.GetTile(i));
                    Assert.Equal(0.2, match.playerConstants.maxXSpeed);

                    // Idle players: the bomb goes off on them until one is out; both show the same podium.
                    Assert.True(RealTime(() => ScreenDump.Render().Contains("PvpEndGameScreen(Clone)"), 240), ScreenDump.Render());
                    string podium = Shown(ScreenDump.Render(), "Place \"", "PlayerName \"");
                    Assert.Equal(Sorted(names), Sorted(Shown(podium, "PlayerName \"")));
                    Assert.Equal(podium, Shown(Last(b.Until("screen", "PvpEndGameScreen(Clone)", 30), "PvpEndGameScreen(Clone)"), "Place \"", "PlayerName \""));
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
        Assert.True(RealTime(() => InputDevice.Click(path), 10), ScreenDump.Render());
        RealTime(() => false, 0.2);
    }

    // The lines of the dump that start with one of the texts (up to the end screen's rewards), trimmed.
    private static string Shown(string dump, params string[] starts)
    {
        var sb = new StringBuilder();
        foreach (string line in dump.Split('\n'))
        {
            string l = line.Trim();
            if (l.StartsWith("Rewards")) break;
            if (Array.Exists(starts, l.StartsWith)) sb.AppendLine(l);
        }
        return sb.ToString();
    }

    private static string Sorted(string lines)
    {
        string[] all = lines.Split('\n', StringSplitOptions.RemoveEmptyEntries);
        Array.Sort(all, StringComparer.Ordinal);
        return string.Join("\n", all);
    }

    // The last screen dump in the output that shows the screen named.
    private static string Last(string output, string screen)
    {
        return output.Substring(output.LastIndexOf(screen, StringComparison.Ordinal));
    }

    // The second player: the start program against the first one's server and relay, driven on its stdin.
}
