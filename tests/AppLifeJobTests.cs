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

// Jobs A (app life: background, update prompt, lost session or connection, navigation), U (config cache,
// audio, analytics, runtime permissions) and V (debug panels), each driven by typed input from the main screen of a returning player, booted as the start does
// against the game server stand-in on its own copy of the game's data.
[Collection("UnityEngine stand-in")]
public class AppLifeJobTests
{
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
    public void EachMainScreenButtonReachesItsScreenAndEscapeComesBack()
    {
        FromMainScreen(run =>
        {
            foreach (var (button, screen) in new[] {
                ("MainScreen(Clone)/PlayButton", "ArenaSelectionScreen"), ("ShopButton", "ShopScreen"), ("ProfileButton", "MyProfileScreen"),
                ("SocialButton", "SocialScreen"), ("CharacterButton", "CharacterSelectionScreen"), ("Btn_CharUpgrade", "CharacterSelectionScreen"),
                ("LeaderboardsButton", "LeaderboardScreen"), ("GachaButton", "GachaScreen"), ("RankingsButton", "RankingsScreen"),
                ("DebugButton", "DebugScreen") })
            {
                Click(button, screen + "(Clone)");
                InputDevice.Press(KeyCode.Escape);
                RunUntil(() => false, 0.1);
                InputDevice.Release(KeyCode.Escape);
                Assert.True(RunUntil(() => ScreenDump.Render().Contains("MainScreen(Clone)"), 10), button + ":\n" + ScreenDump.Render());
            }
            Click("SettingsButton", "SettingsPopupContent_P(Clone)");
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

    [Fact]
    public void TheDebugPanelsShowAnAdEditGachaTimersAndChampionsAndListProducts()
    {
        FromMainScreen(run =>
        {
            Click("DebugButton", "DebugScreen(Clone)");
            Click("AdsButton", "Status \"No Ad\"");
            Assert.True(InputDevice.Set("AdIdInput", "rewarded_video"));
            Click("FetchAdButton", "Status \"OnLoaded Success: True");
            Click("ShowAdButton", "Status \"OnRewarded");
            Click("BackButton", "GachaTimersButton");

            Click("GachaTimersButton", "Next free roll");
            Assert.True(InputDevice.Set("NextBronzeTicketTimer/EditToggle", "true"));
            Click("NextBronzeTicketTimer/Hours/Buttons/AddButton", null);
            Assert.True(InputDevice.Set("NextBronzeTicketTimer/EditToggle", "false"));
            Assert.InRange(App().GachaManager.bronzeRollTimeLeft, 3500, 3600);
            Assert.True(InputDevice.Set("FreeBronzeTicketsInput", "5"));
            Assert.Equal(5, Player().Gacha.FreeRollsEarned);
            Click("BackButton", "ChampionsButton");

            Click("ChampionsButton", "uid \"jack\"");
            Assert.True(InputDevice.Set("DebugCharacterCell(Clone)/inputExp", "100"));
            Click("DebugCharacterCell(Clone)/SendButton", "\"Updated\"");
            string edited = Regex.Match(ScreenDump.Render(), "uid \"(\\w+)\"(?:(?!uid \")[\\s\\S])*exp \"100\"").Groups[1].Value;
            Assert.Equal(100, Player().GetCharacterState(edited).Cxp);
            Click("BackButton", "IAPButton");

            Click("IAPButton", "idText \"gems_small\"");
            Assert.Contains("idText \"gems_big\"", ScreenDump.Render());
            Click("BackButton", "LoggingButton");
            Click("LoggingButton", "LastCrashReportButton");
            Click("BackButton", "LoggingButton");
            Click("BackButton", "MainScreen(Clone)");
        });
    }

    [Fact]
    public void AMissingPermissionIsAskedForWithItsRationaleAndAForbiddenOneIsExplained()
    {
        FromMainScreen(run =>
        {
            const string Sms = "android.permission.SEND_SMS";
            try
            {
                InputDevice.Execute("permission off " + Sms);
                Click("SocialButton", "SmsInvitePanelButton");
                Click("SmsInvitePanelButton", null);
                Assert.True(RunUntil(() => AndroidPermissions.Dialog == Sms, 10));
                Assert.Contains("deny", InputDevice.Execute("permission deny"));
                Click("SmsInvitePanelButton", "Permission needed");
                Click("GenericPopup_SingleButton_P(Clone)", null);
                Assert.Equal(Sms, AndroidPermissions.Dialog);
                InputDevice.Execute("permission never");
                Assert.True(RunUntil(() => ScreenDump.Render().Contains("The permission " + Sms + " is off"), 10), ScreenDump.Render());
                Click("GenericPopup_SingleButton_P(Clone)", null);
                Click("SmsInvitePanelButton", "Permission denied");
                Assert.DoesNotContain(AndroidJavaObject.SentMessages, m => m.Key.EndsWith(".SMS") && m.Value.Contains("from_uid=" + MultiDevice.GetUserId()));
                Click("GenericPopup_SingleButton_P(Clone)", null);

                InputDevice.Execute("permission on " + Sms);
                Click("SmsInvitePanelButton", null);
                Assert.True(RunUntil(() => AndroidJavaObject.SentMessages.Exists(m => m.Key.EndsWith(".SMS") && m.Value.Contains("from_uid=" + MultiDevice.GetUserId())), 10));
            }
            finally
            {
                AndroidPermissions.Set(Sms, true);
            }
        });
    }

    [Fact]
    public void MenusPlayTheirMusicAndSoundsAndAnalyticsEventsReachTheirService()
    {
        FromMainScreen(run =>
        {
            Func<string[]> playing = () => GameObject.Find("AudioManager").GetComponents<AudioSource>().Where(a => a.isPlaying).Select(a => a.clip.name).ToArray();
            Assert.True(RunUntil(() => playing().Contains("MainMenu"), 5), string.Join(", ", playing()));
            Click("CharacterButton", "CharacterSelectionScreen(Clone)");
            Assert.Contains("Select", playing());

            Assert.Contains(Mit_Goliath_Native.GoliathManager.Posted, e => e.Key == "client_init" && (string)e.Value["user_id"] == MultiDevice.GetUserId());
            int videos = Mit_Goliath_Native.GoliathManager.Posted.Count(e => e.Key == "video_ads");
            Click("BackButton", "MainScreen(Clone)");
            Click("DebugButton", "DebugScreen(Clone)");
            Click("AdsButton", "FetchAdButton");
            Assert.True(InputDevice.Set("AdIdInput", "rewarded_video"));
            Click("FetchAdButton", "OnLoaded");
            Click("ShowAdButton", "OnRewarded");
            Assert.True(Mit_Goliath_Native.GoliathManager.Posted.Count(e => e.Key == "video_ads") > videos);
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
}
