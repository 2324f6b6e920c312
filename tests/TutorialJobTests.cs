using System;
using System.IO;
using System.Reflection;
using GameServerStandIn;
using SOLVEDEX;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static GameSession;

// The tutorial and the fake lobby it opens: a new player's first run plays the tutorial with the
// arrow keys to its end screen and on to the main screen, booted as the start does.
[Collection("UnityEngine stand-in")]
public class TutorialJobTests
{
    private static Player _me;
    private static KeyCode _side = KeyCode.None;
    private static bool _up;

    [Fact]
    public void ANewPlayerPlaysTheTutorialByKeysThroughTheFakeLobbyToTheMainScreen()
    {
        string root = SourceRoot();
        string temp = Path.Combine(Path.GetTempPath(), "tutorial-test-" + Guid.NewGuid().ToString("N"));
        string data = Path.Combine(temp, "data"), state = Path.Combine(temp, "state");
        Engine.ConsoleLog = false;
        try
        {
            using (var server = (ServerHandle)ServerProgram.Start(0, 0, Path.Combine(root, "SOLVEDEX", "Data"), state))
            {
                PlayFrom(root, data, server.Url, "TutorialGameScreen(Clone)");
                var game = (GameState)typeof(TutorialGameScreenController).GetField("_gameState", BindingFlags.NonPublic | BindingFlags.Instance)
                    .GetValue(GameObject.Find("TutorialGameScreen(Clone)").GetComponent<TutorialGameScreenController>());
                _me = game.players[0];
                Assert.True(RunUntil(() => ScreenDump.Render().Contains("TutorialStepNameText \"Move\""), 5), ScreenDump.Render());

                // 1 walk to the first trigger (the player spawns at any spawn point); 2 jump onto the low platform and walk
                // to its trigger; 3 double jump to the left ledge; 4 from its edge jump, double jump and stomp the frozen bot.
                Assert.True(Drive(() => 6.5, 0, () => _me.paused, 20));
                Assert.Contains("TutorialStepNameText \"Jump\"", ScreenDump.Render());
                Assert.True(Drive(() => 9.3, 1, () => _me.flags.onGround && _me.pos.y > 3, 5));
                Assert.True(Drive(() => 11.5, 0, () => _me.paused, 5));
                Assert.Contains("TutorialStepNameText \"Double jump\"", ScreenDump.Render());
                Assert.True(Drive(() => 2.5, -1, () => _me.overlappedTriggerId == 2, 20));
                Assert.Contains("TutorialStepNameText \"Stomp\"", ScreenDump.Render());
                var frozen = game.players[1];
                for (int attempt = 0; attempt < 5 && _me.PlayerStats.score == 0; attempt++)
                {
                    if (frozen.pos.y < 8)
                    {
                        // pushed off its platform (the player may land beside it): stomp it on the floor
                        Drive(() => frozen.pos.x, -1, () => _me.PlayerStats.score > 0, 20);
                        continue;
                    }
                    Drive(() => 4.5, -1, () => _me.flags.onGround && _me.pos.y > 6 && _me.pos.y < 7, 20);
                    Drive(() => 5.6, 0, () => _me.pos.x > 5.4, 5);
                    Drive(() => frozen.pos.x, -1, () => _me.PlayerStats.score > 0 || _me.flags.onGround && _me.pos.y < 8, 10);
                }
                Assert.True(RunUntil(() => ScreenDump.Render().Contains("You finished the tutorial."), 5), ScreenDump.Render());
                Release();

                // the second level opens behind the fake lobby: the bot joins, the countdown runs, the game goes on
                Assert.True(InputDevice.Click("GenericPopup_SingleButton_P(Clone)"));
                Assert.True(RunUntil(() => ScreenDump.Render().Contains("OneVsOneFakeLobbyScreen(Clone)"), 2), ScreenDump.Render());
                Assert.True(RunUntil(() => ScreenDump.Render().Contains("PlayerName \"Bot\"") && ScreenDump.Render().Contains("StartGameTimerText"), 10), ScreenDump.Render());
                Assert.Contains("SelectedMode \"Deathmatch\"", ScreenDump.Render());
                Assert.True(RunUntil(() => !ScreenDump.Render().Contains("FakeLobbyScreen"), 15), ScreenDump.Render());
                Assert.Contains("Catch me if you can!", ScreenDump.Render());

                // 5 win four rounds against the bot by stomping it; then the tutorial ends
                var bot = game.players[game.players.Count - 1];
                for (int round = 0; round < 30 && !ScreenDump.Render().Contains("TutorialFinishedContent_P"); round++)
                {
                    Drive(() => bot.pos.x, -1, () => bot.IsDead() || _me.IsDead() || ScreenDump.Render().Contains("TutorialFinishedContent_P"), 20);
                    Release();
                    RunUntil(() => !bot.IsDead() && !_me.IsDead() || ScreenDump.Render().Contains("TutorialFinishedContent_P"), 10);
                }
                Assert.True(RunUntil(() => ScreenDump.Render().Contains("TutorialFinishedContent_P"), 5), ScreenDump.Render());
                Assert.Equal(4, _me.PlayerStats.score);
                Assert.Contains("TitleText \"Tutorial complete!\"", ScreenDump.Render());
                Assert.True(InputDevice.Click("GenericPopup_SingleButton_P(Clone)"));
                Assert.True(RunUntil(() => ScreenDump.Render().Contains("TutorialEndScreen(Clone)"), 10), ScreenDump.Render());
                Assert.True(RunUntil(() => InputDevice.Click("ContinueButton"), 10), ScreenDump.Render());
                Assert.True(RunUntil(() => ScreenDump.Render().Contains("MainScreen(Clone)"), 10), ScreenDump.Render());
                Assert.True(GameObject.Find("AppController").GetComponent<AppController>().PlayerGameManager.GetPlayerGame().HasPlayedTutorial);
                Quit();

                PlayFrom(root, data, server.Url, "MainScreen(Clone)");
                Assert.True(GameObject.Find("AppController").GetComponent<AppController>().PlayerGameManager.GetPlayerGame().HasPlayedTutorial);
                Quit();
            }
        }
        finally
        {
            Release();
            Engine.ConsoleLog = true;
            Directory.Delete(temp, true);
        }
    }

    // Runs frames, steering the local player towards x with the arrow keys and jumping with Up (held to the top of the
    // jump, pressed again there for the double jump) the number of times given (-1: again on every landing), until done.
    private static bool Drive(Func<double> x, int jumps, Func<bool> done, double seconds)
    {
        for (int frame = 0; frame < seconds * 60; frame++)
        {
            var side = _me.pos.x < x() - 0.1 ? KeyCode.RightArrow : _me.pos.x > x() + 0.1 ? KeyCode.LeftArrow : KeyCode.None;
            if (side != _side)
            {
                if (_side != KeyCode.None) InputDevice.Release(_side);
                if (side != KeyCode.None) InputDevice.Press(side);
                _side = side;
            }
            bool up = _up ? _me.spd.y > 0.02 || _me.flags.onGround : jumps != 0 && (_me.flags.onGround || _me.jumpCharges > 0 && _me.spd.y <= 0.02);
            if (up != _up)
            {
                if (up) { InputDevice.Press(KeyCode.UpArrow); if (jumps > 0) jumps--; } else InputDevice.Release(KeyCode.UpArrow);
                _up = up;
            }
            RunUntil(() => true, 1);
            if (done()) return true;
        }
        return false;
    }

    private static void Release()
    {
        if (_side != KeyCode.None) InputDevice.Release(_side);
        if (_up) InputDevice.Release(KeyCode.UpArrow);
        _side = KeyCode.None;
        _up = false;
    }
}
