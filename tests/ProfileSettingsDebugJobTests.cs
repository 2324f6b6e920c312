using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using GameServerStandIn;
using SOLVEDEX;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static GameSession;

// Jobs N (profile), O (settings) and V (debug screen), each driven by typed input from the main screen of a
// returning player, booted as the start does; the result is checked on the screen, in the player's state
// and at the server stand-in.
[Collection("UnityEngine stand-in")]
public class ProfileSettingsDebugJobTests
{
    [Fact]
    public void SettingsSavedInThePopupAreThereAfterARestart()
    {
        FromMainScreen((restart, state) =>
        {
            Click("SettingsButton", "SettingsPopupContent_P(Clone)");
            Assert.True(InputDevice.Set("MusicSlider", "0.3"));
            Assert.True(InputDevice.Set("ControlsDropdown", "3"));
            Assert.True(InputDevice.Set("FlexibleJumpToggle", "true"));
            Click("SaveButton", null);
            Click("GenericPopup_P(Clone)/Window/Exit", null);
            restart();
            Assert.Equal(0.3f, App().UserSettings.MusicVolume, 3);
            Assert.Equal(TouchControlsController.ControlType.ClassicRight, App().UserSettings.ControlType);
            Click("SettingsButton", "FlexibleJumpToggle [toggle on]");
            Assert.Contains("MusicSlider [slider 0.3]", ScreenDump.Render());
        });
    }

    [Fact]
    public void ANotificationTurnedOffInItsSubMenuIsSaved()
    {
        FromMainScreen((restart, state) =>
        {
            Click("SettingsButton", "SettingsPopupContent_P(Clone)");
            Click("NotificationButton", "BreakTime [toggle on]");
            Assert.True(InputDevice.Set("BreakTime", "false"));
            Click("Window/Back", "SaveButton");
            Click("SaveButton", null);
            restart();
            Assert.False(App().UserSettings.PopcornNotifications);
            Assert.True(App().UserSettings.GachaNotifications);
        });
    }

    [Fact]
    public void AQuoteFromABoughtPackReachesTheServersProfile()
    {
        FromMainScreen((restart, state) =>
        {
            Click("ProfileButton", "MyProfileScreen(Clone)");
            Click("EditButton", "Legends never die.");
            Click("BtnPrice", "OWNED");
            Assert.True(Player().IsQuotePackGotByPlayer("pack_legend"));
            Click("Quote", "PlayerQuote \"Legends never die.\"");
            Assert.True(RunUntil(() => File.ReadAllText(Path.Combine(state, "users.json")).Contains("\"quote\": \"PLAYER_QUOTE4\""), 10));
        });
    }

    [Fact]
    public void TheDebugCoinsPanelChangesTheWallet()
    {
        FromMainScreen((restart, state) =>
        {
            Click("DebugButton", "DebugScreen(Clone)");
            Click("CoinsAndGemsButton", "Earned coins");
            Assert.True(InputDevice.Set("EarnedCoinsInput", "4321"));
            Assert.Equal(4321, Player().Wallet.GetAmountEarned("regular"));
            Click("BackButton", "CoinsAndGemsButton");
            Click("BackButton", "MainScreen(Clone)");
            Assert.Contains("CoinsText \"4,321\"", ScreenDump.Render());
            Assert.DoesNotContain("ActivityDimmer", ScreenDump.Render());
        });
    }

    [Fact]
    public void BackOnTheMainScreenAsksThenSavesAndQuits()
    {
        FromMainScreen((restart, state) =>
        {
            int saves = Player().GetSaveNumber;
            bool quit = false;
            Action onQuit = () => quit = true;
            Engine.Quit += onQuit;
            try
            {
                InputDevice.Press(KeyCode.Escape);
                Assert.True(RunUntil(() => ScreenDump.Render().Contains("Button1"), 5), ScreenDump.Render());
                InputDevice.Release(KeyCode.Escape);
                Click("Button1", null);
                Assert.True(quit);
                Assert.True(Player().GetSaveNumber > saves);
            }
            finally
            {
                Engine.Quit -= onQuit;
            }
        });
    }

    private static AppController App() { return GameObject.Find("AppController").GetComponent<AppController>(); }

    private static IPlayerGame Player() { return App().PlayerGameManager.GetPlayerGame(); }

    // Clicks the named object and runs frames until the screen shows the text.
    private static void Click(string name, string shows)
    {
        Assert.True(InputDevice.Click(name), name + " not clickable:\n" + ScreenDump.Render());
        Assert.True(RunUntil(() => shows == null || ScreenDump.Render().Contains(shows), 10), ScreenDump.Render());
    }

    // A new player plays the tutorial run; the next run reaches the main screen, where the job runs
    // (given a restart to the main screen and the server's state folder).
    private static void FromMainScreen(Action<Action, string> job)
    {
        string root = SourceRoot();
        string temp = Path.Combine(Path.GetTempPath(), "profile-test-" + Guid.NewGuid().ToString("N"));
        string data = Path.Combine(temp, "data"), state = Path.Combine(temp, "state");
        Engine.ConsoleLog = false;
        try
        {
            using (var server = (ServerHandle)ServerProgram.Start(0, 0, Path.Combine(root, "006_SOLVEDEX", "Data"), state))
            {
                PlayFrom(root, data, server.Url, "TutorialGameScreen(Clone)");
                CloseWelcome();
                Quit();
                PlayFrom(root, data, server.Url, "MainScreen(Clone)");
                CloseWelcome();
                job(() => { Quit(); PlayFrom(root, data, server.Url, "MainScreen(Clone)"); CloseWelcome(); }, state);
                Quit();
            }
        }
        finally
        {
            Engine.ConsoleLog = true;
            Directory.Delete(temp, true);
        }
    }
}
