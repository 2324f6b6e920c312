using System;
using System.IO;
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
        FromMainScreen(run =>
        {
            Click("SettingsButton", "SettingsPopupContent_P(Clone)");
            Assert.True(InputDevice.Set("MusicSlider", "0.3"));
            Assert.True(InputDevice.Set("ControlsDropdown", "3"));
            Assert.True(InputDevice.Set("FlexibleJumpToggle", "true"));
            Click("SaveButton", null);
            Click("GenericPopup_P(Clone)/Window/Exit", null);
            run.Restart();
            Assert.Equal(0.3f, App().UserSettings.MusicVolume, 3);
            Assert.Equal(TouchControlsController.ControlType.ClassicRight, App().UserSettings.ControlType);
            Click("SettingsButton", "FlexibleJumpToggle [toggle on]");
            Assert.Contains("MusicSlider [slider 0.3]", ScreenDump.Render());
        });
    }

    [Fact]
    public void ANotificationTurnedOffInItsSubMenuIsSaved()
    {
        FromMainScreen(run =>
        {
            Click("SettingsButton", "SettingsPopupContent_P(Clone)");
            Click("NotificationButton", "BreakTime [toggle on]");
            Assert.True(InputDevice.Set("BreakTime", "false"));
            Click("Window/Back", "SaveButton");
            Click("SaveButton", null);
            run.Restart();
            Assert.False(App().UserSettings.PopcornNotifications);
            Assert.True(App().UserSettings.GachaNotifications);
        });
    }

    [Fact]
    public void AQuoteFromABoughtPackReachesTheServersProfile()
    {
        FromMainScreen(run =>
        {
            Click("ProfileButton", "MyProfileScreen(Clone)");
            Click("EditButton", "Legends never die.");
            Click("BtnPrice", "OWNED");
            Assert.True(Player().IsQuotePackGotByPlayer("pack_legend"));
            Click("Quote", "PlayerQuote \"Legends never die.\"");
            Assert.True(RunUntil(() => File.ReadAllText(Path.Combine(run.State, "users.json")).Contains("\"quote\": \"PLAYER_QUOTE4\""), 10));
        });
    }

    [Fact]
    public void TheDebugCoinsPanelChangesTheWallet()
    {
        FromMainScreen(run =>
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
        FromMainScreen(run =>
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
}
